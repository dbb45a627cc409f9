/*
 * Converts between PayTypeEnum and two string forms: a Chinese display name and a short payment
 * code. GetPayChinese and GetPayMent each map every listed enum member to one string.
 * GetPayTypeEnum accepts either form back, so both forms round-trip to the same member. Unlisted
 * or unknown input falls back to Alipay in all three methods.
 */
using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    public class PayType
    {
        public static string GetPayChinese(PayTypeEnum payType)
        {
            // The starting value doubles as the fallback: any PayTypeEnum member not listed below,
            // or a cast integer with no member, leaves "支付宝".
            string result = "支付宝";
            switch (payType)
            {
                case PayTypeEnum.AliPay:
                    result = "支付宝";
                    break;
                case PayTypeEnum.WeiXinPay:
                    result = "微信";
                    break;
                case PayTypeEnum.BestPay:
                    result = "翼支付";
                    break;
                case PayTypeEnum.BaiDuPay:
                    result = "百度钱包";
                    break;
                case PayTypeEnum.YunShanPay:
                    result = "云闪付";
                    break;
                case PayTypeEnum.DgPay:
                    result = "龙支付";
                    break;
                case PayTypeEnum.CashPay:
                    result = "现金";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 转换远程收银条形码支付宝对于
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        public static string GetPayMent(PayTypeEnum payType)
        {
            // Codes are lower-case ASCII; for example, WeiXinPay gives "wxpay" and YunShanPay
            // gives "unpay", while an unlisted value keeps "alipay".
            string result = "alipay";
            switch (payType)
            {
                case PayTypeEnum.AliPay:
                    result = "alipay";
                    break;
                case PayTypeEnum.WeiXinPay:
                    result = "wxpay";
                    break;
                // Returns "best"; GetPayTypeEnum maps it back to BestPay.
                case PayTypeEnum.BestPay:
                    result = "best";
                    break;
                case PayTypeEnum.BaiDuPay:
                    result = "bdpay";
                    break;
                case PayTypeEnum.YunShanPay:
                    result = "unpay";
                    break;
                // "dgpay" is mapped back to DgPay by GetPayTypeEnum.
                case PayTypeEnum.DgPay:
                    result = "dgpay";
                    break;
                case PayTypeEnum.CashPay:
                    result = "cash";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "WXPAY" or " wxpay" falls to the default. A
        /// null string also reaches the default without throwing. Every input therefore yields a
        /// member, and unrecognized data cannot be told apart from a real Alipay value.
        /// </summary>
        public static PayTypeEnum GetPayTypeEnum(string payType)
        {
            switch (payType)
            {
                case "支付宝":
                case "alipay":
                    return PayTypeEnum.AliPay;
                case "百度钱包":
                case "bdpay":
                    return PayTypeEnum.BaiDuPay;
                case "微信":
                case "wxpay":
                    return PayTypeEnum.WeiXinPay;
                // "现金支付" is an extra input alias; GetPayChinese never produces it and returns "现金"
                // for CashPay.
                case "现金":
                case "cash":
                case "现金支付":
                    return PayTypeEnum.CashPay;
                case "翼支付":
                case "best":
                    return PayTypeEnum.BestPay;
                // "unipay" is accepted as an extra input alias, but GetPayMent produces "unpay"
                // for YunShanPay.
                case "unpay":
                case "unipay":
                case "云闪付":
                    return PayTypeEnum.YunShanPay;
                case "龙支付":
                case "dgpay":
                    return PayTypeEnum.DgPay;
                default:
                    return PayTypeEnum.AliPay;
            }
        }
    }
}
