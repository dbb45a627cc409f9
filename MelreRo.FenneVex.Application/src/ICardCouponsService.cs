/*
 * Declares the coupon service: paged lookups of coupons and of Alipay, WeChat, group-buy and mall
 * group-buy coupon payment records, verification of a coupon by code, and marking a coupon as
 * printed. Every method returns a ResultModel, and each record query takes a Page plus an optional
 * status enum that defaults to None.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using System.Linq;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// The four record queries differ only in their status enum. Alipay and WeChat each use their
    /// own enum. Both group-buy queries reuse CouponStatusEnum, as GetCardCouponsList does.
    /// </summary>
    public interface ICardCouponsService : IService
    {
        /// <summary>
        /// 获取卡券列表
        /// </summary>
        ResultModel<CouponInfoList> GetCardCouponsList(Page page, string sort = "", string field = "", CouponStatusEnum couponStatusEnum = CouponStatusEnum.None);

        /// <summary>
        /// 获取支付宝卡券支付记录
        /// </summary>
        ResultModel<CouponInfoList> GetAliPassLogList(Page page, AliPassCouponStatusEnum couponStatusEnum = AliPassCouponStatusEnum.None);

        /// <summary>
        /// 获取微信卡券支付记录
        /// </summary>
        ResultModel<CouponInfoList> GetWxPassLogList(Page page, WxPassCouponStatusEnum couponStatusEnum = WxPassCouponStatusEnum.None);


        /// <summary>
        /// 获取团购卡券支付记录
        /// </summary>
        ResultModel<CouponInfoList> GetTGPassLogList(Page page, CouponStatusEnum couponStatusEnum = CouponStatusEnum.None);

        /// <summary>
        /// 获取商场团购卡券支付记录
        /// </summary>
        ResultModel<CouponInfoList> GetSCTGPassLogList(Page page, CouponStatusEnum couponStatusEnum = CouponStatusEnum.None);
        
        /// <summary>
        ///卡券核销
        /// </summary>
        ResultModel<CouponInfo> VerifyCardCoupons(CardCouponsTypeEnum cardCouponsTypeEnum = CardCouponsTypeEnum.None, string vcode = "");

        /// <summary>
        ///卡券标记已打印
        /// </summary>
        ResultModel<string> PrintVoucher(CouponInfo couponInfo, string dateTime);

    }
}
