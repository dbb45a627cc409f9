/*
 * Creates a cash order through the order repository and returns its details as a ResultModel. The
 * order is submitted with the current session id, and the JSON reply gives the order id and a
 * success flag. The order id is then used to fetch the order's detail list. The entry with the
 * same order id is mapped into a CashOrderResult, which becomes the returned Data. Each failed
 * stage returns early with an Error or Fail code and a message.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 兑水服务
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// 创建订单（扫码兑水下单） 402007
        /// </summary>
        /// <param name="service">交易类型</param>
        /// <param name="apikey">apikey</param>
        /// <param name="money">人民币金额</param>
        /// <param name="remarks">设备备注信息</param> 
        /// <param name="guid">终端唯一标识</param>
        /// <param name="secret">密钥串</param>
        /// <param name="nonce_str"></param>
        /// <param name="mid"></param> 
        /// <param name="auth_token"></param>
        /// <param name="sign">签名数据，详见签名机制 MD5值</param>
        /// <returns></returns>
        public ResultModel<CashOrderResult> NewCashOrder(string service, string apikey, string money, string remarks,
             string guid, string secret, int mid = 0, string nonce_str = "", string sign = "", string auth_token = "")
        {
            //提交给小兑服务器生成订单
            var strorderjson = this._orderRepository.NewCashPay(service, apikey, money, remarks, guid, secret, GlobalCacheService.Instance.Session.Id, nonce_str, "", "");
            // The reply is read as a dynamic object, so later field reads are resolved at run
            // time; a null result ends with Error.
            dynamic orderjsonobj = JsonHelper.Deserialize(strorderjson);
            if (orderjsonobj == null)
            {
                return new ResultModel<CashOrderResult>()
                {
                    Result = ResultCode.Error,
                    Message = "获取订单信息失败！"
                };
            }
            var message = orderjsonobj.message;
            var order_time = orderjsonobj.order_time;
            var orderid = orderjsonobj.orderid;
            var paystatus = orderjsonobj.paystatus;
            var pri_paymoney = orderjsonobj.pri_paymoney;
            // The status field is parsed as text, so it must hold a decimal integer string.
            int status = Int32.Parse(orderjsonobj.status);
            var user_ret = new ResultModel<CashOrderResult> { };
            if (status == 10000 || message == "SUCCESS")
            {
                user_ret.Result = ResultCode.Success;
            }
            // The detail lookup runs before that success check, so an empty detail reply returns
            // "获取订单信息为空！" even when creation did not succeed.
            var rep = this.NewGetOrderDetailByOrderIdS(orderid, PayTypeEnum.AliPay);
            if (rep == null || rep == "")
            {
                return new ResultModel<CashOrderResult>()
                {
                    Result = ResultCode.Error,
                    Message = "获取订单信息为空！"
                };
            }
            var ret = JsonHelper.Deserialize(rep);
            var lists = ret.lists;
            var detail_message = ret.message;
            var total_no = ret.total_no;
            // Picks the first detail entry whose orderid equals the one returned at creation;
            // lists must be a List<object> of dynamic entries.
            dynamic list = (lists as List<object>).Where((dynamic name) => name.orderid == orderid).FirstOrDefault();
            var model = new CashOrderResult()
            {
                company = list.company,
                shopname = list.shopname,
                orderid = list.orderid,
                paymoney = list.paymoney,//实际交易人民币金额
                pri_paymoney = list.pri_paymoney,//优惠后人民币现价
                mch_orderid = list.mch_orderid,
                paytime = list.paytime,
                nickname = list.nickname,//交易账号
            };
            // The creation reply's message is carried into the failure result built below.
            user_ret.Message = message;
            if (user_ret.Result != ResultCode.Success)
            {
                var returnEntity = new ResultModel<CashOrderResult>();
                returnEntity.Result = ResultCode.Error;
                returnEntity.Message = message;
                return returnEntity;
            }
            // The same detail text is also deserialized into a typed CashOrderResult, and a null
            // result ends with Fail.
            var orderModel = JsonHelper.Deserialize<CashOrderResult>(rep);
            if (orderModel == null)
            {
                return new ResultModel<CashOrderResult>()
                {
                    Result = ResultCode.Fail,
                    Message = "提交订单失败!"
                };
            }
            // On success, Data holds the model built from the matched list entry.
            return new ResultModel<CashOrderResult>()
            {
                Result = ResultCode.Success,
                Data = model
            };
        }
    }
}
