namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 收银单据列表返回实体
    /// </summary>
    public class CashOrderResult: IEntity
    {
        /// <summary>
        /// 总店名称
        /// </summary>
        public string company { get; set; }
        /// <summary>
        /// 商户名称
        /// </summary>
        public string shopname { get; set; }
        /// <summary>
        /// 自锁订单号
        /// </summary>
        public string orderid { get; set; }
        /// <summary>
        /// 用户支付金额
        /// </summary>
        public string paymoney { get; set; }
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public string pri_paymoney { get; set; }
        /// <summary>
        /// 外部订单
        /// </summary>
        public string mch_orderid { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string remarks { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public string paytime { get; set; }
        /// <summary>
        /// 支付管理员
        /// </summary>
        public string nickname { get; set; }
    }
}
