/*
 * Data holders for refunds and order state. OrderRefundInfo records one refund request,
 * OrderStatus mirrors an order's payment and refund state, and Page carries paging values. There
 * is no behavior beyond auto-properties.
 */
using System;

namespace MelreRo.FenneVex.Domain.Model
{
    public class OrderRefundInfo : IEntity
    {
        public int ID { get; set; }

        public string OrderID { get; set; }

        /// <summary>
        /// ReFundMoney is a string, while OrderStatus.RefundMoney is a float?, so moving a value
        /// between them needs parsing.
        /// </summary>
        public string ReFundMoney { get; set; }

        /// <summary>
        /// AddTime is a non-nullable DateTime, so an unset value reads DateTime.MinValue, not null.
        /// </summary>
        public DateTime AddTime { get; set; }

        public string ReFundReason { get; set; }

        public int DiningType { get; set; }

    }

    public class OrderStatus : IEntity
    {
        public string OrderId { get; set; }

        public string TradeNo { get; set; }

        public string Buyer_Account { get; set; }

        public int? PayTime { get; set; }

        public int? PayStatus { get; set; }

        public int? Is_Refund { get; set; }

        public float? RefundMoney { get; set; }

        public int? RefundTime { get; set; }

        public string m_paytype { get; set; }

        public int? payType { get; set; }

        public float? PayMoney { get; set; }

        public float? Pri_PayMoney { get; set; }

        public string Company { get; set; }

        public string ShopName { get; set; }

        public int? AddTime { get; set; }

        public string Reason { get; set; }

        public float? CouponDiscount { get; set; }

        public float? StoreDiscount { get; set; }

        public string Dis_Name { get; set; }

        public float? TotalMoney { get; set; }

        public string NickName { get; set; }

        public string is_pre { get; set; }

        public string pretime { get; set; }

        public string mchnt_order_no { get; set; }

        /// <summary>
        /// buyer_account and Buyer_Account differ only in case and are separate properties, so each
        /// must be set on its own.
        /// </summary>
        public string buyer_account { get; set; }

        public string auth_mid { get; set; }
    }

    /// <summary>
    /// 订单管理取数据传参使用
    /// </summary>
    public class Page : IEntity
    {
        /// <summary>
        /// Page computes no page count; with PageSize 20 and DataCount 45, (45 + 19) / 20 gives 3
        /// pages. All three values default to 0.
        /// </summary>
        public int PageSize { get; set; }

        public int CurrentPage { get; set; }

        public int DataCount { get; set; }
    }
}
