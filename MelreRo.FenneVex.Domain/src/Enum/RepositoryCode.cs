using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：库返回结果
    /// 编码标识：RepositoryCode
    /// 创建时间：2015/5/13
    /// </summary>
    public enum RepositoryCode 
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 1,

        /// <summary>
        /// 失败
        /// </summary>
        Fail = 0,
    }
}
