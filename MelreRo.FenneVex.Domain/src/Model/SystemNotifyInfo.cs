namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 系统通知
    /// </summary>
    public class SystemNotifyInfo
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Cont { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public int PubTime { get; set; }

    }
}
