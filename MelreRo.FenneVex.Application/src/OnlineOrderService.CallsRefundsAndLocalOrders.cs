/*
 * Wraps the remote online-order calls (polling and closing calls, checking codes, refund queries
 * and replies, print-status sync) and reads and writes of the local online-order store. Most
 * remote methods pass the configured LfKey and LfSecretKey to _onlineOrderRepository and check the
 * ResponseModel in the same order: a null response, a Result other than RepositoryCode.Success, or
 * a Status other than 1 each end in a Fail result. Only after those checks is Data converted into
 * the typed payload. Local methods hand off to _onlineOrderClientRepository, and the two paged
 * list reads share one static lock across every instance. AddOrderInfoAndNum writes a fetched page
 * to the local store and records, per order type, only the orders that were not stored before.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MelreRo.FenneVex.Domain.Model.Refund;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelreRo.FenneVex.Application
{
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        //同步process锁
        private static readonly object SyncOnlineOrderlock = new object();

        /// <summary>
        /// Turns a Unix time into a Unix-time string by round-tripping it through UnixTimeUtil:
        /// seconds to a date-time text, DateTime.Parse, then back to seconds, formatted with the
        /// invariant culture. The result therefore depends on how UnixTimeUtil converts in each
        /// direction.
        /// </summary>
        private string GetDataTime(int souceTime = 0)
        {
            // Zero means "no time", so 0 gives an empty string rather than the epoch.
            if (souceTime == 0)
            {
                return string.Empty;
            }

            // DateTime.Parse uses the current culture, so text it cannot read lands in the catch
            // and also yields an empty string.
            try
            {
                var tempStar = DateTime.Parse(UnixTimeUtil.UnixTimeToDateTime(souceTime));
                return UnixTimeUtil.GetUnixTime(tempStar).ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 增加订单信息并且统计各个订单的数量
        /// </summary>
        /// <param name="dicItem"></param>
        /// <param name="orderType"></param>
        private void AddOrderInfoAndNum(ConcurrentDictionary<OnlineOrderTypeEnum, OnlineOrderInfo> dicItem,
            OnlineOrderTypeEnum orderType, OnlineOrderInfo onlineOrderInfo)
        {
            try
            {
                // tempInfo becomes the dictionary entry for this order type, and listTemp collects
                // only the orders that were not in the store before this call.
                OnlineOrderInfo tempInfo = new OnlineOrderInfo();
                List<OnlineOrderItem> listTemp = new List<OnlineOrderItem>();
                // With a null or empty incoming list, nothing is written and listTemp stays empty.
                // A non-null onlineOrderInfo still gets an entry with Count 0.
                if (onlineOrderInfo != null && onlineOrderInfo.List != null && onlineOrderInfo.List.Count > 0)
                {
                    // Collects the distinct order ids of the page, so one store lookup covers all
                    // of them even when an id repeats.
                    List<string> listIds = new List<string>();
                    foreach (var info in onlineOrderInfo.List)
                    {
                        if (!listIds.Contains(info.OrderId))
                        {
                            listIds.Add(info.OrderId);
                        }
                    }
                    // The store is read before the batch upsert on purpose. If the read came after
                    // it, every incoming order would already be present and no order would ever
                    // count as new.
                    List<string> listExistOrderIds = new List<string>();
                    var listOrders = _onlineOrderClientRepository.GetOrderList(listIds);
                    if (listOrders != null && listOrders.Count > 0)
                    {
                        foreach (var orderItemDb in listOrders)
                        {
                            if (!listExistOrderIds.Contains(orderItemDb.OrderId))
                            {
                                listExistOrderIds.Add(orderItemDb.OrderId);
                            }
                        }
                    }
                    // The whole page is upserted, orders that already existed included, so their
                    // stored fields are refreshed even though they are not reported as new.
                    _onlineOrderClientRepository.AddOrUpdateOnlineOrderItemBatch(orderType, onlineOrderInfo.List);
                    // Keeps incoming orders whose id was not found earlier. Example: the page
                    // holds A, B and C and the store already had B, so listTemp is [A, C].
                    foreach (var orderItem in onlineOrderInfo.List)
                    {
                        if (!listExistOrderIds.Contains(orderItem.OrderId))
                        {
                            listTemp.Add(orderItem);
                        }
                    }
                }
                // A null onlineOrderInfo leaves the dictionary untouched.
                if (onlineOrderInfo != null)
                {
                    // Count is the number of new orders, not the size of the page. In the example
                    // above it is 2, while CountPage is copied as received.
                    tempInfo.Count = listTemp.Count;
                    tempInfo.CountPage = onlineOrderInfo.CountPage;
                    tempInfo.List = listTemp;
                    // Any earlier entry for this order type is replaced, so the dictionary holds
                    // only the new orders from the latest page of each type.
                    if (dicItem.ContainsKey(orderType))
                    {
                        dicItem[orderType] = tempInfo;
                    }
                    else
                    {
                        dicItem.TryAdd(orderType, tempInfo);
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and swallowed. If one occurs after the batch upsert, the
                // store is already written but the dictionary is not updated.
                LogUtil.ErrorLog($"在线订单同步数据数据库处理异常", exception);
            }
        }

        /// <summary>
        /// Deserializes a successful response's Data into a single OnlineOrderItem. A failed
        /// deserialization gets the same fixed retry message as a missing response.
        /// </summary>
        public ResultModel<OnlineOrderItem> GetShopOrderType()
        {
            ResponseModel response = _onlineOrderRepository.GetShopType(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
            {
                return new ResultModel<OnlineOrderItem>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            // Transport-level and business-level failures both pass the remote response.Info back
            // as the message.
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<OnlineOrderItem>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            // Only Status 1 is accepted as success; any other value is a business failure even
            // when the call itself succeeded.
            if (response.Status != 1)
            {
                return new ResultModel<OnlineOrderItem>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            OnlineOrderItem orderItem = JsonHelper.Deserialize<OnlineOrderItem>(response.Data);
            if (orderItem == null)
            {
                return new ResultModel<OnlineOrderItem>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            return new ResultModel<OnlineOrderItem>
            {
                Result = ResultCode.Success,
                Data = orderItem
            };
        }

        /// <summary>
        /// Fetches pending calls and deserializes Data into an OnlineOrderInfo. A null result after
        /// deserialization is reported as a failure with the fixed retry message.
        /// </summary>
        public ResultModel<OnlineOrderInfo> PollCall()
        {
            ResponseModel response = _onlineOrderRepository.PollCall(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
            {
                return new ResultModel<OnlineOrderInfo>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<OnlineOrderInfo>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            if (response.Status != 1)
            {
                return new ResultModel<OnlineOrderInfo>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            OnlineOrderInfo orderInfo = JsonHelper.Deserialize<OnlineOrderInfo>(response.Data);
            if (orderInfo == null)
            {
                return new ResultModel<OnlineOrderInfo>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            return new ResultModel<OnlineOrderInfo>
            {
                Result = ResultCode.Success,
                Data = orderInfo
            };
        }

        /// <summary>
        /// 关闭呼叫设置
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public ResultModel<string> CloseCall(string orderId)
        {
            // Forwards orderId to the remote close-call request. On success, Data is returned as
            // its string form without further parsing.
            ResponseModel response = _onlineOrderRepository.CloseCall(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, orderId);
            if (response == null)
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            if (response.Status != 1)
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            object obj = response.Data;
            return new ResultModel<string>
            {
                Result = ResultCode.Success,
                Data = obj.ToString()
            };
        }

        /// <summary>
        /// 验证包含码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ResultModel<string> VerifyCode(string code)
        {
            // Sends the code to the remote check. On success, the raw Data is returned as a
            // string, so callers must read any details out of that text themselves.
            ResponseModel response = _onlineOrderRepository.VerifyCode(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, code);
            if (response == null)
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            if (response.Status != 1)
            {
                return new ResultModel<string>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            object obj = response.Data;
            return new ResultModel<string>
            {
                Result = ResultCode.Success,
                Data = obj.ToString()
            };
        }


        /// <summary>
        /// list starts empty, so a successful response with an empty array still returns Success
        /// with an empty list.
        /// </summary>
        public ResultModel<List<OrderRefundInfo>> GetOrderRefund()
        {
            var list = new List<OrderRefundInfo>();
            ResponseModel response = _onlineOrderRepository.GetOrderRefund(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
            {
                return new ResultModel<List<OrderRefundInfo>>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<List<OrderRefundInfo>>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            if (response.Status != 1)
            {
                return new ResultModel<List<OrderRefundInfo>>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            // Data's text must be a JSON array. The parse is outside any try, so text that is not
            // a JSON array is thrown to the caller instead of becoming a Fail result.
            JArray jobjectMainData = JArray.Parse(response.Data.ToString());
            if (jobjectMainData != null && jobjectMainData.Count > 0)
            {
                OrderRefundInfo orderInfo;
                var c = jobjectMainData.Children<JToken>();
                foreach (var zz in c)
                {
                    orderInfo = new OrderRefundInfo();
                    // Each element must carry the keys orderid, diningtype, addtime, refundmoney
                    // and refundreason. diningtype and addtime are parsed as integers, while the
                    // money amount and the reason stay as text.
                    orderInfo.OrderID = zz["orderid"].ToString();
                    orderInfo.DiningType = int.Parse(zz["diningtype"].ToString());
                    // addtime is read as Unix seconds, turned into date-time text by UnixTimeUtil,
                    // then parsed into a DateTime.
                    orderInfo.AddTime = DateTime.Parse(UnixTimeUtil.UnixTimeToDateTime(int.Parse(zz["addtime"].ToString())));
                    orderInfo.ReFundMoney = zz["refundmoney"].ToString();
                    orderInfo.ReFundReason = zz["refundreason"].ToString();
                    list.Add(orderInfo);
                }
            }
            return new ResultModel<List<OrderRefundInfo>>
            {
                Result = ResultCode.Success,
                Data = list
            };
        }


        /// <summary>
        /// After the usual three failure checks, picks a parsing route by searching Data's raw
        /// text. All parsing sits inside a try so that malformed data becomes a Fail result.
        /// </summary>
        public ResultModel<RefundLogInfo> GetRefundlog(string orderID)
        {
            ResponseModel response = _onlineOrderRepository.GetRefundlog(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, orderID);
            if (response == null)
            {
                return new ResultModel<RefundLogInfo>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息项，请再次获取！"
                };
            }
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<RefundLogInfo>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            if (response.Status != 1)
            {
                return new ResultModel<RefundLogInfo>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            var list = new List<RefundLogInfo>();
            try
            {
                RefundLogInfo logInfo = new RefundLogInfo();
                // These are literal substring matches, so which branch runs depends on the exact
                // spacing in Data's text. A logs value of empty text goes straight to
                // UpdateHandle.
                if (response.Data.ToString().Contains("\"logs\": \"\""))
                {
                    logInfo = UpdateHandle(response, logInfo);
                }
                else if (!response.Data.ToString().Contains(" \"logs\": ["))
                {
                    logInfo = UpdateHandle(response, logInfo);
                }
                else
                {
                    // Only text that visibly contains a logs array is deserialized as
                    // RefundLogInfo2. Its handle and logs are then copied into a RefundLogInfo,
                    // and handle stays null when the source has none.
                    var loginfo = JsonConvert.DeserializeObject<RefundLogInfo2>(response.Data.ToString());
                    if (loginfo.handle == null)
                    {
                        logInfo = new RefundLogInfo { handle = null, logs = loginfo.logs };
                    }
                    else
                    {
                        logInfo = new RefundLogInfo { handle = loginfo.handle, logs = loginfo.logs };
                    }
                }
                // The list only ever holds this one entry, so FirstOrDefault returns the parsed
                // logInfo.
                list.Add(logInfo);
                return new ResultModel<RefundLogInfo>
                {
                    Result = ResultCode.Success,
                    Data = list.FirstOrDefault()
                };
            }
            catch
            {
                // Any exception from parsing or deserializing ends here and reports the remote
                // Info message rather than the exception.
                return new ResultModel<RefundLogInfo>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
        }

        /// <summary>
        /// logs 不是数组（如 ""）时的退款记录：取 handle，logs 为数组时一并取出
        /// </summary>
        private RefundLogInfo UpdateHandle(ResponseModel response, RefundLogInfo logInfo)
        {
            // handle is kept only when it is a JSON object, and logs only when it is an array;
            // otherwise they become null and an empty list. Example: {"handle": "", "logs": ""}
            // gives handle null and logs empty. The logInfo passed in is changed and returned.
            var data = JObject.Parse(response.Data.ToString());
            logInfo.handle = data["handle"] is JObject handle ? handle.ToObject<Handle>() : null;
            logInfo.logs = data["logs"] is JArray logs ? logs.ToObject<List<Handle>>() : new List<Handle>();
            return logInfo;
        }

        /// <summary>
        /// Sends the refund decision (oid, agree, reason) to the remote side. A null response is
        /// reported as a failed refund rather than with the retry message.
        /// </summary>
        public ResultModel<List<object>> RefundMoney(string oid, int agree, string reason)
        {
            ResponseModel response = _onlineOrderRepository.RefundMoney(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, oid, agree, reason);
            if (response == null)
            {
                return new ResultModel<List<object>>
                {
                    Result = ResultCode.Fail,
                    Message = "退款失败！"
                };
            }
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<List<object>>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            if (response.Status != 1)
            {
                return new ResultModel<List<object>>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            // On success the payload is a fixed two-element list, a success text and the number 1,
            // and the remote Info is passed through as the Message.
            return new ResultModel<List<object>>
            {
                Result = ResultCode.Success,
                Message = response.Info,
                Data = new List<object>() {"退款成功", 1 }
            };
        }

        /// <summary>
        /// Same check order as the other refund calls. Success carries Data true and the remote
        /// Info, and a null response gets the fixed refund-failed message.
        /// </summary>
        public ResultModel<bool> ClosOrderRefund(string orderID)
        {
            ResponseModel response = _onlineOrderRepository.ClosOrderRefund(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, orderID);
            if (response == null)
            {
                return new ResultModel<bool>
                {
                    Result = ResultCode.Fail,
                    Message = "退款失败！"
                };
            }
            if (response.Result != RepositoryCode.Success)
            {
                return new ResultModel<bool>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            if (response.Status != 1)
            {
                return new ResultModel<bool>
                {
                    Result = ResultCode.Fail,
                    Message = response.Info
                };
            }
            return new ResultModel<bool>
            {
                Result = ResultCode.Success,
                Message = response.Info,
                Data = true
            };
        }
        /// <summary>
        /// Unlike the other remote calls, Status is not checked here: any non-null response whose
        /// Result is Success counts as success, and Data is returned as received.
        /// </summary>
        public ResultModel<object> SyncPrintNewOrderStatus(int order_status, string addTime, string orderId)
        {
            ResponseModel response = _onlineOrderRepository.SyncPrintNewOrderStatus(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, order_status, addTime, orderId);
            if (response != null && response.Result == RepositoryCode.Success)
            {
                return new ResultModel<object>
                {
                    Result = ResultCode.Success,
                    Data = response.Data
                };
            }
           
            // A missing response and a failed Result are logged the same way, with no exception
            // attached, and both return the same fixed message.
            LogUtil.ErrorLog("提醒状态异常", null);
            return new ResultModel<object>
            {
                Message = "打印状态改变异常",
                Result = ResultCode.Fail
            };
        }


        /// <summary>
        /// Hands straight to the client repository without taking SyncOnlineOrderlock.
        /// </summary>
        public int GetLastOrderTime(OnlineOrderTypeEnum orderType, string startTime, string endTime)
        {
            return _onlineOrderClientRepository.GetLastOrderTime(orderType, startTime, endTime);
        }

        public List<OnlineOrderItem> GetClientOrderList(OnlineOrderTypeEnum orderType, Page page, string shortdate)
        {
            // The lock is static, so paged reads here and in SearchOrderList never overlap, across
            // all service instances. GetLastOrder, GetOrderList and UpdateClientOrderStatus do not
            // take it.
            lock (SyncOnlineOrderlock)
            {
                return _onlineOrderClientRepository.GetOnlineOrderItemList(orderType, page, shortdate);
            }
        }

        public List<OnlineOrderItem> SearchOrderList(OnlineOrderTypeEnum orderType, string content, int payStatus,
            int orderStatus, Page page, string shortdate)
        {
            // Takes the same lock as GetClientOrderList, so a search and a paged list read run one
            // after the other.
            lock (SyncOnlineOrderlock)
            {
                return _onlineOrderClientRepository.SearchOrderList(orderType, content, payStatus, orderStatus, page, shortdate);
            }
        }

        /// <summary>
        /// Hands straight to the client repository without taking the lock.
        /// </summary>
        public OnlineOrderItem GetLastOrder()
        {
            return _onlineOrderClientRepository.GetLastOrder();
        }

        /// <summary>
        /// Passes the id list to the repository as given, with no lock and no removal of duplicate
        /// ids.
        /// </summary>
        public List<OnlineOrderItem> GetOrderList(List<string> listOrderIds)
        {
            return _onlineOrderClientRepository.GetOrderList(listOrderIds);
        }

        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="orderId"></param>
        /// <param name="tableId"></param>
        /// <param name="tableNo"></param>
        /// <param name="dinStatus"></param>
        /// <param name="sent"></param>
        /// <param name="paId"></param>
        /// <param name="logistics"></param>
        /// <param name="logisticsId"></param>
        /// <returns></returns>
        public bool UpdateClientOrderStatus(OnlineOrderTypeEnum orderType, string orderId, int? tableId,
            string tableNo, int? dinStatus, int? sent, int? paId, string logistics, string logisticsId, decimal? totalPrice = 0, decimal? actualPrice = 0,
            string rfdstatus="", string orderstatus="")
        {
            // Builds an OnlineOrderItem holding only the fields being changed. Order_type is the
            // lower-cased enum member name, and the optional arguments default to 0 for the prices
            // and empty text for rfdstatus and orderstatus, not null.
            OnlineOrderItem orderItem = new OnlineOrderItem
            {
                Din_Status = dinStatus,
                TableId = tableId,
                TableNo = tableNo,
                PaId = paId,
                Sent = sent,
                Logistics = logistics,
                Logisticsid = logisticsId,
                OrderId = orderId,
                Order_type = orderType.ToString().ToLower(),
                TotalPrice = totalPrice,
                ActualPrice = actualPrice,
                rfdstatus = rfdstatus,
                orderstatus = orderstatus
            };
            // Returns true only when the repository's result is above zero; a result of 0 or less
            // gives false.
            return _onlineOrderClientRepository.UpdateOnlineOrderItem(orderItem) > 0;
        }
    }
}
