using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Domain
{
    /// <summary>
    /// 响应模型
    /// </summary>
    public class ResponseModel
    {
        /// <summary>
        /// 结果编码
        /// </summary>
        public RepositoryCode Result{get;set;}

        /// <summary>
        /// 状态码
        /// </summary>
        public int Status{get;set;}

        /// <summary>
        /// 描述
        /// </summary>
        public string Info{get;set;}

        /// <summary>
        /// 数据
        /// </summary>
        public object Data { get; set; }
    }
}
