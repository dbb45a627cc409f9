/*
 * Declares the local cash-flow ledger: querying and printing order records, summary statistics,
 * syncing cached orders to the cloud, adding and updating order entries, and recording and
 * printing shift settlements. Regular and pre-pay data run side by side, with PrePay variants of
 * the summary, sync and print calls and is_pre filters on list queries. Time ranges are int values
 * in the order-list and settlement queries but strings in the summary, sync and print calls.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 收银流水相关服务
    /// </summary>
    public interface ICashWaterService : IService
    {
        /// <summary>
        /// 获取交易查询列表
        /// </summary>
        List<OrderItem> GetOrderList(string orderId = "", string payMent = "", int? payStatus = -1,int startTime = 0,int endTime = 0, WaterOrderInfo waterOrderInfo = null, Page page = null ,int? is_pre = -1,int datetype = 0);

        /// <summary>
        /// 统计查询
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>返回统计对象</returns>
        NewResponseModel SummaryList(string startTime = "", string endTime = "");
        /// <summary>
        /// Pre-pay counterpart of SummaryList with the same optional string range.
        /// </summary>
        NewResponseModel PrePaySummaryList(string startTime = "", string endTime = "");
        /// <summary>
        /// 同步缓存订单到云端，参数为空为同步最近一天的数据
        /// </summary>
        void SyncData(out string resultMsg, int limit = 0, int start = 0, string startTime = "", string endTime = "");
        /// <summary>
        /// Adds a second range, startPreTime and endPreTime, beside the ordinary one; every range
        /// argument defaults to empty.
        /// </summary>
        void SyncPreData(out string resultMsg, int limit = 0, int start = 0, string startTime = "", string endTime = "",string startPreTime = "",string endPreTime = "");
        /// <summary>
        /// 添加交易信息到流水记录
        /// </summary>
        bool AddOrderWaterItem(OrderItem orderItem = null);

        /// <summary>
        /// 更新交易信息到流水记录
        /// </summary>
        bool UpdateOrderWaterItem(OrderItem orderItem = null);
        /// <summary>
        /// Takes the whole list in one call instead of one UpdateOrderWaterItem per item, and
        /// reports a single bool for the batch.
        /// </summary>
        bool UpdateOrderWaterItemBatch(List<OrderItem> listItem);
        /// <summary>
        /// 通过唯一标识获取交易信息
        /// </summary>
        OrderItem GetOrderItemByOrderId(string orderId);
        /// <summary>
        /// Server-side counterpart of GetOrderItemByOrderId, taking the same id.
        /// </summary>
        OrderItem GetOrderItemByOrderIdFromServer(string orderId);

        /// <summary>
        /// 获取最近一个交易流水
        /// </summary>
        OrderItem GetLastCashOrderItem();

        /// <summary>
        /// 打印结算小票
        /// </summary>
        ResultModel<string> PrintSettlementVoucher(SettlementItem settlementItem,bool isRePrint = false, bool is_pre = false);
        /// <summary>
        /// Prints a summary already fetched as a NewResponseModel; time_s and time_e are passed
        /// separately for the printout.
        /// </summary>
        ResultModel<string> SummaryPrint(NewResponseModel summarymodel,string time_s,string time_e);
        ResultModel<string> PrePaySummaryPrint(NewResponseModel summarymodel, string time_s, string time_e);
        /// <summary>
        /// Unlike the summary prints, it takes only a time range, plus an optional pre-pay range.
        /// </summary>
        ResultModel<string> PrePayOrderListPrint(string time_s,string time_e,string pre_time_s = "",string pre_time_e = "");
        ResultModel<string> CashPlugOrderListPrit(string time_s,string time_e);
        /// <summary>
        /// 获取结算记录列表
        /// </summary>
        List<SettlementItem> GetSettlement(int starttime, int endtime);

        /// <summary>
        /// 通过guid查找流水信息
        /// </summary>
        SettlementItem GetSettlement(string guidValue);

        /// <summary>
        /// 获取结算时间段
        /// </summary>
        int GetSettlementTime();
        /// <summary>
        /// 添加结算流水
        /// </summary>
        bool AddSettlement(SettlementItem settlementItem = null);
        /// <summary>
        /// Unlike AddSettlement, the item is required, with no null default.
        /// </summary>
        bool UpdateSettlement(SettlementItem settlementItem);

        /// <summary>
        /// page defaults to null, and mid and is_pre to 0.
        /// </summary>
        List<SettlementItem> GetSettlementItemList(Page page = null,int mid = 0,int is_pre = 0);
        /// <summary>
        /// 获取未进行交班的结算流水列表
        /// </summary>
        List<SettlementItem> GetUnSettlementList();

        /// <summary>
        /// 清理交易流水列表
        /// </summary>
        void CleanOrderList();
    }
}
