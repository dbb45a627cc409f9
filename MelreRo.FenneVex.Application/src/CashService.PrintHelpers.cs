/*
 * Converts payment names between Chinese labels, short codes and PayTypeEnum, builds refund-query
 * service names, appends receipt lines to a print list, and wraps order repository calls for
 * detail, cancel, refund, refund log, pre-pay finish and cancel, and order lists. Every repository
 * call takes its key and secret from GlobalCacheService.Instance.ProgramConfig, and several add
 * the session id or GuidValue from the same cache. Calls that return ResultModel map the
 * repository response the same way: a repository failure becomes Error, status 1 with a payload
 * that deserializes becomes Success, and anything else becomes Fail. Calls that return string hand
 * the repository's raw string back unparsed, and the notify methods pass window messages to the
 * WinForms notify service.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 订单服务
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        #region 公共方法

        /// <summary>
        /// Returns true when at least one character anywhere in the string falls in the range
        /// U+4E00 to U+9FA5, because Regex.Match searches the whole input rather than anchoring; a
        /// null argument makes Regex.Match throw ArgumentNullException.
        /// </summary>
        private static bool IsChinese(string ch)
        {
            // The flag is set on both branches below, so the initial false only documents the
            // default.
            System.Boolean Rlst = false;

            System.Text.RegularExpressions.Match M = System.Text.RegularExpressions.Regex.Match(ch, @"[\u4e00-\u9fa5]");
            if (M.Success)
            {
                Rlst = true;
            }
            else
            {
                Rlst = false;
            }
            return Rlst;
        }

        /// <summary>
        /// Turns a Chinese payment label into its short code by substring search. Input with no
        /// Chinese characters, such as "wxpay", is returned unchanged, and Chinese text that
        /// matches no keyword is also returned as given.
        /// </summary>
        private string m_payment(string cnstr)
        {
            string str = cnstr;
            if (IsChinese(str))
            {
                // The four checks run in sequence with no else, so a later match overwrites an
                // earlier one: a label containing both "微信" and "支付宝" ends up as "alipay".
                if (cnstr.Contains("微信"))
                {
                    str = "wxpay";
                }
                if (cnstr.Contains("支付宝"))
                {
                    str = "alipay";
                }
                if (cnstr.Contains("百度"))
                {
                    str = "bdpay";
                }
                if (cnstr.Contains("翼支付"))
                {
                    str = "best";
                }
            }
            return str;
        }

        /// <summary>
        /// Builds the service name "&lt;paytype&gt;.&lt;payment&gt;.query_refund" for the five
        /// channels and four payment codes listed below; any other pairing returns an empty string.
        /// Matching is case-sensitive on both arguments.
        /// </summary>
        public string service_convent(string payment, string paytype)
        {
            // Normalising first lets callers pass either a code or a Chinese label; for example
            // ("微信支付", "fuiou") becomes "wxpay" here and yields "fuiou.wxpay.query_refund".
            payment = m_payment(payment);
            string result = "";
            switch (paytype)
            {
                case "pay":
                    switch (payment)
                    {
                        case "alipay": result = "pay.alipay.query_refund"; break;
                        case "wxpay": result = "pay.wxpay.query_refund"; break;
                        case "bdpay": result = "pay.bdpay.query_refund"; break;
                        case "best": result = "pay.best.query_refund"; break;
                    }
                    break;
                case "mybank":
                    switch (payment)
                    {
                        case "alipay": result = "mybank.alipay.query_refund"; break;
                        case "wxpay": result = "mybank.wxpay.query_refund"; break;
                        case "bdpay": result = "mybank.bdpay.query_refund"; break;
                        case "best": result = "mybank.best.query_refund"; break;
                    }
                    break;
                case "fuiou":
                    switch (payment)
                    {
                        case "alipay": result = "fuiou.alipay.query_refund"; break;
                        case "wxpay": result = "fuiou.wxpay.query_refund"; break;
                        case "bdpay": result = "fuiou.bdpay.query_refund"; break;
                        case "best": result = "fuiou.best.query_refund"; break;
                    }
                    break;
                case "heli":
                    switch (payment)
                    {
                        case "alipay": result = "heli.alipay.query_refund"; break;
                        case "wxpay": result = "heli.wxpay.query_refund"; break;
                        case "bdpay": result = "heli.bdpay.query_refund"; break;
                        case "best": result = "heli.best.query_refund"; break;
                    }
                    break;
                case "lspay":
                    switch (payment)
                    {
                        case "alipay": result = "lspay.alipay.query_refund"; break;
                        case "wxpay": result = "lspay.wxpay.query_refund"; break;
                        case "bdpay": result = "lspay.bdpay.query_refund"; break;
                        case "best": result = "lspay.best.query_refund"; break;
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 打印空行
        /// </summary>
        /// <param name="printConfig"></param>
        /// <param name="printSource"></param>
        private void PrintNullLine(PrintConfig printConfig, IList<ContentProperty> printSource)
        {
            // Padding is added only when the config flag is on; the count comes from a string
            // setting.
            if (printConfig.IsPrintNullLine)
            {
                // A null or empty PrintNullNum counts as 0. A non-numeric value makes
                // Convert.ToInt32 throw FormatException, and a negative value adds nothing because
                // of the check below.
                var printNullNum = Convert.ToInt32(!string.IsNullOrEmpty(printConfig.PrintNullNum) ? printConfig.PrintNullNum : "0");
                if (printNullNum > 0)
                {
                    for (var i = 0; i < printNullNum; i++)
                    {
                        // Each padding line is a single "." at font size 5 in the configured font,
                        // so "3" appends three small dot lines to printSource.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = ".",
                            Font =
                                new Font(GlobalCacheService.Instance.PrintConfig.FontName, 5, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Appends the discount and total lines of a receipt to printSource in a fixed order:
        /// activity name, discount amount, store discount, then total. The first two appear only
        /// when Dis_Name is set, while the total line is always added.
        /// </summary>
        private void SetDiscDataInfo(OrderItem orderItem, List<ContentProperty> printSource)
        {
            //总金额
            var totalMoney = ConvertToType<float>(orderItem.TotalMoney) != 0
                    ? orderItem.TotalMoney
                    : ConvertToType<float>(orderItem.PayMoney);

            //商家优惠
            if (!string.IsNullOrWhiteSpace(orderItem.Dis_Name))
            {
                // CouponDiscount wins when it converts to non-zero; otherwise StoreDiscount is
                // converted, and a blank StoreDiscount gives 0.
                var disCount = ConvertToType<float>(orderItem.CouponDiscount) != 0
                    ? orderItem.CouponDiscount
                    : ConvertToType<float>(orderItem.StoreDiscount);

                printSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("活动名称：{0}", orderItem.Dis_Name),
                    Font =
                        new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                printSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("折扣金额：{0}", disCount),
                    Font =
                        new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
            // This check is independent of Dis_Name, so when both are present the store discount
            // value can be printed here and also as the discount amount above; this line uses font
            // size 12 while the others use 8.
            if (orderItem.StoreDiscount != null && orderItem.StoreDiscount != 0)
            {
                printSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("商户优惠：{0}", orderItem.StoreDiscount),
                    Font =
                        new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
            printSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("总金额：{0}", totalMoney),
                Font =
                    new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
        }

        /// <summary>
        /// 数据类型转换
        /// </summary>
        private T ConvertToType<T>(object sender)
        {
            // A null value, or one whose text is empty or whitespace, yields default(T), for
            // example 0 when T is float. Anything else goes through Convert.ChangeType, which
            // throws when the value cannot be converted, such as "abc" to float.
            if (sender == null || string.IsNullOrWhiteSpace(sender.ToString()))
            {
                return default(T);
            }
            return (T)Convert.ChangeType(sender, typeof(T));
        }

        /// <summary>
        /// 转换为支付方式名称
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        private string GetPayTypeName(string payType)
        {
            // The code is lowered first, so "AliPay" and "alipay" both match. A null payType
            // throws NullReferenceException, and unknown codes fall through to an empty string.
            switch (payType.ToLower())
            {
                case "alipay":
                    {
                        return "支付宝";
                    }
                case "bdpay":
                    {
                        return "百度钱包";
                    }
                case "wxpay":
                    {
                        return "微信";
                    }
                case "cash":
                    {
                        return "现金";
                    }
                case "best":
                    {
                        return "翼支付";
                    }
                // "unipay" and "unpay" are both accepted for the same label.
                case "unipay":case "unpay":
                    {
                        return "云闪付";
                    }
                case "dgpay":
                    {
                        return "龙支付";
                    }
            }
            return string.Empty;
        }

        /// <summary>
        /// 转换为支付方式
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        public PayTypeEnum GetPayTypeEnum(string payType)
        {
            // AliPay is the fallback, so any unmatched or null input (a switch on a null string
            // matches no case) returns AliPay rather than failing.
            var payTypeEnum = PayTypeEnum.AliPay;
            // Matching is case-sensitive and accepts either the lowercase code or the Chinese
            // label, so every label produced by GetPayTypeName maps back to its enum here.
            switch (payType)
            {
                case "支付宝":
                case "alipay":
                    {
                        payTypeEnum = PayTypeEnum.AliPay;
                        break;
                    }
                case "百度钱包":
                case "bdpay":
                    {
                        payTypeEnum = PayTypeEnum.BaiDuPay;
                        break;
                    }
                case "微信":
                case "wxpay":
                    {
                        payTypeEnum = PayTypeEnum.WeiXinPay;
                        break;
                    }
                case "现金":
                case "cash":
                case "现金支付":
                    {
                        payTypeEnum = PayTypeEnum.CashPay;
                        break;
                    }
                case "best":
                case "翼支付":
                    {
                        payTypeEnum = PayTypeEnum.BestPay;
                        break;
                    }
                case "unipay":
                case "unpay":
                case "云闪付":
                    {
                        payTypeEnum = PayTypeEnum.YunShanPay;
                        break;
                    }
                case "dgpay":
                // "ccpay" maps to DgPay here, though GetPayTypeName has no case for it and would
                // return an empty string.
                case"ccpay":
                case "龙支付":
                    {
                        payTypeEnum = PayTypeEnum.DgPay; break;
                    }
            }
            return payTypeEnum;
        }

        /// <summary>
        /// 转换UnixTime为dateTIme
        /// </summary>
        /// <returns></returns>
        private string ConvertTimeToString(object sender)
        {
            // Null or blank input gives an empty string instead of a time.
            if (sender == null || string.IsNullOrWhiteSpace(sender.ToString()))
            {
                return string.Empty;
            }
            // The text must parse as an int of Unix time; a non-numeric value or one beyond int
            // range makes int.Parse throw.
            return UnixTimeUtil.UnixTimeToDateTime(int.Parse(sender.ToString()));
        }
        #endregion

        #region 公开方法

        /// <summary>
        /// 根据订单号获取订单详细
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        public ResultModel<OrderItem> GetOrderDetail(string orderId, PayTypeEnum payType = PayTypeEnum.AliPay)
        {
            // The pay type is passed through to the repository together with the cached key and
            // secret.
            var responseModel = _orderRepository.GetOrderDetail(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId,payType);
            // A repository-level failure is reported as Error, which is distinct from the Fail
            // results below that come from the service's own status.
            if (responseModel.Result == RepositoryCode.Fail)
            {
                return new ResultModel<OrderItem> { Result = ResultCode.Error, Message = responseModel.Info };
            }
            // Only status 1 counts as success; if its Data then fails to deserialize into
            // OrderItem, a fixed retry message is returned as Fail.
            if (responseModel.Status == 1)
            {
                var item = JsonHelper.Deserialize<OrderItem>(responseModel.Data);
                if (item == null)
                {
                    return new ResultModel<OrderItem> { Result = ResultCode.Fail, Message = "获取订单详细信息失败，请重新操作！" };
                }
                return new ResultModel<OrderItem> { Result = ResultCode.Success, Data = item };
            }
            return new ResultModel<OrderItem> { Result = ResultCode.Fail, Message = responseModel.Info };
        }

        /// <summary>
        /// Follows the same response mapping as GetOrderDetail, but sends no pay type to the
        /// repository.
        /// </summary>
        public ResultModel<OrderItem> GetOrderDetailByOrderId(string orderId)
        {
            var responseModel = _orderRepository.GetOrderDetailByOrderId(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId);
            if (responseModel.Result == RepositoryCode.Fail)
            {
                return new ResultModel<OrderItem> { Result = ResultCode.Error, Message = responseModel.Info };
            }

            if (responseModel.Status == 1)
            {
                var item = JsonHelper.Deserialize<OrderItem>(responseModel.Data);
                if (item == null)
                {
                    return new ResultModel<OrderItem> { Result = ResultCode.Fail, Message = "获取订单详细信息失败，请重新操作！" };
                }
                return new ResultModel<OrderItem> { Result = ResultCode.Success, Data = item };
            }
            return new ResultModel<OrderItem> { Result = ResultCode.Fail, Message = responseModel.Info };
        }

        /// <summary>
        /// Queries the order through service "order.list", with the cached key sent both as the
        /// credential and as a separate argument and GuidValue from the cache. It returns the
        /// repository's raw string for the caller to parse.
        /// </summary>
        public string NewGetOrderDetailByOrderIdS(string orderId, PayTypeEnum payType, string key = "", string secretKey = "",string service="",string apikey="",string guid="")
        {
            var responseModel = _orderRepository.NewGetOrderDetailByOrderId(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "order.list", GlobalCacheService.Instance.ProgramConfig.Key, orderId, GlobalCacheService.Instance.GuidValue, payType);
            return responseModel;
        }


        /// <summary>
        /// 通过预支付生成订单详情
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <param name="remarks">备注</param>
        /// <returns></returns>
        public string GetPreOrderDetailByOrderId(string orderId,string remarks="")
        {
            // Uses the same "order.list" service and key pattern, adds the remarks, and returns
            // the raw string.
            var responseModel = _orderRepository.GetPreOrderDetailByOrderId(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "order.list", GlobalCacheService.Instance.ProgramConfig.Key, orderId, remarks);
            return responseModel;
        }


        /// <summary>
        /// 金额支付完成
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="money"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetPrePayFinish(string orderId, string money,string info = "")
        {
            // Calls "pay.comm.finish_order" with the amount as given and the current session id
            // converted to text. Nothing is parsed or checked here.
            var responseModel = _orderRepository.GetPrePayFinish(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "pay.comm.finish_order", GlobalCacheService.Instance.ProgramConfig.Key, orderId, money, GlobalCacheService.Instance.Session.Id.ToString(), info);
            return responseModel;
        }


        /// <summary>
        /// 撤销支付完成
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetPrePayCancel(string orderId, string info = "")
        {
            // Calls "pay.comm.cancel_order" the same way as the finish call, without an amount.
            var responseModel = _orderRepository.GetPrePayCancel(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "pay.comm.cancel_order", GlobalCacheService.Instance.ProgramConfig.Key, orderId,  GlobalCacheService.Instance.Session.Id.ToString(), info);
            return responseModel;
        }

        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <param name="payType"></param>
        /// <returns></returns>
        public ResultModel<OrderStatus> CancelOrder(string orderId, PayTypeEnum payType = PayTypeEnum.AliPay)
        {
            // Sends GuidValue and the current session id along with the pay type. A deserialized
            // OrderStatus is the only success path.
            var responseModel = _orderRepository.CancelOrder(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId, GlobalCacheService.Instance.GuidValue, payType,GlobalCacheService.Instance.Session.Id);
            if (responseModel.Result == RepositoryCode.Fail)
            {
                return new ResultModel<OrderStatus> { Result = ResultCode.Error, Message = responseModel.Info };
            }

            if (responseModel.Status == 1)
            {
                var item = JsonHelper.Deserialize<OrderStatus>(responseModel.Data);
                if (item == null)
                {
                    return new ResultModel<OrderStatus> { Result = ResultCode.Fail, Message = "无法获取撤销后详细信息，请重新操作！" };
                }
                return new ResultModel<OrderStatus> { Result = ResultCode.Success, Data = item };
            }
            return new ResultModel<OrderStatus> { Result = ResultCode.Fail, Message = responseModel.Info };
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="money"></param>
        /// <param name="reason"></param>
        /// <param name="shopAccount"></param>
        /// <param name="shopPassword"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        public ResultModel<OrderStatus> Refund(string orderId, string money, string reason, string shopAccount, string shopPassword, PayTypeEnum payType = PayTypeEnum.AliPay)
        {
            ResponseModel responseModel = null;

            // Cash orders go to CashRefund and every other pay type goes to Refund. Apart from
            // choosing the route, payType is not sent to the repository.
            if (payType == PayTypeEnum.CashPay)
            {
                // The shop password is hashed with EncryptUtil.Md5 before it is sent, and the
                // plain text is never passed on.
                responseModel = _orderRepository.CashRefund(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId, shopAccount, EncryptUtil.Md5(shopPassword), GlobalCacheService.Instance.Session.Id, reason, money, GlobalCacheService.Instance.GuidValue);
            }
            else
            {
                responseModel = _orderRepository.Refund(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId, shopAccount, EncryptUtil.Md5(shopPassword), GlobalCacheService.Instance.Session.Id, reason, money, GlobalCacheService.Instance.GuidValue);
            }

            // Both routes return a ResponseModel, so the result mapping below is shared.
            if (responseModel.Result == RepositoryCode.Fail)
            {
                return new ResultModel<OrderStatus> { Result = ResultCode.Error, Message = responseModel.Info };
            }

            if (responseModel.Status == 1)
            {
                var item = JsonHelper.Deserialize<OrderStatus>(responseModel.Data);
                if (item == null)
                {
                    return new ResultModel<OrderStatus> { Result = ResultCode.Fail, Message = "无法获取退款详细信息，请重新操作！" };
                }
                return new ResultModel<OrderStatus> { Result = ResultCode.Success, Data = item };
            }
            return new ResultModel<OrderStatus> { Result = ResultCode.Fail, Message = responseModel.Info };
        }


        /// <summary>
        /// Routes cash refunds to NewCashRefund and all others to NewRefund, passing auto_mid and
        /// the extra service, merchant order, time and mac strings as given. It returns the
        /// repository's raw string.
        /// </summary>
        public string NewRefund(string orderId, string money, string reason, string auto_mid, PayTypeEnum payType = PayTypeEnum.AliPay,string service="",string mch_orderid="",string order_time="",string mac="")
        {
            string responseModel = string.Empty;
            if (payType == PayTypeEnum.CashPay)
            {
                responseModel = _orderRepository.NewCashRefund(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId, auto_mid, GlobalCacheService.Instance.Session.Id, reason, money, service, mch_orderid, order_time, mac);
            }
            else
            {
                responseModel = _orderRepository.NewRefund(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId, auto_mid, GlobalCacheService.Instance.Session.Id, reason, money, service, mch_orderid, order_time, mac);
            }
            return responseModel;
        }


        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="money"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public ResultModel<OrderStatus> RefundNoAuthority(string orderId, string money, string reason)
        {
            // Sends only the order, amount, reason and session id, with no shop account or
            // password.
            ResponseModel responseModel = _orderRepository.RefundNoAuthority(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId, money, reason, GlobalCacheService.Instance.Session.Id);

            if (responseModel.Result == RepositoryCode.Fail)
            {
                return new ResultModel<OrderStatus> { Result = ResultCode.Error, Message = responseModel.Info };
            }

            if (responseModel.Status == 1)
            {
                var item = JsonHelper.Deserialize<OrderStatus>(responseModel.Data);
                if (item == null)
                {
                    return new ResultModel<OrderStatus> { Result = ResultCode.Fail, Message = "无法获取退款详细信息，请重新操作！" };
                }
                return new ResultModel<OrderStatus> { Result = ResultCode.Success, Data = item };
            }
            return new ResultModel<OrderStatus> { Result = ResultCode.Fail, Message = responseModel.Info };
        }


        /// <summary>
        /// 获取退款日志
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public ResultModel<CashOrderRefund> GetOrderRefundLog(string orderId)
        {
            // Unlike the detail calls, this one checks for a null response, and it treats any
            // Result other than Success as Error.
            var responseModel = _orderRepository.GetOrderRefundLog(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId);
            if (responseModel == null)
            {
                return new ResultModel<CashOrderRefund> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            }
            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<CashOrderRefund> { Result = ResultCode.Error, Message = responseModel.Info };
            }
            if (responseModel.Status == 1)
            {
                var item = JsonHelper.Deserialize<CashOrderRefund>(responseModel.Data);
                if (item == null)
                {
                    return new ResultModel<CashOrderRefund> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
                }
                return new ResultModel<CashOrderRefund> { Result = ResultCode.Success, Data = item };
            }
            return new ResultModel<CashOrderRefund> { Result = ResultCode.Fail, Message = responseModel.Info };
        }


        /// <summary>
        /// 通知客户端cs
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="wParam">0 关闭 1 退款</param>
        public void NotifyCustomerFormAction(IntPtr handle, int wParam)
        {
            // lParam is always sent as 0.
            _winformNotifyService.NotifyCustomerFrmAction(handle, wParam, 0);
        }

        /// <summary>
        /// A zero handle returns silently, so callers without a target window can call this safely.
        /// </summary>
        public void NotifyCashResult(IntPtr handle, int wParam, int lParam = 0)
        {
            if (handle == IntPtr.Zero)
            {
                return;
            }
            _winformNotifyService.NotifyPaySuccess(handle, wParam, lParam);
           
        }


        public ResultModel<OrderInfo> GetOrderListByOrderIds(List<string> orderIds)
        {
            // The ids are sent as one comma-joined string, so ["A1", "B2"] becomes "A1,B2" and an
            // empty list sends "". A null list throws when ToArray runs.
            var requestIds = string.Join(",", orderIds.ToArray());
            var responseModel = _orderRepository.GetOrderListByOrderIds(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, requestIds);
            // A null response and a non-Success result both map to Error; the joined ids
            // deserialize into a single OrderInfo.
            if (responseModel == null)
            {
                return new ResultModel<OrderInfo> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            }
            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<OrderInfo> { Result = ResultCode.Error, Message = responseModel.Info };
            }
            if (responseModel.Status == 1)
            {
                var item = JsonHelper.Deserialize<OrderInfo>(responseModel.Data);
                if (item == null)
                {
                    return new ResultModel<OrderInfo> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
                }
                return new ResultModel<OrderInfo> { Result = ResultCode.Success, Data = item };
            }
            return new ResultModel<OrderInfo> { Result = ResultCode.Fail, Message = responseModel.Info };
        }

        #endregion
    }
}
