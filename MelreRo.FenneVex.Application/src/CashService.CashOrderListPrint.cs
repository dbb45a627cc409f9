/*
 * Prints a list of paid orders for a time range. Blank bounds default to today, and both bounds
 * become Unix timestamps. Two repository queries are made, one for paid orders and one for
 * cash-pay paid orders, each asking for page 1 of up to 200. Their JSON is parsed, and status
 * "10000" and combined counts are checked before the lists go to
 * CreateCashPayOrderListPrintSource. The result is sent to the configured printer, sized by the
 * PaperWidth setting. Any exception is logged and returned as an Error result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Common.PrintHelper;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        public MelreRo.FenneVex.Domain.ResultModel<string> CashPlugOrderListPrit(string time_s, string time_e)
        {
            try
            {
                #region 开始时间
                string str_start = string.Empty;
                //时间转换成时间戳
                if (string.IsNullOrWhiteSpace(time_s))
                {
                    // Either bound is filled on its own, so a blank start with a given end still
                    // starts at local midnight today.
                    time_s = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");//本地时间
                }
                if (string.IsNullOrWhiteSpace(time_e))
                {
                    time_e = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");//本地时间
                }
                // DateTime.Parse throws on malformed text, which ends in the catch block and
                // reports a printer failure rather than a date error.
                int timestamp = UnixTimeUtil.GetUnixTime(DateTime.Parse(time_s));
                str_start = timestamp.ToString();//当前开始时间
                #endregion

                #region 结束时间
                int timestamp_end = UnixTimeUtil.GetUnixTime(DateTime.Parse(time_e));
                string str_end = timestamp_end.ToString();//当前结束时间
                #endregion
                string status = "1";//已支付状态

                // Both queries use the same key, secret, method name, guid and time window. Only
                // the second adds PayTypeEnum.CashPay.
                string result = _orderRepository.GetNewOrderList(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "order.list", GlobalCacheService.Instance.ProgramConfig.Key, "",
                    GlobalCacheService.Instance.GuidValue, str_start, str_end, new Page { CurrentPage = 1, PageSize = 200 }, status);
                string result_count = _orderRepository.GetNewOrderListOnce(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "order.list", GlobalCacheService.Instance.ProgramConfig.Key, "",
                  GlobalCacheService.Instance.GuidValue, str_start, str_end, new Page { CurrentPage = 1, PageSize = 200 }, PayTypeEnum.CashPay, status);//现金支付的订单
                dynamic lists = null;
                dynamic lists_count = null;
                // An empty reply from either call fails the whole print, even if the other call
                // returned data.
                if (string.IsNullOrEmpty(result) || string.IsNullOrEmpty(result_count))
                {
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印数据为空" };
                }
                //结果集转换。
                lists = JsonHelper.Deserialize(result.ToString());
                lists_count = JsonHelper.Deserialize(result_count.ToString());
                if (lists == null || lists_count == null)
                {
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "服务端获取数据失败！" };
                }
                // This fails only when both statuses differ from "10000". If one succeeds,
                // processing continues and the failed side's count stays 0.
                if (lists.status != "10000" && lists_count.status != "10000")
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = lists.status != "10000" ? lists.message : lists_count.message };

                int total_items = 0;
                int total_items_current = 0;
                if (lists.status == "10000")
                {
                    total_items = int.Parse(lists.total_items.ToString());
                }

                if (lists_count.status == "10000")
                {
                    total_items_current = int.Parse(lists_count.total_items.ToString());
                }

                // The limit applies to the sum of both counts. For example, 150 paid orders and 60
                // cash orders give 210, which is rejected even though each alone fits one 200-row
                // page.
                int list_ount = total_items + total_items_current;
                if (list_ount > 200)
                {
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "当前时间范围订单数超过200条，请重新选择时间段筛选订单！" };
                }
                if (list_ount <= 0)
                {
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "无订单数据！" };
                }
                //  没有记录。直接退出。
                List<object> content = null;
                List<object> content_count = null;
                if (total_items > 0)
                {
                    // The cast with as yields null instead of throwing when the parsed lists value
                    // is not a List<object>.
                    content = lists.lists as List<object>;
                }


                if (total_items_current > 0)
                {
                    content_count = lists_count.lists as List<object>;
                }

                // Reached only when every side with a positive count failed the cast. One usable
                // list is enough, and the other may be passed on as null.
                if (content == null && content_count == null)
                {
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "服务端获取数据失败！" };
                }


                #region  组合数据
                PrintConfig print_config = GlobalCacheService.Instance.PrintConfig;
                // The original time_s and time_e strings, after any defaults were applied, are
                // passed in for printing alongside both lists.
                List<ContentProperty> contentPropertyList = CreateCashPayOrderListPrintSource(content, content_count, print_config, time_s, time_e);
                #endregion
                PrintUtil printUtil = null;
                // The printer width comes from the program config, while the printer name comes
                // from PrintConfig.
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
                printUtil.Print(print_config.PrintName, contentPropertyList.ToArray());
                return new ResultModel<string> { Result = ResultCode.Success };
            }
            catch (Exception ex)
            {
                // The same message is logged and returned for every exception in the method,
                // including parsing and data errors.
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string> { Result = ResultCode.Error, Message = "打印失败,请检查您的打印机" };
            }
        }
    }
}
