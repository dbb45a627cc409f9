using System.Collections.Generic;

using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// Internal holder for a queried order: two order numbers, a message and status, the trade
    /// status text, the paid and received amounts, a sign and WangOrderDetail rows. The amounts are
    /// strings, so any sum or comparison needs parsing first. Lists stays null until set.
    /// </summary>
    internal class WangEnableRefundRecordResponse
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

        private string trade_no = string.Empty;
        /// <summary>
        /// 支付宝交易号
        /// </summary>
        public string Trade_no
        {
            get { return trade_no; }
            set { trade_no = value; }
        }

        private string message = string.Empty;
        /// <summary>
        /// 描述信息
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// An int code kept in its own field, separate from Trade_status. Neither value is derived
        /// from the other.
        /// </summary>
        private int status;
        /// <summary>
        /// 查询状态
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Stored as free text and not as an enum, so a value outside the documented list is
        /// accepted without complaint.
        /// </summary>
        private string trade_status = string.Empty;
        /// <summary>
        /// 交易状态
        /// Success		: 交易成功
        /// Paying		: 待支付
        /// Closed		: 交易关闭
        /// RefundClosed	:退款关闭
        /// Refunding	:退款中
        /// Refunded		:全额退款
        /// Splited		:分账成功
        /// UserCancel	:用户取消
        /// </summary>
        public string Trade_status
        {
            get { return trade_status; }
            set { trade_status = value; }
        }

        /// <summary>
        /// Both amounts are strings such as "12.50". The class does not check that they are
        /// numeric, and it does not relate one to the other.
        /// </summary>
        private string buyer_pay_amount = string.Empty;
        /// <summary>
        /// 买家实际付款金额
        /// </summary>
        public string Buyer_pay_amount
        {
            get { return buyer_pay_amount; }
            set { buyer_pay_amount = value; }
        }

        private string receipt_amount = string.Empty;
        /// <summary>
        /// Receipt_amount
        /// </summary>
        public string Receipt_amount
        {
            get { return receipt_amount; }
            set { receipt_amount = value; }
        }

        private string sign = string.Empty;
        /// <summary>
        /// Sign
        /// </summary>
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// The getter returns the stored list instance, or null if it was never assigned.
        /// </summary>
        private List<WangOrderDetail> lists;
        /// <summary>
        /// 农行订单明细
        /// </summary>
        public List<WangOrderDetail> Lists
        {
            get { return lists; }
            set { lists = value; }
        }
    }
}
