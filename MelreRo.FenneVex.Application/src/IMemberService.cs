/*
 * Declares the member service: card and member lookup, registration, discount calculation, pass
 * and coupon delivery, payments, recharges, score handling, voucher printing and paged logs. Most
 * members wrap their payload in ResultModel<T>. PayOrder, Recharge and TimesRecharge report only a
 * bool, and GenerateCardNum, VerifyCommercialPayList, Mer_apikey and GetMer_Print return a bare
 * string. Many parameters default to an empty string, zero or a None enum value, so callers can
 * pass only the arguments they hold.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// Inherits whatever IService declares, in addition to the members below.
    /// </summary>
    public interface IMemberService : IService
    {
        ResultModel<List<MemberInfo>> GetCardList();

        ResultModel<RegisterInfo> GetRegisterInfo();

        /// <summary>
        /// cardId and keyWord default to empty strings when the caller gives no card type or
        /// keyword. The Page argument is always required.
        /// </summary>
        ResultModel<MemberInfoList> GetMemberList(Page page, string cardId = "", string keyWord = "");

        /// <summary>
        /// Both identifiers are optional: cardnum defaults to an empty string and memberid to zero,
        /// so a caller passes whichever one it holds.
        /// </summary>
        ResultModel<MemberInfo> GetMemberDetail(string cardnum = "", int memberid = 0);

        ResultModel<string> Register(string cardNum = "", string cardId = "", string name = "",
                                GenderEnum genderEnum = GenderEnum.None, string telPhone = "", string portrait = "",
                                  string notes = "", string password = "");

        ResultModel<string> EditMember(string memberid = "", string cardnum = "");

        String GenerateCardNum();

        ResultModel<CouponInfo> MemcComputeDiscount(int memberId, decimal totalPrice);

        /// <summary>
        /// Takes the same inputs and returns the same result type as MemcComputeDiscount, plus a
        /// couponId that defaults to 0.
        /// </summary>
        ResultModel<CouponInfo> CalcComputeDiscount(int memberId, decimal totalPrice, int couponId = 0);

        ResultModel<string> SendPlatPass(int memberId = 0, int couponTypeId = 0, string remarks = "");

        ResultModel<string> SendAlipass(String tplId, String openId);

        ResultModel<string> SendWxpass(String cardId, String wechaId);

        ResultModel<List<RuleInfo>> GetRuleList(int memberId = 0);

        ResultModel<List<RenewalRuleInfo>> GetTimesRuleList(int memberId = 0);

        /// <summary>
        /// Returns only a bool, not a ResultModel, so no message or payload comes back. The
        /// separate amounts (totalprice, actualPrice, balance, otherPayAmount, mobileAmount) each
        /// default to zero, and orderId and reverSeId default to empty strings.
        /// </summary>
        bool PayOrder(int memberId = 0, decimal totalprice = 0, int couponId = 0, decimal actualPrice = 0,
                       decimal balance = 0, decimal otherPayAmount = 0, String reverSeId = "", int cardId = 0,
                        String notes = "", decimal mobileAmount = 0, PayTypeEnum payTypeEnum = PayTypeEnum.None, String orderId = "");

        bool Recharge(int memberId = 0, int ruleId = 0, decimal recAmount = 0, string reverseId = "",
                       decimal mobileAmount = 0, PayTypeEnum payTypeEnum = PayTypeEnum.None, string orderId = "", decimal byCash = 0, string remarks = "", string np_commender = "");

        /// <summary>
        /// Unlike Recharge, every parameter here is required, and there is no orderId, cash or
        /// remarks argument.
        /// </summary>
        bool TimesRecharge(int memberId, int ruleId, decimal totalPrice, String reverseId, PayTypeEnum mPayType);

        ResultModel<List<ScoreInfo>> GetScoreReason();

        ResultModel<string> SendScore(int memberId = 0, int score = 0, string reason = "", string notes = "");

        ResultModel<string> MemberDelscore(int score,string info,int memberId,int staffId);

        ResultModel<string> PrintScoreVoucher(int score, string notes, string reason, MemberInfo memberInfo, MemberScoreType scoreType);

        ResultModel<List<CouponInfo>> GetCardCouponListByMemId(int memberId = 0);

        ResultModel<List<CouponInfo>> GetCardCouponPLatList();

        ResultModel<List<CouponInfo>> GetAlipassList();

        ResultModel<List<CouponInfo>> GetWxpassList();

        ResultModel<string> MemberPaypwd(int memberId, string password);

        ResultModel<string> PrintVoucher(MemberTransTypeEnum transType, Dictionary<string, string> dicItem);

        ResultModel<string> PrintVoucherByType(MemberTransTypeEnum memberTransType, PrintTypeEnum printType, Dictionary<string, string> dicItem, bool isRePrint = false);

        ResultModel<MemberRecordInfo> GetMemberExpenseLog(string keyWord, Page page);
        /// <summary>
        /// This overload adds int starttime and endtime bounds ahead of the keyword and page. The
        /// score and recharge logs below repeat the same pair of overloads.
        /// </summary>
        ResultModel<MemberRecordInfo> GetMemberExpenseLog(int starttime, int endtime, string keyWord, Page page);

        ResultModel<MemberRecordInfo> GetMemberScoreLog(string keyWord, Page page);
        ResultModel<MemberRecordInfo> GetMemberScoreLog(int starttime, int endtime, string keyWord, Page page);

        ResultModel<MemberRecordInfo> GetMemberRechargeLog(string keyWord, Page page);
        ResultModel<MemberRecordInfo> GetMemberRechargeLog(int starttime, int endtime, string keyWord, Page page);
        ResultModel<MemberInfo> UploadFile(string fileName);

        #region 企业付款列表(商家转账到零钱本地验证)
        /// <summary>
        /// Takes service, apikey, nonce_str and sign strings and returns a bare string. Mer_apikey
        /// below has an identical parameter list.
        /// </summary>
        String VerifyCommercialPayList(string service, string apikey, string nonce_str = "", string sign = "");

        String Mer_apikey(string service, string apikey, string nonce_str = "", string sign = "");
        #endregion

        #region 提成进店列表
        ResultModel<List<RefereeInfo>> GetRefereeInfo(string LfKey, string LfSecretKey);
        #endregion
        /// <summary>
        /// Takes the same four leading strings as the two methods above, plus a data payload and an
        /// optional business_id and type.
        /// </summary>
        String GetMer_Print(string service, string apikey, string nonce_str, string sign, string data, string business_id = "", string type = "");


    }
}
