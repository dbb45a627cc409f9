using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：优惠券状态
    /// 编码标识：CouponStatus
    /// 创建时间：2016/2/18
    /// </summary>
    [Flags]
    public enum CouponStatusEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        None = -2,

        /// <summary>
        /// 已使用
        /// </summary>
        Used = -1,

        /// <summary>
        /// 已过期
        /// </summary>
        Expired,

        /// <summary>
        /// 未使用
        /// </summary>
        UnUse = 1,

        /// <summary>
        /// 未发放
        /// </summary>
        Nosendout = 2,

        /// <summary>
        /// 已发放
        /// </summary>
        Sendout = 3
    }
}
