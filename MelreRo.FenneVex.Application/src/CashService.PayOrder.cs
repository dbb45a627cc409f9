/*
 * Starts payments through the order repository, turns a payment reply into an order item and
 * prints receipts. Payments take either a QR-code route or a barcode route, picked by whether a
 * dynamic code is given. Merchant key, secret, session id, printer and paper settings are all read
 * from the GlobalCacheService singleton. CrateOrderItem hands the parsed order to a caller
 * callback on a background task, and only after that callback returns does it start
 * ValidateOrderStatus. PrintVoucher and PrintTitle both turn an OrderItem into lines with
 * CreatePrintSource and send them to the configured printer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json.Linq;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// 取消验证当前订单状态
        /// </summary>
        public void CancelOrderStatus()
        {
            // Only clears the flag; nothing here waits for or interrupts a status check already in
            // progress.
            _validateOrderStatusSymbol = false;
        }

        /// <summary>
        /// 下单支付
        /// </summary>
        /// <param name="money">金额</param>
        /// <param name="dynamicId">动态码，没有则传null</param>
        /// <param name="strJsonGoodDetail">json</param>
        /// <param name="payType">支付方式</param> 
        public ResultModel<SimplyOrderInfo> PayOrder(string money, string dynamicId = null,string strJsonGoodDetail="", PayTypeEnum payType = PayTypeEnum.None)
        {
            // A null or empty dynamicId selects QrCodePay; any other value selects BarCodePay, the
            // only route that receives dynamicId. Both send the config key and secret, GuidValue
            // and the session id.
            var response = string.IsNullOrEmpty(dynamicId) ?
                _orderRepository.QrCodePay(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, money, GlobalCacheService.Instance.GuidValue, strJsonGoodDetail, payType, GlobalCacheService.Instance.Session.Id) :
                _orderRepository.BarCodePay(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, money, dynamicId, GlobalCacheService.Instance.GuidValue, strJsonGoodDetail, payType, GlobalCacheService.Instance.Session.Id);

            // Any repository result other than Success returns Fail with response.Info before
            // Status is read, so Status only matters for successful calls.
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<SimplyOrderInfo> { Result = ResultCode.Fail, Message = response.Info };
            }
            // Status 1 means paid and status 2 means still paying, and both carry order data; any
            // other status is returned as Fail with the server message.
            switch (response.Status)
            {
                case 1:
                    // Data is deserialized without a null check, so a Success result can carry
                    // null Data if the payload does not parse.
                    return new ResultModel<SimplyOrderInfo> { Result = ResultCode.Success, Data = JsonHelper.Deserialize<SimplyOrderInfo>(response.Data) };
                case 2:
                    // Other is the pending case here: callers get order data but must not treat
                    // the payment as complete.
                    return new ResultModel<SimplyOrderInfo> { Result = ResultCode.Other, Data = JsonHelper.Deserialize<SimplyOrderInfo>(response.Data) };
                default:
                    return new ResultModel<SimplyOrderInfo> { Result = ResultCode.Fail, Message = response.Info };
            }
        }
        /// <summary>
        /// Returns the repository response as raw text rather than a ResultModel; CrateOrderItem
        /// parses that text as JSON.
        /// </summary>
        public string NewPayOrder(string service, string apikey, string money, string dynamicId = null, string nonce_str = "", string sign = "", PayTypeEnum payType = PayTypeEnum.Custom, string strJsonGoodDetail = "")
        {
            string UseDiscount = "0";
            // UseDiscount is sent as the string "1" only when a config exists and enables
            // discounts; otherwise it stays "0".
            if (GlobalCacheService.Instance.ProgramConfig != null && GlobalCacheService.Instance.ProgramConfig.UseDiscount)
            {
                UseDiscount = "1";
            }
            // Same route choice as PayOrder: no dynamicId means NewQrCodePay, which gets no code
            // argument, while NewBarCodePay receives dynamicId, nonce_str and sign.
            var response = string.IsNullOrEmpty(dynamicId) ?
                _orderRepository.NewQrCodePay(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, money, nonce_str, sign, PayTypeEnum.Custom, strJsonGoodDetail, GlobalCacheService.Instance.Session.Id, GlobalCacheService.Instance.GuidValue, UseDiscount) :
                _orderRepository.NewBarCodePay(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, money, dynamicId, nonce_str, sign, PayTypeEnum.Custom, strJsonGoodDetail, GlobalCacheService.Instance.Session.Id, GlobalCacheService.Instance.GuidValue, UseDiscount);
            // Whatever text the repository response produces is passed on unchanged.
            return response.ToString();
        }

        /// <summary>
        /// Static, so one counter is shared by every CashService instance and every thread;
        /// Interlocked makes each increment atomic.
        /// </summary>
        private static int _cashOrderSeq;

        public string GetCashOrderId()
        {
            // A 17-digit local timestamp down to milliseconds, then the counter modulo 1000 padded
            // to three digits. Counter 1 gives "001", 1000 gives "000" and 1001 gives "001" again,
            // so ids stay distinct only while fewer than 1000 are made in the same millisecond.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + (Interlocked.Increment(ref _cashOrderSeq) % 1000).ToString("D3");
        }

        /// <summary>
        /// payParams must contain "pttype", "paymethod" and "total_fee"; a missing key throws
        /// before any payment starts. The returned dictionary holds "qrimage" only when a code was
        /// obtained, but the callback is always scheduled.
        /// </summary>
        public Dictionary<string, object> CrateOrderItem(Dictionary<string, string> payParams, Action<OrderItem, Image, string> callback, IntPtr handle = default(IntPtr))
        {
            PayTypeEnum payType;
            // The TryParse result is ignored, so an unparsable "pttype" leaves payType at the
            // enum's zero value.
            Enum.TryParse(payParams["pttype"], out payType);
            string service = payParams["paymethod"];
            var result = new Dictionary<string, object>();
            // These defaults are what the callback receives when the reply cannot be parsed:
            // RespCode "-1", an empty item list and an empty message.
            var orderItem = new OrderItem { ItemList = new GoodsItem[0], RespCode = "-1", RespMsg = string.Empty };
            string qrCode = null;
            // No dynamicId is passed, so this always takes the QR-code route, with the config Key
            // used as the apikey.
            JObject response = JsonHelper.Deserialize<JObject>(NewPayOrder(service, GlobalCacheService.Instance.ProgramConfig.Key, payParams["total_fee"]));
            // Any status other than "10000" is an error: its status and message are copied onto
            // the item and no order fields are filled.
            if (response != null && (string)response["status"] != "10000")
            {
                orderItem.RespCode = (string)response["status"];
                orderItem.RespMsg = (string)response["message"] ?? string.Empty;
            }
            else if (response != null)
            {
                orderItem.OrderId = (string)response["orderid"];
                orderItem.Payment = (string)response["m_paytype"];
                // The nullable casts leave these fields null when the reply omits them instead of
                // throwing.
                orderItem.PayType = (int?)response["paytype"];
                orderItem.PayMoney = (float?)response["paymoney"];
                orderItem.PayStatus = (int?)response["paystatus"];
                orderItem.AddTime = (int?)response["order_time"];
                orderItem.Is_Refund = 0;
                orderItem.Company = (string)response["company"];
                orderItem.ShopName = (string)response["shopname"];
                orderItem.NickName = (string)response["nickname"];
                // code_url is preferred; qr_code is used only when code_url is missing or empty.
                qrCode = string.IsNullOrEmpty((string)response["code_url"]) ? (string)response["qr_code"] : (string)response["code_url"];
                // A status of "10000" without any code gives "01". Only "00" leads to an image, a
                // record in the cash water list and status polling.
                orderItem.RespCode = string.IsNullOrEmpty(qrCode) ? "01" : "00";
                if (orderItem.RespCode == "00")
                {
                    // The image is kept in result so the synchronous caller and the callback can
                    // both use it.
                    result["qrimage"] = MelreRo.FenneVex.Common.QrCodeHelper.QrCodeImageUtil.CreateQrImage(qrCode, null, null);
                    AddOrderWaterItem(orderItem);
                }
            }
            // 回调在后台任务中执行，可能早于调用方拿到返回值，所以二维码图片随回调一并传入；回调之后才开始查询支付状态
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Runs on the background task, not on the caller's thread.
                callback(orderItem, result.ContainsKey("qrimage") ? (Image)result["qrimage"] : null, qrCode);
                if (orderItem.RespCode == "00")
                {
                    // Polling runs on the same task after the callback has returned, using the
                    // payType parsed from "pttype" and the caller's window handle.
                    ValidateOrderStatus(orderItem.OrderId, handle, payType);
                }
            });
            // Returned right after the task is scheduled, so it can come back before the callback
            // runs; on any failure it is empty.
            return result;
        }

        /// <summary>
        /// A null or empty dynamicId uses PrePayQrCodePay, which receives neither nonce_str nor
        /// sign; otherwise PerPayBarCodePay gets the code and both values. Like NewPayOrder, it
        /// returns raw response text.
        /// </summary>
        public string PrePayOrder(string service, string apikey, string money, string dynamicId = null, string nonce_str = "", string sign = "", string remark="")
        {
            var response = string.IsNullOrEmpty(dynamicId)?
                _orderRepository.PrePayQrCodePay(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, money, GlobalCacheService.Instance.Session.Id, remark):
                _orderRepository.PerPayBarCodePay(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, money, dynamicId, nonce_str, sign, GlobalCacheService.Instance.Session.Id, remark);
            return response.ToString();
        }
        /// <summary>
        /// 重新发起支付
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="payType">PayTypeEnum.AliPay return liveQrCode,PayTypeEnum.WeiXinPay return codeUrl</param>
        /// <returns></returns>
        public ResultModel<SimplyOrderInfo> RepayOrder(string orderId, PayTypeEnum payType = PayTypeEnum.None)
        {
            var result = _orderRepository.QrCodeRepay(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId, payType, GlobalCacheService.Instance.Session.Id);
            // Only an explicit Fail returns early; any other repository code goes on to the Status
            // check.
            if (result.Result == RepositoryCode.Fail)
            {
                return new ResultModel<SimplyOrderInfo> { Result = ResultCode.Fail, Message = result.Info };
            }
            // Only status 1 can succeed; every other status falls through to the Fail at the end
            // with result.Info.
            if (result.Status == 1)
            {
                var data = JsonHelper.Deserialize<SimplyOrderInfo>(result.Data);
                // Status 1 with data that cannot be deserialized returns Fail with a retry
                // message instead of Success without data.
                if (data == null)
                {
                    return new ResultModel<SimplyOrderInfo>
                    {
                        Result = ResultCode.Fail,
                        Message = "获取付款条码失败，请重新操作！"
                    };
                }
                return new ResultModel<SimplyOrderInfo> { Result = ResultCode.Success, Data = data };
            }
            return new ResultModel<SimplyOrderInfo> { Result = ResultCode.Fail, Message = result.Info };

        }

        /// <summary>
        /// Adds a payment status line when the item, its PayStatus and the list are all present;
        /// otherwise it leaves the list unchanged.
        /// </summary>
        private void AddPayStatus(ref List<ContentProperty> printSource, OrderItem orderItem)
        {
            if (orderItem == null)
            {
                return;
            }
            if (orderItem.PayStatus != null && printSource != null)
            {
                var pay_status = string.Empty;
                // 0, 1 and 2 map to pending, success and failure. Any other value still prints the
                // label, with an empty status after it.
                switch (orderItem.PayStatus.GetValueOrDefault())
                {
                    case 0:
                        pay_status = "待付款";
                        break;
                    case 1:
                        pay_status = "支付成功";
                        break;
                    case 2:
                        pay_status = "支付失败";
                        break;
                }
                printSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,//图片文字混合时要分行打印不同格式，这里必须加入
                    Content = string.Format("付款状态：{0}", pay_status),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
        }
        /// <summary>
        /// Same pattern as AddPayStatus, but keyed on the is_pre string and labelled as settlement
        /// state.
        /// </summary>
        private void AddPrePayStatus(ref List<ContentProperty> printSource, OrderItem orderItem)
        {
            if (orderItem != null)
            {
                if (orderItem.is_pre != null && printSource != null)
                {
                    var is_pre = string.Empty;
                    // Matches the strings "0", "1" and "2" exactly. Any other non-null value
                    // prints the label with nothing after it.
                    switch (orderItem.is_pre)
                    {
                        case "0":
                            is_pre = "未结算";
                            break;
                        case "1":
                            is_pre = "已结算";
                            break;
                        case "2":
                            is_pre = "已撤销";
                            break;
                    }
                    printSource.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,//图片文字混合时要分行打印不同格式，这里必须加入
                        Content = string.Format("结算状态：{0}", is_pre),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                }
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="printType"></param>
        /// <param name="isRePrint">是否重新打印</param>
        /// <param name="isCashPluginFrm">是否插件页面打印</param>
        public ResultModel<string> PrintVoucher(OrderItem orderItem, PrintTypeEnum printType, Dictionary<string, Image> imageDic, bool isRePrint = false, bool ispre = false, bool isCashPluginFrm = false)
        {
            // A null item is the only case reported as Fail; printer-off and printer errors both
            // return Other.
            if (orderItem == null)
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Fail,
                    Message = "打印数据为空"
                };
            }
            //打印小票
            PrintConfig printConfig = GlobalCacheService.Instance.PrintConfig;
            // A printer name equal to the off marker, or an empty one, means printing is turned
            // off; this returns Other rather than Fail so callers can tell it apart from missing
            // data.
            if (printConfig.PrintName == "关闭打印功能" || string.IsNullOrEmpty(printConfig.PrintName))
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Other,
                    Message = "打印功能被关闭,请开启动打印功能"
                };
            }
            try
            {
                // CreatePrintSource builds the whole receipt from the item, print type, config and
                // images before the paper size is chosen.
                List<ContentProperty> printSource = CreatePrintSource(orderItem, printType, printConfig, imageDic, isRePrint, ispre,isCashPluginFrm);
                PrintUtil printUtil = null;
                // The paper width setting is compared as the strings "80" and "58". Each branch
                // pairs one PrintUtil constructor value with the matching PrinterSize.
                if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "80")
                {
                    printUtil = new PrintUtil(348);
                    printUtil.PaperSizeEnum = PrinterSize.Width80mm;
                }
                if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "58")
                {
                    printUtil = new PrintUtil(252);
                    printUtil.PaperSizeEnum = PrinterSize.Width58mm;

                }
                // An empty source sends nothing to the printer but still returns Success.
                if (printSource.Count > 0)
                {
                    printUtil.Print(printConfig.PrintName, printSource.ToArray());
                }
                return new ResultModel<string>
                {
                    Result = ResultCode.Success
                };
            }
            catch (Exception ex)
            {
                // Any exception from building or printing is logged and reported as Other with a
                // fixed message, so the exception details appear only in the log.
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string>
                {
                    Result = ResultCode.Other,
                    Message = "打印失败,请检查您的打印机"
                };
            }
        }

        /// <summary>
        /// 单独打印标题
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public ResultModel<string> PrintTitle(OrderItem orderItem, PrintTypeEnum printType, Dictionary<string, Image> imageDic,bool ispre= false)
        {
            // Runs the same null and printer-off checks as PrintVoucher. It always builds the
            // source with isRePrint and isCashPluginFrm set to false.
            if (orderItem == null)
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Fail,
                    Message = "打印数据为空"
                };
            }
            //打印小票
            PrintConfig printConfig = GlobalCacheService.Instance.PrintConfig;
            if (printConfig.PrintName == "关闭打印功能" || string.IsNullOrEmpty(printConfig.PrintName))
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Other,
                    Message = "打印功能被关闭,请开启动打印功能"
                };
            }
            try
            {
                List<ContentProperty> printSource = CreatePrintSource(orderItem, printType, printConfig, imageDic, false, ispre, false);
                // Printing happens only when the source is not empty, IsPrintHeader is on and the
                // type is MemberRecharge or MemberConsume. Every other case returns Success
                // without printing.
                if (printSource.Count > 0)
                {
                    PrintUtil printUtil = null;
                    if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "80")
                    {
                        printUtil = new PrintUtil(348);
                        printUtil.PaperSizeEnum = PrinterSize.Width80mm;
                    }
                    if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "58")
                    {
                        printUtil = new PrintUtil(252);
                        printUtil.PaperSizeEnum = PrinterSize.Width58mm;

                    }
                    if (printConfig.IsPrintHeader)
                    {
                        if (printType == PrintTypeEnum.MemberRecharge || printType == PrintTypeEnum.MemberConsume)//会员模块的现有单打 
                        {
                            var headerIndex = 0;
                            // The header replaces an existing line rather than being inserted. If
                            // the first line has text it goes at index 0; if the first line is
                            // empty, index 1 is overwritten, so a source of ["", "A", ...] becomes
                            // ["", header, ...].
                            if (!string.IsNullOrEmpty(printSource[0].Content))
                            {
                                headerIndex = 0;
                            }
                            else
                            {
                                headerIndex = 1;
                            }
                            // The header uses font size 12, larger than the size 8 of the status
                            // lines, and its text comes from PrintHeaderContent.
                            printSource[headerIndex] = new ContentProperty()
                            {
                                ContentType = ContentTypeEnum.Text,
                                Content = printConfig.PrintHeaderContent,
                                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                                Brush = new SolidBrush(Color.Black)
                            };
                            // Blocks the calling thread for one second before sending the job.
                            Thread.Sleep(1000);
                            printUtil.Print(printConfig.PrintName, printSource.ToArray());
                        }

                    }
                }


                return new ResultModel<string>
                {
                    Result = ResultCode.Success
                };
            }
            catch (Exception ex)
            {
                // Failures take the same path as PrintVoucher: the exception is logged and Other
                // is returned with the same printer message.
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string>
                {
                    Result = ResultCode.Other,
                    Message = "打印失败,请检查您的打印机"
                };
            }
        }

    }
}
