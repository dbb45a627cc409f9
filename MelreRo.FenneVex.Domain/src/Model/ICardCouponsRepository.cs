using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 卡券仓储
    /// </summary>
    public interface ICardCouponsRepository:IRepository
    {
        /// <summary>
        /// 获取优惠券的领取记录(平台卡券)
        /// </summary>
        ResponseModel GetCouponSendLog(string key, string secretKey, CouponStatusEnum status, Page page, string sort = "desc", string field = "gettime");

        /// <summary>
        /// 获取支付宝卡券的领取记录(平台卡券)
        /// </summary>
        ResponseModel GetAliPassLog(string key, string secretKey, AliPassCouponStatusEnum status, Page page);

        /// <summary>
        /// 获取微信卡券的领取记录(平台卡券)
        /// </summary>
        ResponseModel GetWxPassLog(string key, string secretKey, WxPassCouponStatusEnum status, Page page);

        /// <summary>
        /// 获取团购卡券
        /// </summary>
        ResponseModel GetTGPassLog(string key, string secretKey, CouponStatusEnum status, Page page);

        /// <summary>
        /// 获取商城团购卡券
        /// </summary>
        ResponseModel GetSCTGPassLog(string key, string secretKey, CouponStatusEnum status, Page page);

        /// <summary>
        /// 核销卡券
        /// </summary>
        ResponseModel VerifyCardCoupons(string key, string secretKey, CardCouponsTypeEnum passType, string vCode);
    }
}
