/*
 * Describes one refunded order as text: order id, refund amount, refund time, reason and staff.
 * Every backing field starts as an empty string, so unset values read as "" rather than null.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    public class OrderRefundItem: IEntity
    {
        private string orderid = string.Empty;

        public string Orderid
        {
            get { return orderid; }
            set { orderid = value; }
        }

        /// <summary>
        /// 退款金额
        /// </summary>
        private string refundmoney = string.Empty;

        /// <summary>
        /// 退款金额
        /// </summary>
        public string Refundmoney
        {
            // The amount is a string and is not parsed or checked here, so "" or non-numeric text
            // is stored as given.
            get { return refundmoney; }
            set { refundmoney = value; }
        }

        private string refundtime = string.Empty;

        /// <summary>
        ///退款时间
        /// </summary>
        public string Refundtime
        {
            get { return refundtime; }
            set { refundtime = value; }
        }

        private string reason = string.Empty;

        /// <summary>
        /// 退款原因
        /// </summary>
        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        private string staff = string.Empty;

        public string Staff
        {
            get { return staff; }
            set { staff = value; }
        }
    }
}
