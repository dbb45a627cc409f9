using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：在线订单类型
    /// 编码标识：OnlineOrderTypeEnum
    /// </summary>
    public enum OnlineOrderTypeEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        None = 0,

        /// <summary>
        /// 点餐
        /// </summary>
        Food = 1,

        /// <summary>
        /// 外卖
        /// </summary>
        Waimai = 2,

        /// <summary>
        /// 预订
        /// </summary>
        Book = 3,

        /// <summary>
        /// 零售
        /// </summary>
        Retail = 4,

        /// <summary>
        /// 酒店
        /// </summary>
        Hotel = 5,

        /// <summary>
        /// 商城
        /// </summary>
        Shop = 6,

        /// <summary>
        /// 门店商品
        /// </summary>
        Storepro = 7,

        /// <summary>
        /// 团购
        /// </summary>
        Groupon = 8,
    }
}
