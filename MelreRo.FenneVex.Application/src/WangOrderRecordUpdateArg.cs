/*
 * Event argument for an order status change. It carries the order number and the status text, with
 * a Result flag that starts false and an Info text that starts empty.
 */
using System;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 线上订单更新参数
    /// </summary>
    public class WangOrderRecordUpdateArg :EventArgs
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
        /// 线上订单更新数据,订单号
        /// </summary>
        private string out_trade_no = string.Empty;
        /// <summary>
        /// Starts as an empty string, so an unset order number reads as "".
        /// </summary>
        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }

        /// <summary>
        /// 线上订单更新数据,订单状态
        /// </summary>
        private string order_status = string.Empty;
        /// <summary>
        /// The status is free text, and no fixed set of values is checked here. An unset status is
        /// an empty string.
        /// </summary>
        public string Order_status
        {
            get { return order_status; }
            set { order_status = value; }
        }

        
    }
}
