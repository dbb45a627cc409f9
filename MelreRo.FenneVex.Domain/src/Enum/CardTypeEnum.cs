using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：会员卡种类
    /// 编码标识：CardTypeEnum
    /// 创建时间：2015/5/13
    /// </summary>
    [Flags]
    public enum CardTypeEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 普通卡
        /// </summary>
        Normal ,

        /// <summary>
        ///计次卡
        /// </summary>
        Count ,

        /// <summary>
        /// 期限卡
        /// </summary>
        Interval,
    }
}
