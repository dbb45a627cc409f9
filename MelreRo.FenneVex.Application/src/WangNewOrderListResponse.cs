using System.Collections.Generic;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 新订单通知列表的返回（get_order_notify）
    /// </summary>
    internal class WangNewOrderListResponse
    {
        private int status;

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        private List<WangNewOrderInfo> list;

        /// <summary>
        /// GetNewOrder reads Out_trade_no from each entry. A null or empty list yields no new
        /// orders.
        /// </summary>
        public List<WangNewOrderInfo> List
        {
            get { return list; }
            set { list = value; }
        }
    }
}
