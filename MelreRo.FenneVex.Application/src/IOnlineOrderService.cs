/*
 * Declares store-side online order handling: querying and syncing orders by type or for all types,
 * status and delivery updates, print triggers, call polling, code verification and refunds. The
 * two sync-data methods return a ConcurrentDictionary from System.Collections.Concurrent, keyed by
 * OnlineOrderTypeEnum, with one OnlineOrderInfo per type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Model.Refund;

namespace MelreRo.FenneVex.Application
{
    public interface IOnlineOrderService:IService
    {
        ResultModel<OnlineOrderInfo> GetOrderList(OnlineOrderTypeEnum orderType, string startTime, string endTime,
                                                  Page page);

        ResultModel<OnlineOrderItem> GetOrderDetail(OnlineOrderTypeEnum orderType, String orderId);
        /// <summary>
        /// 修改在线订单状态
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="orderId"></param>
        /// <param name="tableId"></param>
        /// <param name="dinStatus"></param>
        /// <param name="paid"></param>
        /// <param name="sent"></param>
        /// <param name="logistics"></param>
        /// <param name="logisticsId"></param>
        /// <param name="shipcompany">物流公司</param>
        /// <param name="trackno">物流编号</param>
        /// <returns></returns>
        ResultModel<string> UpdateOrderStatus(OnlineOrderTypeEnum orderType, String orderId, int tableId, int dinStatus,
            int paid, int sent, string logistics, string logisticsId, int shipcompany=0, string trackno = "");

        /// <summary>
        /// Takes the order type plus a delivery name and telephone as plain strings.
        /// </summary>
        ResultModel<string> AddDeliver(OnlineOrderTypeEnum orderType, string dname, string dtel);

        /// <summary>
        /// SyncOrderAll returns one OnlineOrderAllInfo across types, while SyncOrder below narrows
        /// to one type. Both take addTime, startTime and endTime as strings, plus a Page.
        /// </summary>
        ResultModel<OnlineOrderAllInfo> SyncOrderAll(String addTime, String startTime, String endTime, Page page);
        ResultModel<OnlineOrderInfo> SyncOrder(OnlineOrderTypeEnum orderType, String addTime, String startTime,
                                               String endTime, Page page);

        /// <summary>
        /// Narrows the map to one type plus an optional cur_data that defaults to empty.
        /// SyncOrderData below takes no arguments.
        /// </summary>
        ConcurrentDictionary<OnlineOrderTypeEnum, OnlineOrderInfo> SyncOrderDataByType(OnlineOrderTypeEnum orderType, string cur_data = "");

        ConcurrentDictionary<OnlineOrderTypeEnum, OnlineOrderInfo> SyncOrderData();

      

        /// <summary>
        /// SyncPrintNewOrder and SyncPrintSuccessOrder share one signature and return string lists.
        /// SyncPrintNewOrderStatus below adds an order_status int and drops groupOrderId.
        /// </summary>
        List<String> SyncPrintNewOrder(String addTime, string orderId,  string groupOrderId);

        List<String> SyncPrintSuccessOrder(String addTime, string orderId,  string groupOrderId);

        ResultModel<string> PrintVoucher(OnlineOrderItem orderItem, OnlineOrderTypeEnum orderType);

        ResultModel<OnlineOrderItem> GetShopOrderType();

        ResultModel<OnlineOrderInfo> PollCall();

        ResultModel<string> CloseCall(string orderId);

        ResultModel<string> VerifyCode(string code);
        ResultModel<List<OrderRefundInfo>> GetOrderRefund();

        ResultModel<RefundLogInfo> GetRefundlog(string orderID);

        /// <summary>
        /// agree is an int rather than a bool, and the result is an untyped list of objects.
        /// </summary>
        ResultModel<List<object>> RefundMoney(string oid, int agree, string reason);

        ResultModel<bool> ClosOrderRefund(string orderID);
        ResultModel<Object> SyncPrintNewOrderStatus(int order_status, String addTime, String orderId);
    }
}
