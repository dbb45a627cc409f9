/*
 * Looks up a pre-order's payment status through the order repository, using the cached program key
 * and secret key, and maps the JSON reply into an OrderStatus. Only a reply with status "10000"
 * whose paystatus parses to 1 gives a success result that carries the filled status. Every other
 * path, including a parse failure, returns the same failure message with null data. The optional
 * payService string supplies its second dot-separated segment, and the payType enum is turned into
 * a numeric code.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using System;
using System.Globalization;
using MelreRo.FenneVex.Domain;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// payType defaults to WeiXinPay, and payService defaults to an empty string, which skips
        /// the split below.
        /// </summary>
        public ResultModel<OrderStatus> GetPreOrderStatus(string orderId, PayTypeEnum payType = PayTypeEnum.WeiXinPay, string payService = "")
        {
                // Because result is dynamic, the reply's fields are looked up by name at runtime,
                // so a misspelled or absent field only fails when it is read.
                dynamic result = _orderRepository.Query_PreOrder(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, payService, orderId, "", "");
                var ret = JsonHelper.Deserialize(result);
                // Status is compared as a string. A null reply or any other status goes straight
                // to the failure result at the end.
                if (ret != null && ret.status == "10000")
                {
                    var t = new OrderStatus();
                    try
                    {
                        t.OrderId = ret.orderid.ToString();
                        t.TradeNo = ret.trade_no.ToString();
                        // The int.Parse and float.Parse calls throw if a field is missing or not
                        // numeric; such a reply yields the failure result.
                        t.PayStatus = int.Parse(ret.paystatus.ToString());
                        // float.Parse reads the reply with the invariant culture, so a decimal point
                        // does not depend on the machine's locale.
                        t.PayMoney = float.Parse(ret.paymoney.ToString(), CultureInfo.InvariantCulture);
                        t.Pri_PayMoney = float.Parse(ret.pri_paymoney.ToString(), CultureInfo.InvariantCulture);
                        t.AddTime = int.Parse(ret.order_time.ToString());
                        t.PayTime = int.Parse(ret.paytime.ToString());
                        // TotalMoney is read from the same paymoney field as PayMoney, so the two
                        // always hold equal values here.
                        t.TotalMoney = float.Parse(ret.paymoney.ToString(), CultureInfo.InvariantCulture);
                        t.pretime = ret.pretime.ToString();
                        t.is_pre = ret.is_pre.ToString();
                        // Both account properties receive the same buyer_account value.
                        t.Buyer_Account = ret.buyer_account.ToString();
                        t.buyer_account = ret.buyer_account.ToString();
                    }
                    catch (Exception)
                    {
                        return new ResultModel<OrderStatus>()
                        {
                            Result = ResultCode.Fail,
                            Data = null,
                            Message = "订单支付失败！",
                        };
                    }

                    string[] arr;
                    if(!string.IsNullOrEmpty(payService))
                    {
                        // For example, "a.b" splits into "a" and "b", and m_paytype becomes "b".
                        arr = payService.Split('.');
                        string paychannel = arr[0];
                        string paytype = arr[1];
                        t.m_paytype = paytype;
                    }
                    // WeiXinPay maps to 1, AliPay to 2, YunShanPay to 3, TenPay to 4 and JdPay to
                    // 9. None, or any value not listed, leaves payType untouched.
                    switch(payType)
                    {
                        case PayTypeEnum.WeiXinPay:
                            t.payType = 1;
                            break;
                        case PayTypeEnum.AliPay:
                            t.payType = 2;
                            break;
                        case PayTypeEnum.YunShanPay:
                            t.payType = 3;
                            break;
                        case PayTypeEnum.TenPay:
                            t.payType = 4;
                            break;
                        case PayTypeEnum.JdPay:
                            t.payType = 9;
                            break;
                        case PayTypeEnum.None:
                            break;
                    }

                    if (t != null)
                    {
                        // Success needs PayStatus to be exactly 1. An unpaid status such as 0
                        // falls through to the failure result.
                        if (t.PayStatus == 1 && t.PayStatus != null)
                        {
                            return new ResultModel<OrderStatus>()
                            {
                                Result = ResultCode.Success,
                                Data = t,
                                Message = "订单已支付成功！",
                            };
                        }
                    }
                }
                // This result is shared by a rejected reply and a PayStatus other than 1.
                return new ResultModel<OrderStatus>()
                {
                    Result = ResultCode.Fail,
                    Data = null,
                    Message = "订单支付失败！",
                };
        }
    }
}
