using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 在线订单仓储
    /// </summary>
    public interface IOnlineOrderClientRepository:IRepository
    {
        /// <summary>
        /// 根据订单编号查询订单
        /// </summary>
        /// <param name="onlineOrderType"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        OnlineOrderItem GetOnlineOrderDetailByOrderId(OnlineOrderTypeEnum onlineOrderType, string orderId);

        /// <summary>
        /// 更新订单信息
        /// </summary>
        /// <param name="orderItem"></param>
        int UpdateOnlineOrderItem(OnlineOrderItem orderItem);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="onlineOrderType"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        List<OnlineOrderItem> GetOnlineOrderItemList(OnlineOrderTypeEnum onlineOrderType, Page page, string shortdate);

        /// <summary>
        /// 搜索订单列表
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="content"></param>
        /// <param name="payStatus"></param>
        /// <param name="orderStatus"></param>
        /// <param name="page"></param>
        /// <param name="shortdate"></param>
        /// <returns></returns>
        List<OnlineOrderItem> SearchOrderList(OnlineOrderTypeEnum orderType, string content, int payStatus, int orderStatus, Page page, string shortdate);

        /// <summary>
        /// 根据条件获取最后的订单时间
        /// </summary>
        /// <param name="onlineOrderType"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        int GetLastOrderTime(OnlineOrderTypeEnum onlineOrderType, string starttime, string endtime);

        /// <summary>
        /// 获取最后一订单信息
        /// </summary>
        OnlineOrderItem GetLastOrder();

        /// <summary>
        /// 批量获取订单列表
        /// </summary>
        /// <param name="listOrderIds"></param>
        List<OnlineOrderItem> GetOrderList(List<string> listOrderIds);

        /// <summary>
        /// 批量插入或更新在线订单信息
        /// </summary>
        /// <param name="onlineOrderType"></param>
        /// <param name="listItem"></param>
        int AddOrUpdateOnlineOrderItemBatch(OnlineOrderTypeEnum onlineOrderType, List<OnlineOrderItem> listItem);
    }
}
