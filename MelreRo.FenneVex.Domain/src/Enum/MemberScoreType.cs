using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：会员积分类型
    /// 编码标识：MemberScoreType
    /// </summary>
    [Flags]
    public enum MemberScoreType
    {
        /// <summary>
        /// 发放
        /// </summary>
        Grant = 0,

        /// <summary>
        /// 核销
        /// </summary>
        Verification = 1,
    }
}
