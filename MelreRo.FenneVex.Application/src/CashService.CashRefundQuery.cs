/*
 * Runs a refund query through the order repository using the configured key and secret, parses the
 * JSON reply, and turns it into a ResultModel. An unparsable reply or a status other than 10000
 * gives Fail with a message. Otherwise the reply's lists value becomes the Data of a Success
 * result.
 */
namespace MelreRo.FenneVex.Application
{
    using MelreRo.FenneVex.Domain;
    using MelreRo.FenneVex.Domain.Enum;
    using MelreRo.FenneVex.Domain.Model;
    using System;
    using MelreRo.FenneVex.Common;
    using System.Net.Sockets;
    using System.Security.Cryptography;


    public partial class CashService : ICashService, ICashWaterService,IService
    {
        public ResultModel<object> GetNewCashQuery_Refund(string service, string apikey, string orderID, string secret, string nonce_str, string sign)
        {
            // The repository's raw reply is held as dynamic so its fields can be read by name
            // after deserialization.
            dynamic sss = _orderRepository.GetNewCashQuery_Refund(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, orderID, GlobalCacheService.Instance.ProgramConfig.SecretKey,"","");
            var sssd = JsonHelper.Deserialize(sss);
            // A null result means no usable reply came back, so the caller gets Fail and a message
            // asking it to fetch again.
            if (sssd == null)
            {
                return new ResultModel<Object>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            // The status is read as text and parsed, so a reply status of 10000 continues and any
            // other value returns Fail with the reply's own message.
            if (int.Parse(sssd.status.ToString()) != 10000)
            {
                ResultModel<Object> result = new ResultModel<Object>();
                result.Result = ResultCode.Fail;


                result.Message = (string)sssd.message;
                return result;
            }

            // If reading lists throws, the catch returns Error with the reply's message in place
            // of Success.
            try {
                    dynamic data = sssd.lists;
                    return new ResultModel<Object>
           {
               Result = ResultCode.Success,
               Data = data
           };
                }
                catch
                {
                    ResultModel<Object> result = new ResultModel<Object>();
                    result.Result = ResultCode.Error;


                    result.Message = (string)sssd.message;
                    return result;
                }
            }
        }
}
