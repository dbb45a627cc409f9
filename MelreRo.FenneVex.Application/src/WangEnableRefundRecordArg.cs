/*
 * Event argument that carries an order number and the WangOrderDetail rows for that order. Its
 * Result flag starts false and its Info text starts empty.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 线上可退款订单记录参数
    /// </summary>
    public class WangEnableRefundRecordArg :EventArgs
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
        /// Unlike the string fields, this list is null until assigned, so a handler must check it
        /// before use.
        /// </summary>
        private List<WangOrderDetail> listDetail;
        /// <summary>
        /// 线上可退款订单记录数据
        /// </summary>
        public List<WangOrderDetail> ListDetail
        {
            get { return listDetail; }
            set { listDetail = value; }
        }

        /// <summary>
        /// 线上订单号
        /// </summary>
        private string out_trade_no = string.Empty;
        /// <summary>
        /// Defaults to an empty string, so an unset order number reads as "" rather than null.
        /// </summary>
        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }
        
    }
}
