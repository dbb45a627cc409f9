/*
 * Declares client-side online order access: the latest order and its timestamp, orders by id list
 * or by paged type, search, and a status update. Unlike IOnlineOrderService, it does not extend
 * IService.
 */
using System.Collections.Generic;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public interface IOnlineOrderClientService
    {
        /// <summary>
        /// 获取时间戳,最后一单
        /// </summary>
        /// <param name="onlineOrderType"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        int GetLastOrderTime(OnlineOrderTypeEnum onlineOrderType, string startTime, string endTime);

        /// <summary>
        /// 获取最后一单
        /// </summary>
        /// <returns></returns>
        OnlineOrderItem GetLastOrder();

        /// <summary>
        /// Returns the orders matching a caller-supplied list of order id strings.
        /// </summary>
        List<OnlineOrderItem> GetOrderList(List<string> listOrderIds);

        /// <summary>
        /// shortdate is optional and defaults to an empty string. The type and page are always
        /// required.
        /// </summary>
        List<OnlineOrderItem> GetClientOrderList(OnlineOrderTypeEnum orderType, Page page,string shortdate = "");
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="content"></param>
        /// <param name="payStatus"></param>
        /// <param name="orderStatus"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        List<OnlineOrderItem> SearchOrderList(OnlineOrderTypeEnum orderType, string content, int payStatus,
                                              int orderStatus, Page page,string shortdata = "");

        /// <summary>
        /// The nullable ints and decimals can carry a null that is distinct from a real zero, but
        /// the string fields have no such marker. No argument has a default, so every field must be
        /// passed.
        /// </summary>
        bool UpdateClientOrderStatus(OnlineOrderTypeEnum orderType, string orderId, int? tableId, string tableNo,
            int? dinStatus, int? sent, int? paId, string logistics, string logisticsId,
            decimal? totalPrice, decimal? actualPrice, string rfdstatus, string orderstatus);
    }
}
