/*
 * Declares the order and payment operations: barcode, QR-code and cash payment, refunds, order
 * status and list queries, cancellation and merchant summaries. Most members take a key and
 * secretKey pair first. Older members return ResponseModel, while most others return strings or
 * objects and add service, apikey and often nonce_str and sign. Callers using this interface get
 * the defaults declared here, whatever an implementation declares.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    using MelreRo.FenneVex.Domain;
    using MelreRo.FenneVex.Domain.Enum;
    using System.Runtime.CompilerServices;

    public interface IOrderRepository : IRepository
    {
        /// <summary>
        /// payType defaults to PayTypeEnum.AliPay here and in every other ResponseModel member that
        /// takes it, but to BestPay in NewBarCodePay and NewQrCodePay. Leaving the argument out
        /// therefore picks a different payment type depending on which of the two is called.
        /// </summary>
        ResponseModel BarCodePay(string key, string secretKey, string money, string dynamicId, string guidValue, string strJsonGoodDetail, PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0);
        /// <summary>
        /// dynamicId defaults to null rather than an empty string, and store_dis is a string
        /// defaulting to "0".
        /// </summary>
        string NewBarCodePay(string key, string secretKey, string service, string apikey, string money, string dynamicId = null, string nonce_str = "", string sign = "", PayTypeEnum payType = PayTypeEnum.BestPay, string strJsonGoodDetail = "", int mid = 0, string guidStr = "", string store_dis = "0");
        /// <summary>
        /// Takes no payType, goods detail or guid, but carries remarks, as PrePayQrCodePay and
        /// GetPreOrderDetailByOrderId do.
        /// </summary>
        string PerPayBarCodePay(string key, string secretKey, string service, string apikey, string money, string dynamicId = null, string nonce_str = "", string sign = "", int mid = 0, string remarks = "");
        ResponseModel QrCodePay(string key, string secretKey, string money, string guidValue, string strJsonGoodDetail, PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0);
        string NewQrCodePay(string key, string secretKey, string service, string apikey, string money, string nonce_str = "", string sign = "", PayTypeEnum payType = PayTypeEnum.BestPay, string strJsonGoodDetail = "", int mid = 0, string guidStr = "", string store_dis = "0");
        string PrePayQrCodePay(string key, string secretKey, string service, string apikey, string money, int mid = 0, string remarks = "");
        ResponseModel CashPay(string key, string secretKey, string money, string remarks, string guid, int mid = 0);
        /// <summary>
        /// The only payment member without a leading key and secretKey pair; it takes a secret and
        /// an optional auth_token instead.
        /// </summary>
        string NewCashPay(string service, string apikey, string money, string remarks, string guid, string secret, int mid = 0, string nonce_str = "", string sign = "", string auth_token = "");
        ResponseModel QrCodeRepay(string key, string secretKey, string orderId, PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0);
        /// <summary>
        /// The two Refund overloads order their arguments differently: the fourth is money here but
        /// shopAccount in the overload below, where the sixth is an int mid. Check positional calls
        /// against the overload meant.
        /// </summary>
        ResponseModel Refund(string key, string secretKey, string orderId, string money, string reason, string shopAccount, string shopPassword, string guidValue, PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0);
        ResponseModel Refund(string key, string secretKey, string orderId, string shopAccount, string shopPassword, int mid, string reason, string refundMoney, string guidValue);
        /// <summary>
        /// auto_mid is a string alongside the int mid; the parameter list matches NewCashRefund
        /// exactly.
        /// </summary>
        string NewRefund(string key, string secretKey, string orderId, string auto_mid, int mid, string reason, string refundMoney, string service = "", string mch_orderid = "", string order_time = "", string mac = "");
        /// <summary>
        /// Has the same parameter list as the second Refund overload, so switching between cash and
        /// non-cash refunds needs only a change of method name.
        /// </summary>
        ResponseModel CashRefund(string key, string secretKey, string orderId, string shopAccount, string shopPassword, int mid, string reason, string refundMoney, string guidValue);
        string NewCashRefund(string key, string secretKey, string orderId, string auto_mid, int mid, string reason, string refundMoney, string service = "", string mch_orderid = "", string order_time = "", string mac = "");
        ResponseModel RefundNoAuthority(string key, string secretKey, string orderId, string monoey, string reason, int mid = 0);
        ResponseModel GetOrderRefundLog(string key, string secretKey, string orderId);
        ResponseModel GetOrderStatus(string key, string secretKey, string orderId, PayTypeEnum payType = PayTypeEnum.AliPay);
        ResponseModel GetAllOrderList(string key, string secretKey, Page page, string startTime = "", string endTime = "", string payStatus = "", PayTypeEnum payType = PayTypeEnum.AliPay);
        ResponseModel GetOrderList(string key, string secretKey, Page page, string startTime = "", string endTime = "", string payStatus = "", PayTypeEnum payType = PayTypeEnum.AliPay);
        ResponseModel GetOrderDetail(string key, string secretKey, string orderId, PayTypeEnum payType = PayTypeEnum.AliPay);
        ResponseModel GetOrderDetailByOrderId(string key, string secretKey, string orderId);
        string NewGetOrderDetailByOrderId(string key, string secretKey, string service, string apikey, string orderId, string guid, PayTypeEnum payType);
        string GetPreOrderDetailByOrderId(string key, string secretKey, string service, string apikey, string orderId, string remarks);
        string GetPrePayFinish(string key, string secretKey, string service, string apikey, string orderId, string money, string mid, string info);
        string GetPrePayCancel(string key, string secretKey, string service, string apikey, string orderId, string mid, string info);
        /// <summary>
        /// paystatus defaults to null here and in GetNewOrderListOnce but to an empty string in
        /// GetNewPreOrderList, so an omitted status reaches each implementation as a different
        /// value.
        /// </summary>
        string GetNewOrderList(string key, string secretKey, string service, string apikey, string orderId, string guid, string order_time_s, string order_time_e, Page page, string paystatus = null);
        string GetNewPreOrderList(string key, string secretKey, string service, string apikey, string orderId, string order_time_s, string order_time_e, Page page, string pre_time_s, string pre_time_e, string paystatus = "", string m_paytype = "", string is_pre = "");
        /// <summary>
        /// Same as GetNewOrderList, with a required payType inserted before paystatus.
        /// </summary>
        string GetNewOrderListOnce(string key, string secretKey, string service, string apikey, string orderId, string guid, string order_time_s, string order_time_e, Page page, PayTypeEnum payType, string paystatus = null);
        ResponseModel CancelOrder(string key, string secretKey, string orderId, string guidValue, PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0);
        ResponseModel GetOrderListByOrderIds(string key, string secretKey, string orderIds);
        ResponseModel GetSkuList(string key, string secretKey);
        ResponseModel GetBankCollect(string key, string secretKey);
        string GetMerSummrey(string key, string secretKey, string service, string apikey, string nonce_str, string sign, string guid, int mid, int query = 0);
        string GetPrepayMerSummery(string key, string secretKey, string service, string apikey, string nonce_str, string sign, string guid, int mid, int query = 0);
        /// <summary>
        /// Returns object, so callers must cast or serialise the result; refund_no is the only
        /// optional argument.
        /// </summary>
        object GetNewQuery_Refund(string key, string secretKey, string service, string apikey, string orderID, string secret, string nonce_str, string sign, string refund_no = "");
        object GetNewCashQuery_Refund(string key, string secretKey, string service, string apikey, string orderID, string secret, string nonce_str, string sign);
        /// <summary>
        /// orderid comes after apikey here but before it in NewWhileQuery_Order; since all are
        /// strings, mixing up the two orders compiles and silently swaps the values.
        /// </summary>
        object NewCancelOrder(string key, string secretKey, string service, string apikey, string orderid, string secret, string nonce_str = "", string sign = "");
        object NewWhileQuery_Order(string key, string secretKey, string service, string orderid, string apikey, string secret, string nonce_str = "", string sign = "");
        /// <summary>
        /// Besides key and secretKey, both prepay queries take only service, orderid and the
        /// optional nonce_str and sign.
        /// </summary>
        object Query_PreOrder(string key, string secretKey, string service, string orderid, string nonce_str = "", string sign = "");
        object Query_PreOrderState(string key, string secretKey, string service, string orderid, string nonce_str = "", string sign = "");
    }
}
