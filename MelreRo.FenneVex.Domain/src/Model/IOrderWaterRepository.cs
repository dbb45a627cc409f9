/*
 * Declares storage of order water items, goods and settlements: single and batch add, update and
 * add-or-update of OrderItem and GoodsItem lists, lookups by order id or search filter, and
 * settlement reads and writes.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    using MelreRo.FenneVex.Domain;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public interface IOrderWaterRepository : IRepository
    {
        List<OrderItem> GetOrderWaterList(SOrderItem search, Page page);
        int AddOrderWaterItem(OrderItem orderItem);
        int AddOrderWaterItemBatch(List<OrderItem> listItem);
        /// <summary>
        /// Unlike the typed members around them, GoodsList and SummaryList take key and secretKey
        /// and return strings.
        /// </summary>
        string GoodsList(string key, string secretKey);
        string SummaryList(string key, string secretKey, string guid, string time_s, string time_e);
        string PerPaySummaryList(string key, string secretKey, string time_s, string time_e);
        int AddOrUpdateGoodsItemBatch(List<GoodsItem> listItem);
        int AddOrUpdateOrderWaterItemBatch(List<OrderItem> listItem);
        int UpdateOrderWaterItem(OrderItem orderItem);
        int UpdateOrderWaterItemBatch(List<OrderItem> listItem);
        OrderItem GetOrderItemByOrderId(string orderId);
        OrderItem GetLastCashOrderItem();
        WaterOrderInfo GetEffectiveOrder(SOrderItem search);
        /// <summary>
        /// Given int bounds, GetSettlement returns a list; the guidValue overload returns one item.
        /// </summary>
        List<SettlementItem> GetSettlement(int starttime, int endtime);
        SettlementItem GetSettlement(string guidValue);
        int AddSettlement(SettlementItem settlementItem);
        int UpdateSettlement(SettlementItem settlementItem);
        List<SettlementItem> GetSettlementItemList(Page page, int mid = 0, int is_pre = 0);
        List<SettlementItem> GetUnSettlementList();
        int GetSettlementTime();
        void CleanOrderList();
    }
}
