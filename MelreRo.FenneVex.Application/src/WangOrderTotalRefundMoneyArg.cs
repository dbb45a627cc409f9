/*
 * Holds an event argument for a refund summary and WangOrderTotalRefundMoney, which stores the
 * refund count and refund amount as strings.
 */
using System;

using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 线上退款总金额参数
    /// </summary>
    public class WangOrderTotalRefundMoneyArg :EventArgs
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
        /// Null until assigned, so handlers must check it before reading Count or Refund_fee.
        /// </summary>
        private WangOrderTotalRefundMoney totalRefundMoney;
        /// <summary>
        /// 线上退款总金额
        /// </summary>
        public WangOrderTotalRefundMoney TotalRefundMoney
        {
            get { return totalRefundMoney; }
            set { totalRefundMoney = value; }
        }

        
    }

    /// <summary>
    /// 线上退款总金额
    /// </summary>

    public class WangOrderTotalRefundMoney
    {
        /// <summary>
        /// Both fields start as empty strings and must be parsed before they are used as numbers,
        /// for example "2" refunds totalling "30.00".
        /// </summary>
        private string count = string.Empty;
        /// <summary>
        /// 退款单数量
        /// </summary>
        public string Count
        {
            get { return count; }
            set { count = value; }
        }

        private string refund_fee = string.Empty;
        /// <summary>
        /// 退款总金额
        /// </summary>
        public string Refund_fee
        {
            get { return refund_fee; }
            set { refund_fee = value; }
        }
    }
}
