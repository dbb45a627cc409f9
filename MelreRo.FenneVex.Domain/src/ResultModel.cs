using System;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Domain
{
    /// <summary>
    /// 结果模型
    /// </summary>
    public class ResultModel<T>
    {
        /// <summary>
        /// 响应状态 0：成功  其他值：失败
        /// </summary>
        public ResultCode Result { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// 异常类
        /// </summary>
        public Exception Exception { get; set; }
    }
}
