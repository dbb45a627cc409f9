using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：优惠券类型
    /// 编码标识：CouponTypeEnum
    /// 创建时间：2016/5/20
    /// </summary>
     [Flags]
     public enum CouponTypeEnum
     {
         /// <summary>
         /// 全部
         /// </summary>
         None = -1,

         /// <summary>
         /// 代金券
         /// </summary>
         Voucher = 0,

         /// <summary>
         /// 折扣券
         /// </summary>
         Discount,
     }
}
