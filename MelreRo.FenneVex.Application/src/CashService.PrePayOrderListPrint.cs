/*
 * Fetches a shop's pre-pay order list for a time range from the order repository and prints it on
 * the configured receipt printer. PrePayOrderListPrint turns either the order-time range or the
 * pre-pay-time range into Unix-time strings and requests one page of up to 200 orders. It then
 * deserializes the JSON reply and checks its status and item count. Finally it builds the print
 * lines with CreatePrePayOrderListPrintSource and sends them through a PrintUtil sized to the
 * configured paper width.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System.Dynamic;
using Newtonsoft.Json;

#endregion

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 收银Service
    /// </summary>
    public partial class CashService:ICashService,ICashWaterService,IService
    {
        #region 打印预订单

        public ResultModel<string> PrePayOrderListPrint(string time_s, string time_e, string pre_time_s = "", string pre_time_e = "")
        {
            try
            {
                string time_s1 = string.Empty;
                string time_e1 = string.Empty;
                string prePay_time_s = string.Empty;
                string prePay_time_e = string.Empty;
                // The order-time range is used only when both pre-pay bounds are empty. If only
                // one pre-pay bound is supplied, DateTime.Parse of the empty one throws, and the
                // catch block returns the printer failure result.
                if (pre_time_s == "" && pre_time_e == "")
                {
                    // Null or blank bounds default to the whole current day, from 00:00:00 to
                    // 23:59:59.
                    time_s = string.IsNullOrWhiteSpace(time_s) ? DateTime.Now.ToString("yyyy-MM-dd 00:00:00") : time_s;
                    time_e = string.IsNullOrWhiteSpace(time_e) ? DateTime.Now.ToString("yyyy-MM-dd 23:59:59") : time_e;
                    time_s1 = UnixTimeUtil.GetUnixTime(DateTime.Parse(time_s)).ToString();
                    time_e1 = UnixTimeUtil.GetUnixTime(DateTime.Parse(time_e)).ToString();
                }
                else
                {
                    // In this branch time_s1 and time_e1 stay empty, so the request filters only
                    // by pre-pay time.
                    prePay_time_s = UnixTimeUtil.GetUnixTime(DateTime.Parse(pre_time_s)).ToString();
                    prePay_time_e = UnixTimeUtil.GetUnixTime(DateTime.Parse(pre_time_e)).ToString();
                }

                var type = "";//0-所有订单；1-预下单；2-免下单
                var signType = "1";//0：不需要进行验签；1:需要进行验签
                var orderData = "";

                // The page is fixed at page 1 with 200 items, which is why more than 200 total
                // items is rejected below rather than printed in part.
                orderData = this._orderRepository.GetNewPreOrderList(
                    GlobalCacheService.Instance.ProgramConfig.Key,//shop_key
                    GlobalCacheService.Instance.ProgramConfig.SecretKey,//签名
                    "order.list",
                    GlobalCacheService.Instance.ProgramConfig.Key,
                    "",
                    time_s1,
                    time_e1,
                    new Page { CurrentPage = 1, PageSize = 200 },
                    prePay_time_s,
                    prePay_time_e,
                    "1",//格式化数据
                    type,
                    signType
                    );
                dynamic data = null;
                if (string.IsNullOrEmpty(orderData))
                {
                    return new ResultModel<string> { Result = ResultCode.Error, Message = "打印数据为空" };
                }
                data = JsonHelper.Deserialize(orderData.ToString());
                if (data == null)
                {
                    return new ResultModel<string> { Result = ResultCode.Error, Message = "服务端获取数据失败！" };
                }
                else
                {
                    // Any status other than "10000" returns Error carrying the reply's own
                    // message.
                    if (data.status != "10000")
                    {
                        return new ResultModel<string> { Result = ResultCode.Error, Message = data.message };
                    }
                    // total_items is read through its string form, so 201 gives the
                    // narrow-the-range Fail and 0 gives the no-data Fail.
                    if (int.Parse(data.total_items.ToString()) > 200)
                    {
                        return new ResultModel<string> { Result = ResultCode.Fail, Message = "当前时间范围订单数超过200条，请重新选择时间段筛选订单！" };
                    }
                    if (int.Parse(data.total_items.ToString()) == 0)
                    {
                        return new ResultModel<string> { Result = ResultCode.Fail, Message = "无订单数据！"};
                    }
                }
                // Empty order-time bounds only survive the pre-pay branch, so the pre-pay range
                // becomes the range shown on the printout.
                if (time_s == "" && time_e == "")
                {
                    time_s = pre_time_s;
                    time_e = pre_time_e;
                }

                // The as cast yields null when lists is not a List<object>, and that case is
                // reported as a server data failure.
                List<object> datalist = data.lists as List<object>;

                if (null != datalist)
                {
                    PrintConfig config = GlobalCacheService.Instance.PrintConfig;

                    List<ContentProperty> items = CreatePrePayOrderListPrintSource(datalist, config, time_s, time_e);

                    PrintUtil printUtil = null;
                    // Paper width "80" gives a PrintUtil(348) and "58" gives a PrintUtil(252). Any
                    // other value leaves printUtil null, so Print throws and the catch block
                    // returns the printer failure.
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

                    printUtil.Print(config.PrintName, items.ToArray());

                    return new ResultModel<string> { Result = ResultCode.Success };
                }
                else
                {
                    return new ResultModel<string> { Result = ResultCode.Error, Message = "服务端获取数据失败！" };
                }
            }
            catch (Exception exp)
            {
                // Every exception in the method ends up here, including date parsing and JSON
                // errors, and is logged and reported as a printer Fail.
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), exp);
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印失败,请检查您的打印机" };
            }
        }

        #endregion

    }
}
