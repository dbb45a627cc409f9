using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：微信卡券的领取状态
    /// 编码标识：WxPassCouponStatusEnum
    /// 创建时间：2016/5/20
    /// </summary>
    [Flags]
    public enum WxPassCouponStatusEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        None = -2,

        /// <summary>
        /// 已核销
        /// </summary>
        Verified = -1,

        /// <summary>
        /// 领取并等待用户同意拉取
        /// </summary>
        Send = 0,
    
        /// <summary>
        /// 用户已领取拉取，正常可用
        /// </summary>
        UnUse = 1,

        /// <summary>
        /// 已锁定
        /// </summary>
        Locked = 2,

        /// <summary>
        /// 已过期
        /// </summary>
        Expired = 3
    }
}
