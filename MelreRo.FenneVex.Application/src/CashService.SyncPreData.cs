/*
 * Pulls pre-order payment records from a remote order service page by page and saves each page
 * into the local order water store, reporting the outcome in a text message. Each loop pass
 * fetches one page of 200, parses the JSON reply, maps each record to an OrderItem, stamps it with
 * the local shop identity and hands the batch to the order water repository. The whole run is held
 * under SyncDatalock, so concurrent calls on the same service run one after another.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService
    {
        /// <summary>
        /// The out message is set on every path, with either a failure text, an empty-result text
        /// or the count of records written.
        /// </summary>
        public void SyncPreData(out string resultMsg,int limit = 0, int start = 0,string startTime = "", string endTime = "",string startPreTime="",string endPreTime="")
        {
            // With no pre-time range and no order time bounds, the range defaults to today from
            // 00:00:00 to 23:59:59. Both defaults test startPreTime, so when it is set, empty
            // order bounds stay empty and go to the server as empty strings.
            if (string.IsNullOrWhiteSpace(startTime) && string.IsNullOrEmpty(startPreTime))
                startTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            if (string.IsNullOrWhiteSpace(endTime) && string.IsNullOrEmpty(startPreTime))
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            
            bool isSuccess = true;
            lock (SyncDatalock)
            {
                // Non-empty bounds become Unix timestamp strings; a bound that DateTime.Parse
                // rejects throws before any page is fetched.
                if (!string.IsNullOrEmpty(startTime))
                {
                    startTime = UnixTimeUtil.GetUnixTime(DateTime.Parse(startTime)).ToString();
                }
                if (!string.IsNullOrEmpty(endTime))
                {
                    endTime = UnixTimeUtil.GetUnixTime(DateTime.Parse(endTime)).ToString();
                }
                // The number of pages written so far is count, and i is the 1-based page requested
                // next.
                bool isLast = true;
                int count = 0;
                int i = 1;
                while (isLast)
                {
                    // Page size is fixed at 200; the same configured Key is passed in two argument
                    // positions.
                    var result = _orderRepository.GetNewPreOrderList(GlobalCacheService.Instance.ProgramConfig.Key,
                    GlobalCacheService.Instance.ProgramConfig.SecretKey,
                    "order.list",
                    GlobalCacheService.Instance.ProgramConfig.Key, "",
                    startTime, endTime,
                    new Domain.Model.Page { CurrentPage = i, PageSize = 200 }, startPreTime
                    , endPreTime);
                    // The status stays 0 when the reply is empty or unparseable, so the check
                    // below also marks the page as failed.
                    dynamic resultDate = null; int status = 0; string message = string.Empty;
                    if (string.IsNullOrEmpty(result))
                    {
                        resultMsg = "服务端获取非现金数据失败！";
                        isSuccess = false;
                    }
                    else
                    {
                        resultDate = JsonHelper.Deserialize(result.ToString());
                        if (resultDate == null)
                        {
                            resultMsg = "服务端获取非现金数据失败！";
                            isSuccess = false;
                        }
                        else
                        {
                            status = int.Parse(resultDate.status.ToString());
                            message = resultDate.message.ToString();
                        }

                    }
                    // A page succeeds only when the status is 10000 and the message is exactly
                    // SUCCESS.
                    if (status != 10000 || message != "SUCCESS")
                    {
                        isSuccess = false;
                        resultMsg = "服务端获取非现金数据失败！";
                    }

                    // The conditional reads total_no only on success, since resultDate may be null
                    // otherwise. With total_no 3: page 1 sets i to 2, page 2 sets i to 3, and page
                    // 3 ends the loop but is still written below.
                    var flags = isSuccess ? isSuccess && int.Parse(resultDate.total_no.ToString()) > i : isSuccess;
                    if (flags)
                    {
                        i++;
                    }
                    else
                        isLast = false;
                
                    OrderInfo list = new OrderInfo();
                    list.List = new List<OrderItem>();
                    if (isSuccess)
                    {
                        // Any field that is missing or does not parse throws out of the method;
                        // pages written earlier stay saved.
                        var resonseListData = status == 1002 ? new List<dynamic>() : resultDate.lists as List<dynamic>;
                        List<OrderItem> allResonseListData = new List<OrderItem>();
                        resonseListData.ForEach(d =>
                        {
                            var listInfo = new OrderItem()
                            {
                                OrderId = d.orderid,
                                TradeNo = d.trade_no,
                                PayMoney = float.Parse(d.paymoney.ToString()),
                                Pri_Paymoney = float.Parse(d.pri_paymoney.ToString()),
                                PayTime = int.Parse(d.paytime.ToString()),
                                ShopName = d.shopname,
                                PayStatus = int.Parse(d.paystatus.ToString()),
                                AddTime = int.Parse(d.order_time.ToString()),
                                PayType = int.Parse(d.paytype.ToString()),
                                Payment = GetPayTypeName(d.m_paytype),
                                Buyer_Account=d.buyer_account,
                                mid=d.mid.ToString(),
                                Remarks=d.remarks,
                                Company =d.company,
                                NickName=d.nickname,
                                TotalMoney = float.Parse(d.paymoney.ToString()),
                                Bank_Type = StrUtil.GetBankTypeName(d.bank_type),
                                is_pre = d.is_pre.ToString(),
                                pretime = d.pretime.ToString(),
                                mchnt_order_no =d.mchnt_order_no.ToString(),
                                auth_mid=d.auth_mid.ToString(),
                                PreRemarks=d.info.ToString()
                           

                            };
                            allResonseListData.Add(listInfo);
                        });
                        // Count and CountPage take the server's totals but are not used further in
                        // this method.
                        list.List = allResonseListData;
                        list.Count = int.Parse(resultDate.total_items.ToString());
                        list.CountPage = int.Parse(resultDate.current_no.ToString());
                    }
                    // A failed page leaves list.List empty, so the method returns with the failure
                    // message. Pages already saved stay saved.
                    if (list == null)
                    {
                        resultMsg = "获取订单信息失败！";
                        return;
                    }
                    // An empty page also ends the sync early, reporting the records already written
                    // or "暂无数据！" when there are none.
                    if (list.List == null || list.List.Count <= 0)
                    {
                        resultMsg = !isSuccess ? "服务端获取非现金数据失败！"
                            : count > 0 ? string.Format("操作记录：{0}条", count) : "暂无数据！";
                        return;
                    }
                    list.List.ForEach(item =>
                    {
                        // The server's company, nickname and shop name mapped above are replaced
                        // by the local shop configuration.
                        item.Company = GlobalCacheService.Instance.ShopConfig.Company;
                        item.NickName = GlobalCacheService.Instance.ShopConfig.NickName;
                        item.ShopName = GlobalCacheService.Instance.ShopConfig.ShopName;
                      
                        // Every positive payment counts as one sale of its full amount.
                        if (item.PayMoney > 0 && item.PayMoney != null)
                        {
                            item.SuMoney = item.PayMoney;
                            item.SuNum = 1;
                        }
                        // A positive refund flag is copied as the refund count.
                        if (item.Is_Refund > 0 && item.Is_Refund != null)
                        {
                            item.RefundNum = item.Is_Refund.HasValue ? item.Is_Refund.Value : 0;
                        }

                    });

                    // The running count adds the number returned by the batch save for each page,
                    // and the final message reports that sum.
                    count = count+_orderWaterRepository.AddOrUpdateOrderWaterItemBatch(list.List);

                }
                // Reached only after the last page is written, when the loop ends through the
                // page-count check.
                resultMsg = string.Format("操作记录：{0}条", count);
            }

        }
    }
}
