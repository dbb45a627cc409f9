/*
 * Data holders for payment orders. OrderInfo is a paged list of OrderItem with shop and user
 * labels, and OrderItem is one order with amounts, status codes, refund and pre-authorization
 * fields, per-status counters and order response fields. GoodsItem is one line item, and
 * SummaryItem carries aggregate counts and sums as text. The only logic is property storage, a few
 * properties using explicit backing fields.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    public class OrderInfo : IEntity
    {
        /// <summary>
        /// CountPage and Count are nullable, so a response without them leaves null rather than 0.
        /// </summary>
        public int? CountPage { get; set; }

        public int? Count { get; set; }

        public string Company
        {
            get;
            set;
        }

        public string NickName
        {
            get;
            set;
        }

        public string Num
        {
            get;
            set;
        }

        /// <summary>
        /// List stays null until assigned, since no initializer is given.
        /// </summary>
        public List<OrderItem> List { get; set; }
        /// <summary>
        /// 添加订单时用到
        /// </summary>
        public string ShopName
        {
            get;
            set;
        }
    }

    public class OrderItem : IEntity
    {
        public string Company { get; set; }

        public string NickName { get; set; }

        public string ShopName { get; set; }

        /// <summary>
        /// AddTime, PayTime and RefundTime are nullable ints, while OperateTime is a DateTime?, so
        /// the same order carries times in two different forms.
        /// </summary>
        public int? AddTime { get; set; }

        public string Buyer_Account { get; set; }

        public string Buyer_Id { get; set; }

        /// <summary>
        /// Is_Refund and the later IsRefund are separate properties; nothing in the class keeps
        /// them in step, so a value written to one is not seen through the other.
        /// </summary>
        public int? Is_Refund { get; set; }

        public string OrderId { get; set; }

        public string Payment { get; set; }

        /// <summary>
        /// Money fields use float?, which keeps about seven significant digits: 123456.78f is
        /// stored as 123456.78125, so amounts may need rounding before display or comparison.
        /// </summary>
        public float? PayMoney { get; set; }

        public int? PayStatus { get; set; }

        public int? PayTime { get; set; }

        public float? Pri_Paymoney { get; set; }

        public int? PayType { get; set; }

        public string Reason { get; set; }

        public float? RefundMoney { get; set; }

        public int? RefundTime { get; set; }

        public string TradeNo { get; set; }

        /// <summary>
        /// IsPrint is a plain bool and starts false on a new instance.
        /// </summary>
        public bool IsPrint { get; set; }

        public float? CouponDiscount { get; set; }

        /// <summary>
        /// 触屏版正常类型的订单添加时使用
        /// </summary>
        public float? StoreDiscount { get; set; }

        public string Dis_Name { get; set; }

        public float? TotalMoney { get; set; }

        /// <summary>
        /// _isLocal is set to 0 explicitly, and the other backing ints default to 0 as well, so a
        /// new OrderItem reports zero for IsLocal, SuNum, FailNum, CancelNum and RefundNum.
        /// </summary>
        private int _isLocal = 0;
        public int IsLocal 
        {
            get { return _isLocal; }
            set { _isLocal = value; }
        }

        /// <summary>
        /// The counters are non-nullable ints, while their money partners SuMoney, FaliMoney and
        /// CancelMoney are float?, so a count can read 0 while its sum is still null.
        /// </summary>
        private int _suNum;
        public int SuNum
        {
            get { return _suNum; }
            set { _suNum = value; }
        }

        public float? SuMoney { get; set; }

        private int _failNum;
        public int FailNum
        {
            get { return _failNum; }
            set { _failNum = value; }
        }

        public float? FaliMoney { get; set; }

        private int _cancelNum;
        public int CancelNum
        {
            get { return _cancelNum; }
            set { _cancelNum = value; }
        }

        public float? CancelMoney { get; set; }

        private int _refundNum;
        public int RefundNum
        {
            get { return _refundNum; }
            set { _refundNum = value; }
        }
        /// <summary>
        /// 退款信息  拼接法放入remarks做判断
        /// </summary>
        public string Remarks
        {
            get;
            set;
        }

        public string Bank_Type { get; set; }

        /// <summary>
        /// is_pre and pretime are strings with no format enforced here.
        /// </summary>
        public string is_pre { get; set; }

        public string pretime { get; set; }

        public string mchnt_order_no { get; set; }

        public string auth_mid { get; set; }

        public string mid { get; set; }

        public string PreRemarks { get; set; }

        /// <summary>
        /// 下单返回码：00 成功，01 无二维码，其它为服务器返回的失败码
        /// </summary>
        public string RespCode { get; set; }

        /// <summary>
        /// 下单返回信息
        /// </summary>
        public string RespMsg { get; set; }

        /// <summary>
        /// 订单商品
        /// </summary>
        public GoodsItem[] ItemList { get; set; }

        /// <summary>
        /// 支付通道（如 wxpay.comm）
        /// </summary>
        public string PayChannel { get; set; }

        /// <summary>
        /// 服务器订单号
        /// </summary>
        public string OSheetNo { get; set; }

        /// <summary>
        /// BShopId and BStoresNo are free-form strings; the class applies no length or format rule.
        /// </summary>
        public string BShopId { get; set; }

        public string BStoresNo { get; set; }

        /// <summary>
        /// 收银机号
        /// </summary>
        public string PostNo { get; set; }

        /// <summary>
        /// 收银员号
        /// </summary>
        public string WorkNo { get; set; }

        public string WorkPhone { get; set; }

        /// <summary>
        /// OperateTime is null until set, which tells "no time recorded" apart from a real date.
        /// </summary>
        public System.DateTime? OperateTime { get; set; }

        /// <summary>
        /// 是否退款：0 否
        /// </summary>
        public int? IsRefund { get; set; }
    }


    /// <summary>
    /// Each goods line keeps price and the validity times vtime_s and vtime_e as strings, while
    /// goods_count is an int that defaults to 0.
    /// </summary>
    public class GoodsItem : IEntity
    {
        public string goods_id { get; set; }

        public string goods_name { get; set; }

        public string price { get; set; }

        public string goods_tag { get; set; }

        public string addtime { get; set; }

        public string type { get; set; }

        public string coupon_name { get; set; }

        public string vtime_s { get; set; }

        public string vtime_e { get; set; }

        public int goods_count { get; set; }
    }

    /// <summary>
    /// Every count and total in SummaryItem is a string, so values must be parsed before
    /// arithmetic: "1" + "2" concatenates to "12" rather than summing to 3.
    /// </summary>
    public class SummaryItem : IEntity
    {
        public string succ_count { get; set; }

        public string ref_count { get; set; }

        public string succ_money { get; set; }

        public string pri_money { get; set; }

        public string ref_money { get; set; }

        public string finish_count { get; set; }

        public string finish_money { get; set; }

        public string cancel_count { get; set; }

        public string cancel_money { get; set; }

        public string pre_count { get; set; }

        public string pre_money { get; set; }
    }
}
