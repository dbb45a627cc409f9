/*
 * Internal holder for one page of WangOrderRecord results with its paging counters, message,
 * status code and sign. The ints start at 0, the strings start empty and Lists starts null.
 */
using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    internal class WangOrderRecordResponse
    {
        /// <summary>
        /// The counters are plain fields set one by one. For 25 rows at 10 per page, nothing here
        /// computes total_page_no as 3, so the field holds whatever value is assigned.
        /// </summary>
        private int total_items;//数据总行数
        private int page_size;//页面行数
        private int total_page_no;//页数
        private int current_page_no;// 当前页数
        private string message = string.Empty;
        private int status;
        private string sign = string.Empty;
        private List<WangOrderRecord> lists;

        public int Total_items
        {
            get { return total_items; }
            set { total_items = value; }
        }

        public int Page_size
        {
            get { return page_size; }
            set { page_size = value; }
        }

        public int Total_page_no
        {
            get { return total_page_no; }
            set { total_page_no = value; }
        }

        public int Current_page_no
        {
            get { return current_page_no; }
            set { current_page_no = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// Returns the stored list itself, or null if it was never set.
        /// </summary>
        public List<WangOrderRecord> Lists
        {
            get { return lists; }
            set { lists = value; }
        }
        
    }
}
