namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// Only Id and Reason are carried. The Id comment describes it as a ranking.
    /// </summary>
    public class ScoreInfo : IEntity
    {
        /// <summary>
        /// 排名
        /// </summary>
        public int Id { get; set; }


        /// <summary>
        /// 原因
        /// </summary>
        public string Reason { get; set; }

    }
}
