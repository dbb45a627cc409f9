/*
 * Pulls orders for a time range from the server page by page in two streams, non-cash and cash,
 * merges each page into one OrderItem list and writes it in a batch to the order-water repository.
 * The range is turned into Unix-time strings, and the whole run holds SyncDatalock. A stream's
 * JSON reply counts only with status 10000 and message "SUCCESS". Its flag is never reset, so a
 * stream that fails on one page is ignored for the rest of the run. Paging stops when no accepted
 * stream reports more pages, or as soon as a merged page is empty. resultMsg then reports either
 * the records written or a failure text.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelreRo.FenneVex.Application
{
    // 现金
    public partial class CashService:ICashService,ICashWaterService,IService
    {
        /// <summary>
        /// A non-empty startTime or endTime goes through DateTime.Parse and must be a parseable
        /// date. Empty values default to today's local 00:00:00 and 23:59:59.
        /// </summary>
        public void SyncData(out string resultMsg, int limit = 0, int start = 0, string startTime = "", string endTime = "")
        {
            if (string.IsNullOrWhiteSpace(startTime))
            {
                startTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            }
            if (string.IsNullOrWhiteSpace(endTime))
            {
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            }
            // These flags are declared outside the paging loop, so a failure on one page keeps
            // that stream out of every later page.
            bool isFreeLst = true;
            bool isCashLst = true;
            lock (SyncDatalock)
            {
                // UnixTimeUtil.GetUnixTime gives the value sent to the server. Both bounds are
                // passed on as strings.
                int syncStartTime = UnixTimeUtil.GetUnixTime(DateTime.Parse(startTime));
                startTime = syncStartTime.ToString();
                endTime = UnixTimeUtil.GetUnixTime(DateTime.Parse(endTime)).ToString();

                bool is_get_end = true;
                int total = 0;
                // row is the 1-based page number sent in each request. It is also compared with
                // the server's total_no to decide whether to go on.
                int row = 1;
                while (is_get_end)
                {
                    #region 非现金支付

                    // Requests up to 200 non-cash orders for page row, using the key and secret
                    // from ProgramConfig and the cached GuidValue.
                    var freeItems = _orderRepository.GetNewOrderList(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "order.list", GlobalCacheService.Instance.ProgramConfig.Key, "", GlobalCacheService.Instance.GuidValue, startTime, endTime, new Page() { CurrentPage = row, PageSize = 200 });
                    dynamic freeReslut = null;
                    int freeStatus = 0;
                    var freeMsg = string.Empty;
                    // On an empty reply or a null parse, freeStatus stays 0, so the status check
                    // below also rejects this stream.
                    if (string.IsNullOrEmpty(freeItems))
                    {
                        resultMsg = "服务端获取非现金数据失败！";
                        isFreeLst = false;
                    }
                    else
                    {
                        freeReslut = JsonHelper.Deserialize(freeItems.ToString());
                        if (freeReslut != null)
                        {
                            // int.Parse throws if status is missing or not numeric. Nothing here
                            // catches it, so the exception leaves the method and the lock
                            // statement releases SyncDatalock.
                            freeStatus = int.Parse(freeReslut.status.ToString());
                            freeMsg = freeReslut.message.ToString();
                        }
                        else
                        {
                            resultMsg = "服务端获取非现金数据失败！";
                            isFreeLst = false;
                        }
                    }

                    #endregion

                    #region 现金

                    // Same request for the same page and range, made through GetNewOrderListOnce
                    // and limited to PayTypeEnum.CashPay.
                    var cashItems = _orderRepository.GetNewOrderListOnce(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "order.list", GlobalCacheService.Instance.ProgramConfig.Key, "", GlobalCacheService.Instance.GuidValue, startTime, endTime, new Page() { CurrentPage = row, PageSize = 200 }, PayTypeEnum.CashPay);
                    dynamic cashReslut = null;
                    int cashStatus = 0;
                    var cashMsg = string.Empty;
                    if (string.IsNullOrEmpty(cashItems))
                    {
                        resultMsg = "服务端获取现金数据失败！";
                        isCashLst = false;
                    }
                    else
                    {
                        cashReslut = JsonHelper.Deserialize(cashItems.ToString());
                        if (cashReslut != null)
                        {
                            cashStatus = int.Parse(cashReslut.status.ToString());
                            cashMsg = cashReslut.message.ToString();
                        }
                        else
                        {
                            resultMsg = "服务端获取现金数据失败！";
                            isCashLst = false;
                        }
                    }

                    #endregion

                    // Both checks run in this order, so when both streams fail, resultMsg ends up
                    // with the cash failure text.
                    if (freeStatus != 10000 || freeMsg != "SUCCESS")
                    {
                        isFreeLst = false;
                        resultMsg = "服务端获取非现金数据失败！";
                    }

                    if (cashStatus != 10000 || cashMsg != "SUCCESS")
                    {
                        isCashLst = false;
                        resultMsg = "服务端获取现金数据失败！";
                    }

                    // With total_no = 3: row 1 becomes 2, row 2 becomes 3, and on row 3 the check
                    // fails, so page 3 is the last one processed. The flag test comes first and
                    // short-circuits, which keeps a null result from being read.
                    if ((isFreeLst && int.Parse(freeReslut.total_no.ToString()) > row) || (isCashLst && int.Parse(cashReslut.total_no.ToString()) > row))
                    {
                        row++;
                    }
                    else
                    {
                        is_get_end = false;
                    }

                    // A fresh container for each page, so items from earlier pages are never
                    // written again.
                    OrderInfo objOrderInfo = new OrderInfo() { List = new List<OrderItem>() };

                    if (isFreeLst)
                    {
                        var dataLists = freeStatus != 1002 ? freeReslut.lists as List<dynamic> : new List<dynamic>();

                        var allResonseListData = new List<OrderItem>();
                        dataLists.ForEach((d) =>
                        {
                            var freeResponseData = new OrderItem();
                            freeResponseData.OrderId = d.orderid;
                            freeResponseData.TradeNo = d.trade_no;
                            // Every numeric field is parsed from its string form, so a missing or
                            // non-numeric field throws. TotalMoney below is also taken from
                            // paymoney.
                            freeResponseData.PayMoney = float.Parse(d.paymoney.ToString());
                            freeResponseData.Pri_Paymoney = float.Parse(d.pri_paymoney.ToString());
                            freeResponseData.CouponDiscount = float.Parse(d.coupon_fee.ToString());
                            freeResponseData.PayStatus = int.Parse(d.paystatus.ToString());
                            freeResponseData.PayTime = int.Parse(d.paytime.ToString());
                            freeResponseData.AddTime = int.Parse(d.order_time.ToString());
                            freeResponseData.PayType = int.Parse(d.paytype.ToString());
                            // The payment name comes from GetPayTypeName on m_paytype, and the
                            // bank name from StrUtil.GetBankTypeName.
                            freeResponseData.Payment = GetPayTypeName(d.m_paytype);
                            freeResponseData.Is_Refund = int.Parse(d.is_refund.ToString());
                            freeResponseData.Buyer_Account = d.buyer_account;
                            freeResponseData.Remarks = d.remarks;
                            freeResponseData.Company = d.company;
                            freeResponseData.NickName = d.nickname;
                            freeResponseData.ShopName = d.shopname;
                            freeResponseData.StoreDiscount = float.Parse(d.storediscount.ToString());
                            freeResponseData.RefundMoney = float.Parse(d.refundmoney.ToString());
                            freeResponseData.TotalMoney = float.Parse(d.paymoney.ToString());
                            freeResponseData.Bank_Type = StrUtil.GetBankTypeName(d.bank_type);

                            allResonseListData.Add(freeResponseData);
                        });
                        objOrderInfo.List = allResonseListData;
                        // Count takes the server's total_items. CountPage holds current_no, a page
                        // number, not a count.
                        objOrderInfo.Count = int.Parse(freeReslut.total_items.ToString());
                        objOrderInfo.CountPage = int.Parse(freeReslut.current_no.ToString());
                    }

                    OrderInfo objCashOrderInfo = new OrderInfo() { List = new List<OrderItem>() };

                    if (isCashLst)
                    {
                        var dataLists = cashStatus != 1002 ? cashReslut.lists as List<dynamic> : new List<dynamic>();

                        var CashResonseListData = new List<OrderItem>();
                        dataLists.ForEach((d) =>
                        {
                            var cashResponseData = new OrderItem();
                            cashResponseData.OrderId = d.orderid;
                            cashResponseData.PayMoney = float.Parse(d.paymoney.ToString());
                            cashResponseData.Pri_Paymoney = float.Parse(d.pri_paymoney.ToString());
                            cashResponseData.PayStatus = int.Parse(d.paystatus.ToString());
                            cashResponseData.PayTime = int.Parse(d.paytime.ToString());
                            cashResponseData.AddTime = int.Parse(d.order_time.ToString());
                            cashResponseData.Is_Refund = int.Parse(d.is_refund.ToString());
                            cashResponseData.Company = d.company;
                            cashResponseData.NickName = d.nickname;
                            cashResponseData.ShopName = d.shopname;
                            cashResponseData.RefundMoney = float.Parse(d.refundmoney.ToString());

                            // Cash rows get fixed labels and PayType 2 instead of server values.
                            // They get no TradeNo, coupon, store discount or bank type.
                            cashResponseData.Buyer_Account = "现金支付";
                            cashResponseData.Payment = "cash";
                            cashResponseData.PayType = 2;
                            cashResponseData.Remarks = "现金消费";

                            CashResonseListData.Add(cashResponseData);
                        });
                        objCashOrderInfo.List = CashResonseListData;
                        // A page with no cash rows sets Count and CountPage to 0 instead of using
                        // the server's totals.
                        objCashOrderInfo.Count = CashResonseListData.Count == 0 ? 0 : int.Parse(cashReslut.total_items.ToString());
                        objCashOrderInfo.CountPage = CashResonseListData.Count == 0 ? 0 : int.Parse(cashReslut.current_no.ToString());
                    }

                    if (objOrderInfo == null)
                    {
                        objOrderInfo = objCashOrderInfo;
                    }
                    else if (objCashOrderInfo != null && objCashOrderInfo.List != null)
                    {
                        // Cash rows are appended after the non-cash rows. Count is summed, for
                        // example 150 non-cash plus 30 cash gives 180.
                        foreach (var item in objCashOrderInfo.List)
                        {
                            objOrderInfo.List.Add(item);
                        }

                        objOrderInfo.Count = objOrderInfo.Count + objCashOrderInfo.Count;
                    }

                    if (objOrderInfo == null)
                    {
                        resultMsg = "获取订单信息失败！";
                        return;
                    }

                    // An empty page ends the sync, reporting a failed list, the records already
                    // written or "暂无数据！" when there are none.
                    if (objOrderInfo.List == null || objOrderInfo.List.Count <= 0)
                    {
                        // A cash failure is reported before a non-cash failure. Only when both
                        // streams are accepted does the message fall back to the running total or
                        // "暂无数据！".
                        resultMsg = !isCashLst ? "服务端获取现金数据失败！" : !isFreeLst ? "服务端获取非现金数据失败！"
                            : total > 0 ? string.Format("操作记录：{0}条", total) : "暂无数据！";
                        return;
                    }

                    // The company, nickname and shop name from the server are replaced with the
                    // local ShopConfig values before writing.
                    objOrderInfo.List.ForEach((item) =>
                    {
                        item.Company = GlobalCacheService.Instance.ShopConfig.Company;
                        item.NickName = GlobalCacheService.Instance.ShopConfig.NickName;
                        item.ShopName = GlobalCacheService.Instance.ShopConfig.ShopName;
                        // Only rows with PayMoney above zero get SuMoney and SuNum = 1. Other rows
                        // keep whatever defaults OrderItem gives them.
                        if (item.PayMoney > 0)
                        {
                            item.SuMoney = item.PayMoney;
                            item.SuNum = 1;
                        }

                        if (item.Is_Refund > 0)
                        {
                            // Is_Refund is nullable. RefundNum copies its value only when it is
                            // above zero.
                            item.RefundNum = item.Is_Refund.HasValue ? item.Is_Refund.Value : 0;
                        }
                    });

                    // total adds the count that AddOrUpdateOrderWaterItemBatch returns, not the
                    // list size.
                    total += _orderWaterRepository.AddOrUpdateOrderWaterItemBatch(objOrderInfo.List);
                }
                // Reached only when paging ends normally. It replaces any earlier failure text,
                // even if one stream was dropped along the way.
                resultMsg = string.Format("操作记录：{0}条", total);
            }
        }
    }
}
