/*
 * Cancels an order through the order repository and turns its raw reply into a ResultModel. The
 * reply is deserialized to a dynamic object: a null result gives Fail, a status other than 10000
 * gives Error with the reply's message, and 10000 gives Success carrying the parsed reply.
 */
using System;
using Newtonsoft.Json;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        public ResultModel<object> NewCancelOrder(string service, string apikey, string orderid, string secret)
        {
            // The global ProgramConfig key and secret key go ahead of the caller's arguments, and
            // the last two arguments are empty strings.
            dynamic response = this._orderRepository.NewCancelOrder(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, orderid, secret, "", "");
            response = Common.JsonHelper.Deserialize(response);
            if (response == null)
                return new ResultModel<object>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取撤销后详细信息，请重新操作！"
                };
            // If status is not an integer string, int.Parse throws instead of returning a
            // ResultModel.
            if (int.Parse(response.status.ToString()) != 10000)
                return new ResultModel<object>()
                {
                    Result = ResultCode.Error,
                    Message = response.message.ToString()
                };
            if (int.Parse(response.status.ToString()) == 10000)
            {
                dynamic obj = response;
                if (obj == null)
                {
                    return new ResultModel<object>()
                    {
                        Result = ResultCode.Fail,
                        Message = "无法获取撤销后详细信息，请重新操作！"
                    };
                }
                // Data is the whole parsed reply, so callers read its members dynamically.
                return new ResultModel<object>()
                {
                    Result = ResultCode.Success,
                    Data = obj
                };
            }
            return new ResultModel<object>()
            {
                Result = ResultCode.Error,
                Message = response.message
            };
        }
    }
}
