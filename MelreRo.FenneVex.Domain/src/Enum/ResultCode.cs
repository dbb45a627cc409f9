using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：结果返回值枚举
    /// 编码标识：ResultCode
    /// 创建时间：2015/5/18
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 1,

        /// <summary>
        /// 失败
        /// </summary>
        Fail = 0,

         /// <summary>
        /// 错误
        /// </summary>
        Error = -1,

         /// <summary>
         /// 其他
         /// </summary>
         Other = -2
    }
}
