/*
 * Declares the cashier service: amount arithmetic, order and pre-order payment, status polling,
 * cash orders, refunds, cancellation, receipt printing and order-detail lookups, plus a "new
 * payment" group whose calls take service, apikey, secret, nonce_str and sign from the caller.
 * Several methods take an IntPtr window handle; the CrateOrderItem contract reports to it with
 * messages 1124, 1125 and 1126, the same values WinformNotifyService defines as WM_PAYTIMEOUT,
 * WM_PAYCANCEL and WM_PAYSUCCESS. Older methods wrap results in ResultModel<T>, while many newer
 * ones return a raw string the caller must parse. Most methods that take a payType default it to
 * WeiXinPay.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 收银相关服务设置
    /// </summary>
    public interface ICashService : IService
    {
        #region 金额计算服务
        /// <summary>
        /// 金额计算
        /// </summary>
        /// <param name="currentAmount">当前金额</param>
        /// <param name="tag">符号</param>
        /// <param name="value">修改符号后面对应的值</param>
        /// <param name="type">是否更改支付金额 即处理编辑收银的现金更改</param>
        string ComputeAmount(string currentAmount, ComputeSignEnum tag, string value, string type = "");
        #endregion
        #region 交易记录查询服务

        /// <summary>
        /// Paged order list between two times given as strings; no other filter is taken.
        /// </summary>
        ResultModel<OrderInfo> GetAllOrderList(Page page, string startTime, string endTime);

        #endregion

        #region 开台流水查询服务
        /// <summary>
        /// 查询未完成订单状态
        /// </summary>
        void ValidateOrderStatus(string orderId, IntPtr handle, PayTypeEnum payType = PayTypeEnum.WeiXinPay, string payService = "");
        /// <summary>
        /// 查询未完成订单状态
        /// </summary>
        void ValidatePreOrderStatus(string orderId, IntPtr handle, PayTypeEnum payType = PayTypeEnum.WeiXinPay, string payService = "");

        /// <summary>
        /// 查询未完成订单状态
        /// </summary>
        ResultModel<OrderStatus> GetOrderStatus(string orderId, PayTypeEnum payType = PayTypeEnum.WeiXinPay, string payService = "");
        /// <summary>
        /// 查询未完成订单状态
        /// </summary>
        ResultModel<OrderStatus> GetPreOrderStatus(string orderId, PayTypeEnum payType = PayTypeEnum.WeiXinPay, string payService = "");
        /// <summary>
        /// Same parameters and result type as GetPreOrderStatus, scoped to the pre-order deposit.
        /// </summary>
        ResultModel<OrderStatus> GetPreOrderDepositStatus(string orderId, PayTypeEnum payType = PayTypeEnum.WeiXinPay, string payService = "");
        /// <summary>
        /// 取消正在获取的订单状态信息
        /// </summary>
        void CancelOrderStatus();

        /// <summary>
        /// 用户支付
        /// </summary>
        /// <param name="money">收到金额</param>
        /// <param name="dynamicId">动态授权码</param>
        /// <param name="payType">支付方式</param>
        ResultModel<SimplyOrderInfo> PayOrder(string money, string dynamicId = null, string strJsonGoodDetail = "", PayTypeEnum payType = PayTypeEnum.WeiXinPay);

        /// <summary>
        /// Returns a raw string rather than a ResultModel, so callers parse the reply themselves.
        /// The caller supplies service, apikey, nonce_str and sign, so the signature is built
        /// before this call. dynamicId defaults to null while the other optional strings default to
        /// empty.
        /// </summary>
        string PrePayOrder(string service, string apikey, string money, string dynamicId = null, string nonce_str = "", string sign = "", string remark = "");

        /// <summary>
        /// Like PrePayOrder but adds payType, which defaults to Custom rather than WeiXinPay, and a
        /// goods-detail JSON string.
        /// </summary>
        string NewPayOrder(string service, string apikey, string money, string dynamicId = null, string nonce_str = "", string sign = "", PayTypeEnum payType = PayTypeEnum.Custom, string strJsonGoodDetail = "");

        /// <summary>
        /// 二维码下单（paymethod、pttype、total_fee），返回 qrimage；下单结果随后由 callback（订单、二维码图、二维码内容）给出，
        /// 成功时记本地流水并开始查询支付状态，结果发给 handle 窗体（1124 超时、1125 取消、1126 成功）
        /// </summary>
        Dictionary<string, object> CrateOrderItem(Dictionary<string, string> payParams, Action<OrderItem, Image, string> callback, IntPtr handle = default(IntPtr));

        /// <summary>
        /// 生成收银订单号
        /// </summary>
        string GetCashOrderId();


        /// <summary>
        /// 收银
        /// </summary>

        ResultModel<CashOrderResult> CashOrder(string money, string remarks,string guid);
        /// <summary>
        /// Credentialed counterpart of CashOrder with the same result type; mid defaults to 0 and
        /// nonce_str, sign and auth_token to empty.
        /// </summary>
        ResultModel<CashOrderResult> NewCashPay(string service, string apikey, string money, string remarks, string guid, string secret, int mid = 0, string nonce_str = "", string sign = "",string auth_token = "");

        /// <summary>
        /// 重新支付
        /// </summary>
        ResultModel<SimplyOrderInfo> RepayOrder(string orderId, PayTypeEnum payType = PayTypeEnum.WeiXinPay);

        /// <summary>
        /// 撤销订单
        /// </summary>
        ResultModel<OrderStatus> CancelOrder(string orderId, PayTypeEnum payType = PayTypeEnum.WeiXinPay);

        /// <summary>
        /// All three flags default to false; imageDic passes images keyed by string for the
        /// receipt, in the same shape PrintTitle takes.
        /// </summary>
        ResultModel<string> PrintVoucher(OrderItem orderItem, PrintTypeEnum printType, Dictionary<string, Image> imageDic,bool isRePrint = false,bool ispre = false, bool isCashPluginFrm = false);
        /// <summary>
        /// 打印交易标题
        /// </summary>
        ResultModel<string> PrintTitle(OrderItem orderItem, PrintTypeEnum printType, Dictionary<string, Image> imageDic, bool ispre = false);

        /// <summary>
        /// 获取订单详情
        /// </summary>
        ResultModel<OrderItem> GetOrderDetail(string orderId, PayTypeEnum payType = PayTypeEnum.WeiXinPay);

        /// <summary>
        /// Takes only the order id, with no payType, unlike GetOrderDetail.
        /// </summary>
        ResultModel<OrderItem> GetOrderDetailByOrderId(string orderId);
        /// <summary>
        /// String-returning lookup in which payType has no default, while the key, secret and
        /// service credentials are optional.
        /// </summary>
        string NewGetOrderDetailByOrderId(string orderId, PayTypeEnum payType,string key = "", string secretKey = "", string service = "", string apikey = "");
        /// <summary>
        /// Pre-pay lookup, finish and cancel calls each return the raw reply string; only the order
        /// id is required, plus money for the finish call.
        /// </summary>
        string GetPreOrderDetailByOrderId(string orderId,string remarks = ""); 
        string GetPrePayFinish(string orderId, string money,string info = "");
        string GetPrePayCancel(string orderId, string info = "");

        /// <summary>
        ///退款 
        /// </summary>
        ResultModel<OrderStatus> Refund(string orderId, string money, string reason, string shopAccount, string shopPassword, PayTypeEnum payType = PayTypeEnum.WeiXinPay);
        /// <summary>
        /// String-returning refund with the payment service fields passed in. payType defaults to
        /// WeiXinPay as in Refund, and no shop account or password is taken.
        /// </summary>
        string NewRefund(string orderId, string money, string reason, string auto_mid, PayTypeEnum payType = PayTypeEnum.WeiXinPay,string service= "", string mch_orderid = "",string order_time = "", string mac = "");
        /// <summary>
        /// 退款 用于免输入款台密码
        /// </summary>
        ResultModel<OrderStatus> RefundNoAuthority(string orderId, string money, string reason);

        /// <summary>
        /// 获取订单退款记录
        /// </summary>
        ResultModel<CashOrderRefund> GetOrderRefundLog(string orderId);
        #endregion

        /// <summary>
        /// Take a target window handle and message values in the same shape as
        /// WinformNotifyService's notify methods; lParam defaults to 0 for the cash result.
        /// </summary>
        void NotifyCustomerFormAction(IntPtr handle, int wParam);
        void NotifyCashResult(IntPtr handle, int wParam, int lParam = 0);
        /// <summary>
        /// Fetches several orders in one call from a list of ids.
        /// </summary>
        ResultModel<OrderInfo> GetOrderListByOrderIds(List<string> orderIds);
        ResultModel<List<AliCouponInfo>> GetSkuList();
        ResultModel<List<BankCollectInfo>> GetBankCollect();

        #region 新支付
        /// <summary>
        /// Merchant summary call returning a raw string, with mid and query defaulting to 0;
        /// Get_PrepayMerSummery takes the same parameters for pre-pay data.
        /// </summary>
        string Get_MerSummery(string key, string secretKey, string service, string apikey, string nonce_str, string sign, string guid,int mid = 0, int query = 0);
        string Get_PrepayMerSummery(string key, string secretKey, string service, string apikey, string nonce_str, string sign, string guid,int mid = 0, int query = 0);
        /// <summary>
        /// Both return ResultModel&lt;Object&gt;, so callers cast Data to the type they expect.
        /// refund_no is optional only in the first.
        /// </summary>
        ResultModel<Object>GetNewQuery_Refund(string service, string apikey, string orderID, string secret, string nonce_str, string sign, string refund_no = "");
        ResultModel<Object> GetNewCashQuery_Refund(string service, string apikey, string orderID, string secret, string nonce_str, string sign);
        /// <summary>
        /// Cancel call in the same credential style, also returning ResultModel&lt;Object&gt; for
        /// the caller to cast.
        /// </summary>
        ResultModel<Object> NewCancelOrder(string service, string apikey, string orderid, string secret);
        ResultModel<Object> NewWhileQuery_Order(string service, string orderid, string apikey, string secret); //通过循环查询订单状态判断支付
        #endregion
    }
}
