/*
 * Describes the latest change to an online order: its number, a payment time held as a string, and
 * a Type text that names the kind of change.
 */
using System;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public class WangNewOrderInfo
    {
        private string out_trade_no = string.Empty;
        /// <summary>
        /// 线上订单号
        /// </summary>
        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }

        /// <summary>
        /// Kept as a string, so the times must be parsed before they can be ordered or compared. An
        /// unset value is empty.
        /// </summary>
        private string gmt_payment = string.Empty;
        /// <summary>
        /// 线上订单最近付款时间
        /// </summary>
        public string Gmt_payment
        {
            get { return gmt_payment; }
            set { gmt_payment = value; }
        }

        /// <summary>
        /// Free text that is never checked against the three documented values.
        /// </summary>
        private string type = string.Empty;
        /// <summary>
        /// 线上订单最近变化 
        /// refund:退款时间
        /// payment:付款时间
        /// refund_end:退款审核时间
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
