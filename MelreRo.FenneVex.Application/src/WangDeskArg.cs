/*
 * Event argument classes for the results of a desk list request and a desk update. Each pairs a
 * Result flag and an Info text with its own payload: the list arg carries page counters and a
 * WangDesk list, and the update arg carries the table number and status strings. Both are plain
 * holders with no validation, so any value is stored as given, including null or a negative page
 * number.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 线上餐台列表参数
    /// </summary>
    public class WangDeskListArg :EventArgs
    {
        /// <summary>
        /// Starts false, so a handler reads false unless whoever raises the arg sets it.
        /// </summary>
        private Boolean result = false;
        public Boolean Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Starts as an empty string, so an arg with no message set gives "" and not null.
        /// </summary>
        private string info = string.Empty;
        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        /// <summary>
        /// 当前页数
        /// </summary>
        private int currentPageNum;
        /// <summary>
        /// Both page counters default to 0 and are never checked against each other, so
        /// CurrentPageNum can be set above TotalPageNum.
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
        public int TotalPageNum
        {
            get { return totalPageNum; }
            set { totalPageNum = value; }
        }

        /// <summary>
        /// 线上餐台列表数据
        /// </summary>
        private List<WangDesk> listDesk;
        /// <summary>
        /// This field has no initializer, so it stays null until assigned and callers must
        /// null-check it before iterating. The getter hands out the stored list itself, so changes
        /// made through it show up in this arg.
        /// </summary>
        public List<WangDesk> ListDesk
        {
            get { return listDesk; }
            set { listDesk = value; }
        }     
    }

    /// <summary>
    /// 线上餐台修改参数
    /// </summary>
    public class WangDeskUpdateArg : EventArgs
    {
        private Boolean result = false;
        public Boolean Result
        {
            get { return result; }
            set { result = value; }
        }

        private string info = string.Empty;
        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, as Table_status does.
        /// </summary>
        private string table_num = string.Empty;
        /// <summary>
        /// 修改餐台号
        /// </summary>
        public string Table_num
        {
            get { return table_num; }
            set { table_num = value; }
        }

        private string table_status = string.Empty;
        /// <summary>
        /// 修改餐台状态
        /// </summary>
        public string Table_status
        {
            get { return table_status; }
            set { table_status = value; }
        }
    }
}
