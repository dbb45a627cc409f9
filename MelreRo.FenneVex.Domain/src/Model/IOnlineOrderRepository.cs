using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 在线订单仓储
    /// </summary>
    public interface IOnlineOrderRepository:IRepository
    {
        /// <summary>
        /// 查询平台门店类型
        /// </summary>
        /// <returns></returns>
        ResponseModel GetShopType(string key, string secretKey);

        /// <summary>
        /// 获取在线订单列表
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="keyword"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        ResponseModel GetOrderList(string key, string secretKey, OnlineOrderTypeEnum orderType, string startTime, string endTime,Page page,string keyword="",string addTime="");

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        ResponseModel GetOrderDetail(string key, string secretKey,OnlineOrderTypeEnum orderType, string orderId);

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="orderId"></param>
        /// <param name="tableId"></param>
        /// <param name="dinStatus"></param>
        /// <param name="paid"></param>
        /// <param name="sent"></param>
        /// <param name="logistics"></param>
        /// <param name="logisticsId"></param>
        /// <returns></returns>
        ResponseModel UpdateOrderStatus(string key, string secretKey, OnlineOrderTypeEnum orderType, string orderId, int tableId, int dinStatus, int paid, int sent, string logistics, string logisticsId, int shipcompany = 0, string trackno = "");
        
        /// <summary>
        /// 添加配送员信息
        /// </summary>
        ResponseModel AddDeliver(string key, string secretKey, OnlineOrderTypeEnum orderType, string dname, string dtel);

        /// <summary>
        /// 全量更新订单
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        ResponseModel SyncOrderAll(string key, string secretKey, string addTime, string startTime, string endTime, Page page);

        /// <summary>
        /// 同步在线订单列表
        /// </summary>
        ResponseModel SyncOrder(string key, string secretKey, OnlineOrderTypeEnum orderType, string addTime, string startTime, string endTime, Page page);
        /// <summary>
        /// 同步未打印的新订单
        /// </summary>
        ResponseModel SyncPrintNewOrder(string key, string secretKey, string addTime, string orderId, int status_c = 0);
        /// <summary>
        /// 同步已打印的新订单
        /// </summary>
        ResponseModel SyncPrintSuccessOrder(string key, string secretKey, string addTime, string orderId, int status_c = 0);

        /// <summary>
        /// 轮询呼叫
        /// </summary>
        ResponseModel PollCall(string key, string secretKey);
        /// <summary>
        /// 关闭呼叫
        /// </summary>
        ResponseModel CloseCall(string key, string secretKey, string orderId);
        /// <summary>
        /// 验证码
        /// </summary>
        ResponseModel VerifyCode(string key, string secretKey, string code);
        
        /// <summary>
        /// 等待退款金额列表
        /// </summary>
        ResponseModel GetOrderRefund(string key, string secretKey);

        /// <summary>
        /// 退款记录状态
        /// </summary>
        ResponseModel GetRefundlog(string key, string secretKey,string orderID);

        /// <summary>
        /// 关闭退款  orderId	是	string	订单Id
        /// </summary>
        ResponseModel ClosOrderRefund(string key, string secretKey, string orderID);

        /// <summary>
        /// 退款 ,oid	是	string	订单Id	,agree	是	int	0拒绝 1同意	reason	是	string	退款原因，同意退款不能为空
        /// </summary>
        ResponseModel RefundMoney(string key, string secretKey, string oid, int agree,string reason);

        /// <summary>
        /// 轮询接口同步未打印成功的订单   order_status 1已经接单 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="order_status"></param>
        /// <param name="addTime"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        ResponseModel SyncPrintNewOrderStatus(string key, string secretKey,int order_status,string addTime, string orderId);
    }
}
