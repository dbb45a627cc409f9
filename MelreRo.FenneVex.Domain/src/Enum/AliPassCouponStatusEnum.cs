using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：支付宝空白卡和卡券状态
    /// 编码标识：AliPassCouponStatusEnum
    /// 创建时间：2016/5/20
    /// </summary>
    [Flags]
    public enum AliPassCouponStatusEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        None = -2,

        /// <summary>
        /// 已领取但没有被激活
        /// </summary>
        Zero = -1,

        /// <summary>
        /// 已使用
        /// </summary>
        Used = 0,
    
        /// <summary>
        /// 关闭，不允许用户操作
        /// </summary>
        Closed = 1,
    }
}
