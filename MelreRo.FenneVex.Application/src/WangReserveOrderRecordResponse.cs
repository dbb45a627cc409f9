/*
 * Holds one page of reserve order records from the reserve API: paging counters, status code,
 * message, sign and the record list. WangReserveOrderRecordArg carries the list and paging numbers
 * on to event subscribers, together with a success flag and error text. The response class has no
 * access modifier, so it is internal to this assembly, while the event argument is public.
 * Property names keep the underscore spelling of their fields.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 订场单记录响应
    /// </summary>
    class WangReserveOrderRecordResponse
    {
        /// <summary>
        /// Paging counters are plain ints that default to 0, so an unfilled response reads as zero
        /// items on page zero.
        /// </summary>
        private int total_items;         /*总记录数*/
        private int page_size;            /*每页大小*/
        private int total_page_no;      /*总页数*/
        private int current_page_no;  /*当前是第几页*/
        private int status;                          /*API 返回的错误代码*/
        private string message = string.Empty;             /*错误状况说明*/
        private string sign = string.Empty;                 /*签名*/
        /// <summary>
        /// Has no initializer, so Lists stays null until assigned and must be checked before
        /// iterating, while message and sign default to empty strings.
        /// </summary>
        private List<WangReserveOrderRecord> lists;      /*订场单列表*/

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
      
        public List<WangReserveOrderRecord> Lists
        {
            get { return lists; }
            set { lists = value; }
        }
    }

    /// <summary>
    /// 订场单集合数据传递
    /// </summary>
    public class WangReserveOrderRecordArg : EventArgs
    {
        /// <summary>
        /// result defaults to false, so an argument that is built but never filled reports failure,
        /// and listOrderRecord stays null.
        /// </summary>
        private bool result;
        private List<WangReserveOrderRecord> listOrderRecord;
        private string info = string.Empty;
        /// <summary>
        /// 调用结果
        /// </summary>
        public bool Result
        {
            get { return result; }
            set { result = value; }
        }
        /// <summary>
        /// 订场单集合
        /// </summary>
        public List<WangReserveOrderRecord> ListOrderRecord
        {
            get { return listOrderRecord; }
            set { listOrderRecord = value; }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        /// <summary>
        /// 当前页
        /// </summary>
        private int currentPageNum;
        /// <summary>
        /// Mirrors the response's Current_page_no; nothing here copies values between the two
        /// classes.
        /// </summary>
        public int CurrentPageNum
        {
            get { return currentPageNum; }
            set { currentPageNum = value; }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        private int totalPageNum;
        /// <summary>
        /// Mirrors the response's Total_page_no.
        /// </summary>
        public int TotalPageNum
        {
            get { return totalPageNum; }
            set { totalPageNum = value; }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        private int total_items;
        /// <summary>
        /// Keeps the response's underscore name, unlike the two page properties above it.
        /// </summary>
        public int Total_items
        {
            get { return total_items; }
            set { total_items = value; }
        }
    }
}
