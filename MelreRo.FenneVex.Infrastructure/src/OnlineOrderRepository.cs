/*
 * Two kinds of work share this repository: building parameter dictionaries for a remote
 * online-order service, and reading and writing a local OnlineOrderItem table through Dapper. Each
 * remote call starts from the key and secret dictionary built by the injected result repository.
 * It may add paging fields, then adds its own fields and sends them with Request to a URL from
 * ServerUrlConfig. Local methods open a connection from the inherited Conn, turn the order type
 * enum into the stored lowercase string, and catch exceptions, logging them and returning 0 or
 * null. Remote order_type values use the server spelling and local rows use the client spelling;
 * the two differ only for Storepro.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    /// <summary>
    /// One instance serves both the server-facing and the client-facing order interfaces, so remote
    /// calls and the local table are reached through the same object.
    /// </summary>
    public class OnlineOrderRepository : SqliteCommon, IOnlineOrderRepository, IOnlineOrderClientRepository, IRepository
    {

        /// <summary>
        /// Builds the credential and paging dictionaries and performs every HTTP request in this
        /// class; the local database methods do not use it.
        /// </summary>
        private ICommonResultRepository _commonResultRepository;//get的对象

        public OnlineOrderRepository(ICommonResultRepository commonResultRepository)
        {
            this._commonResultRepository = commonResultRepository;
            
        }

        /// <summary>
        /// 获取在线订单类型
        /// </summary>
        /// <param name="onlineOrderTypeEnum"></param>
        /// <param name="isServer"></param>
        /// <returns></returns>
        private string GetOnlineOrderType(OnlineOrderTypeEnum onlineOrderTypeEnum, bool isServer = false)
        {
            // Enum values without a case fall through the switch and return this empty string, so
            // a query would then compare order_type with ''.
            string orderType = string.Empty;
            switch (onlineOrderTypeEnum)
            {
                case OnlineOrderTypeEnum.Food: orderType = "food"; break;
                case OnlineOrderTypeEnum.Waimai: orderType = "waimai"; break;
                case OnlineOrderTypeEnum.Book: orderType = "book"; break;
                case OnlineOrderTypeEnum.Retail: orderType = "retail"; break;
                case OnlineOrderTypeEnum.Hotel: orderType = "hotel"; break;
                case OnlineOrderTypeEnum.Shop: orderType = "shop"; break;
                // This is the only case where isServer matters: remote calls pass true and get
                // storepro2, while local queries use the default false and get storepro, which
                // matches how the batch save stores the type.
                case OnlineOrderTypeEnum.Storepro: orderType = isServer ? "storepro2" : "storepro"; break;
                case OnlineOrderTypeEnum.Groupon: orderType = "groupon"; break;
            }

            return orderType;
        }
        /// <summary>
        /// 获取在线订单店铺类型
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public ResponseModel GetShopType(string key, string secretKey)
        {
            // Only the credentials are posted; the shop type needs no other field.
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetShopTypeUrl, postDic);
        }
        /// <summary>
        /// 获取在线订单列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderType"></param>
        /// <returns></returns>
        public ResponseModel GetOrderList(string key, string secretKey, OnlineOrderTypeEnum orderType, string startTime, string endTime, Page page, string keyword ="",string addTime="")
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // GetPageDic returns the dictionary to keep using, so the result is assigned back
            // before the order fields are added.
            postDic = this._commonResultRepository.GetPageDic(page, postDic);
            // The server spelling is used here, so an order of type Storepro is requested as
            // storepro2.
            postDic.Add("order_type", GetOnlineOrderType(orderType,true));
            // Calling ToString on a null startTime or endTime throws, and this method has no
            // catch, so the exception reaches the caller.
            postDic.Add("starttime", startTime.ToString());
            postDic.Add("endtime", endTime.ToString());
            // keyword and addTime default to empty strings and are always posted, even when empty.
            postDic.Add("keyword", keyword);
            postDic.Add("addtime", addTime);
            return this._commonResultRepository.Request(ServerUrlConfig.GetOnlineOrderListUrl, postDic);
        }
        /// <summary>
        /// 在线订餐详情
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderType"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public ResponseModel GetOrderDetail(string key, string secretKey, OnlineOrderTypeEnum orderType, string orderId)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // Detail lookups need both the type and the id, because the same order id is paired
            // with a type on the server.
            postDic.Add("order_type", GetOnlineOrderType(orderType,true));
            postDic.Add("orderid", orderId);
            return this._commonResultRepository.Request(ServerUrlConfig.GetOnlineOrderDetailUrl, postDic);
        }
        /// <summary>
        ///更改在线订单
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderType">（小程序外卖=waimai 小程序餐单点餐=food 微商城餐单点餐=retail 微商城外卖=shop  微商城预定=book 微商城酒店=hotel storepro=微商城店内消费 storepro2=小程序店内消费 groupon=集市）</param>
        /// <param name="orderId">订单号</param>
        /// <param name="tableId">桌位</param>
        /// <param name="dinStatus">就餐状态（0=待备餐 1=已完成 2=已取消 3=制作中） 小程序店内消费专用 让顾客端知道要去几号窗口取餐</param> 因为小程序店内消费增加一个接单和制作中 顾客端需要调整 备餐需要增加到制作中状态
        /// <param name="paid">支付（0=未付款 1=已付款）</param>
        /// <param name="sent">送达（0=待生产 1=生产中 2=配送中 3=商家自配送中 4=已送达）</param>
        /// <param name="logistics">物流公司</param>
        /// <param name="logisticsId">物流单号（更改在线订单）（非必传）</param>
        /// <param name="shipcompany">物流公司ID（更改在线订单）（非必传）</param>
        /// <param name="trackno">快递订单号（更改在线订单）（非必传）</param>
        /// <returns></returns>
        public ResponseModel UpdateOrderStatus(string key, string secretKey, OnlineOrderTypeEnum orderType, string orderId, int tableId,
            int dinStatus, int paid, int sent, string logistics, string logisticsId, int shipcompany = 0, string trackno = "")
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            postDic.Add("order_type", GetOnlineOrderType(orderType,true));
            postDic.Add("orderid", orderId);
            // Integer codes are posted as their decimal text, so sent 4 becomes "4" and paid 1
            // becomes "1".
            postDic.Add("tableid", tableId.ToString());
            postDic.Add("din_status", dinStatus.ToString());
            postDic.Add("paid", paid.ToString());
            postDic.Add("sent", sent.ToString());
            postDic.Add("logistics", logistics);
            postDic.Add("logisticsid", logisticsId);
            // shipcompany and trackno fall back to 0 and an empty string when the caller leaves
            // them out.
            postDic.Add("shipcompany", shipcompany.ToString());
            postDic.Add("trackno", trackno);
            return this._commonResultRepository.Request(ServerUrlConfig.GetUpdateOnlieOrderUrl, postDic);

        }
        /// <summary>
        /// 添加配送员
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderType"></param>
        /// <param name="dname"></param>
        /// <param name="dtel"></param>
        /// <returns></returns>
        public ResponseModel AddDeliver(string key, string secretKey, OnlineOrderTypeEnum orderType, string dname, string dtel)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // The courier is registered under an order type, using the server spelling of that
            // type.
            postDic.Add("order_type", GetOnlineOrderType(orderType,true));
            postDic.Add("dname", dname);
            postDic.Add("dtel", dtel);
            return this._commonResultRepository.Request(ServerUrlConfig.GetAddDeliverUrl, postDic);
        }

        /// <summary>
        /// 同步订单流水(所有点餐类型订单流水)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="time">(>=)时间戳</param>
        /// <returns></returns>
        public ResponseModel SyncOrderAll(string key, string secretKey, string addTime, string startTime, string endTime, Page page)
        {
            // Unlike SyncOrder, no order_type is posted, so the request covers orders of every
            // type within the time and paging limits.
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            postDic = this._commonResultRepository.GetPageDic(page, postDic);
            // addtime, starttime and endtime are posted exactly as the caller passes them, with no
            // conversion.
            postDic.Add("addtime", addTime);
            postDic.Add("starttime", startTime);
            postDic.Add("endtime", endTime);
            return this._commonResultRepository.Request(ServerUrlConfig.GetSyncOrderAllUrl, postDic);
        }


        /// <summary>
        /// 同步在线订单流水(具体点餐类型)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderType"></param>
        /// <param name="time">(>=)时间戳</param>
        /// <returns></returns>
        public ResponseModel SyncOrder(string key, string secretKey, OnlineOrderTypeEnum orderType, string addTime,string startTime, string endTime, Page page)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            postDic = this._commonResultRepository.GetPageDic(page, postDic);
            // Same request as SyncOrderAll plus order_type, which narrows the sync to one order
            // type.
            postDic.Add("order_type", GetOnlineOrderType(orderType, true));
            postDic.Add("addtime",addTime);
            postDic.Add("starttime", startTime);
            postDic.Add("endtime", endTime);
            return this._commonResultRepository.Request(ServerUrlConfig.GetSyncOrderUrl, postDic);
        }

        /// <summary>
        /// 在线订单状态接口同步订单接口
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderType"></param>
        /// <param name="orderId"></param>
        /// <param name="time"></param>
        /// <param name="status_c"></param>
        /// <returns></returns>
        public ResponseModel SyncPrintNewOrder(string key, string secretKey,  string addTime, string orderId, int status_c = 0)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // order_status "1" marks the new-order step; SyncPrintSuccessOrder posts "2" to the
            // same URL to report that printing succeeded.
            postDic.Add("order_status", "1");
            postDic.Add("addtime", addTime);
            postDic.Add("orderid", orderId);
            postDic.Add("status_c", 1.ToString());
            return this._commonResultRepository.Request(ServerUrlConfig.OnlinePrintOrderUrl, postDic);
        }

        /// <summary>
        /// 同步订单状态至服务器（本地已打印 发送订单打印成功状态至服务器）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="status_c"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public ResponseModel SyncPrintSuccessOrder(string key, string secretKey, string addTime,string orderId, int status_c = 0)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // order_status "2" reports a successful local print to the same URL that
            // SyncPrintNewOrder uses with "1".
            postDic.Add("order_status", "2");
            postDic.Add("addtime", addTime);
            postDic.Add("orderid", orderId);
            postDic.Add("status_c", 1.ToString());
            return this._commonResultRepository.Request(ServerUrlConfig.OnlinePrintOrderUrl, postDic);
        }


        /// <summary>
        /// 服务叫号
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public ResponseModel PollCall(string key, string secretKey)
        {
            // Only the credentials are posted; the server decides which service calls to return.
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetPollCallUrl, postDic);
        }

        /// <summary>
        /// 关闭叫号
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public ResponseModel CloseCall(string key, string secretKey, string orderId)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // The call is closed by order id alone, with no order type.
            postDic.Add("orderid", orderId);
            return this._commonResultRepository.Request(ServerUrlConfig.GetCloseCallUrl, postDic);
        }

        /// <summary>
        /// 验证核销码
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public ResponseModel VerifyCode(string key, string secretKey, string code)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // The code is posted as given, and the result is left to the server response.
            postDic.Add("code", code);
            return this._commonResultRepository.Request(ServerUrlConfig.VerifyCodeUrl, postDic);
        }

        /// <summary>
        /// 获取退单列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public ResponseModel GetOrderRefund(string key, string secretKey)
        {
            // Only the credentials are posted, so the request carries no paging or time limit.
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            return this._commonResultRepository.Request(ServerUrlConfig.GetOrderRefundServiceUrl, postDic);
        }

        /// <summary>
        /// 获取退单详情
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public ResponseModel GetRefundlog(string key, string secretKey, string orderID)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // A refund's details are looked up by the order id of the refunded order.
            postDic.Add("orderid", orderID);
            return this._commonResultRepository.Request(ServerUrlConfig.GetRefundlogUrl, postDic);
        }

        /// <summary>
        ///  处理退款申请
        /// </summary>
        /// <param name="oid">订单id</param>
        /// <param name="agree">是否同意</param>
        /// <param name="reason">不同意原因</param>
        /// <returns></returns>
        public ResponseModel RefundMoney(string key, string secretKey, string oid, int agree, string reason)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // The server field names differ from the parameters: agree is posted as status and
            // reason as failurereason.
            postDic.Add("oid", oid);
            postDic.Add("status", agree.ToString());
            postDic.Add("failurereason", reason);
            return this._commonResultRepository.Request(ServerUrlConfig.GetRefundMoneyUrl, postDic);
        }

        /// <summary>
        /// 关闭退单
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public ResponseModel ClosOrderRefund(string key, string secretKey, string orderID)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // Closing a refund needs only the order id.
            postDic.Add("orderid", orderID);
            return this._commonResultRepository.Request(ServerUrlConfig.GetClosOrderRefundUrl, postDic);
        }

            /// <summary>
        /// 订单打印状态同步至服务器（本地已打印 发送订单打印成功状态至服务器）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="status_c"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public ResponseModel SyncPrintNewOrderStatus(string key, string secretKey, int order_status, string addTime,string orderId)
        {
            var postDic = this._commonResultRepository.GetParameters(key, secretKey);
            // Unlike the two fixed-status print methods, the caller chooses order_status, it goes
            // to a different URL, and no status_c is posted.
            postDic.Add("order_status", order_status.ToString());
            postDic.Add("addtime", addTime);
            postDic.Add("orderid", orderId);
            return this._commonResultRepository.Request(ServerUrlConfig.OnlinePrintStatusCUrl, postDic);
        }

        /// <summary>
        /// 更新批量订单信息
        /// </summary>
        /// <param name="onlineOrderType"></param>
        /// <param name="listItem"></param>
        /// <returns></returns>
        public int AddOrUpdateOnlineOrderItemBatch(OnlineOrderTypeEnum onlineOrderType, List<OnlineOrderItem> listItem)
        {
            var row = 0;
            try
            {
                // The connection and transaction are disposed in reverse order; each item's
                // select, insert or update runs on the same transaction.
                using (var conn = Conn())
                {
                    using (var transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // A null or empty list skips the loop. An empty list commits nothing
                            // and returns 0. A null list throws at listItem.Count after the commit
                            // and ends as 0 through the catch blocks.
                            if (listItem != null && listItem.Count > 0)
                            {
                                listItem.ForEach(orderItem =>
                                {
                                    // The lowercased enum name matches the client spelling from
                                    // GetOnlineOrderType, so Storepro is stored as storepro and
                                    // later local reads find these rows.
                                    orderItem.Order_type = onlineOrderType.ToString().ToLower();
                                    // The existence check matches on both type and id. If more
                                    // than one stored row matches, SingleOrDefault throws and the
                                    // whole batch is rolled back.
                                    var entityDomain = conn.Query<OnlineOrderItem>(string.Format("select * from OnlineOrderItem where Order_type='{0}' and OrderId=@OrderId", onlineOrderType.ToString().ToLower()), new { OrderId = orderItem.OrderId }).SingleOrDefault();
                                    if (entityDomain == null)
                                    {
                                        // The insert column list has no Logistics or Logisticsid,
                                        // so a new row gets those values only when a later update
                                        // sets them.
                                        row += conn.Execute("insert into OnlineOrderItem (OrderId,TotalPrice,ActualPrice,Tel,Time,Odate,Otime,Num,PaId,Din_Status,TrueName,Sent,Address,Des,Order_Type,AddTime,TableId,RoomName,Totalqty,Dc_adr_type,TableNo,rfdstatus,orderstatus) values(@OrderId,@TotalPrice,@ActualPrice,@Tel,@Time,@Odate,@Otime,@Num,@PaId,@Din_Status,@TrueName,@Sent,@Address,@Des,@Order_Type,@AddTime,@TableId,@RoomName,@Totalqty,@Dc_adr_type,@TableNo,@rfdstatus,@orderstatus)", orderItem, transaction);
                                    }
                                    else
                                    {
                                        // Existing rows keep their Tel, TrueName, Address, Time
                                        // and other identity fields; only AddTime, prices,
                                        // statuses, logistics, table and refund fields are
                                        // overwritten.
                                        conn.Execute("update OnlineOrderItem set AddTime=@AddTime,TotalPrice=@TotalPrice,ActualPrice=@ActualPrice,Din_Status=@Din_Status,Sent=@Sent,PaId=@PaId,Logistics=@Logistics,Logisticsid=@Logisticsid,TableId=@TableId,RoomName=@RoomName,Totalqty=@Totalqty,Dc_adr_type=@Dc_adr_type,TableNo=@TableNo,rfdstatus=@rfdstatus,orderstatus=@orderstatus where Order_Type=@Order_Type and OrderId=@OrderId", orderItem, transaction);
                                    }
                                    // Each item adds at least 5 ms, so a batch of 200 orders takes
                                    // at least one second inside the open transaction.
                                    System.Threading.Thread.Sleep(5);//延迟5毫秒
                                });

                            }
                            // The commit happens only after every item succeeds, so one failing
                            // row discards the whole batch.
                            transaction.Commit();
                            // The insert counter is replaced by the list size, so 3 inserts and 2
                            // updates return 5.
                            row = listItem.Count;
                        }
                        catch (Exception ex)
                        {
                            // After an inner failure the error is logged, the transaction is
                            // rolled back and the result becomes 0.
                            LogUtil.ErrorLog(string.Empty, ex);
                            transaction.Rollback();
                            row = 0;
                        }
                    }
                }
                return row;
            }
            catch (Exception ex)
            {
                // Failures outside the transaction, such as opening the connection, also return 0.
                LogUtil.ErrorLog("添加订单流水异常", ex);
                return 0;
            }
        }


        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="onlineOrderType"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OnlineOrderItem GetOnlineOrderDetailByOrderId(OnlineOrderTypeEnum onlineOrderType, string orderId)
        {
            try
            {
                using (var conn = Conn())
                {
                    // The client spelling is used, matching what the batch save stores. The result
                    // is null when no row matches, when the query fails, or when more than one row
                    // matches.
                    string sql = "select * from OnlineOrderItem where order_type='"+ GetOnlineOrderType(onlineOrderType) + "' and OrderId=@OrderId";
                    return conn.Query<OnlineOrderItem>(sql, new { OrderId = orderId }).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("根据orderId获取记录异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 更新在线订单
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public int UpdateOnlineOrderItem(OnlineOrderItem orderItem)
        {
            try
            {
                using (var conn = Conn())
                {
                    // The row is found by the order_type and OrderId already set on the item, so
                    // the caller must pass the stored type string. The result is the number of
                    // rows changed: 0 when nothing matches or on error.
                    var row = conn.Execute("update OnlineOrderItem set TotalPrice=@TotalPrice,ActualPrice=@ActualPrice,Din_Status=@Din_Status,Sent=@Sent,PaId=@PaId,Logistics=@Logistics,Logisticsid=@Logisticsid,TableId=@TableId,TableNo=@TableNo,rfdstatus=@rfdstatus,orderstatus=@orderstatus where order_type=@order_type and OrderId=@OrderId ", orderItem);
                    return row;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("更新在线订单异常", ex);
                return 0;
            }
        }



        /// <summary>
        /// 获取在线餐饮订单
        /// </summary>
        /// <param name="page">数据分页对象</param>
        /// <returns></returns>
        public List<OnlineOrderItem> GetOnlineOrderItemList(OnlineOrderTypeEnum onlineOrderType, Page page,string shortdate="")
        {
            try
            {
                // When no date is given, the current local date is used, formatted as yyyy-MM-dd.
                if (string.IsNullOrEmpty(shortdate)) { shortdate = DateTime.Now.ToString("yyyy-MM-dd"); }
                using (var conn = Conn())
                {
                    // CurrentPage is treated as 1-based, so page 3 with PageSize 20 skips the
                    // first 40 rows.
                    int intBegin = (page.CurrentPage - 1) * page.PageSize;
                    string countSql = string.Empty;

                    // Groupon orders are not filtered by date, so their list spans every day while
                    // other types show only the chosen day.
                    if (onlineOrderType != OnlineOrderTypeEnum.Groupon)
                    {
                        // datetime(addtime,'unixepoch','localtime') treats addtime as Unix seconds and yields
                        // a local date. That date is compared with the yyyy-MM-dd string in
                        // @ShortDate.
                        countSql = string.Format("select * from OnlineOrderItem where DATE(datetime( addtime, 'unixepoch', 'localtime'))=@ShortDate and order_type='{0}' order by Time desc ", GetOnlineOrderType(onlineOrderType));
                    }
                    else {
                        countSql = string.Format("select * from OnlineOrderItem where  order_type='{0}' order by Time desc ", GetOnlineOrderType(onlineOrderType));
                    }
                    // The count query loads every matching row and counts them in memory, then
                    // stores the total in page.DataCount for the caller's pager.
                    var countList = conn.Query<OnlineOrderItem>(countSql, new { ShortDate = shortdate }).ToList();
                    page.DataCount = countList.Count();

                    string sql = string.Empty;
                    if (onlineOrderType != OnlineOrderTypeEnum.Groupon)
                    {
                       // The same filter as the count query, with SQLite LIMIT offset,count giving
                       // one page ordered newest Time first.
                       sql = string.Format("select * from OnlineOrderItem where  DATE(datetime( addtime, 'unixepoch', 'localtime'))=@ShortDate and  order_type='{0}' order by Time desc limit '{1}','{2}'", GetOnlineOrderType(onlineOrderType), intBegin, page.PageSize);
                    }
                    else
                    {
                        sql = string.Format("select * from OnlineOrderItem where   order_type='{0}' order by Time desc limit '{1}','{2}'", GetOnlineOrderType(onlineOrderType), intBegin, page.PageSize);
                    }
                  
                    var listWasteOrder = conn.Query<OnlineOrderItem>(sql, new { ShortDate = shortdate }).ToList();
                    return listWasteOrder;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取在线订单流水列表异常", ex);
                // On error the caller gets null, not an empty list, and page.DataCount may already
                // have been set.
                return null;
            }
        }

        public List<OnlineOrderItem> SearchOrderList(OnlineOrderTypeEnum orderType,string content,int payStatus,int orderStatus, Page page,string shortdata="")
        {
            try
            {
                using(var conn = Conn()){
                    // The date defaults to today. Convert.ToDateTime throws on text it cannot
                    // parse, and the catch then returns null.
                    if (string.IsNullOrEmpty(shortdata)) { shortdata = DateTime.Now.ToString("yyyy-MM-dd"); }
                    // The day becomes an inclusive range from 00:00:00 to 23:59:59 that is
                    // compared with addtime as a number. GetOnlineOrderItemList instead converts
                    // addtime to a date inside SQL.
                    var unixBegin = UnixTimeUtil.GetUnixTime(Convert.ToDateTime(shortdata + " 00:00:00"));
                    var unixEnd = UnixTimeUtil.GetUnixTime(Convert.ToDateTime(shortdata + " 23:59:59"));

                    int intBegin = (page.CurrentPage - 1) * page.PageSize;
                    string countSql = string.Empty;

                    if (orderType != OnlineOrderTypeEnum.Groupon)
                    {
                        countSql = string.Format("select * from OnlineOrderItem where order_type='{0}' and addtime>={1} and addtime<={2} order by Time desc ", GetOnlineOrderType(orderType), unixBegin, unixEnd);
                    }
                    else
                    {
                        countSql = string.Format("select * from OnlineOrderItem where order_type='{0}'  order by Time desc ", GetOnlineOrderType(orderType));
                    }
                    // The total counts every row of the type and day before the content, payment
                    // and status filters are added, so DataCount can be larger than the filtered
                    // result.
                    var countList = conn.Query<OnlineOrderItem>(countSql).ToList();
                    page.DataCount = countList.Count();

                    string sql = string.Empty;
                    if (orderType != OnlineOrderTypeEnum.Groupon)
                    {
                         sql = string.Format("select * from OnlineOrderItem where order_type='{0}' and addtime>={1} and addtime<={2} ", GetOnlineOrderType(orderType),unixBegin,unixEnd);
                    }
                    else
                    {
                        sql = string.Format("select * from OnlineOrderItem where  order_type='{0}' ", GetOnlineOrderType(orderType));
                    }

                    // Blank or whitespace content adds no filter. Otherwise the text is passed as
                    // a parameter and matched as a substring of orderid, truename or tel, so "138"
                    // matches any phone containing 138.
                    if (!string.IsNullOrWhiteSpace(content))
                    {
                        sql = string.Format("{0} and (orderid like '%' || @Content || '%' or truename like '%' || @Content || '%' or tel like '%' || @Content || '%')", sql);
                    }

                    // A negative payStatus, such as -1, leaves out the payment filter and lists
                    // paid and unpaid orders together.
                    if (payStatus >= 0)
                    {
                        sql = string.Format("{0} and paid='{1}' ", sql, payStatus);
                    }

                    if (orderStatus >= 0)
                    {
                        // Shop and Storepro orders are filtered by the sent column, and every
                        // other type is filtered by din_status, so the same orderStatus number
                        // refers to a different field.
                        if(orderType==OnlineOrderTypeEnum.Shop || orderType==OnlineOrderTypeEnum.Storepro)
                        {
                            sql = string.Format("{0} and sent='{1}' ", sql, orderStatus);
                        }
                        else
                        {
                            sql = string.Format("{0} and din_status='{1}' ", sql, orderStatus);
                        }
                        
                    }

                    // Ordering and paging are appended last, after all optional filters, so the
                    // offset counts only filtered rows.
                    sql = string.Format("{0} order by Time desc limit '{1}','{2}'",sql, intBegin, page.PageSize);
                    var listWasteOrder = conn.Query<OnlineOrderItem>(sql, new { Content = content }).ToList();
                    return listWasteOrder;
                }
               
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取在线订单流水列表异常", ex);
                return null;
            }
        }


        /// <summary>
        /// 获取最后一条在线订餐记录
        /// </summary>
        /// <param name="onlineOrderType"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public int GetLastOrderTime(OnlineOrderTypeEnum onlineOrderType, string starttime, string endtime)
        {
            try
            {
                using (var conn = Conn())
                {
                    // Only rows of the given type whose Time lies strictly between the two bounds
                    // are considered, and the newest addtime among them is read.
                    string sql = string.Format("select addtime from OnlineOrderItem where Time>@StartTime and Time<@EndTime and order_type='{0}' order by addtime desc limit 0,1", GetOnlineOrderType(onlineOrderType));
                    var time = conn.Query<string>(sql, new { StartTime = starttime, EndTime = endtime }).SingleOrDefault();
                    // With no matching row the value is null and Convert.ToInt32 gives 0; text
                    // that is not a number throws and also ends as 0 through the catch.
                    return Convert.ToInt32(time);
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog(string.Empty, ex);
                return 0;
            }
        }
        /// <summary>
        /// 获取最后一条在线订餐记录
        /// </summary>
        /// <returns></returns>
        public OnlineOrderItem GetLastOrder()
        {
            OnlineOrderItem order = null;
            try
            {
                using (var conn = Conn())
                {
                    // The search covers every order type. The result is null when the table is
                    // empty or the query fails.
                    string sql = "select * from OnlineOrderItem order by addtime desc limit 1";
                    order = conn.Query<OnlineOrderItem>(sql).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog(string.Empty, ex);
            }
            return order;
        }
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="listOrderIds"></param>
        /// <returns></returns>
        public List<OnlineOrderItem> GetOrderList(List<string> listOrderIds)
        {
            try
            {
                using (var conn = Conn())
                {
                    // Dapper expands the list parameter into one parameter per id inside the IN
                    // clause, so the caller passes the ids as a plain list and order type is not
                    // used to narrow the match.
                    string strSql = "select * from OnlineOrderItem where orderId in @OrderIds";
                    var orderList = conn.Query<OnlineOrderItem>(strSql, new { OrderIds = listOrderIds }).ToList();
                    return orderList;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取在线订单流水列表异常", ex);
                return null;
            }
        }

    }
}
