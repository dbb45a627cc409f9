/*
 * Holds one page of WangDesk results with the paging totals, a message, a status code and a sign
 * string. The strings start empty and the ints start at 0, while Lists stays null until it is set.
 */
using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public class WangDeskListResponse
    {
        /// <summary>
        /// The four counters are separate fields. Nothing here derives total_page_no from
        /// total_items and page_size: with 25 items at 10 per page, this class does not compute 3
        /// pages and keeps whatever value is assigned.
        /// </summary>
        private int total_items;//数据总行数
        private int page_size;//页面行数
        private int total_page_no;//页数
        private int current_page_no;// 当前页数
        private string message = string.Empty;
        private int status;
        private string sign = string.Empty;
        private List<WangDesk> lists;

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
        /// Returns the stored list itself, or null if it was never assigned.
        /// </summary>
        public List<WangDesk> Lists
        {
            get { return lists; }
            set { lists = value; }
        }
        
    }
}
