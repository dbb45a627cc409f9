/*
 * Holds an event argument for an order money summary and WangOrderTotalMoney, the summary itself,
 * which has an order count and several amounts. Every figure, the count included, is a string that
 * starts empty. A consumer must parse values such as "3" or "99.00" before doing arithmetic and
 * must also handle the empty default.
 */
using System;

using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 线上订单总金额参数
    /// </summary>
    public class WangOrderTotalMoneyArg :EventArgs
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
        /// Has no initializer, so TotalMoney is null until assigned, unlike the string fields,
        /// which start empty.
        /// </summary>
        private WangOrderTotalMoney totalMoney;
        /// <summary>
        /// 线上订单总金额
        /// </summary>
        public WangOrderTotalMoney TotalMoney
        {
            get { return totalMoney; }
            set { totalMoney = value; }
        }

        
    }

    /// <summary>
    /// 线上订单总金额
    /// </summary>

    public class WangOrderTotalMoney
    {
        /// <summary>
        /// A string and not an int, so an unset count reads as "" and not as 0.
        /// </summary>
        private string count = string.Empty;
        /// <summary>
        /// 订单数量
        /// </summary>
        public string Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// The amounts are set separately. Nothing here checks that Total_amount minus Refund_fee
        /// equals Receipt_amount, or any other relation between them.
        /// </summary>
        private string total_amount = string.Empty;
        /// <summary>
        /// 订单总金额
        /// </summary>
        public string Total_amount
        {
            get { return total_amount; }
            set { total_amount = value; }
        }

        private string receipt_amount = string.Empty;
        /// <summary>
        ///  排除退款后的订单总金额
        /// </summary>
        public string Receipt_amount
        {
            get { return receipt_amount; }
            set { receipt_amount = value; }
        }

        private string invoice_amount = string.Empty;
        /// <summary>
        /// 可开发票的订单金额
        /// </summary>
        public string Invoice_amount
        {
            get { return invoice_amount; }
            set { invoice_amount = value; }
        }

        private string buyer_pay_amount = string.Empty;
        /// <summary>
        /// 买家付款的金额
        /// </summary>
        public string Buyer_pay_amount
        {
            get { return buyer_pay_amount; }
            set { buyer_pay_amount = value; }
        }

        /// <summary>
        /// A count of points rather than money, yet stored as a string like the amounts.
        /// </summary>
        private string point_amount = string.Empty;
        /// <summary>
        /// 订单总积分数
        /// </summary>
        public string Point_amount
        {
            get { return point_amount; }
            set { point_amount = value; }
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
