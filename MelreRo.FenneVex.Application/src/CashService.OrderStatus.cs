/*
 * Looks up an order's payment state through the order repository, using the key and secret key
 * from the global program configuration. It reads the JSON reply into a dynamic object and copies
 * its fields into an OrderStatus. It then records the sub-channel and a numeric pay-type code. A
 * Success result carrying the data comes back only when the reply status is "10000" and paystatus
 * parses to 1. Every other path returns the same Fail result with null data.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure;
using System;
using System.Globalization;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// With the defaults, payType is AliPay and payService is empty, so no sub-channel is
        /// recorded on the result.
        /// </summary>
        public ResultModel<OrderStatus> GetOrderStatus(string orderId, PayTypeEnum payType = PayTypeEnum.AliPay, string payService = "")
        {
            // The configured key and secret key are passed twice, once before payService and
            // orderId and once after. The reply is handed on as a JSON string.
            dynamic requestApi_ = _orderRepository.NewWhileQuery_Order(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, payService, orderId, GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "", "");
            dynamic requestApiObj = JsonHelper.Deserialize(requestApi_);
            // A null parse or any status other than "10000" skips all mapping and falls through to
            // the final Fail result.
            if (requestApiObj != null && requestApiObj.status == "10000")
            {
                OrderStatus orderStatus = new OrderStatus();
                try
                {
                    orderStatus.OrderId = requestApiObj.orderid.ToString();
                    orderStatus.TradeNo = requestApiObj.trade_no.ToString();
                    // A missing field here or below makes ToString throw on the null dynamic value. A
                    // non-numeric value makes Parse throw. Either is caught below and ends in a Fail
                    // result.
                    orderStatus.PayStatus = int.Parse(requestApiObj.paystatus.ToString());
                    // float.Parse reads the reply with the invariant culture, so a decimal point does
                    // not depend on the machine's locale.
                    orderStatus.PayMoney = float.Parse(requestApiObj.paymoney.ToString(), CultureInfo.InvariantCulture);
                    orderStatus.Pri_PayMoney = float.Parse(requestApiObj.pri_paymoney.ToString(), CultureInfo.InvariantCulture);
                    orderStatus.AddTime = int.Parse(requestApiObj.order_time.ToString());
                    orderStatus.Buyer_Account = requestApiObj.buyer_account.ToString();
                    orderStatus.CouponDiscount = float.Parse(requestApiObj.coupon_fee.ToString(), CultureInfo.InvariantCulture);
                    orderStatus.PayTime = int.Parse(requestApiObj.paytime.ToString());
                    orderStatus.StoreDiscount = float.Parse(requestApiObj.storediscount.ToString(), CultureInfo.InvariantCulture);
                    orderStatus.RefundMoney = float.Parse(requestApiObj.refundmoney.ToString(), CultureInfo.InvariantCulture);
                    orderStatus.TotalMoney = float.Parse(requestApiObj.receipt_amount.ToString(), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // This returns the same message as an unpaid order, so a caller cannot tell a
                    // malformed reply from a payment that has not gone through.
                    return new ResultModel<OrderStatus>
                    {
                        Result = ResultCode.Fail,
                        Data = null,
                        Message = "订单支付失败！"
                    };
                }
                #region 支持切换支付通道
                // payService is read as channel and sub-channel joined by a dot. The text after
                // the first dot becomes m_paytype; for "x.y" it is "y".
                if (!string.IsNullOrEmpty(payService))
                {
                    string[] paySplit = payService.Split('.');
                    string payChannel = paySplit[0];
                    string paySubChannel = paySplit[1];
                    orderStatus.m_paytype = paySubChannel;
                }
                // The enum is turned into a numeric code: 1, 2, 3 or 4 in case order, but 9 for
                // JdPay. Any other value leaves payType at its default.
                switch (payType)
                {
                    case PayTypeEnum.AliPay:
                        orderStatus.payType = 1;
                        break;
                    case PayTypeEnum.WeiXinPay:
                        orderStatus.payType = 2;
                        break;
                    case PayTypeEnum.YunShanPay:
                        orderStatus.payType = 3;
                        break;
                    case PayTypeEnum.TenPay:
                        orderStatus.payType = 4;
                        break;
                    case PayTypeEnum.JdPay:
                        orderStatus.payType = 9;
                        break;
                    default:
                        break;
                }
                #endregion
                //支付成功 
                if (orderStatus != null && orderStatus.PayStatus == 1)
                {
                    // Success requires PayStatus to be exactly 1. A parsed 0 or any other value
                    // reaches the Fail result below.
                    return new ResultModel<OrderStatus>
                    {
                        Result = ResultCode.Success,
                        Data = orderStatus,
                        Message = "订单已支付成功！"
                    };
                }
            }
            // Reached on a null reply, a status other than "10000", or a parsed order whose
            // PayStatus is not 1.
            return new ResultModel<OrderStatus>
            {
                Result = ResultCode.Fail,
                Data = null,
                Message = "订单支付失败！"
            };
        }
    }
}
