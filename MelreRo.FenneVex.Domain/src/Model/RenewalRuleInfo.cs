namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// A top-up bonus rule. Status and First use 0 and -1 or 0 and 1 as their comments state. Times
    /// and the start and end times are kept as strings.
    /// </summary>
    public class RenewalRuleInfo : IEntity
    {

        /// <summary>
        /// 规则编号
        /// </summary>
        public int? Id { get; set; }
        /// <summary>
        /// 卡券分配的token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 规则名称
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 卡券id
        /// </summary>
        public int? Csid { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal? Money { get; set; }
        /// <summary>
        /// 回赠时间
        /// </summary>
        public string Times { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StarTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public int? CreateTime { get; set; }
        /// <summary>
        /// 状态0有效，-1无效
        /// </summary>
        public int? Status { get; set; }
        /// <summary>
        /// 是否只赠送一次0否，1是
        /// </summary>
        public int? First { get; set; }

    }
}
