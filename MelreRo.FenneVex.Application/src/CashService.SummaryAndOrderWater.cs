/*
 * Serves the cash desk's order and handover operations by passing calls to the order-water and
 * order repositories, filling in shop identity and settlement defaults from the GlobalCacheService
 * singleton before each write. Summary queries turn optional date strings into Unix-time strings
 * and deserialize the repository's JSON reply into a NewResponseModel, returning null when the
 * reply is empty. Single-order writes look up the OrderId first, so adding succeeds only for new
 * orders and updating only for stored ones. Both print methods follow one flow: reject null input,
 * stop when printing is switched off, build the lines, pick a PrintUtil by paper width, print, and
 * turn any exception into a result.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// 提供汇总数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public NewResponseModel SummaryList(string startTime = "", string endTime = "")
        {
            // An empty or whitespace bound defaults to the current local day, so a call with both
            // bounds empty covers today from 00:00:00 to 23:59:59; a non-empty bound must be
            // parseable by DateTime.Parse or the method throws.
            startTime = string.IsNullOrWhiteSpace(startTime) ? DateTime.Now.ToString("yyyy-MM-dd 00:00:00") : startTime;
            endTime = string.IsNullOrWhiteSpace(endTime) ? DateTime.Now.ToString("yyyy-MM-dd 23:59:59") : endTime;
            // The bounds are passed on as the string form of UnixTimeUtil.GetUnixTime, not as the
            // original date text.
            startTime = UnixTimeUtil.GetUnixTime(DateTime.Parse(startTime)).ToString();
            endTime = UnixTimeUtil.GetUnixTime(DateTime.Parse(endTime)).ToString();
            // Unlike the prepaid summary, this query also sends
            // GlobalCacheService.Instance.GuidValue along with the program Key and SecretKey.
            var result = _orderWaterRepository.SummaryList(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, GlobalCacheService.Instance.GuidValue, startTime, endTime);

            // A null or empty reply yields null rather than an empty model; SummaryPrint turns a
            // null model into a failure result.
            if (!string.IsNullOrEmpty(result))
            {
                var data = JsonHelper.Deserialize<NewResponseModel>(result);
                return data;
            }
            return null;
        }

        /// <summary>
        /// 预付费汇总
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public NewResponseModel PrePaySummaryList(string startTime = "", string endTime = "")
        {
            startTime = string.IsNullOrWhiteSpace(startTime) ? DateTime.Now.ToString("yyyy-MM-dd 00:00:00") : startTime;
            endTime = string.IsNullOrWhiteSpace(endTime) ? DateTime.Now.ToString("yyyy-MM-dd 23:59:59") : endTime;
            startTime = UnixTimeUtil.GetUnixTime(DateTime.Parse(startTime)).ToString();
            endTime = UnixTimeUtil.GetUnixTime(DateTime.Parse(endTime)).ToString();
            // Same date handling as SummaryList, but this repository call takes no GuidValue.
            var result = _orderWaterRepository.PerPaySummaryList(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, startTime, endTime);

            if (!string.IsNullOrEmpty(result))
            {
                var data = JsonHelper.Deserialize<NewResponseModel>(result);
                return data;
            }
            return null;
        }

        /// <summary>
        /// 同步一条订单数据-使用此条添加方法
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool AddOrderWaterItem(OrderItem orderItem = null)
        {
            if (orderItem != null)
            {
                // The ShopConfig identity fields overwrite whatever the caller set, and the passed
                // item is changed in place even when the insert is later refused.
                orderItem.Company = GlobalCacheService.Instance.ShopConfig.Company;
                orderItem.NickName = GlobalCacheService.Instance.ShopConfig.NickName;

                orderItem.ShopName = GlobalCacheService.Instance.ShopConfig.ShopName;
                // A null TotalMoney falls back to PayMoney, while a TotalMoney of 0 is kept as it
                // is; the batch path handles zero differently.
                orderItem.TotalMoney = orderItem.TotalMoney == null ? orderItem.PayMoney : orderItem.TotalMoney;

                // A second call with the same OrderId finds the stored row and returns false
                // without inserting anything.
                var item = _orderWaterRepository.GetOrderItemByOrderId(orderItem.OrderId);

                // Returns true only when no row existed and the repository reports more than zero
                // affected rows.
                if (item == null && _orderWaterRepository.AddOrderWaterItem(orderItem) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 同步一条订单数据-使用此条更新方法
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool UpdateOrderWaterItem(OrderItem orderItem = null)
        {
            if (orderItem != null)
            {
                // Sets the same shop fields as AddOrderWaterItem, but TotalMoney is not defaulted
                // on update.
                orderItem.Company = GlobalCacheService.Instance.ShopConfig.Company;
                orderItem.NickName = GlobalCacheService.Instance.ShopConfig.NickName;

                orderItem.ShopName = GlobalCacheService.Instance.ShopConfig.ShopName;
                // Updating mirrors adding: it runs only when the OrderId is already stored, and
                // returns false for an unknown order instead of inserting it.
                var item = _orderWaterRepository.GetOrderItemByOrderId(orderItem.OrderId);

                //订单号已存在
                if (item != null && _orderWaterRepository.UpdateOrderWaterItem(orderItem) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        #region 上传多条订单数据

        /// <summary>
        /// 批量同步订单数据
        /// </summary>
        /// <param name="listItem">订单数据List</param>
        /// <returns></returns>
        public bool UpdateOrderWaterItemBatch(List<OrderItem> listItem)
        {

            // A null or empty list returns false without calling the repository.
            if (listItem != null && listItem.Count > 0)
            {
                listItem.ForEach(item =>
                {
                    item.Company = GlobalCacheService.Instance.ShopConfig.Company;
                    item.NickName = GlobalCacheService.Instance.ShopConfig.NickName;

                    item.ShopName = GlobalCacheService.Instance.ShopConfig.ShopName;
                    // Only an explicit zero total is rebuilt. For example, PayMoney 8 and
                    // StoreDiscount 2 give a TotalMoney of 10, and a null total stays null.
                    if (item.TotalMoney == 0 && item.TotalMoney != null)
                    {
                        item.TotalMoney = item.PayMoney + item.StoreDiscount;
                    }
                });
                // The whole list goes to the repository in one call, with no per-order existence
                // check as in the single-item methods; success means more than zero affected rows.
                return _orderWaterRepository.UpdateOrderWaterItemBatch(listItem) > 0;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 根据订单Id获取订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderItem GetOrderItemByOrderId(string orderId)
        {
            OrderItem orderItem = null;
            // Reads through _orderWaterRepository, whereas GetOrderItemByOrderIdFromServer asks
            // _orderRepository.
            orderItem = _orderWaterRepository.GetOrderItemByOrderId(orderId);
            return orderItem;
        }

        /// <summary>
        /// 根据订单Id获取订单信息 - 从服务器获取
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderItem GetOrderItemByOrderIdFromServer(string orderId)
        {
            OrderItem orderItem = null;
            // The detail call authenticates with the program Key and SecretKey; its Data payload
            // is read as JSON for one OrderItem.
            var result = this._orderRepository.GetOrderDetailByOrderId(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, orderId);
            // Any result other than RepositoryCode.Success returns null instead of throwing.
            if (result.Result == RepositoryCode.Success)
            {
                orderItem = JsonHelper.Deserialize<OrderItem>(result.Data);
            }
            return orderItem;
        }

        #region 停车交接明细

        /// <summary>
        /// 获取停车交接明细
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public List<SettlementItem> GetSettlement(int starttime, int endtime)
        {
            var settlementItemList = _orderWaterRepository.GetSettlement(starttime, endtime);
            return settlementItemList;
        }

        /// <summary>
        /// 选择某条交接明细
        /// </summary>
        /// <param name="guidValue"></param>
        /// <returns></returns>
        public SettlementItem GetSettlement(string guidValue)
        {
            var settlementItems = _orderWaterRepository.GetSettlement(guidValue);
            return settlementItems;
        }

        /// <summary>
        /// 获取最后一条记录
        /// </summary>
        /// <returns></returns>
        public int GetSettlementTime()
        {
            var settlementItems = _orderWaterRepository.GetSettlementTime();
            return settlementItems;
        }

        /// <summary>
        /// 添加停车交接数据
        /// </summary>
        /// <param name="settlementItem"></param>
        /// <returns></returns>
        public bool AddSettlement(SettlementItem settlementItem = null)
        {
            if (settlementItem != null)
            {
                // A mid of 0 is replaced with the current session Id, and a non-zero mid from the
                // caller is kept.
                if (settlementItem.mid == 0) {
                    settlementItem.mid = GlobalCacheService.Instance.Session.Id;
                }

                // Null input and zero affected rows both return false.
                if (_orderWaterRepository.AddSettlement(settlementItem) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 更新交接明细-已打印
        /// </summary>
        /// <param name="settlementItem"></param>
        /// <returns></returns>
        public bool UpdateSettlement(SettlementItem settlementItem)
        {
            if (settlementItem != null)
            {
                // Success means more than zero affected rows, and a null item returns false
                // without a repository call.
                return _orderWaterRepository.UpdateSettlement(settlementItem) > 0;
            }
            return false;
        }
        #endregion


        #region 获取交接明细

        /// <summary>
        /// 获取交接明细List(分页)
        /// </summary>
        /// <param name="page"></param>
        /// <param name="mid"></param>
        /// <returns></returns>
        public List<SettlementItem> GetSettlementItemList(Page page = null, int mid = 0,int is_pre=0)
        {
            // The list is filtered by the current session Id from GlobalCacheService; page, which
            // may be null, and is_pre are passed through as given.
            var list = _orderWaterRepository.GetSettlementItemList(page, GlobalCacheService.Instance.Session.Id,is_pre);
            return list;
        }

        /// <summary>
        /// 获取所有未交接记录
        /// </summary>
        /// <returns></returns>
        public List<SettlementItem> GetUnSettlementList()
        {
            var list = _orderWaterRepository.GetUnSettlementList();
            return list;
        }
        #endregion

        /// <summary>
        /// 打印交接凭证
        /// </summary>
        /// <param name="settlementItem"></param>
        /// <returns></returns>
        public ResultModel<String> PrintSettlementVoucher(SettlementItem settlementItem,bool isRePrint =false,bool is_pre=false)
        {
            // Null input fails before the printer configuration is read.
            if (settlementItem == null)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = "打印数据为空"
                };
            }

            var printConfig = GlobalCacheService.Instance.PrintConfig;
            // Printing counts as switched off when the configured printer name is empty or equals
            // the close-printing option text; in that case nothing is built or sent.
            if (printConfig.PrintName == "关闭打印功能" || string.IsNullOrEmpty(printConfig.PrintName))
            {
                return new ResultModel<string>()
                {
                    Result = default(ResultCode),
                    Message = "打印功能被关闭,请启动打印功能"
                };
            }

            try
            {
                // CreatePrintSource builds the lines from the settlement, the printer config, and
                // the reprint and prepaid flags.
                var list = CreatePrintSource(settlementItem, printConfig,isRePrint,is_pre);
                PrintUtil print = null;

                // The PaperWidth setting picks both the PrintUtil constructor argument, 348 for
                // "80" and 252 for "58", and the matching PrinterSize value.
                if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "80")
                {
                    print = new PrintUtil(348);
                    print.PaperSizeEnum = PrinterSize.Width80mm;
                }

                if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "58")
                {
                    print = new PrintUtil(252);
                    print.PaperSizeEnum = PrinterSize.Width58mm;
                }

                // Print receives the configured printer name and the built lines as an array, and
                // any exception from building or printing is caught below.
                print.Print(printConfig.PrintName, list.ToArray());
                return new ResultModel<string>()
                {
                    Result = ResultCode.Success
                };
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the printer-check message and reported back as a
                // result, so the caller gets a ResultModel instead of an exception.
                LogUtil.BehaviorLog(String.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string>()
                {
                    Result = default(ResultCode),
                    Message = "打印失败,请检查您的打印机"
                };
            }
        }

        /// <summary>
        /// Prints a summary model for the range time_s to time_e, using the same null check,
        /// print-off check, paper-width choice and error handling as PrintSettlementVoucher, with
        /// lines built by CreateSummaryPrintSource.
        /// </summary>
        public ResultModel<String> SummaryPrint(NewResponseModel summarymodel, string time_s, string time_e)
        {
            if (summarymodel == null)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = "打印数据为空"
                };
            }

            var printConfig = GlobalCacheService.Instance.PrintConfig;
            // This is the same print-off rule as in PrintSettlementVoucher, so both methods are
            // governed by one PrintName setting.
            if (printConfig.PrintName == "关闭打印功能" || string.IsNullOrEmpty(printConfig.PrintName))
            {
                return new ResultModel<string>()
                {
                    Result = default(ResultCode),
                    Message = "打印功能被关闭,请启动打印功能"
                };
            }

            try
            {
                // The time strings go to CreateSummaryPrintSource unchanged and are neither parsed
                // nor checked here.
                var list = CreateSummaryPrintSource(summarymodel, printConfig,time_s,time_e);
                PrintUtil print = null;

                if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "80")
                {
                    print = new PrintUtil(348);
                    print.PaperSizeEnum = PrinterSize.Width80mm;
                }

                if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "58")
                {
                    print = new PrintUtil(252);
                    print.PaperSizeEnum = PrinterSize.Width58mm;
                }

                // Success is reported as soon as Print returns without throwing.
                print.Print(printConfig.PrintName, list.ToArray());
                return new ResultModel<string>()
                {
                    Result = ResultCode.Success
                };
            }
            catch (Exception ex)
            {
                LogUtil.BehaviorLog(String.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string>()
                {
                    Result = default(ResultCode),
                    Message = "打印失败,请检查您的打印机"
                };
            }
        }
    }
}
