/*
 * Holds one page of coupons: a page count, a total count, and the CouponInfo list, which is null
 * until assigned.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 会员卡列表--返回
    /// </summary>
    public class CouponInfoList :IEntity
    {
        public int Countpage { get; set; }

        public int Count { get; set; }

        public List<CouponInfo> List { get; set; }
    }
}
