namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// A spend-threshold discount rule. All amounts are nullable, so a missing value is null rather
    /// than 0.
    /// </summary>
    public class RuleInfo : IEntity
    {
        /// <summary>
        /// 规则编号
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 满减基础金额
        /// </summary>
        public decimal? Require { get; set; }

        /// <summary>
        /// 满减金额
        /// </summary>
        public decimal? Freemoney { get; set; }

        /// <summary>
        /// 积分加倍
        /// </summary>
        public decimal? Freescore { get; set; }

        /// <summary>
        /// 开始时间段
        /// </summary>
        public string Startdate { get; set; }

        /// <summary>
        /// 结束时间段
        /// </summary>
        public string Enddate { get; set; }
    }
}
