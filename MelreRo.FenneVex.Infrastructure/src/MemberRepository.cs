/*
 * Builds request parameters for a remote member-service API and sends them, covering cards,
 * members, passes, discounts, orders, recharges, scores, logs, uploads and printing. Most public
 * methods start from the base dictionary that the injected common result repository builds from
 * key and secretKey. They add their own fields under fixed lowercase names and hand the
 * dictionary, with a ServerUrlConfig URL, to that repository's Request or RequestFile, returning
 * its ResponseModel. Mer_apikey, VerifyCommercialPayList and GetMer_Print instead build a fresh
 * dictionary, add a nonce and an MD5 signature from GetParameterSignString, and post it through
 * HttpWebRequestHelper.Instance, returning the raw response string. The only shared state is the
 * repository reference set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using Dapper;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    /// <summary>
    /// Holds no per-call state beyond the injected repository, so each method builds and sends an
    /// independent dictionary.
    /// </summary>
    public class MemberRepository : IMemberRepository
    {
        #region 属性

        /// <summary>
        /// Supplies the base parameters, paging entries and the actual HTTP send for nearly every
        /// method below; assigned once in the constructor and never replaced.
        /// </summary>
        private ICommonResultRepository _commonResultRepository;

        #endregion

        #region 构造函数

        /// <summary>
        /// The repository is stored as given; no null check is made here, so a null argument only
        /// surfaces when a method first calls through it.
        /// </summary>
        public MemberRepository(ICommonResultRepository commonResultRepository)
        {
            this._commonResultRepository = commonResultRepository;
        }

        #endregion

        #region Private methord

        /// <summary>
        /// Maps the payment enum to the text code the server expects; PayOrder and Recharge send it
        /// as "m_paytype" and TimesRecharge as "paymode".
        /// </summary>
        private string GetPayType(PayTypeEnum payTypeEnum)
        {
            string payTypeName = string.Empty;

            switch (payTypeEnum)
            {
                case PayTypeEnum.AliPay:
                    payTypeName = "alipay";
                    break;
                case PayTypeEnum.WeiXinPay:
                    payTypeName = "wxpay";
                    break;
                case PayTypeEnum.CashPay:
                    payTypeName = "cashpay";
                    break;
                case PayTypeEnum.YunShanPay:
                    payTypeName = "unpay";
                    break;
            }

            // An enum value outside the four cases leaves the name as string.Empty, and that empty
            // value is still sent by the callers.
            return payTypeName;
        }

        #endregion

        #region 方法

        public ResponseModel GetCardList(string key, string secretKey)
        {
            // GetParameters produces the base dictionary; the keys added afterwards must not
            // already be in it, because Dictionary.Add throws ArgumentException on a duplicate
            // key.
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetCardListUrl, dicParam);
        }

        public ResponseModel GetRegisterInfo(string key, string secretKey)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetRegisterInfoUrl, dicParam);
        }

        public ResponseModel GetMemberList(string key, string secretKey, Page page, string cardId = "", string keyword = "")
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            // GetPageDic's return value replaces dicParam, so the filters below are added to
            // whatever dictionary it hands back.
            dicParam = this._commonResultRepository.GetPageDic(page, dicParam);

            // Null or empty filters are left out entirely rather than sent as blank values, so
            // calling with only a page asks for an unfiltered list.
            if (!string.IsNullOrEmpty(cardId))
            {
                dicParam.Add("cardid", cardId);
            }
            if (!string.IsNullOrEmpty(keyword))
            {
                dicParam.Add("keyword", keyword);
            }
            return this._commonResultRepository.Request(ServerUrlConfig.GetMemberListUrl, dicParam);
        }

        public ResponseModel GetUserInfo(string key, string secretKey, string cardNum, int memberid)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            // A card number is sent only when it is non-empty and contains no asterisk; for
            // example "6200*1234" is dropped and only the member id, if any, goes out.
            if (!string.IsNullOrEmpty(cardNum) && cardNum.IndexOf("*") < 0)
            {
                dicParam.Add("cardnum", cardNum);
            }
            // A memberid of 0 is treated as absent; if both checks fail, only the base parameters
            // are sent.
            if (memberid != 0)
            {
                dicParam.Add("memberid", memberid.ToString());
            }

            return this._commonResultRepository.Request(ServerUrlConfig.GetUserInfoUrl, dicParam);
        }

        public ResponseModel GetCardNum(string key, string secretKey)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetCardnumUrl, dicParam);
        }

        /// <summary>
        /// Unlike GetMemberList, every field is added unconditionally, so null or empty arguments
        /// are sent as they are; password defaults to an empty string.
        /// </summary>
        public ResponseModel AddMember(string key, string secretKey, string cardId, string cardNum, string trueName, int sex, string tel,
            string portrait, string remarks, string password = "")
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("cardid", cardId);
            dicParam.Add("cardnum", cardNum);
            dicParam.Add("truename", trueName);
            // sex travels as its integer text, for example 1 becomes "1".
            dicParam.Add("sex", sex.ToString());
            dicParam.Add("tel", tel);
            dicParam.Add("portrait", portrait);
            dicParam.Add("remarks", remarks);
            dicParam.Add("password", password);

            return this._commonResultRepository.Request(ServerUrlConfig.GetAddMemberUrl, dicParam);
        }

        /// <summary>
        /// memberid is taken as a string here and sent without conversion, whereas most other
        /// methods take an int and call ToString.
        /// </summary>
        public ResponseModel EditMember(string key, string secretKey, string memberid, string cardnum)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberid);
            dicParam.Add("cardnum", cardnum);

            return this._commonResultRepository.Request(ServerUrlConfig.GetEditMemberUrl, dicParam);
        }

        /// <summary>
        /// All four fields are always sent, with sign converted to its integer text.
        /// </summary>
        public ResponseModel Scanner(string key, string secretKey, string trueName, string cardNum, string tel, int sign)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("truename", trueName);
            dicParam.Add("cardnum", cardNum);
            dicParam.Add("tel", tel);
            dicParam.Add("sign", sign.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetScannerUrl, dicParam);
        }

        /// <summary>
        /// memberId is always sent, including 0, unlike GetUserInfo which omits a zero id.
        /// </summary>
        public ResponseModel GetCoupon(string key, string secretKey, int memberId)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberId.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetCouponUrl, dicParam);
        }

        public ResponseModel GetPlatPassList(string key, string secretKey)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetPlatPassUrl, dicParam);
        }

        public ResponseModel GetAlipassList(string key, string secretKey)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetAlipassListUrl, dicParam);
        }

        public ResponseModel GetWxpassList(string key, string secretKey)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetWxpassListUrl, dicParam);
        }

        public ResponseModel SendPlatPass(string key, string secretKey, int memberid, int modelid, string remarks)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberid.ToString());
            dicParam.Add("modelid", modelid.ToString());
            dicParam.Add("remarks", remarks);

            return this._commonResultRepository.Request(ServerUrlConfig.GetSendPlatPassUrl, dicParam);
        }

        public ResponseModel SendAlipass(string key, string secretKey, string tplid, string openid)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("tpl_id", tplid);
            dicParam.Add("open_id", openid);

            return this._commonResultRepository.Request(ServerUrlConfig.GetSendAlipassUrl, dicParam);
        }

        public ResponseModel SendWxpass(string key, string secretKey, string cardId, string wechaId)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("card_id", cardId);
            dicParam.Add("wecha_id", wechaId);

            return this._commonResultRepository.Request(ServerUrlConfig.GetSendWxpassUrl, dicParam);
        }

        /// <summary>
        /// decimal.ToString() uses the current thread culture, so the decimal separator in
        /// "totalprice" follows that culture.
        /// </summary>
        public ResponseModel MemcComputeDiscount(string key, string secretKey, int memberId, decimal totalPrice)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberId.ToString());
            dicParam.Add("totalprice", totalPrice.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetMemcOrderUrl, dicParam);
        }

        public ResponseModel CalcComputeDiscount(string key, string secretKey, int memberId, decimal totalPrice, int couponId = 0)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberId.ToString());
            dicParam.Add("totalprice", totalPrice.ToString());
            // couponId defaults to 0 and is always included, so the server receives "couponid=0"
            // when no coupon is given.
            dicParam.Add("couponid", couponId.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetCalcOrderUrl, dicParam);
        }

        public ResponseModel PayOrder(string key, string secretKey, int memberId, decimal totalprice, int couponId, decimal actualprice,
            decimal byMoney, decimal byCash, string reverseId, int cardId, string mark, decimal mMoney, PayTypeEnum mPayType, string mMrderId, int staffId)
        {
            // Thirteen fields are added on top of the base parameters; the decimal amounts are
            // formatted with the current culture.
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberId.ToString());
            dicParam.Add("totalprice", totalprice.ToString());
            dicParam.Add("couponid", couponId.ToString());
            dicParam.Add("actualprice", actualprice.ToString());
            dicParam.Add("bymoney", byMoney.ToString());
            dicParam.Add("bycash", byCash.ToString());
            dicParam.Add("reverseid", reverseId);
            dicParam.Add("cardid", cardId.ToString());
            dicParam.Add("mark", mark);
            dicParam.Add("m_money", mMoney.ToString());
            // The payment enum is converted through GetPayType, so an unmapped value sends an
            // empty "m_paytype".
            dicParam.Add("m_paytype", GetPayType(mPayType));
            dicParam.Add("m_orderid", mMrderId);
            dicParam.Add("staffid", staffId.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetPayOrderUrl, dicParam);
        }

        public ResponseModel GetRuleList(string key, string secretKey, int memberId)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberId.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetRuleListUrl, dicParam);
        }

        public ResponseModel GetTimesRuleList(string key, string secretKey, int memberId)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberId.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetTimesRuleList, dicParam);
        }

        /// <summary>
        /// score is sent as the integer text of the argument; no sign or range check is made here.
        /// </summary>
        public ResponseModel MemberDelscore(string key, string secretKey, int score, string info, int memberId, int staffId)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("score", score.ToString());
            dicParam.Add("info", info);
            dicParam.Add("memberid", memberId.ToString());
            dicParam.Add("staffid", staffId.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.MemberDelscore, dicParam);
        }

        /// <summary>
        /// Twelve fields are added after the base parameters, including one fixed value that does
        /// not come from the arguments.
        /// </summary>
        public ResponseModel Recharge(string key, string secretKey, int memberId, int ruleId, decimal totalPrice, string reverseId,
            decimal mMoney, PayTypeEnum mPayType, string mOrderId, decimal byCash, int staffId, string remarks,string np_commender)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberId.ToString());
            dicParam.Add("ruleid", ruleId.ToString());
            dicParam.Add("totalprice", totalPrice.ToString());
            dicParam.Add("reverseid", reverseId);
            dicParam.Add("m_money", mMoney.ToString());
            dicParam.Add("m_paytype", GetPayType(mPayType));
            dicParam.Add("m_orderid", mOrderId);
            dicParam.Add("bycash", byCash.ToString());
            dicParam.Add("staffid", staffId.ToString());
            // "type" is always the literal "5" for this call.
            dicParam.Add("type", "5");
            dicParam.Add("mark", remarks);
            dicParam.Add("np_commender", np_commender);
            

            return this._commonResultRepository.Request(ServerUrlConfig.GetRechargeUrl, dicParam);
        }

        /// <summary>
        /// Sends five fields, and the pay type goes under the key "paymode" rather than "m_paytype"
        /// as in Recharge and PayOrder.
        /// </summary>
        public ResponseModel TimesRecharge(string key, string secretKey, int memberId, int ruleId, decimal totalPrice, string reverseId,
            PayTypeEnum mPayType, int staffId)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberId.ToString());
            dicParam.Add("ruleid", ruleId.ToString());
            dicParam.Add("reverseid", reverseId);
            dicParam.Add("paymode", GetPayType(mPayType));
            dicParam.Add("staffid", staffId.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetTimesRechargeUrl, dicParam);
        }

        public ResponseModel GetReasons(string key, string secretKey)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetReasonsUrl, dicParam);
        }

        public ResponseModel ReScore(string key, string secretKey, int score, string reason, string info,
            int memberId, int staffId)
        {
            // Both reason and info are sent as given, even when null or empty.
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("score", score.ToString());
            dicParam.Add("reason", reason);
            dicParam.Add("info", info);
            dicParam.Add("memberid", memberId.ToString());
            dicParam.Add("staffid", staffId.ToString());
            return this._commonResultRepository.Request(ServerUrlConfig.GetReScoreUrl, dicParam);
        }

        /// <summary>
        /// The password is added to the dictionary as passed in; no transformation happens in this
        /// method.
        /// </summary>
        public ResponseModel MemberPaypwd(string key, string secretKey, int memberid, string password)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam.Add("memberid", memberid.ToString());
            dicParam.Add("password", password);

            return this._commonResultRepository.Request(ServerUrlConfig.GetMemberPaypwdUrl, dicParam);
        }

        /// <summary>
        /// The overloads without a time range send only the page entries and "keyword"; keyWord is
        /// added even when empty.
        /// </summary>
        public ResponseModel GetMemberExpenseLog(string key, string secretKey, string keyWord, Page page)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam = this._commonResultRepository.GetPageDic(page, dicParam);
            dicParam.Add("keyword", keyWord);

            return this._commonResultRepository.Request(ServerUrlConfig.GetMemberExpenseLogUrl, dicParam);
        }

        /// <summary>
        /// The time-range overload adds "starttime" and "endtime" as the integer text of its
        /// arguments.
        /// </summary>
        public ResponseModel GetMemberExpenseLog(int starttime, int endtime, string key, string secretKey, string keyWord, Page page)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam = this._commonResultRepository.GetPageDic(page, dicParam);
            dicParam.Add("keyword", keyWord);
            dicParam.Add("starttime", starttime.ToString());
            dicParam.Add("endtime", endtime.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetMemberExpenseLogUrl, dicParam);
        }

        public ResponseModel GetMemberScoreLog(string key, string secretKey, string keyWord, Page page)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam = this._commonResultRepository.GetPageDic(page, dicParam);
            dicParam.Add("keyword", keyWord);

            return this._commonResultRepository.Request(ServerUrlConfig.GetMemberScoreLogUrl, dicParam);
        }

        /// <summary>
        /// Unlike the expense and recharge log overloads, the score log sends its range under the
        /// shorter keys "stime" and "etime".
        /// </summary>
        public ResponseModel GetMemberScoreLog(int starttime, int endtime, string key, string secretKey, string keyWord, Page page)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam = this._commonResultRepository.GetPageDic(page, dicParam);
            dicParam.Add("keyword", keyWord);
            dicParam.Add("stime", starttime.ToString());
            dicParam.Add("etime", endtime.ToString());
            return this._commonResultRepository.Request(ServerUrlConfig.GetMemberScoreLogUrl, dicParam);
        }

        public ResponseModel GetMemberRechargeLog(string key, string secretKey, string keyWord, Page page)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam = this._commonResultRepository.GetPageDic(page, dicParam);
            dicParam.Add("keyword", keyWord);

            return this._commonResultRepository.Request(ServerUrlConfig.GetMemberRechargeLogUrl, dicParam);
        }

        public ResponseModel GetMemberRechargeLog(int starttime, int endtime, string key, string secretKey, string keyWord, Page page)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            dicParam = this._commonResultRepository.GetPageDic(page, dicParam);
            dicParam.Add("keyword", keyWord);
            dicParam.Add("starttime", starttime.ToString());
            dicParam.Add("endtime", endtime.ToString());

            return this._commonResultRepository.Request(ServerUrlConfig.GetMemberRechargeLogUrl, dicParam);
        }

        /// <summary>
        /// Delegates to RequestFile, which receives the file name together with the base
        /// parameters; the upload itself happens there.
        /// </summary>
        public ResponseModel UploadFile(string key, string secretKey,  string fileName)
        {
            Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.RequestFile(ServerUrlConfig.UpLoadMemberImg, fileName, dicParam);
        }

        /// <summary>
        /// Builds its dictionary from scratch instead of GetParameters, so the base parameters are
        /// not included and only the entries added here are sent and signed.
        /// </summary>
        public string Mer_apikey(string key, string secretKey, string service, string apikey, string nonce_str, string sign)
        {
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            dicParam.Add("service", service);
            dicParam.Add("apikey", apikey);
            // The nonce is a new GUID's 32 hex digits with the hyphens removed, so every call gets
            // a different nonce and signature.
            dicParam.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            // "guid" carries the same value as "apikey".
            dicParam.Add("guid", apikey);
            // The signature is computed before "sign" is added, so it covers service, apikey,
            // nonce_str and guid but not itself.
            dicParam.Add("sign", GetParameterSignString(dicParam, secretKey));


            // Returns the raw response body from the shared helper instead of a ResponseModel, so
            // parsing is left to the caller.
            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.Mer_apikey, dicParam);
        }

        /// <summary>
        /// Same signed flow as Mer_apikey but with three signed entries and no "guid".
        /// </summary>
        public string VerifyCommercialPayList(string key, string secretKey, string service, string apikey, string nonce_str, string sign)
        {
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            dicParam.Add("service", service);
            dicParam.Add("apikey", apikey);
            dicParam.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicParam.Add("sign", GetParameterSignString(dicParam, secretKey));


            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetMerchantPayTypeList, dicParam);
        }

        /// <summary>
        /// 查询当前用户是否有推荐人
        /// </summary>
        public ResponseModel GetRefereeInfo(string key, string secretKey, string LfKey, string LfSecretKey)
        {
           // Only the base parameters built from key and secretKey are sent.
           Dictionary<string, string> dicParam = this._commonResultRepository.GetParameters(key, secretKey); 
           return this._commonResultRepository.Request(ServerUrlConfig.GetRefereeInfoUrl, dicParam);
        }

        /// <summary>
        /// Builds a signed print request; the content sent under "data" depends on type.
        /// </summary>
        public string GetMer_Print(string key, string secretKey, string service, string apikey, string nonce_str, string sign, string data, string business_id, string type)
        {
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            dicParam.Add("apikey", apikey);
            dicParam.Add("business_id", business_id);
            string base64Str = "";

            // Encoding.GetEncoding throws if the runtime has no gb2312 encoding available, which
            // would stop the call before anything is sent.
            byte[] b = Encoding.GetEncoding("gb2312").GetBytes(data + "\r\n");
            // For any type other than "2", the data plus a trailing CRLF is gb2312-encoded and
            // sent as base64; for "2", data is sent exactly as passed, without the added line
            // break.
            if (type != "2")
            {
                base64Str = Convert.ToBase64String(b);
            }
            else
            {
                base64Str = data;
            }

            dicParam.Add("data", base64Str);
            dicParam.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicParam.Add("service", service);
            // The signature covers apikey, business_id, data, nonce_str and service, and is added
            // last so it does not sign itself.
            dicParam.Add("sign", GetParameterSignString(dicParam, secretKey));

            return HttpWebRequestHelper.Instance.PostURLG32(ServerUrlConfig.GetMer_PrintUrl, dicParam);

        }

        /// <summary>
        /// 参数签名加密
        /// </summary>
        private string GetParameterSignString(Dictionary<string, string> disParameter, string secretKey)
        {
            // Returns an empty string when the dictionary is null or empty; otherwise the
            // lowercase MD5 hex of the sorted, joined parameters plus the secret.
            var result = string.Empty;
            if (disParameter != null && disParameter.Count > 0)
            {
                List<string> lstParameter = new List<string>();
                foreach (string key in disParameter.Keys)
                {
                    // Each entry becomes one "key=value" string, so sorting below orders by key
                    // first and then by everything that follows the key.
                    lstParameter.Add(key + "=" + disParameter[key]);
                }
                // Entries are compared character by character by UTF-16 code value over the
                // shorter length, and the first difference decides the order; for example
                // "apikey=b" precedes "nonce_str=c" because 'a' (97) minus 'n' (110) is negative.
                lstParameter.Sort((x, y) =>
                {
                    if (string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
                    {
                        return 1;
                    }
                    if (string.IsNullOrEmpty(y) && !string.IsNullOrEmpty(x))
                    {
                        return 0;
                    }
                    var length = x.Length > y.Length ? y.Length : x.Length;

                    for (var index = 0; index < length; index++)
                    {
                        if ((x[index] - y[index]) != 0)
                        {
                            return (x[index] - y[index]);
                        }
                    }

                    return 0;


                });

                string sParameter = string.Empty;

                // Joins the sorted entries with "&", with no leading separator before the first
                // one.
                foreach (string z in lstParameter)
                {
                    if (string.IsNullOrEmpty(sParameter))
                    {
                        sParameter = z;
                    }
                    else
                    {
                        sParameter = sParameter + "&" + z;
                    }
                }

                // For entries {service=s, apikey=k, nonce_str=n}, the hashed text is
                // "apikey=k&nonce_str=n&service=s&signkey=" followed by the secret, and the hex
                // digest is lowercased.
                result = EncryptUtil.Md5(sParameter + "&signkey=" + secretKey).ToLower();

            }


            return result;
        }


        #endregion

    }
}
