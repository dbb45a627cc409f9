namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 充值款统计
    /// </summary>
    public class WaterOrderInfo : IEntity
    {
        /// <summary>
        /// , 订单笔总数
        /// </summary>
        public int OrderNum { get; set; }

        /// <summary>
        /// 充值总额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 优惠
        /// </summary>
        public decimal PrePayMoney { get; set; }

        /// <summary>
        ///  当前分页前期总笔数
        /// </summary>
        public int CurrPageOrderNum { get; set; }

        /// <summary>
        ///  当前分页总充值金额
        /// </summary>
        public decimal CurrPageAmount { get; set; }
    }
}
