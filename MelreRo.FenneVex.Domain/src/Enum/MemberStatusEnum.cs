using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：会员状态
    /// 编码标识：MemberStatusEnum
    /// </summary>
    [Flags]
    public enum MemberStatusEnum
    {
        /// <summary>
        /// 已过期
        /// </summary>
        Expired = -3,

        /// <summary>
        /// 待审核
        /// </summary>
        WaitAudit = -2,

        /// <summary>
        /// 已删除
        /// </summary>
        Delete = -1,

        /// <summary>
        /// 锁定
        /// </summary>
        Lock = 0,

        /// <summary>
        /// 正常
        /// </summary>
        Normal = 1,
    }
}
