namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// BankCollectInfo实体类
    /// </summary>
    public class BankCollectInfo : IEntity
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int BankNo { get; set; }
        /// <summary>
        /// 所属银行名称
        /// </summary>
        public string BankName { get; set; }
        /// <summary>
        /// 后续工作进度
        /// </summary>
        public string BankProgressName { get; set; }
        /// <summary>
        /// 是否独立处理
        /// </summary>
        public string is_single_process { get; set; }

        /// <summary>
        /// No comment in the source describes this field; it is an int that starts at 0.
        /// </summary>
        public int BankSort { get; set; }
    }
}
