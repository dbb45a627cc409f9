/*
 * Looks up a pre-order's payment state through the order repository, using the program config's
 * key and secret key, and turns the JSON reply into a ResultModel<OrderStatus>. The reply is
 * deserialized dynamically and its fields parsed into an OrderStatus. The payment-service string
 * and the requested pay type then add the third-party type and a numeric pay-type code. Only a
 * reply with the expected status and a paystatus of 1 gives Success with the model; every other
 * path returns Fail with no data and the same message.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Enum;
using Newtonsoft.Json;
using System;
using MelreRo.FenneVex.Common;
using System.Globalization;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 消费服务
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        ///  获取预下单金额
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="payType"></param>
        /// <param name="payService"></param>
        /// <returns></returns>
        public ResultModel<OrderStatus> GetPreOrderDepositStatus(string orderId, PayTypeEnum payType = PayTypeEnum.WeiXinPay,
            string payService = "")
        {
            // The last two arguments are passed as empty strings; the reply is handled as dynamic,
            // so its field names are only checked when they are read below.
            dynamic json = _orderRepository.Query_PreOrderState(GlobalCacheService.Instance.ProgramConfig.Key,
                GlobalCacheService.Instance.ProgramConfig.SecretKey, payService, orderId, "", "");
            dynamic result = JsonHelper.Deserialize(json);
            // A null deserialization result or any status other than the string "10000" skips
            // parsing and falls to the final Fail.
            if (result != null && result.status == "10000")
            {
                // A missing field or a non-numeric value returns Fail. TotalMoney is filled
                // from paymoney, not from a separate total.
                OrderStatus model;
                try
                {
                    model = new OrderStatus
                    {
                        OrderId = result.orderid.ToString(),
                        PayStatus = int.Parse(result.paystatus.ToString()),
                        PayMoney = float.Parse(result.paymoney.ToString(), CultureInfo.InvariantCulture),
                        Pri_PayMoney = float.Parse(result.pri_paymoney.ToString(), CultureInfo.InvariantCulture),
                        AddTime = int.Parse(result.order_time.ToString()),
                        PayTime = int.Parse(result.paytime.ToString()),
                        TotalMoney = float.Parse(result.paymoney.ToString(), CultureInfo.InvariantCulture),
                        pretime = result.pretime.ToString(),
                        is_pre = result.is_pre.ToString(),
                        mchnt_order_no = result.mchnt_order_no.ToString(),
                        buyer_account = result.buyer_account.ToString(),
                        auth_mid = result.auth_mid.ToString(),
                    };
                }
                catch (Exception)
                {
                    return new ResultModel<OrderStatus>
                    {
                        Result = ResultCode.Fail,
                        Data = null,
                        Message = "订单支付失败！"
                    };
                }

                // payService is expected in "platform.type" form with at least two dot-separated
                // parts; only the second part is kept, e.g. "abc.weixin" stores "weixin".
                if (!string.IsNullOrEmpty(payService))
                {
                    string[] pArr = payService.Split('.');
                    string m_platform = pArr[0];//平台
                    string m_paytype = pArr[1];//第三方支付类型
                    //-1未定义,aliwap：支付宝,union:银联,weixin微信,tenpaybank财付通',
                    model.m_paytype = m_paytype;
                }
                // Maps the requested pay type to the code stored on the model, e.g. JdPay gives 9;
                // a pay type not listed leaves model.payType unchanged.
                switch (payType)
                {
                    case PayTypeEnum.WeiXinPay: //微信
                        model.payType = 1;
                        break;
                    case PayTypeEnum.AliPay: //支付宝
                        model.payType = 2;
                        break;
                    case PayTypeEnum.YunShanPay: //银联
                        model.payType = 3;
                        break;
                    case PayTypeEnum.TenPay: //财富通
                        model.payType = 4;
                        break;
                    case PayTypeEnum.JdPay: //京东
                        model.payType = 9;
                        break;
                }

                // A reply that parsed fully but reports any paystatus other than 1 is still
                // treated as Fail, and the parsed model is discarded.
                if (model != null && model.PayStatus == 1)
                {
                    return new ResultModel<OrderStatus>
                    {
                        Result = ResultCode.Success,
                        Data = model,
                        Message = "订单已支付成功！"
                    };
                }
            }

            // Reached for a bad or unsuccessful reply and for an unpaid order alike, so callers
            // cannot tell these cases apart from the result.
            return new ResultModel<OrderStatus>
            {
                Result = ResultCode.Fail,
                Data = null,
                Message = "订单支付失败！"
            };
        }
    }
}
