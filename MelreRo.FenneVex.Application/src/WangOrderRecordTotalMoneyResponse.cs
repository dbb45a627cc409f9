namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 订单总金额的返回（ktv_order_amount）
    /// </summary>
    internal class WangOrderRecordTotalMoneyResponse
    {
        private int status;

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        private WangOrderTotalMoney sum;

        /// <summary>
        /// Passed unchanged to the total-money event, and only when Status is 10000.
        /// </summary>
        public WangOrderTotalMoney Sum
        {
            get { return sum; }
            set { sum = value; }
        }
    }
}
