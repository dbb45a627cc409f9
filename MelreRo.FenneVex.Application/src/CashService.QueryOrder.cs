/*
 * Queries an order through the order repository and turns the dynamic JSON reply into a
 * ResultModel. The repository gets the program config's Key and SecretKey, the service and order
 * id, the caller's apikey, SecretKey again, and two empty strings. A null parse gives Error, a
 * status other than 10000 gives Error with the reply's message, and anything else gives Success.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 重构后的支付相关业务层
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <returns></returns>
        public ResultModel<object> NewWhileQuery_Order(string service,string orderid,string apikey,string secret)
        {
            dynamic rs = this._orderRepository.NewWhileQuery_Order(
                GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey,
                service, orderid, 
                apikey, GlobalCacheService.Instance.ProgramConfig.SecretKey, 
                "", "");
            // A null result is reported as Error with a retry message.
            dynamic json = JsonHelper.Deserialize(rs);
            if (json == null)
            {
                return new ResultModel<object>
                {
                    Result = ResultCode.Error,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            else if (int.Parse(json.status.ToString()) != 10000)
            {
                // The status is parsed outside the try, so a missing or non-numeric status throws
                // to the caller.
                return new ResultModel<object>
                {
                    Result = ResultCode.Error,
                    Message = json.message
                };
            }
            else
            {
                try
                {
                    var ret = json;
                    // Data holds the whole parsed reply, status and message included.
                    return new ResultModel<object>
                    {
                        Result = ResultCode.Success,
                        Data = ret
                    };
                }
                catch
                {
                    // This branch reports Fail, not Error.
                    return new ResultModel<object>
                    {
                        Result = ResultCode.Fail,
                        Message = json.message
                    };
                }
            }
        }



    }
}
