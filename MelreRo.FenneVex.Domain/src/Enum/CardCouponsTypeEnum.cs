using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：卡券类型
    /// 编码标识：CardCouponsType
    /// 创建时间：2016/2/18
    /// </summary>
    public enum CardCouponsTypeEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        None,

        /// <summary>
        /// 平台卡券
        /// </summary>
        PlatPass ,

        /// <summary>
        /// 支付宝卡券
        /// </summary>
        AliPass ,

        /// <summary>
        /// 微信卡券
        /// </summary>
        Wxpass,

        /// <summary>
        /// 团购卡券
        /// </summary>
        TGpass,

        /// <summary>
        /// 商城团购卡券
        /// </summary>
        SCTGpass
    }
}
