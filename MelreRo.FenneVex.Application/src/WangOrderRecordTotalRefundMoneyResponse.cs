namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 退款总金额的返回（ktv_refund_order_amount）
    /// </summary>
    internal class WangOrderRecordTotalRefundMoneyResponse
    {
        private int status;

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        private WangOrderTotalRefundMoney sum;

        /// <summary>
        /// Handed to the refund-total event as is, and only when Status is 10000.
        /// </summary>
        public WangOrderTotalRefundMoney Sum
        {
            get { return sum; }
            set { sum = value; }
        }
    }
}
