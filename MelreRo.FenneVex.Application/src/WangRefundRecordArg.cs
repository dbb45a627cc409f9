/*
 * Event argument for a page of refund records. It holds a Result flag that starts false, an Info
 * text that starts empty, the WangOrderRefund list and three paging counters.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 线上退款订单记录参数
    /// </summary>
    public class WangRefundRecordArg :EventArgs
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
        /// Null until assigned, so check it before iterating. The getter returns the stored
        /// instance, so changes made through it affect this arg.
        /// </summary>
        private List<WangOrderRefund> listRefundRecord;
        /// <summary>
        /// 线上退款订单记录数据
        /// </summary>
        public List<WangOrderRefund> ListRefundRecord
        {
            get { return listRefundRecord; }
            set { listRefundRecord = value; }
        }

        /// <summary>
        /// 当前页数
        /// </summary>
        private  int currentPageNum;
        /// <summary>
        /// The counters default to 0 and are never cross-checked, so TotalPageNum can end up below
        /// CurrentPageNum if they are set that way.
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
        /// 数据总行数
        /// </summary>
        private int total_items;
        /// <summary>
        /// Starts at 0, so an arg with no count set reports 0 rows even when ListRefundRecord holds
        /// items.
        /// </summary>
        public int Total_items
        {
            get { return total_items; }
            set { total_items = value; }
        }
        
    }
}
