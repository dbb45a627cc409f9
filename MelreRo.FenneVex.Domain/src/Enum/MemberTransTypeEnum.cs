using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：会员交易类型
    /// 编码标识：MemberTransTypeEnum
    /// </summary>
    [Flags]
    public enum MemberTransTypeEnum
    {
        /// <summary>
        /// 消费
        /// </summary>
        PayOrder = 0,

        /// <summary>
        /// 充值
        /// </summary>
        Recharge = 1,
    }
}
