namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 订单状态修改的返回（edit_order / edit_reserve）
    /// </summary>
    internal class WangOrderRecordUpdateResponse
    {
        private int status;

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        private string message = string.Empty;

        /// <summary>
        /// Copied to the event's Info before Status is checked, so handlers also see failure
        /// messages.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        private string out_trade_no = string.Empty;

        /// <summary>
        /// Read only when Status is 10000, together with Order_status.
        /// </summary>
        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }

        private string order_status = string.Empty;

        public string Order_status
        {
            get { return order_status; }
            set { order_status = value; }
        }
    }
}
