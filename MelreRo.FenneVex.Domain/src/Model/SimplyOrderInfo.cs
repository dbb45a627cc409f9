using MelreRo.FenneVex.Common;


namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// A flat order record. Several amount fields are float, so cent values may not be exact.
    /// </summary>
    public class SimplyOrderInfo : IEntity
    {
        public SimplyOrderInfo() { }

        /// <summary>
        /// 下单时间
        /// </summary>
        public int AddTime { get; set; }

        /// <summary>
        /// 买家支付宝账户
        /// </summary>
        public string Buyer_Account { get; set; }

        /// <summary>
        /// 买家支付宝账户对应的用户号
        /// </summary>
        public string Buyer_Id { get; set; }

        /// <summary>
        /// 院落值
        /// </summary>
        public int CdId { get; set; }

        /// <summary>
        /// 用户关注餐厅或门店的固有字段Cid
        /// </summary>
        public int Cid { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// 动态密钥
        /// </summary>
        public string Dynamic_Id { get; set; }

        /// <summary>
        /// 是否退款
        /// </summary>
        public int Is_Fefund { get; set; }

        /// <summary>
        /// 下单的用户的Mid
        /// </summary>
        public int Mid { get; set; }

        /// <summary>
        /// 用户在微信中的昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string Payment { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public float PayMoney { get; set; }

        /// <summary>
        /// 0：未支付   1：已支付（未处理）   2：已处理   -1：已退款
        /// </summary>
        public int PayStatus { get; set; }

        /// <summary>
        /// 支付成功的时间
        /// </summary>
        public int PayTime { get; set; }

        /// <summary>
        /// 0微信支付   1银联   2支付宝   3翼支付   4现金
        /// </summary>
        public int PayType { get; set; }

        /// <summary>
        /// 平台Id
        /// </summary>
        public int Pid { get; set; }

        /// <summary>
        /// 原因
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// 退款金额（退款后添加的字段）
        /// </summary>
        public float RefundMoney { get; set; }

        /// <summary>
        /// 退款时间
        /// </summary>
        public int RefundTime { get; set; }

        /// <summary>
        /// 支付宝同步函数中的result_code该产品暂时用不到
        /// </summary>
        public string Result_Code { get; set; }

        /// <summary>
        /// 卖家支付宝用户号
        /// </summary>
        public string Seller_Id { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// Sid
        /// </summary>
        public int Sid { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 支付宝交易号
        /// </summary>
        public string Trade_No { get; set; }

        /// <summary>
        /// 二维码
        /// </summary>
        public string Qr_Code { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string Pic_Url { get; set; }

        /// <summary>
        /// The discount and total fields below are nullable, unlike PayMoney. Null means the value
        /// was not supplied, which is different from a value of 0.
        /// </summary>
        public float? CouponDiscount { get; set; }

        public float? StoreDiscount { get; set; }

        public string Dis_Name { get; set; }

        public float? TotalMoney { get; set; }
    }

    /// <summary>
    /// Query filter for orders. Status and Refund are nullable, so null can leave that filter
    /// unset.
    /// </summary>
    public class SOrderItem
    {
        private int startTime;
        private int endTime;
        /// <summary>
        /// 流水号
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string Payment { get; set; }
        /// <summary>
        /// 支付状态
        /// </summary>
        public int? Status { get; set; }
        /// <summary>
        /// 退款状态
        /// </summary>
        public int? Refund { get; set; }
        /// <summary>
        /// 查询开始时间
        /// </summary>
        public int StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        /// <summary>
        /// 查询截止时间
        /// </summary>
        public int EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// Starts at -1 rather than null or 0, so a new query carries -1 for Is_Pre unless it is
        /// changed.
        /// </summary>
        private int? is_pre = -1;//是否是预借

        public int? Is_Pre
        {
            get { return is_pre; }
            set { is_pre = value; }
        }

        /// <summary>
        /// datetype defaults to 0. This class gives its values no meaning.
        /// </summary>
        private int _datetype;

        public int datetype
        {
            get { return _datetype; }
            set { _datetype = value; }
        }
    }
}
