/*
 * Holds one page of reserve package records from the reserve API: paging counters, status code,
 * message, sign and the package list. WangReservePackageListArg passes the packages, page numbers
 * and item total to event subscribers together with a success flag and error text. The response
 * class has no access modifier and is therefore internal, while the argument class is public.
 * Property names follow the underscore spelling of their fields.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 套餐记录响应
    /// </summary>
    class WangReservePackageRecordResponse
    {
        /// <summary>
        /// Counters default to 0, so an unfilled response reads as an empty first page of zero
        /// items.
        /// </summary>
        private int total_items;         /*总记录数*/
        private int page_size;            /*每页大小*/
        private int total_page_no;      /*总页数*/
        private int current_page_no;  /*当前是第几页*/
        private int status;                          /*API 返回的错误代码*/
        private string message = string.Empty;             /*错误状况说明*/
        private string sign = string.Empty;                 /*签名*/
        /// <summary>
        /// Has no initializer, so Lists stays null until set, while message and sign start empty.
        /// </summary>
        private List<WangReservePackage> lists;      /*套餐列表*/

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
      
        public List<WangReservePackage> Lists
        {
            get { return lists; }
            set { lists = value; }
        }
    }

     /// <summary>
    /// 套餐服务数据传递参数
    /// </summary>
    public class WangReservePackageListArg : EventArgs
    {
        /// <summary>
        /// result defaults to false and info to empty, so an unfilled argument reads as a failure
        /// with no message.
        /// </summary>
        private bool result;
        private string info = string.Empty;
        /// <summary>
        /// 当前页
        /// </summary>
        private int currentPageNum;
        /// <summary>
        /// Page number counterpart of the response's Current_page_no, filled separately by whoever
        /// builds the argument.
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
        /// Counterpart of the response's Total_page_no.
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

        /// <summary>
        /// 调用结果
        /// </summary>
        public bool Result
        {
            get { return result; }
            set { result = value; }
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
        /// 套餐集合
        /// </summary>
        private List<WangReservePackage> listPackage;
        /// <summary>
        /// listPackage has no initializer, so ListPackage is null unless set, even on success.
        /// </summary>
        public List<WangReservePackage> ListPackage
        {
            get { return listPackage; }
            set { listPackage = value; }
        }
    }
}
