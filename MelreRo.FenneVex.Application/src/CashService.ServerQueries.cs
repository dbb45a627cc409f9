/*
 * Answers server-side queries by calling _orderRepository and either wrapping the reply in a
 * ResultModel or returning it as is. GetBankCollect and GetNewQuery_Refund unpack the repository's
 * response and give each failure stage its own result code and message. The two summary methods
 * return the repository's string unchanged. Credentials come from
 * GlobalCacheService.Instance.ProgramConfig, and a merchant id of 0 is replaced by the current
 * session's Id, so the session must be set before those calls. NewCashPay and
 * NewGetOrderDetailByOrderId only forward to other methods of this class.
 */
using System.Collections.Generic;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// 获取聚合的银行列表
        /// </summary>
        /// <returns></returns>
        public ResultModel<List<BankCollectInfo>> GetBankCollect()
        {
            var result = new ResultModel<List<BankCollectInfo>>();
            // Signs with the LfKey/LfSecretKey pair from ProgramConfig, not the Key/SecretKey pair
            // the refund query uses; the caller passes no credentials here.
            var response = _orderRepository.GetBankCollect(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            // A null response and a non-Success repository code both give Error. A Success
            // response whose Status is not 1 gives Fail with response.Info, and only Status 1
            // reaches the parsing below.
            if (response != null)
            {
                if (response.Result == RepositoryCode.Success)
                {
                    if (response.Status == 1)
                    {
                        // Any exception while parsing lands in the catch, so one bad element
                        // discards the whole list instead of being skipped. Examples are Data that
                        // is not an array, a missing field, or an id or sort that is not an
                        // integer.
                        try
                        {
                            var bankCols = new List<BankCollectInfo>();
                            // Data is turned into a string and parsed again as JSON, so it must
                            // serialize to a JSON array; if Data is null, ToString throws and the
                            // catch reports Error.
                            var array = JArray.Parse(response.Data.ToString());
                            // An empty array is not an error: it falls through to Success with an
                            // empty list.
                            if (array != null && array.Count > 0)
                            {
                                array.Children().ToList().ForEach(a =>
                                {
                                    // id and sort go through int.Parse, so an element with "id":
                                    // "12" and "sort": "3" gives BankNo 12 and BankSort 3.
                                    // is_single_process is kept as its raw string.
                                    var model = new BankCollectInfo
                                    {
                                        BankNo = int.Parse(a["id"].ToString()),
                                        BankName = a["name"].ToString(),
                                        BankProgressName = a["process"].ToString(),
                                        BankSort = int.Parse(a["sort"].ToString()),
                                        is_single_process = a["is_single_process"].ToString()
                                    };
                                    bankCols.Add(model);
                                });
                            }
                            // Success and the list are set only after every element has mapped, so
                            // a caller never gets a partial list.
                            result.Result = ResultCode.Success;
                            result.Data = bankCols;
                        }
                        catch
                        {
                            result.Result = ResultCode.Error;
                            result.Message = "无法获取信息，请再次获取！";
                        }
                    }
                    else
                    {
                        result.Result = ResultCode.Fail;
                        result.Message = response.Info;
                    }
                }
                else
                {
                    result.Result = ResultCode.Error;
                    result.Message = response.Info;
                }
            }
            else
            {
                result.Result = ResultCode.Error;
                result.Message = "无法获取信息，请再次获取！";
            }
            return result;
        }

        /// <summary>
        /// 新的扫码支付
        /// </summary>
        /// <param name="service">接口名称</param>
        /// <param name="apikey">api密钥</param>
        /// <param name="money">消费金额</param>
        /// <param name="remarks">备注</param>
        /// <param name="guid">用户MACIP地址</param>
        /// <param name="secret">密钥</param>
        /// <param name="mid">商户MID键值：用于系统商户交易获取其下商户数据；并且是系统商户的数据将不包含管理员的店员数据</param>
        /// <param name="nonce_str">随机字符串：非必须；搭配sign签名参数一起使用；"timestamp"防止重放</param>
        /// <param name="sign">签名：非必须；用于请求的身份验证；生成规则：md5(key+secretKey+nonce_str+service+apikey+guid)</param>
        /// <param name="auth_token">访问令牌：优先级最高；非必须；用于请求的身份验证；适用于重放频繁问题</param>
        /// <returns></returns>
        public ResultModel<CashOrderResult> NewCashPay(string service, string apikey, string money, string remarks, string guid, string secret, int mid = 0, string nonce_str = "", string sign = "", string auth_token = "")
        {
            // Pure pass-through: every argument, including the defaults such as mid 0, is handed
            // unchanged to NewCashOrder.
            return NewCashOrder(service, apikey, money, remarks, guid, secret, mid, nonce_str, sign, auth_token);
        }

        /// <summary>
        /// 获取某一个订单详情
        /// </summary>
        /// <param name="orderId">订单id</param>
        /// <param name="payType">支付类型</param>
        /// <param name="key">Appkey</param>
        /// <param name="secretKey">Appkey密钥</param>
        /// <param name="service">接口名称</param>
        /// <param name="apikey">api密钥</param>
        /// <returns></returns>
        public string NewGetOrderDetailByOrderId(string orderId, PayTypeEnum payType, string key = "", string secretKey = "", string service = "", string apikey = "")
        {
            // The only thing added to the direct call is an empty string as the last argument of
            // NewGetOrderDetailByOrderIdS.
            return NewGetOrderDetailByOrderIdS(orderId, payType, key, secretKey, service, apikey, "");
        }

        /// <summary>
        /// 获取统计金额
        /// </summary>
        /// <param name="key">Appkey</param>
        /// <param name="secretKey">Appkey密钥</param>
        /// <param name="service">接口名称</param>
        /// <param name="apikey">api密钥</param>
        /// <param name="nonce_str">随机字符串【非必须：用于搭配sign并使用其防止重放（防重）】</param>
        /// <param name="sign">签名【非必须：用于搭配nonce_str（可随机数字字符串组合）并使用其防止重放（防重）；生成规则：md5(key+service+apikey+nonce_str+secretKey+guid+pay_way+money+remarks+device+pkg)】</param>
        /// <param name="mid">商户id【非必须：key+secretKey至上的可google身份认证token；优先级最高】</param>
        /// <param name="query">查询当天【非必须：=1为查询当日统计；否则查询昨日统计】</param>
        /// <returns></returns>
        public string Get_MerSummery(string key, string secretKey, string service, string apikey, string nonce_str, string sign, string guid, int mid = 0, int query = 0)
        {
            // A mid of 0 means the logged-in merchant: with session Id 57, mid 0 queries merchant
            // 57, while mid 12 queries merchant 12.
            var merchantID = mid == 0 ? GlobalCacheService.Instance.Session.Id : mid;
            // The repository's string is returned without parsing, so the caller must interpret
            // its format and status itself.
            return _orderRepository.GetMerSummrey(key, secretKey, service, apikey, nonce_str, sign, guid, merchantID, query);
        }
        /// <summary>
        /// 获取预付费汇总
        /// </summary>
        /// <param name="key">Appkey</param>
        /// <param name="secretKey">Appkey密钥</param>
        /// <param name="service">接口名默认空</param>
        /// <param name="apikey">api密钥</param>
        /// <param name="nonce_str">用户的唯一标识，如果用户已登录，则传用户openid；如果用户未登录，则传用户设备编号</param>
        /// <param name="sign">签名：用于请求的身份验证；生成规则：md5（key + service + apikey + guid+secretKey）</param>
        /// <param name="guid">唯一标识（非必需）</param>
        /// <param name="mid">商户id【非必需：优先级最高】</param>
        /// <param name="query">查询当天【非必须：=1为查询当日统计；否则查询昨日统计】</param>
        /// <returns></returns>
        public string Get_PrepayMerSummery(string key, string secretKey, string service, string apikey, string nonce_str, string sign, string guid, int mid = 0, int query = 0)
        {
            // Same merchant rule as Get_MerSummery: 0 falls back to the session Id, and any other
            // value is used as given.
            var merchantID = mid == 0 ? GlobalCacheService.Instance.Session.Id : mid;
            return _orderRepository.GetPrepayMerSummery(key, secretKey, service, apikey, nonce_str, sign, guid, merchantID, query);
        }

        /// <summary>
        /// 根据订单状态刷新订单退款【刷新单项数据】
        /// </summary>
        /// <param name="service">接口名</param>
        /// <param name="apikey">api密钥</param>
        /// <param name="orderID">该订单号的商户号</param>
        /// <param name="secret">密钥</param>
        /// <param name="nonce_str">用户的唯一标识，如果用户已登录，则传用户openid；如果用户未登录，则传用户设备编号</param>
        /// <param name="sign">签名：用于请求的身份验证；生成规则：md5（key + service + apikey + guid+secretKey）</param>
        /// <param name="refund_no">退款单号：指需要查询的退款单号</param>
        /// <returns></returns>
        public ResultModel<object> GetNewQuery_Refund(string service, string apikey, string orderID, string secret, string nonce_str, string sign, string refund_no = "")
        {
            // Key and SecretKey come from ProgramConfig, with SecretKey filling both secret
            // positions, and the nonce and sign positions get empty strings. Only service, apikey,
            // orderID and refund_no come from the caller.
            dynamic t = _orderRepository.GetNewQuery_Refund(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, orderID, GlobalCacheService.Instance.ProgramConfig.SecretKey, "", "", refund_no);
            // t is dynamic, so status, message and lists below are looked up at run time on
            // whatever JsonHelper.Deserialize returns.
            t = JsonHelper.Deserialize(t);
            if (t == null)
            {
                return new ResultModel<object>()
                {
                    Result = ResultCode.Error,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            // Only status 10000 counts as success. This check sits outside the try, so an
            // exception while reading status reaches the caller rather than becoming a
            // ResultModel.
            if (int.Parse(t.status.ToString()) != 10000)
            {
                return new ResultModel<object>()
                {
                    Result = ResultCode.Error,
                    Message = t.message
                };
            }
            // Only the read of t.lists is guarded; if it throws, the result is Fail with the
            // reply's message, not Error.
            try
            {
                var data = t.lists;
                return new ResultModel<object>()
                {
                    Result = ResultCode.Success,
                    Data = data
                };
            }
            catch
            {
                return new ResultModel<object>()
                {
                    Result = ResultCode.Fail,
                    Message = t.message
                };
            }
        }
    }
}
