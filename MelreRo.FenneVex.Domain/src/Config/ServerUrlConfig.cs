/*
 * Builds the server addresses the client calls by joining a few shared base addresses with fixed
 * route paths. The public base fields ServerUrl, NewServerUrl and TestNewServerUrl feed the
 * endpoint properties. On first read, an endpoint property formats its route onto one base, stores
 * the result in a static field and returns that stored string from then on. Stored strings outlive
 * later base changes. So the ProgramConfig setter, which replaces ServerUrl, NewServerUrl and
 * PlugInServerUrl, reaches an endpoint only if it has not been read yet or after CleanData has
 * emptied the stored strings. All state is static, so one set of bases and one cache is shared
 * across the process.
 */
using System;
namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    ///     服务器配置文件
    /// </summary>
    public class ServerUrlConfig
    {
        /// <summary>
        /// Base for the PayApi, UserApi and Home routes below. Dependent getters read it only while
        /// their cache is empty, so reassigning it after such a getter's first read has no effect
        /// on that endpoint until CleanData runs. The ProgramConfig setter writes this field and
        /// falls back to this same initial value when the config leaves it empty.
        /// </summary>
        public static string ServerUrl = "http://api.payserver.example";

        public static string ServerUrl0 = "http://api.payserver.example";
        //广州公网
        public static string ServerUrl1 = "http://203.0.113.10:91";
        //广州专线
        public static string ServerUrl2 = "http://api.payserver.example:91";
        //内网地址
        public static string ServerUrl3 = "http://api.payserver.example";

        //新服务器地地址
        public static string NewServerUrl = "http://api2.payserver.example";

        public static string NewServerUrl0 = "http://api2.payserver.example";
        //广州公网
        public static string NewServerUrl1 = "http://203.0.113.10:92";
        //广州专线
        public static string NewServerUrl2 = "http://api2.payserver.example:91";
        //内网地址
        public static string NewServerUrl3 = "http://api2.payserver.example";

        //招财查询网址
        public static string TestNewServerUrl = "http://query.payserver.example";

        //插件服务地址
        public static string PlugInServerUrl = "http://plugin.payserver.example";

        /// <summary>
        ///     条码支付
        /// </summary>
        private static string barCodePayUrl = string.Empty;

        /// <summary>
        /// newBarCodePayUrl and the private strings after it are per-endpoint caches. An empty
        /// value means the address has not been built yet, and the matching property fills it on
        /// first read. Apart from those properties, only CleanData assigns them, and it sets them
        /// back to empty.
        /// </summary>
        private static string newBarCodePayUrl = string.Empty;
        private static string newQrCodePayUrl = string.Empty;
        private static string qrCodePayUrl = string.Empty;
        /// <summary>
        /// qrCodeRepayUrl and cashRepayUrl back QrCodeRepayUrl and CashRepayUrl. The cash one is
        /// built with a trailing slash, unlike most addresses here.
        /// </summary>
        private static string qrCodeRepayUrl = string.Empty;
        private static string cashRepayUrl = string.Empty;
        /// <summary>
        /// refundUrl and cashrefundUrl back RefundUrl and CashRefundUrl. The second field is
        /// spelled all in lower case while its property uses CashRefund, so a search by exact name
        /// must allow for the difference.
        /// </summary>
        private static string refundUrl = string.Empty;
        private static string cashrefundUrl = string.Empty;
        private static string refundNoAuthorityUrl = string.Empty;
        /// <summary>
        /// getRefundLogUrl backs GetRefundLogUrl. It is a separate field from getRefundlogUrl
        /// further down (lower-case l), which backs GetRefundlogUrl with a different route.
        /// Swapping the two names changes which server route is called.
        /// </summary>
        private static string getRefundLogUrl = string.Empty;
        /// <summary>
        /// getSinCouponUrl sits among ServerUrl-based caches, but its property formats onto
        /// NewServerUrl. It therefore follows the other base when bases are reconfigured.
        /// </summary>
        private static string getSinCouponUrl = string.Empty;
        private static string getOrderStatusUrl = string.Empty;
        private static string getAllOrderListUrl = string.Empty;
        private static string getOrderDetailUrl = string.Empty;
        /// <summary>
        /// getNewOrderDetailUrl and getNewCashOrderDetailUrl both back order-list routes on
        /// NewServerUrl. One is under the pay group and one under the cash group, and each is
        /// cached and cleared on its own.
        /// </summary>
        private static string getNewOrderDetailUrl = string.Empty;
        private static string getNewCashOrderDetailUrl = string.Empty;
        private static string cancelOrderUrl = string.Empty;
        private static string getOrderListByOrderidUrl = string.Empty;
        private static string getSkuListUrl = string.Empty;
        private static string checkStaffUrl = string.Empty;
        /// <summary>
        /// newcheckStaffUrl backs NewCheckStaffUrl on NewServerUrl, while checkStaffUrl above backs
        /// CheckStaffUrl on ServerUrl. Reading one does not build or refresh the other.
        /// </summary>
        private static string newcheckStaffUrl = string.Empty;
        private static string editStaffUrl = string.Empty;
        /// <summary>
        ///     获取店铺信息
        /// </summary>
        private static string getShopInfoUrl = string.Empty;

        /// <summary>
        ///     提交初始化结算数据
        /// </summary>
        private static string postInitSettlementUrl = string.Empty;

        /// <summary>
        ///     查询注册门店信息
        /// </summary>
        private static string getRegisterInfoUrl = string.Empty;

        /// <summary>
        /// getCardListUrl through getTimesRuleList back member, coupon and recharge routes under
        /// the UserApi Index controller on ServerUrl.
        /// </summary>
        private static string getCardListUrl = string.Empty;
        private static string getMemberListUrl = string.Empty;
        private static string getUserInfoUrl = string.Empty;
        private static string getCardnumUrl = string.Empty;
        private static string getAddMemberUrl = string.Empty;
        private static string geteditMemberUrl = string.Empty;
        private static string getScannerUrl = string.Empty;
        private static string getScannerListUrl = string.Empty;
        /// <summary>
        /// upLoadMemberImg and memberDelscore hold built addresses like their neighbours even
        /// though their names lack the Url suffix. Their properties differ from them only in the
        /// first letter.
        /// </summary>
        private static string upLoadMemberImg = string.Empty;
        private static string memberDelscore = string.Empty;
        private static string getCouponUrl = string.Empty;
        private static string getPlatPassUrl = string.Empty;
        private static string getAlipassListUrl = string.Empty;
        private static string getWxpassListUrl = string.Empty;
        private static string getSendPlatPassUrl = string.Empty;
        private static string getSendAlipassUrl = string.Empty;
        private static string getSendWxpassUrl = string.Empty;
        /// <summary>
        /// getMemcOrderUrl, getCalcOrderUrl and getPayOrderUrl back three separate order routes on
        /// the same UserApi Index controller. They share no state beyond the base address.
        /// </summary>
        private static string getMemcOrderUrl = string.Empty;
        private static string getCalcOrderUrl = string.Empty;
        private static string getPayOrderUrl = string.Empty;
        private static string getMemberPaypwdUrl = string.Empty;
        private static string getRuleListUrl = string.Empty;
        private static string getRechargeUrl = string.Empty;
        private static string getTimesRechargeUrl = string.Empty;
        private static string getTimesRuleList = string.Empty;
        private static string getReasonsUrl = string.Empty;
        private static string getReScoreUrl = string.Empty;
        private static string getCouponSendLogUrl = string.Empty;
        private static string getAlipassLogUrl = string.Empty;
        private static string getWxPassLogUrl = string.Empty;
        /// <summary>
        /// getSCTGPassLogUrl is built on the UserApi Order controller, while its neighbour
        /// getTGPassLogUrl uses the UserApi Index controller. The two differ in more than the route
        /// name.
        /// </summary>
        private static string getSCTGPassLogUrl = string.Empty;
        private static string getTGPassLogUrl = string.Empty;
        private static string getVerifyCodeUrl = string.Empty;
        private static string getShopTypeUrl = string.Empty;
        /// <summary>
        /// getOnlineOrderListUrl through getCloseCallUrl back routes under the UserApi Order
        /// controller on ServerUrl.
        /// </summary>
        private static string getOnlineOrderListUrl = string.Empty;
        private static string getOnlineOrderDetailUrl = string.Empty;
        private static string getUpdateOnlieOrderUrl = string.Empty;
        private static string getAddDeliverUrl = string.Empty;
        private static string getSyncOrderAllUrl = string.Empty;
        private static string getSyncOrderUrl = string.Empty;
        private static string onlinePrintOrderUrl = string.Empty;
        private static string getPollCallUrl = string.Empty;
        private static string getCloseCallUrl = string.Empty;
        /// <summary>
        /// getMerGatherUrl backs a NewServerUrl route, unlike the three member log caches that
        /// follow it, which use ServerUrl.
        /// </summary>
        private static string getMerGatherUrl = string.Empty;
        private static string getMemberExpenseLogUrl = string.Empty;
        private static string getMemberScoreLogUrl = string.Empty;
        private static string getMemberRechargeLogUrl = string.Empty;
        /// <summary>
        /// The getKoubei caches and getEditKoubeiOrder back routes under the UserApi Koubei
        /// controller. These are distinct from the Home Koubei routes used by the verify, store and
        /// wang properties.
        /// </summary>
        private static string getKoubeiOrderListUrl = string.Empty;
        private static string getKoubeiOrderDetailUrl = string.Empty;
        private static string getEditKoubeiOrder = string.Empty;
        private static string getKoubeiPollCallUrl = string.Empty;
        private static string getKoubeiCloseCallUrl = string.Empty;
        /// <summary>
        /// getBehaviorUrl and getFeedbackUrl back NewServerUrl routes, and getTimeUrl returns to
        /// ServerUrl. Mixed bases like this mean both base fields matter for this group.
        /// </summary>
        private static string getBehaviorUrl = string.Empty;
        private static string getFeedbackUrl = string.Empty;
        private static string getTimeUrl = string.Empty;
        private static string verifyCodeUrl = string.Empty;
        private static string storeproverifyCodeUrl = string.Empty;
        /// <summary>
        /// wSDUrl backs WSDUrl, which is built on the PayApi OfflinePay controller under ServerUrl.
        /// </summary>
        private static string wSDUrl = string.Empty;

        /// <summary>
        ///     虚拟串口软件
        /// </summary>
        public static string VirtualSerialPortSoftUrl = string.Format("http://files.payserver.example/files/虚拟串口软件.zip");

        /// <summary>
        ///     系统提醒
        /// </summary>
        private static string systemNotifyUrl = string.Empty;

        /// <summary>
        ///     检查升级
        /// </summary>
        private static string updateUrl = string.Empty;

        /// <summary>
        ///     验券
        /// </summary>
        private static string verifyGoodsUrl = string.Empty;

        /// <summary>
        ///     获取门店
        /// </summary>
        private static string getStoresUrl = string.Empty;

        /// <summary>
        ///     验券记录
        /// </summary>
        private static string getVerifyGoodsRecordUrl = string.Empty;

        /// <summary>
        ///     旺
        /// </summary>
        private static string wangOrderListUrl = string.Empty;

        /// <summary>
        /// wangOrderRefundListUrl and the wang caches after it all back routes under the Home
        /// Koubei controller on ServerUrl. CleanData resets each of them.
        /// </summary>
        private static string wangOrderRefundListUrl = string.Empty;
        private static string wangOrderEnableRefundListUrl = string.Empty;
        private static string wangOrderRefundUrl = string.Empty;
        private static string wangOrderTotalMoneyUrl = string.Empty;
        private static string wangOrderTotalRefundMoneyUrl = string.Empty;
        private static string wangOrderEditUrl = string.Empty;
        private static string wangOrderTableListUrl = string.Empty;
        private static string wangOrderTableEditUrl = string.Empty;
        private static string wangOrderNewUrl = string.Empty;
        private static string wangReserveOrderListUrl = string.Empty;
        private static string wangReserveOrderEditUrl = string.Empty;
        private static string wangReservePackageListUrl = string.Empty;
        private static string wangReservePackageEditUrl = string.Empty;
        /// <summary>
        /// 获取公告
        /// </summary>
        private static string getBankCollectUrl = string.Empty;

        /// <summary>
        ///  退款客服
        /// </summary>
        private static string getCustomerServiceUrl = string.Empty;
        /// <summary>
        /// 账单
        /// </summary>
        private static string getBillsUrl = string.Empty;
        /// <summary>
        /// 退款详情
        /// </summary>
        private static string getOrderRefundServiceUrl = string.Empty;

        /// <summary>
        /// 撤销退款申请
        /// </summary>
        private static string closOrderRefundUrl = string.Empty;

        /// <summary>
        /// 退款记录列表
        /// </summary>
        private static string getRefundlogUrl = string.Empty;

        /// <summary>
        /// 退款
        /// </summary>
        private static string getRefundMoneyUrl = string.Empty;

        /// <summary>
        /// 撤销退款
        /// </summary>
        private static string getClosOrderRefundUrl = string.Empty;

        /// <summary>
        /// getMerchantPayTypeList holds a built address despite having no Url suffix. Its property
        /// formats onto NewServerUrl.
        /// </summary>
        private static string getMerchantPayTypeList = string.Empty;

        /// <summary>
        /// mer_apikey holds the built address of the Mer_apikey route, not a key value. It stays
        /// empty until Mer_apikey is first read.
        /// </summary>
        private static string mer_apikey = string.Empty;
        /// <summary>
        /// getNewCashPayUrl through getMer_staff back NewServerUrl routes in the cash, pay and
        /// merchant groups. getNewPrepayMer_Summary is the one among them under the deposit group.
        /// </summary>
        private static string getNewCashPayUrl = string.Empty;
        private static string getNewCashRefundUrl = string.Empty;
        private static string getNewRefundUrl = string.Empty;
        private static string getNewMer_Summary = string.Empty;
        private static string getNewPrepayMer_Summary = string.Empty;
        private static string getNewMer_SummaryList = string.Empty;
        private static string getNewQuery_Refund = string.Empty;
        private static string getMer_staff = string.Empty;

        /// <summary>
        /// onlinePrintStatusCUrl backs a ServerUrl route on the UserApi Order controller, even
        /// though it is declared among NewServerUrl caches.
        /// </summary>
        private static string onlinePrintStatusCUrl = string.Empty;


        /// <summary>
        /// getNewCashQuery_Refund, getCancel_OrderUrl and getQuery_OrderUrl back NewServerUrl
        /// routes in the cash and pay groups.
        /// </summary>
        private static string getNewCashQuery_Refund = string.Empty;
        private static string getCancel_OrderUrl = string.Empty;
        private static string getQuery_OrderUrl = string.Empty;
        /// <summary>
        /// getRefereeInfoUrl is public, so code outside this class can assign it. Any non-empty
        /// value placed there is returned unchanged by GetRefereeInfoUrl, with no base applied,
        /// until CleanData empties it.
        /// </summary>
        public static string getRefereeInfoUrl = string.Empty;
        /// <summary>
        /// getMer_PrintUrl is also public and backs GetMer_PrintUrl. That property is the only one
        /// built on TestNewServerUrl, a base the ProgramConfig setter leaves unchanged.
        /// </summary>
        public static string getMer_PrintUrl = string.Empty;
      
        /// <summary>
        /// 预付款免密获取商铺账户信息
        /// </summary>
        private static string getPrePayMerGatherUrl = string.Empty;
        /// <summary>
        /// 获取订单
        /// </summary>
        private static string getPrePayOrderDetailUrl = string.Empty;

        /// <summary>
        /// 预付款款免密条码支付
        /// </summary>
        private static string barPrePayQrCodePayUrl = string.Empty;

        /// <summary>
        /// 预付款二维码支付
        /// </summary>
        private static string qrPrePayCodePayUrl = string.Empty;

        /// <summary>
        /// 查询订单交易状态
        /// </summary>
        private static string getPrePayQuery_OrderUrl = string.Empty;

        /// <summary>
        /// 查询预付款帐户余额
        /// </summary>
        private static string getPrePayQuery_StateUrl = string.Empty;

        /// <summary>
        /// 撤销原单
        /// </summary>
        private static string getPrePayCancel_OrderUrl = string.Empty;
       //  预付款免密完成订单
        private static string getPrePayFinish_OrderUrl = string.Empty;



        /// <summary>
        /// Write-only property that applies loaded settings to the shared bases. It replaces
        /// ServerUrl, NewServerUrl and PlugInServerUrl but leaves TestNewServerUrl and all cached
        /// endpoint strings as they are. It should therefore be set before any endpoint property is
        /// read, or followed by CleanData. Example: if BarCodePayUrl was read while ServerUrl was
        /// A, setting a config whose ServerUrl is C still yields the A-based address until
        /// CleanData runs.
        /// </summary>
        public static ProgramConfig ProgramConfig
        {
            set
            {
                // A null config returns early and keeps the current bases, rather than resetting
                // them to their defaults.
                if (value == null)
                {
                    return;
                }

                // A null or empty ServerUrl in the config falls back to the built-in default, so
                // addresses never start with a bare route path. Non-empty values are taken as
                // given with no trimming: a base of C/ makes BarCodePayUrl
                // C//PayApi/OfflinePay/barcode.
                ServerUrl = !string.IsNullOrEmpty(value.ServerUrl) ? value.ServerUrl : "http://api.payserver.example";

                // NewServerUrl follows the same fallback rule and feeds the payapi, bsapi and
                // deposit routes, so an empty setting here restores the default base for all of
                // them.
                NewServerUrl = !string.IsNullOrEmpty(value.NewServerUrl) ? value.NewServerUrl : "http://api2.payserver.example";

                // PlugInServerUrl uses the same rule: an empty or null value restores its default,
                // and any other value replaces it as given.
                PlugInServerUrl = !string.IsNullOrEmpty(value.PlugInServerUrl) ? value.PlugInServerUrl : "http://plugin.payserver.example";
            }
        }

        /// <summary>
        ///     清空数据
        /// </summary>
        public static void CleanData()
        {
            // Resetting a cache to empty makes its property rebuild the address from the current
            // bases on the next read. The base fields themselves are not touched. The order of
            // these assignments has no effect because each one resets only its own field, and
            // calling the method again while caches are empty leaves them empty.
            getShopInfoUrl = string.Empty;
            systemNotifyUrl = string.Empty;
            postInitSettlementUrl = string.Empty;
            editStaffUrl = string.Empty;
            checkStaffUrl = string.Empty;
            getSkuListUrl = string.Empty;

            // Order caches built on the PayApi OfflinePay controller. After this reset they pick
            // up any ServerUrl change.
            getOrderListByOrderidUrl = string.Empty;
            cancelOrderUrl = string.Empty;
            getOrderDetailUrl = string.Empty;
            getAllOrderListUrl = string.Empty;
            getOrderStatusUrl = string.Empty;

            // Payment and refund caches on ServerUrl, including the two built with a trailing
            // slash.
            refundNoAuthorityUrl = string.Empty;
            cashrefundUrl = string.Empty;
            refundUrl = string.Empty;
            cashRepayUrl = string.Empty;
            qrCodeRepayUrl = string.Empty;
            qrCodePayUrl = string.Empty;
            barCodePayUrl = string.Empty;

            // From here the reset covers caches built on NewServerUrl as well as ServerUrl. A
            // change to either base is therefore picked up only after this method runs.
            newBarCodePayUrl = string.Empty;
            newQrCodePayUrl = string.Empty;
            getRefundLogUrl = string.Empty;
            getSinCouponUrl = string.Empty;
            getNewOrderDetailUrl = string.Empty;
            getNewCashOrderDetailUrl = string.Empty;
            newcheckStaffUrl = string.Empty;
            getRegisterInfoUrl = string.Empty;
            getCardListUrl = string.Empty;
            getMemberListUrl = string.Empty;
            getUserInfoUrl = string.Empty;
            getCardnumUrl = string.Empty;
            getAddMemberUrl = string.Empty;
            geteditMemberUrl = string.Empty;
            getScannerUrl = string.Empty;
            getScannerListUrl = string.Empty;
            upLoadMemberImg = string.Empty;
            memberDelscore = string.Empty;
            getCouponUrl = string.Empty;
            getPlatPassUrl = string.Empty;
            getAlipassListUrl = string.Empty;
            getWxpassListUrl = string.Empty;
            getSendPlatPassUrl = string.Empty;
            getSendAlipassUrl = string.Empty;
            getSendWxpassUrl = string.Empty;
            getMemcOrderUrl = string.Empty;
            getCalcOrderUrl = string.Empty;
            getPayOrderUrl = string.Empty;
            getMemberPaypwdUrl = string.Empty;
            getRuleListUrl = string.Empty;
            getRechargeUrl = string.Empty;
            getTimesRechargeUrl = string.Empty;
            getTimesRuleList = string.Empty;
            getReasonsUrl = string.Empty;
            getReScoreUrl = string.Empty;
            getCouponSendLogUrl = string.Empty;
            getAlipassLogUrl = string.Empty;
            getWxPassLogUrl = string.Empty;
            getSCTGPassLogUrl = string.Empty;
            getTGPassLogUrl = string.Empty;
            getVerifyCodeUrl = string.Empty;
            getShopTypeUrl = string.Empty;
            getOnlineOrderListUrl = string.Empty;
            getOnlineOrderDetailUrl = string.Empty;
            getUpdateOnlieOrderUrl = string.Empty;
            getAddDeliverUrl = string.Empty;
            getSyncOrderAllUrl = string.Empty;
            getSyncOrderUrl = string.Empty;
            onlinePrintOrderUrl = string.Empty;
            getPollCallUrl = string.Empty;
            getCloseCallUrl = string.Empty;
            getMerGatherUrl = string.Empty;
            getMemberExpenseLogUrl = string.Empty;
            getMemberScoreLogUrl = string.Empty;
            getMemberRechargeLogUrl = string.Empty;
            getKoubeiOrderListUrl = string.Empty;
            getKoubeiOrderDetailUrl = string.Empty;
            getEditKoubeiOrder = string.Empty;
            getKoubeiPollCallUrl = string.Empty;
            getKoubeiCloseCallUrl = string.Empty;
            getBehaviorUrl = string.Empty;
            getFeedbackUrl = string.Empty;
            getTimeUrl = string.Empty;
            verifyCodeUrl = string.Empty;
            storeproverifyCodeUrl = string.Empty;
            wSDUrl = string.Empty;
            updateUrl = string.Empty;
            verifyGoodsUrl = string.Empty;
            getStoresUrl = string.Empty;
            getVerifyGoodsRecordUrl = string.Empty;
            // The wang caches are reset here, so their Home Koubei routes are rebuilt on the next
            // read.
            wangOrderListUrl = string.Empty;
            wangOrderRefundListUrl = string.Empty;
            wangOrderEnableRefundListUrl = string.Empty;
            wangOrderRefundUrl = string.Empty;
            wangOrderTotalMoneyUrl = string.Empty;
            wangOrderTotalRefundMoneyUrl = string.Empty;
            wangOrderEditUrl = string.Empty;
            wangOrderTableListUrl = string.Empty;
            wangOrderTableEditUrl = string.Empty;
            wangOrderNewUrl = string.Empty;
            wangReserveOrderListUrl = string.Empty;
            wangReserveOrderEditUrl = string.Empty;
            wangReservePackageListUrl = string.Empty;
            wangReservePackageEditUrl = string.Empty;
            getBankCollectUrl = string.Empty;
            getCustomerServiceUrl = string.Empty;
            getBillsUrl = string.Empty;
            getOrderRefundServiceUrl = string.Empty;
            closOrderRefundUrl = string.Empty;
            getRefundlogUrl = string.Empty;
            getRefundMoneyUrl = string.Empty;
            getClosOrderRefundUrl = string.Empty;
            getMerchantPayTypeList = string.Empty;
            // Resets the cached Mer_apikey address; this does not touch any key value.
            mer_apikey = string.Empty;
            getNewCashPayUrl = string.Empty;
            getNewCashRefundUrl = string.Empty;
            getNewRefundUrl = string.Empty;
            getNewMer_Summary = string.Empty;
            getNewPrepayMer_Summary = string.Empty;
            getNewMer_SummaryList = string.Empty;
            getNewQuery_Refund = string.Empty;
            getMer_staff = string.Empty;
            onlinePrintStatusCUrl = string.Empty;
            getNewCashQuery_Refund = string.Empty;
            getCancel_OrderUrl = string.Empty;
            getQuery_OrderUrl = string.Empty;
            // The two public fields are reset here too, which also discards any value that was
            // assigned to them from outside the class.
            getRefereeInfoUrl = string.Empty;
            getMer_PrintUrl = string.Empty;
            getPrePayMerGatherUrl = string.Empty;
            getPrePayOrderDetailUrl = string.Empty;
            barPrePayQrCodePayUrl = string.Empty;
            qrPrePayCodePayUrl = string.Empty;
            getPrePayQuery_OrderUrl = string.Empty;
            getPrePayQuery_StateUrl = string.Empty;
            getPrePayCancel_OrderUrl = string.Empty;
            getPrePayFinish_OrderUrl = string.Empty;
            // getMqttInfoURL, declared near the end of the class, is reset along with the rest.
            getMqttInfoURL = string.Empty;
        }

        /// <summary>
        ///     条码支付
        /// </summary>
        public static string BarCodePayUrl
        {
            // The property has only a get accessor. The address can be influenced only by setting
            // ServerUrl before the first read, or by calling CleanData and then changing
            // ServerUrl.
            get
            {
                // IsNullOrEmpty treats both null and empty as not yet built. The field starts as
                // string.Empty, and CleanData sets it back to that.
                if (string.IsNullOrEmpty(barCodePayUrl))
                {
                    // Example: with ServerUrl equal to B, this stores B/PayApi/OfflinePay/barcode,
                    // and later reads return that stored string even after ServerUrl changes. Two
                    // threads reading together before the first build may both format it. Each
                    // writes the same text unless the base changes between them.
                    barCodePayUrl = string.Format("{0}/PayApi/OfflinePay/barcode", ServerUrl);
                }

                return barCodePayUrl;
            }
        }
        /// <summary>
        /// Same lazy build as BarCodePayUrl, but on NewServerUrl and the lower-case pay route. With
        /// NewServerUrl equal to N, it returns N/payapi/pay/barcode.
        /// </summary>
        public static string NewBarCodePayUrl
        {
            get
            {
                if (string.IsNullOrEmpty(newBarCodePayUrl))
                {
                    newBarCodePayUrl = string.Format("{0}/payapi/pay/barcode", NewServerUrl);
                }

                return newBarCodePayUrl;
            }
        }
        /// <summary>
        ///     二维码支付
        /// </summary>
        public static string QrCodePayUrl
        {
            get
            {
                if (string.IsNullOrEmpty(qrCodePayUrl))
                {
                    // With ServerUrl B this yields B/PayApi/OfflinePay/qrcode, the sibling of the
                    // barcode route on the same controller.
                    qrCodePayUrl = string.Format("{0}/PayApi/OfflinePay/qrcode", ServerUrl);
                }

                return qrCodePayUrl;
            }
        }
        /// <summary>
        /// Example: with NewServerUrl N, the stored value is N/payapi/pay/qrcode. It is cached
        /// separately from QrCodePayUrl, so resetting one base does not affect the other.
        /// </summary>
        public static string NewQrCodePayUrl
        {
            get
            {
                if (string.IsNullOrEmpty(newQrCodePayUrl))
                {
                    newQrCodePayUrl = string.Format("{0}/payapi/pay/qrcode", NewServerUrl);
                }

                return newQrCodePayUrl;
            }
        }
        /// <summary>
        /// 输入密码退款
        /// </summary>
        public static string CashRepayUrl
        {
            get
            {
                if (string.IsNullOrEmpty(cashRepayUrl))
                {
                    // The route ends in a slash, so with base B the result is
                    // B/PayApi/OfflinePay/cash/. Any text a caller appends lands directly after
                    // that slash.
                    cashRepayUrl = string.Format("{0}/PayApi/OfflinePay/cash/", ServerUrl);
                }

                return cashRepayUrl;
            }
        }

        /// <summary>
        /// 扫描退款
        /// </summary>
        public static string QrCodeRepayUrl
        {
            get
            {
                if (string.IsNullOrEmpty(qrCodeRepayUrl))
                {
                    // Built on the repay route under ServerUrl with no trailing slash. With base B
                    // it is B/PayApi/OfflinePay/repay.
                    qrCodeRepayUrl = string.Format("{0}/PayApi/OfflinePay/repay", ServerUrl);
                }

                return qrCodeRepayUrl;
            }
        }
       
        /// <summary>
        /// 输入密码退款
        /// </summary>
        public static string RefundUrl
        {
            get
            {
                if (string.IsNullOrEmpty(refundUrl))
                {
                    // Uses the refund route under ServerUrl. GetNewRefundUrl is the separate
                    // NewServerUrl address for the refund_order route.
                    refundUrl = string.Format("{0}/PayApi/OfflinePay/refund", ServerUrl);
                }

                return refundUrl;
            }
        }

        /// <summary>
        /// 现金退款
        /// </summary>
        public static string CashRefundUrl
        {
            get
            {
                if (string.IsNullOrEmpty(cashrefundUrl))
                {
                    // With base B this stores B/PayApi/OfflinePay/cashRefund. The cash refund
                    // address on NewServerUrl is GetNewCashRefundUrl, cached in its own field.
                    cashrefundUrl = string.Format("{0}/PayApi/OfflinePay/cashRefund", ServerUrl);
                }

                return cashrefundUrl;
            }
        }

        /// <summary>
        /// 不需要输入密码原单退款
        /// </summary>
        public static string RefundNoAuthorityUrl
        {
            get
            {
                if (string.IsNullOrEmpty(refundNoAuthorityUrl))
                {
                    // Like CashRepayUrl, this route ends in a slash. With base B it gives
                    // B/PayApi/OfflinePay/refundNoPwd/.
                    refundNoAuthorityUrl = string.Format("{0}/PayApi/OfflinePay/refundNoPwd/", ServerUrl);
                }

                return refundNoAuthorityUrl;
            }
        }

        /// <summary>
        /// 查询退款记录
        /// </summary>
        public static string GetRefundLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getRefundLogUrl))
                {
                    // Formats the getRefundLog route on the OfflinePay controller.
                    // GetRefundlogUrl, further down, uses the UserApi Index controller and a
                    // different route name.
                    getRefundLogUrl = string.Format("{0}/PayApi/OfflinePay/getRefundLog", ServerUrl);
                }

                return getRefundLogUrl;
            }
        }

        /// <summary>
        /// 查询单笔优惠
        /// </summary>
        public static string GetSinCouponUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getSinCouponUrl))
                {
                    // Unlike most properties around it, this one uses NewServerUrl. With base N it
                    // returns N/payapi/pay/sin_coupon.
                    getSinCouponUrl = string.Format("{0}/payapi/pay/sin_coupon", NewServerUrl);
                }

                return getSinCouponUrl;
            }
        }
        /// <summary>
        ///     订单状态
        /// </summary>
        public static string GetOrderStatusUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getOrderStatusUrl))
                {
                    // With base B this is B/PayApi/OfflinePay/getOrderStatus. The NewServerUrl
                    // status query lives in GetQuery_OrderUrl.
                    getOrderStatusUrl = string.Format("{0}/PayApi/OfflinePay/getOrderStatus", ServerUrl);
                }

                return getOrderStatusUrl;
            }
        }

        /// <summary>
        /// Builds the getOrderList route on the PayApi OfflinePay controller. GetOnlineOrderListUrl
        /// ends in the same route name but sits under the UserApi Order controller, so the two
        /// addresses differ.
        /// </summary>
        public static string GetAllOrderListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getAllOrderListUrl))
                {
                    getAllOrderListUrl = string.Format("{0}/PayApi/OfflinePay/getOrderList", ServerUrl);
                }

                return getAllOrderListUrl;
            }
        }

        /// <summary>
        /// 订单详情
        /// </summary>
        public static string GetOrderDetailUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getOrderDetailUrl))
                {
                    // The route here is getOrderDetails, with a plural ending.
                    // GetOnlineOrderDetailUrl uses getOrderDetail on another controller.
                    getOrderDetailUrl = string.Format("{0}/PayApi/OfflinePay/getOrderDetails", ServerUrl);
                }

                return getOrderDetailUrl;
            }
        }

        /// <summary>
        ///     新订单详情
        /// </summary>
        public static string GetNewOrderDetailUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getNewOrderDetailUrl))
                {
                    // Despite the detail in its name, this formats the order_list route under the
                    // pay group of NewServerUrl. With base N it returns N/payapi/pay/order_list.
                    getNewOrderDetailUrl = string.Format("{0}/payapi/pay/order_list", NewServerUrl);
                }

                return getNewOrderDetailUrl;
            }
        }

        /// <summary>
        ///     新订单详情
        /// </summary>
        public static string GetNewCashOrderDetailUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getNewCashOrderDetailUrl))
                {
                    // Same route as GetNewOrderDetailUrl but under the cash group. With base N it
                    // returns N/payapi/cash/order_list.
                    getNewCashOrderDetailUrl = string.Format("{0}/payapi/cash/order_list", NewServerUrl);
                }

                return getNewCashOrderDetailUrl;
            }
        }

        /// <summary>
        ///     订单取消
        /// </summary>
        public static string CancelOrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(cancelOrderUrl))
                {
                    // Built on the cancel route under ServerUrl. GetCancel_OrderUrl is a separate
                    // NewServerUrl address for cancel_order, and GetPrePayCancel_OrderUrl is the
                    // deposit variant.
                    cancelOrderUrl = string.Format("{0}/PayApi/OfflinePay/cancel", ServerUrl);
                }

                return cancelOrderUrl;
            }
        }

        /// <summary>
        ///     订单列表
        /// </summary>
        public static string GetOrderListByOrderidUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getOrderListByOrderidUrl))
                {
                    // With base B this is B/PayApi/OfflinePay/getOrderListByOrderid.
                    getOrderListByOrderidUrl = string.Format("{0}/PayApi/OfflinePay/getOrderListByOrderid", ServerUrl);
                }

                return getOrderListByOrderidUrl;
            }
        }

        /// <summary>
        ///     商品列表
        /// </summary>
        public static string GetSkuListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getSkuListUrl))
                {
                    // This is the only route in the class on the PayApi Coupon controller.
                    getSkuListUrl = string.Format("{0}/PayApi/Coupon/getSkuList", ServerUrl);
                }

                return getSkuListUrl;
            }
        }

        /// <summary>
        ///     检查员工
        /// </summary>
        public static string CheckStaffUrl
        {
            get
            {
                if (string.IsNullOrEmpty(checkStaffUrl))
                {
                    // Built on ServerUrl. NewCheckStaffUrl builds a staff_login address on
                    // NewServerUrl instead, and the two properties do not share a cache.
                    checkStaffUrl = string.Format("{0}/PayApi/OfflinePay/checkStaff", ServerUrl);
                }

                return checkStaffUrl;
            }
        }

        /// <summary>
        ///     检查员工
        /// </summary>
        public static string NewCheckStaffUrl
        {
            get
            {
                if (string.IsNullOrEmpty(newcheckStaffUrl))
                {
                    // With NewServerUrl N this stores N/bsapi/merchant/staff_login.
                    newcheckStaffUrl = string.Format("{0}/bsapi/merchant/staff_login", NewServerUrl);
                }

                return newcheckStaffUrl;
            }
        }
        /// <summary>
        ///     编辑员工
        /// </summary>
        public static string EditStaffUrl
        {
            get
            {
                if (string.IsNullOrEmpty(editStaffUrl))
                {
                    // Built on the OfflinePay controller under ServerUrl. GetMer_staff is the
                    // staff route on NewServerUrl.
                    editStaffUrl = string.Format("{0}/PayApi/OfflinePay/editStaff", ServerUrl);
                }

                return editStaffUrl;
            }
        }

        /// <summary>
        ///     获取店铺信息
        /// </summary>
        public static string GetShopInfoUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getShopInfoUrl))
                {
                    // With base B this is B/PayApi/OfflinePay/getShopInfo.
                    getShopInfoUrl = string.Format("{0}/PayApi/OfflinePay/getShopInfo", ServerUrl);
                }

                return getShopInfoUrl;
            }
        }

        /// <summary>
        ///     提交初始化结算数据
        /// </summary>
        public static string PostInitSettlementUrl
        {
            get
            {
                if (string.IsNullOrEmpty(postInitSettlementUrl))
                {
                    // The route name initSummary differs from the property name. With base B the
                    // result is B/PayApi/OfflinePay/initSummary.
                    postInitSettlementUrl = string.Format("{0}/PayApi/OfflinePay/initSummary", ServerUrl);
                }

                return postInitSettlementUrl;
            }
        }

        /// <summary>
        ///     查询注册门店信息
        /// </summary>
        public static string GetRegisterInfoUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getRegisterInfoUrl))
                {
                    // First of the UserApi Index routes on ServerUrl. With base B it returns
                    // B/UserApi/Index/getRegisterInfo.
                    getRegisterInfoUrl = string.Format("{0}/UserApi/Index/getRegisterInfo", ServerUrl);
                }

                return getRegisterInfoUrl;
            }
        }

        /// <summary>
        ///     获取会员类型列表
        /// </summary>
        public static string GetCardListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getCardListUrl))
                {
                    // With base B this stores B/UserApi/Index/getCardList.
                    getCardListUrl = string.Format("{0}/UserApi/Index/getCardList", ServerUrl);
                }

                return getCardListUrl;
            }
        }

        /// <summary>
        ///     获取会员列表
        /// </summary>
        public static string GetMemberListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getMemberListUrl))
                {
                    // Built on the UserApi Index controller, like the card list above. It is
                    // cached on its own, so reading it does not fill the card list cache.
                    getMemberListUrl = string.Format("{0}/UserApi/Index/getMemberList", ServerUrl);
                }

                return getMemberListUrl;
            }
        }

        /// <summary>
        ///     用户信息
        /// </summary>
        public static string GetUserInfoUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getUserInfoUrl))
                {
                    // With base B this is B/UserApi/Index/getUserInfo.
                    getUserInfoUrl = string.Format("{0}/UserApi/Index/getUserInfo", ServerUrl);
                }

                return getUserInfoUrl;
            }
        }

        /// <summary>
        ///     获取会员卡号
        /// </summary>
        public static string GetCardnumUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getCardnumUrl))
                {
                    getCardnumUrl = string.Format("{0}/UserApi/Index/getCardnum", ServerUrl);
                }

                return getCardnumUrl;
            }
        }

        /// <summary>
        ///     新增会员
        /// </summary>
        public static string GetAddMemberUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getAddMemberUrl))
                {
                    // With base B this stores B/UserApi/Index/addMember, even though the property
                    // name starts with Get.
                    getAddMemberUrl = string.Format("{0}/UserApi/Index/addMember", ServerUrl);
                }

                return getAddMemberUrl;
            }
        }

        /// <summary>
        ///     编辑会员
        /// </summary>
        public static string GetEditMemberUrl
        {
            get
            {
                if (string.IsNullOrEmpty(geteditMemberUrl))
                {
                    // Formats the editMember route under ServerUrl, regardless of the Get prefix
                    // on the property.
                    geteditMemberUrl = string.Format("{0}/UserApi/Index/editMember", ServerUrl);
                }

                return geteditMemberUrl;
            }
        }

        /// <summary>
        ///     扫描卡
        /// </summary>
        public static string GetScannerUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getScannerUrl))
                {
                    // With base B this is B/UserApi/Index/scanner. The list variant below adds its
                    // own route, scannerList.
                    getScannerUrl = string.Format("{0}/UserApi/Index/scanner", ServerUrl);
                }

                return getScannerUrl;
            }
        }

        /// <summary>
        ///     扫描卡列表
        /// </summary>
        public static string GetScannerListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getScannerListUrl))
                {
                    getScannerListUrl = string.Format("{0}/UserApi/Index/scannerList", ServerUrl);
                }

                return getScannerListUrl;
            }
        }
        /// <summary>
        /// The property formats the yunUpload route. With base B it returns
        /// B/UserApi/Index/yunUpload.
        /// </summary>
        public static string UpLoadMemberImg
        {
            get
            {
                if (string.IsNullOrEmpty(upLoadMemberImg))
                {
                    upLoadMemberImg = string.Format("{0}/UserApi/Index/yunUpload", ServerUrl);
                }

                return upLoadMemberImg;
            }
        }
        /// <summary>
        /// With base B this stores B/UserApi/Index/delscore.
        /// </summary>
        public static string MemberDelscore
        {
            get
            {
                if (string.IsNullOrEmpty(memberDelscore))
                {
                    memberDelscore = string.Format("{0}/UserApi/Index/delscore", ServerUrl);
                }

                return memberDelscore;
            }
        }

        /// <summary>
        ///     进入下单界面优惠
        /// </summary>
        public static string GetCouponUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getCouponUrl))
                {
                    // With base B the result is B/UserApi/Index/getCoupon.
                    getCouponUrl = string.Format("{0}/UserApi/Index/getCoupon", ServerUrl);
                }

                return getCouponUrl;
            }
        }

        /// <summary>
        ///     平台优惠券
        /// </summary>
        public static string GetPlatPassUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPlatPassUrl))
                {
                    // The route name platPassList differs from the property name. With base B it
                    // becomes B/UserApi/Index/platPassList.
                    getPlatPassUrl = string.Format("{0}/UserApi/Index/platPassList", ServerUrl);
                }

                return getPlatPassUrl;
            }
        }

        /// <summary>
        ///     支付宝口碑优惠券
        /// </summary>
        public static string GetAlipassListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getAlipassListUrl))
                {
                    // Built on the alipassList route under ServerUrl.
                    getAlipassListUrl = string.Format("{0}/UserApi/Index/alipassList", ServerUrl);
                }

                return getAlipassListUrl;
            }
        }

        /// <summary>
        ///     微信优惠券
        /// </summary>
        public static string GetWxpassListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getWxpassListUrl))
                {
                    // Built on the wxpassList route under ServerUrl.
                    getWxpassListUrl = string.Format("{0}/UserApi/Index/wxpassList", ServerUrl);
                }

                return getWxpassListUrl;
            }
        }

        /// <summary>
        ///    发平台优惠券
        /// </summary>
        public static string GetSendPlatPassUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getSendPlatPassUrl))
                {
                    // With base B this stores B/UserApi/Index/sendPlatPass.
                    getSendPlatPassUrl = string.Format("{0}/UserApi/Index/sendPlatPass", ServerUrl);
                }

                return getSendPlatPassUrl;
            }
        }

        /// <summary>
        ///     发支付宝优惠券
        /// </summary>
        public static string GetSendAlipassUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getSendAlipassUrl))
                {
                    // With base B this is B/UserApi/Index/sendAlipass.
                    getSendAlipassUrl = string.Format("{0}/UserApi/Index/sendAlipass", ServerUrl);
                }

                return getSendAlipassUrl;
            }
        }

        /// <summary>
        ///     发微信优惠券
        /// </summary>
        public static string GetSendWxpassUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getSendWxpassUrl))
                {
                    // With base B this is B/UserApi/Index/sendWxpass.
                    getSendWxpassUrl = string.Format("{0}/UserApi/Index/sendWxpass", ServerUrl);
                }

                return getSendWxpassUrl;
            }
        }

        /// <summary>
        /// Lazily builds the memcOrder route on ServerUrl and caches it in getMemcOrderUrl.
        /// </summary>
        public static string GetMemcOrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getMemcOrderUrl))
                {
                    getMemcOrderUrl = string.Format("{0}/UserApi/Index/memcOrder", ServerUrl);
                }

                return getMemcOrderUrl;
            }
        }

        /// <summary>
        /// Lazily builds the calcOrder route on ServerUrl. With base B it returns
        /// B/UserApi/Index/calcOrder.
        /// </summary>
        public static string GetCalcOrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getCalcOrderUrl))
                {
                    getCalcOrderUrl = string.Format("{0}/UserApi/Index/calcOrder", ServerUrl);
                }

                return getCalcOrderUrl;
            }
        }

        /// <summary>
        /// Lazily builds the payOrder route on ServerUrl, cached apart from the PayApi payment
        /// addresses.
        /// </summary>
        public static string GetPayOrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPayOrderUrl))
                {
                    getPayOrderUrl = string.Format("{0}/UserApi/Index/payOrder", ServerUrl);
                }

                return getPayOrderUrl;
            }
        }

        /// <summary>
        /// Builds the memberPaypwd route under the UserApi Index controller.
        /// </summary>
        public static string GetMemberPaypwdUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getMemberPaypwdUrl))
                {
                    getMemberPaypwdUrl = string.Format("{0}/UserApi/Index/memberPaypwd", ServerUrl);
                }

                return getMemberPaypwdUrl;
            }
        }

        /// <summary>
        /// With base B this returns B/UserApi/Index/getRuleList.
        /// </summary>
        public static string GetRuleListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getRuleListUrl))
                {
                    getRuleListUrl = string.Format("{0}/UserApi/Index/getRuleList", ServerUrl);
                }

                return getRuleListUrl;
            }
        }

        /// <summary>
        /// Builds the recharge route. The times variant below uses timesRecharge and has its own
        /// cache.
        /// </summary>
        public static string GetRechargeUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getRechargeUrl))
                {
                    getRechargeUrl = string.Format("{0}/UserApi/Index/recharge", ServerUrl);
                }

                return getRechargeUrl;
            }
        }

        public static string GetTimesRechargeUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getTimesRechargeUrl))
                {
                    getTimesRechargeUrl = string.Format("{0}/UserApi/Index/timesRecharge", ServerUrl);
                }

                return getTimesRechargeUrl;
            }
        }

        /// <summary>
        /// The field and property share the name apart from the first letter and have no Url
        /// suffix. The value is still a full address: B/UserApi/Index/getTimesRuleList for base B.
        /// </summary>
        public static string GetTimesRuleList
        {
            get
            {
                if (string.IsNullOrEmpty(getTimesRuleList))
                {
                    getTimesRuleList = string.Format("{0}/UserApi/Index/getTimesRuleList", ServerUrl);
                }

                return getTimesRuleList;
            }
        }

        /// <summary>
        /// Builds the reasons route on ServerUrl.
        /// </summary>
        public static string GetReasonsUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getReasonsUrl))
                {
                    getReasonsUrl = string.Format("{0}/UserApi/Index/reasons", ServerUrl);
                }

                return getReasonsUrl;
            }
        }

        /// <summary>
        /// Builds the reScore route on ServerUrl.
        /// </summary>
        public static string GetReScoreUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getReScoreUrl))
                {
                    getReScoreUrl = string.Format("{0}/UserApi/Index/reScore", ServerUrl);
                }

                return getReScoreUrl;
            }
        }

        /// <summary>
        /// With base B this is B/UserApi/Index/getCouponSendLog.
        /// </summary>
        public static string GetCouponSendLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getCouponSendLogUrl))
                {
                    getCouponSendLogUrl = string.Format("{0}/UserApi/Index/getCouponSendLog", ServerUrl);
                }

                return getCouponSendLogUrl;
            }
        }

        public static string GetAlipassLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getAlipassLogUrl))
                {
                    // The route spelling aliPassLog has an upper-case P, unlike the property name.
                    // With base B it gives B/UserApi/Index/aliPassLog.
                    getAlipassLogUrl = string.Format("{0}/UserApi/Index/aliPassLog", ServerUrl);
                }

                return getAlipassLogUrl;
            }
        }

        public static string GetWxPassLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getWxPassLogUrl))
                {
                    // With base B this is B/UserApi/Index/wxPassLog.
                    getWxPassLogUrl = string.Format("{0}/UserApi/Index/wxPassLog", ServerUrl);
                }

                return getWxPassLogUrl;
            }
        }

        public static string GetSCTGPassLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getSCTGPassLogUrl))
                {
                    // Uses the UserApi Order controller with the storeproCodeLog route, not the
                    // Index controller used by the other log properties.
                    getSCTGPassLogUrl = string.Format("{0}/UserApi/Order/storeproCodeLog", ServerUrl);
                }

                return getSCTGPassLogUrl;
            }
        }

        public static string GetTGPassLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getTGPassLogUrl))
                {
                    // With base B this stores B/UserApi/Index/grouponCodeLog.
                    getTGPassLogUrl = string.Format("{0}/UserApi/Index/grouponCodeLog", ServerUrl);
                }

                return getTGPassLogUrl;
            }
        }

        public static string GetVerifyCodeUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getVerifyCodeUrl))
                {
                    // Builds verifyCode on the Index controller. VerifyCodeUrl below builds
                    // verify_code on the Order controller, so the two addresses differ.
                    getVerifyCodeUrl = string.Format("{0}/UserApi/Index/verifyCode", ServerUrl);
                }

                return getVerifyCodeUrl;
            }
        }

        public static string GetShopTypeUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getShopTypeUrl))
                {
                    // First of the UserApi Order routes. With base B it returns
                    // B/UserApi/Order/getShopType.
                    getShopTypeUrl = string.Format("{0}/UserApi/Order/getShopType", ServerUrl);
                }

                return getShopTypeUrl;
            }
        }

        /// <summary>
        /// Builds the getOrderList route on the UserApi Order controller, not the OfflinePay
        /// controller used by GetAllOrderListUrl.
        /// </summary>
        public static string GetOnlineOrderListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getOnlineOrderListUrl))
                {
                    getOnlineOrderListUrl = string.Format("{0}/UserApi/Order/getOrderList", ServerUrl);
                }

                return getOnlineOrderListUrl;
            }
        }

        /// <summary>
        /// Builds getOrderDetail (singular) on the UserApi Order controller.
        /// </summary>
        public static string GetOnlineOrderDetailUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getOnlineOrderDetailUrl))
                {
                    getOnlineOrderDetailUrl = string.Format("{0}/UserApi/Order/getOrderDetail", ServerUrl);
                }

                return getOnlineOrderDetailUrl;
            }
        }

        /// <summary>
        /// Builds the updateOrder route. The property name spells Onlie, which a search for Online
        /// will not match.
        /// </summary>
        public static string GetUpdateOnlieOrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getUpdateOnlieOrderUrl))
                {
                    getUpdateOnlieOrderUrl = string.Format("{0}/UserApi/Order/updateOrder", ServerUrl);
                }

                return getUpdateOnlieOrderUrl;
            }
        }

        /// <summary>
        /// With base B this returns B/UserApi/Order/addDeliver.
        /// </summary>
        public static string GetAddDeliverUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getAddDeliverUrl))
                {
                    getAddDeliverUrl = string.Format("{0}/UserApi/Order/addDeliver", ServerUrl);
                }

                return getAddDeliverUrl;
            }
        }

        /// <summary>
        /// Builds syncOrderAll. The next property builds syncOrder, and each keeps its own cache.
        /// </summary>
        public static string GetSyncOrderAllUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getSyncOrderAllUrl))
                {
                    getSyncOrderAllUrl = string.Format("{0}/UserApi/Order/syncOrderAll", ServerUrl);
                }

                return getSyncOrderAllUrl;
            }
        }

        public static string GetSyncOrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getSyncOrderUrl))
                {
                    getSyncOrderUrl = string.Format("{0}/UserApi/Order/syncOrder", ServerUrl);
                }

                return getSyncOrderUrl;
            }
        }

        /// <summary>
        /// With base B this is B/UserApi/Order/printOrder. The print status route lives in
        /// OnlinePrintStatusCUrl.
        /// </summary>
        public static string OnlinePrintOrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(onlinePrintOrderUrl))
                {
                    onlinePrintOrderUrl = string.Format("{0}/UserApi/Order/printOrder", ServerUrl);
                }

                return onlinePrintOrderUrl;
            }
        }

        /// <summary>
        /// Builds pollCall on the UserApi Order controller. GetKoubeiPollCallUrl uses the same
        /// route name on the Koubei controller.
        /// </summary>
        public static string GetPollCallUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPollCallUrl))
                {
                    getPollCallUrl = string.Format("{0}/UserApi/Order/pollCall", ServerUrl);
                }

                return getPollCallUrl;
            }
        }

        /// <summary>
        /// Builds closeCall on the UserApi Order controller. The Koubei counterpart is
        /// GetKoubeiCloseCallUrl.
        /// </summary>
        public static string GetCloseCallUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getCloseCallUrl))
                {
                    getCloseCallUrl = string.Format("{0}/UserApi/Order/closeCall", ServerUrl);
                }

                return getCloseCallUrl;
            }
        }

        /// <summary>
        /// Uses NewServerUrl. With base N it returns N/bsapi/merchant/mer_gather.
        /// GetPrePayMerGatherUrl is the deposit variant.
        /// </summary>
        public static string GetMerGatherUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getMerGatherUrl))
                {
                    getMerGatherUrl = string.Format("{0}/bsapi/merchant/mer_gather", NewServerUrl);
                }

                return getMerGatherUrl;
            }
        }

        /// <summary>
        /// Builds memberExpenseLog on the UserApi Index controller under ServerUrl.
        /// </summary>
        public static string GetMemberExpenseLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getMemberExpenseLogUrl))
                {
                    getMemberExpenseLogUrl = string.Format("{0}/UserApi/Index/memberExpenseLog", ServerUrl);
                }

                return getMemberExpenseLogUrl;
            }
        }

        /// <summary>
        /// Builds memberScoreLog on the UserApi Index controller under ServerUrl.
        /// </summary>
        public static string GetMemberScoreLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getMemberScoreLogUrl))
                {
                    getMemberScoreLogUrl = string.Format("{0}/UserApi/Index/memberScoreLog", ServerUrl);
                }

                return getMemberScoreLogUrl;
            }
        }

        /// <summary>
        /// Builds memberRechargeLog on the UserApi Index controller under ServerUrl.
        /// </summary>
        public static string GetMemberRechargeLogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getMemberRechargeLogUrl))
                {
                    getMemberRechargeLogUrl = string.Format("{0}/UserApi/Index/memberRechargeLog", ServerUrl);
                }

                return getMemberRechargeLogUrl;
            }
        }

        /// <summary>
        /// Builds getOrderList on the UserApi Koubei controller. It shares its route name with two
        /// other order-list properties that sit on different controllers.
        /// </summary>
        public static string GetKoubeiOrderListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getKoubeiOrderListUrl))
                {
                    getKoubeiOrderListUrl = string.Format("{0}/UserApi/Koubei/getOrderList", ServerUrl);
                }

                return getKoubeiOrderListUrl;
            }
        }

        /// <summary>
        /// With base B this is B/UserApi/Koubei/getOrderDetail.
        /// </summary>
        public static string GetKoubeiOrderDetailUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getKoubeiOrderDetailUrl))
                {
                    getKoubeiOrderDetailUrl = string.Format("{0}/UserApi/Koubei/getOrderDetail", ServerUrl);
                }

                return getKoubeiOrderDetailUrl;
            }
        }

        /// <summary>
        /// Builds editOrder on the UserApi Koubei controller. WangOrderEditUrl uses edit_order on
        /// the Home Koubei controller instead.
        /// </summary>
        public static string GetEditKoubeiOrder
        {
            get
            {
                if (string.IsNullOrEmpty(getEditKoubeiOrder))
                {
                    getEditKoubeiOrder = string.Format("{0}/UserApi/Koubei/editOrder", ServerUrl);
                }

                return getEditKoubeiOrder;
            }
        }

        /// <summary>
        /// With base B this stores B/UserApi/Koubei/pollCall.
        /// </summary>
        public static string GetKoubeiPollCallUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getKoubeiPollCallUrl))
                {
                    getKoubeiPollCallUrl = string.Format("{0}/UserApi/Koubei/pollCall", ServerUrl);
                }

                return getKoubeiPollCallUrl;
            }
        }

        /// <summary>
        /// With base B this stores B/UserApi/Koubei/closeCall.
        /// </summary>
        public static string GetKoubeiCloseCallUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getKoubeiCloseCallUrl))
                {
                    getKoubeiCloseCallUrl = string.Format("{0}/UserApi/Koubei/closeCall", ServerUrl);
                }

                return getKoubeiCloseCallUrl;
            }
        }

        /// <summary>
        /// Uses NewServerUrl. With base N it returns N/bsapi/behav/soft.
        /// </summary>
        public static string GetBehaviorUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getBehaviorUrl))
                {
                    getBehaviorUrl = string.Format("{0}/bsapi/behav/soft", NewServerUrl);
                }

                return getBehaviorUrl;
            }
        }

        /// <summary>
        /// The route is mer_faq under the bsapi merchant group on NewServerUrl.
        /// </summary>
        public static string GetFeedbackUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getFeedbackUrl))
                {
                    getFeedbackUrl = string.Format("{0}/bsapi/merchant/mer_faq", NewServerUrl);
                }

                return getFeedbackUrl;
            }
        }

        /// <summary>
        /// Built on the Home Index controller under ServerUrl. With base B it returns
        /// B/Home/Index/getTime.
        /// </summary>
        public static string GetTimeUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getTimeUrl))
                {
                    getTimeUrl = string.Format("{0}/Home/Index/getTime", ServerUrl);
                }

                return getTimeUrl;
            }
        }

        /// <summary>
        /// Builds verify_code with an underscore on the UserApi Order controller.
        /// </summary>
        public static string VerifyCodeUrl
        {
            get
            {
                if (string.IsNullOrEmpty(verifyCodeUrl))
                {
                    verifyCodeUrl = string.Format("{0}/UserApi/Order/verify_code", ServerUrl);
                }

                return verifyCodeUrl;
            }
        }

        /// <summary>
        /// With base B this stores B/UserApi/Order/storeproVerifyCode.
        /// </summary>
        public static string StoreProVerifyCodeUrl
        {
            get
            {
                if (string.IsNullOrEmpty(storeproverifyCodeUrl))
                {
                    storeproverifyCodeUrl = string.Format("{0}/UserApi/Order/storeproVerifyCode", ServerUrl);
                }

                return storeproverifyCodeUrl;
            }
        }

        public static string WSDUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wSDUrl))
                {
                    // The route is bankQrcode on the OfflinePay controller. With base B it gives
                    // B/PayApi/OfflinePay/bankQrcode.
                    wSDUrl = string.Format("{0}/PayApi/OfflinePay/bankQrcode", ServerUrl);
                }

                return wSDUrl;
            }          
        }

        /// <summary>
        ///     系统提醒
        /// </summary>
        public static string SystemNotifyUrl
        {
            get
            {
                if (string.IsNullOrEmpty(systemNotifyUrl))
                {
                    // The route getNotice sits on the OfflinePay controller under ServerUrl.
                    systemNotifyUrl = string.Format("{0}/PayApi/OfflinePay/getNotice", ServerUrl);
                }

                return systemNotifyUrl;
            }
        }

        /// <summary>
        ///     升级
        /// </summary>
        public static string UpdateUrl
        {
            get
            {
                if (string.IsNullOrEmpty(updateUrl))
                {
                    // Built on the Home Index controller with the getCustomerUpgrade route.
                    updateUrl = string.Format("{0}/Home/Index/getCustomerUpgrade", ServerUrl);
                }

                return updateUrl;
            }
        }
        /// <summary>
        ///     验券
        /// </summary>
        public static string VerifyGoodsUrl
        {
            get
            {
                if (string.IsNullOrEmpty(verifyGoodsUrl))
                {
                    // First of the Home Koubei routes. With base B it returns
                    // B/Home/Koubei/verify_goods.
                    verifyGoodsUrl = string.Format("{0}/Home/Koubei/verify_goods", ServerUrl);
                }

                return verifyGoodsUrl;
            }
        }

        /// <summary>
        ///     获取门店
        /// </summary>
        public static string GetStoresUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getStoresUrl))
                {
                    // The route get_koubei_shop sits on the Home Koubei controller under
                    // ServerUrl.
                    getStoresUrl = string.Format("{0}/Home/Koubei/get_koubei_shop", ServerUrl);
                }

                return getStoresUrl;
            }
        }


        /// <summary>
        ///     验券记录
        /// </summary>
        public static string GetVerifyGoodsRecordUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getVerifyGoodsRecordUrl))
                {
                    // The route is verify_lists. With base B it returns
                    // B/Home/Koubei/verify_lists.
                    getVerifyGoodsRecordUrl = string.Format("{0}/Home/Koubei/verify_lists", ServerUrl);
                }

                return getVerifyGoodsRecordUrl;
            }
        }



        /// <summary>
        ///     旺 订单列表
        /// </summary>
        public static string WangOrderListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderListUrl))
                {
                    // Builds ktv_order_lists on the Home Koubei controller. The wang properties
                    // below all share this base and controller.
                    wangOrderListUrl = string.Format("{0}/Home/Koubei/ktv_order_lists", ServerUrl);
                }

                return wangOrderListUrl;
            }
        }


        /// <summary>
        ///     旺 退款列表
        /// </summary>
        public static string WangOrderRefundListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderRefundListUrl))
                {
                    // With base B this stores B/Home/Koubei/get_refund_lists.
                    wangOrderRefundListUrl = string.Format("{0}/Home/Koubei/get_refund_lists", ServerUrl);
                }

                return wangOrderRefundListUrl;
            }
        }


        /// <summary>
        ///     旺 可退菜列表
        /// </summary>
        public static string WangOrderEnableRefundListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderEnableRefundListUrl))
                {
                    // The route refund_food_query differs from the property name.
                    wangOrderEnableRefundListUrl = string.Format("{0}/Home/Koubei/refund_food_query", ServerUrl);
                }

                return wangOrderEnableRefundListUrl;
            }
        }

        /// <summary>
        ///     旺 执行退菜
        /// </summary>
        public static string WangOrderRefundUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderRefundUrl))
                {
                    // Builds ktv_refund. It is cached apart from WangOrderRefundListUrl even
                    // though both concern refunds.
                    wangOrderRefundUrl = string.Format("{0}/Home/Koubei/ktv_refund", ServerUrl);
                }

                return wangOrderRefundUrl;
            }
        }


        /// <summary>
        ///     旺 订单已收款金额
        /// </summary>
        public static string WangOrderTotalMoneyUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderTotalMoneyUrl))
                {
                    // With base B this is B/Home/Koubei/ktv_order_amount.
                    wangOrderTotalMoneyUrl = string.Format("{0}/Home/Koubei/ktv_order_amount", ServerUrl);
                }

                return wangOrderTotalMoneyUrl;
            }
        }

        /// <summary>
        ///     旺 订单退款金额
        /// </summary>
        public static string WangOrderTotalRefundMoneyUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderTotalRefundMoneyUrl))
                {
                    // With base B this is B/Home/Koubei/ktv_refund_order_amount.
                    wangOrderTotalRefundMoneyUrl = string.Format("{0}/Home/Koubei/ktv_refund_order_amount", ServerUrl);
                }

                return wangOrderTotalRefundMoneyUrl;
            }
        }

        /// <summary>
        ///     旺 更改订单
        /// </summary>
        public static string WangOrderEditUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderEditUrl))
                {
                    // Builds edit_order on the Home Koubei controller under ServerUrl.
                    wangOrderEditUrl = string.Format("{0}/Home/Koubei/edit_order", ServerUrl);
                }

                return wangOrderEditUrl;
            }
        }


        /// <summary>
        ///     旺 包厢列表
        /// </summary>
        public static string WangOrderTableListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderTableListUrl))
                {
                    // With base B this stores B/Home/Koubei/table_lists.
                    wangOrderTableListUrl = string.Format("{0}/Home/Koubei/table_lists", ServerUrl);
                }

                return wangOrderTableListUrl;
            }
        }


        /// <summary>
        ///     旺 更改包厢
        /// </summary>
        public static string WangOrderTableEditUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderTableEditUrl))
                {
                    // Builds edit_table on the Home Koubei controller.
                    wangOrderTableEditUrl = string.Format("{0}/Home/Koubei/edit_table", ServerUrl);
                }

                return wangOrderTableEditUrl;
            }
        }

        /// <summary>
        ///     旺 通知产生新订单
        /// </summary>
        public static string WangOrderNewUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangOrderNewUrl))
                {
                    // The route is get_order_notify on the Home Koubei controller.
                    wangOrderNewUrl = string.Format("{0}/Home/Koubei/get_order_notify", ServerUrl);
                }

                return wangOrderNewUrl;
            }
        }


        /// <summary>
        ///     旺 预约订单
        /// </summary>
        public static string WangReserveOrderListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangReserveOrderListUrl))
                {
                    // With base B this is B/Home/Koubei/reserve_lists.
                    wangReserveOrderListUrl = string.Format("{0}/Home/Koubei/reserve_lists", ServerUrl);
                }

                return wangReserveOrderListUrl;
            }
        }


        /// <summary>
        ///     旺 更改预约订单
        /// </summary>
        public static string WangReserveOrderEditUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangReserveOrderEditUrl))
                {
                    // Builds edit_reserve on the Home Koubei controller.
                    wangReserveOrderEditUrl = string.Format("{0}/Home/Koubei/edit_reserve", ServerUrl);
                }

                return wangReserveOrderEditUrl;
            }
        }


        /// <summary>
        ///     旺 活动列表
        /// </summary>
        public static string WangReservePackageListUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangReservePackageListUrl))
                {
                    // The route product_lists differs from the Package in the property name.
                    wangReservePackageListUrl = string.Format("{0}/Home/Koubei/product_lists", ServerUrl);
                }

                return wangReservePackageListUrl;
            }
        }


        /// <summary>
        ///     旺 更改活动列表
        /// </summary>
        public static string WangReservePackageEditUrl
        {
            get
            {
                if (string.IsNullOrEmpty(wangReservePackageEditUrl))
                {
                    // With base B this stores B/Home/Koubei/edit_product.
                    wangReservePackageEditUrl = string.Format("{0}/Home/Koubei/edit_product", ServerUrl);
                }

                return wangReservePackageEditUrl;
            }
        }



        /// <summary>
        /// 获取公告
        /// </summary>
        public static string GetBankCollectUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getBankCollectUrl))
                {
                    // The route getBankCollect is on the Home Index controller under ServerUrl.
                    getBankCollectUrl = string.Format("{0}/Home/Index/getBankCollect", ServerUrl);
                }
                return getBankCollectUrl;
            }
        }
        /// <summary>
        ///  退款客服
        /// </summary>
        public static string GetCustomerServiceUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getCustomerServiceUrl))
                {
                    // With base B this is B/Home/Index/getCustomerService.
                    getCustomerServiceUrl = string.Format("{0}/Home/Index/getCustomerService", ServerUrl);
                }
                return getCustomerServiceUrl;
            }
        }

        /// <summary>
        /// 账单
        /// </summary>
        public static string GetBillsUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getBillsUrl))
                {
                    // Builds getBills on the UserApi Index controller.
                    getBillsUrl = string.Format("{0}/UserApi/Index/getBills", ServerUrl);
                }

                return getBillsUrl;
            }
        }
        /// <summary>
        /// 退款详情
        /// </summary>
        public static string GetOrderRefundServiceUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getOrderRefundServiceUrl))
                {
                    // The route getOrderRefund sits on the UserApi Order controller.
                    getOrderRefundServiceUrl = string.Format("{0}/UserApi/Order/getOrderRefund", ServerUrl);
                }

                return getOrderRefundServiceUrl;
            }
        }

        /// <summary>
        /// 撤销退款申请
        /// </summary>
        public static string ClosOrderRefundUrl
        {
            get
            {
                if (string.IsNullOrEmpty(closOrderRefundUrl))
                {
                    // Builds closOrderRefund on the UserApi Order controller.
                    // GetClosOrderRefundUrl builds the same text into a separate cache, so both
                    // return equal strings for the same ServerUrl.
                    closOrderRefundUrl = string.Format("{0}/UserApi/Order/closOrderRefund", ServerUrl);
                }

                return closOrderRefundUrl;
            }
        }


        /// <summary>
        /// 退款记录列表
        /// </summary>
        public static string GetRefundlogUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getRefundlogUrl))
                {
                    // The route ajaxGetRefundlog is on the UserApi Index controller. It differs
                    // from the getRefundLog route used by GetRefundLogUrl.
                    getRefundlogUrl = string.Format("{0}/UserApi/Index/ajaxGetRefundlog", ServerUrl);
                }

                return getRefundlogUrl;
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        public static string GetRefundMoneyUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getRefundMoneyUrl))
                {
                    // With base B this stores B/UserApi/Index/refundMoney.
                    getRefundMoneyUrl = string.Format("{0}/UserApi/Index/refundMoney", ServerUrl);
                }

                return getRefundMoneyUrl;
            }
        }

        /// <summary>
        /// 撤销退款
        /// </summary>
        public static string GetClosOrderRefundUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getClosOrderRefundUrl))
                {
                    // Same route and base as ClosOrderRefundUrl. Its cache fills only when this
                    // property is read, and CleanData empties both.
                    getClosOrderRefundUrl = string.Format("{0}/UserApi/Order/closOrderRefund", ServerUrl);
                }

                return getClosOrderRefundUrl;
            }
        }

        public static string GetMerchantPayTypeList
        {
            get
            {
                if (string.IsNullOrEmpty(getMerchantPayTypeList))
                {
                    // Uses NewServerUrl with the mer_service route under the bsapi merchant group.
                    getMerchantPayTypeList = string.Format("{0}/bsapi/merchant/mer_service", NewServerUrl);
                }

                return getMerchantPayTypeList;
            }
        }

        public static string Mer_apikey
        {
            get
            {
                if (string.IsNullOrEmpty(mer_apikey))
                {
                    // With NewServerUrl N this stores N/bsapi/merchant/mer_apikey in mer_apikey.
                    mer_apikey = string.Format("{0}/bsapi/merchant/mer_apikey", NewServerUrl);
                }

                return mer_apikey;
            }
        }

        //现金支付接口
        public static string GetNewCashPayUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getNewCashPayUrl))
                {
                    // With NewServerUrl N this stores N/payapi/cash/pay_order.
                    getNewCashPayUrl = string.Format("{0}/payapi/cash/pay_order", NewServerUrl);
                }

                return getNewCashPayUrl;
            }
        }

        //现金退款接口
        public static string GetNewCashRefundUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getNewCashRefundUrl))
                {
                    // Builds refund_order under the cash group. GetNewRefundUrl uses the same
                    // route name under the pay group.
                    getNewCashRefundUrl = string.Format("{0}/payapi/cash/refund_order", NewServerUrl);
                }

                return getNewCashRefundUrl;
            }
        }
        //退款接口
        public static string GetNewRefundUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getNewRefundUrl))
                {
                    // With NewServerUrl N this is N/payapi/pay/refund_order.
                    getNewRefundUrl = string.Format("{0}/payapi/pay/refund_order", NewServerUrl);
                }

                return getNewRefundUrl;
            }
        }

        //商铺账户信息接口
        public static string GetNewMer_Summary
        {
            get
            {
                if (string.IsNullOrEmpty(getNewMer_Summary))
                {
                    // Builds mer_summary under the bsapi merchant group.
                    getNewMer_Summary = string.Format("{0}/bsapi/merchant/mer_summary", NewServerUrl);
                }

                return getNewMer_Summary;
            }
        }
        //预付款获取商铺账户信息接口
        public static string GetNewPrepayMer_Summary
        {
            get
            {
                if (string.IsNullOrEmpty(getNewPrepayMer_Summary))
                {
                    // Same mer_summary route name, but under the deposit group. With base N it
                    // returns N/deposit/pay/mer_summary.
                    getNewPrepayMer_Summary = string.Format("{0}/deposit/pay/mer_summary", NewServerUrl);
                }

                return getNewPrepayMer_Summary;
            }
        }
        
        //商铺账户明细接口
        public static string GetNewMer_SummaryList
        {
            get
            {
                if (string.IsNullOrEmpty(getNewMer_SummaryList))
                {
                    // The route summary_list sits under the bsapi merchant group on NewServerUrl.
                    getNewMer_SummaryList = string.Format("{0}/bsapi/merchant/summary_list", NewServerUrl);
                }

                return getNewMer_SummaryList;
            }
        }

        //订单退款信息接口
        public static string GetNewQuery_Refund
        {
            get
            {
                if (string.IsNullOrEmpty(getNewQuery_Refund))
                {
                    // Builds query_refund under the pay group. The cash group version is
                    // GetNewCashQuery_Refund.
                    getNewQuery_Refund = string.Format("{0}/payapi/pay/query_refund", NewServerUrl);
                }

                return getNewQuery_Refund;
            }
        }
        //员工接口
        public static string GetMer_staff
        {
            get
            {
                if (string.IsNullOrEmpty(getMer_staff))
                {
                    // With NewServerUrl N this stores N/bsapi/merchant/mer_staff.
                    getMer_staff = string.Format("{0}/bsapi/merchant/mer_staff", NewServerUrl);
                }

                return getMer_staff;
            }
        }

        public static string OnlinePrintStatusCUrl
        {
            get
            {
                if (string.IsNullOrEmpty(onlinePrintStatusCUrl))
                {
                    // Uses ServerUrl and the UserApi Order controller, unlike the NewServerUrl
                    // properties around it.
                    onlinePrintStatusCUrl = string.Format("{0}/UserApi/Order/printStatusC", ServerUrl);
                }

                return onlinePrintStatusCUrl;
            }
        }

       //订单退款信息接口
        public static string GetNewCashQuery_Refund
        {
            get
            {
                if (string.IsNullOrEmpty(getNewCashQuery_Refund))
                {
                    // With NewServerUrl N this is N/payapi/cash/query_refund.
                    getNewCashQuery_Refund = string.Format("{0}/payapi/cash/query_refund", NewServerUrl);
                }

                return getNewCashQuery_Refund;
            }
        }

        //撤销原单
        public static string GetCancel_OrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getCancel_OrderUrl))
                {
                    // Builds cancel_order under the pay group on NewServerUrl.
                    getCancel_OrderUrl = string.Format("{0}/payapi/pay/cancel_order", NewServerUrl);
                }

                return getCancel_OrderUrl;
            }
        }

        //查询订单交易状态
        public static string GetQuery_OrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getQuery_OrderUrl))
                {
                    // With NewServerUrl N this stores N/payapi/pay/query_order.
                    getQuery_OrderUrl = string.Format("{0}/payapi/pay/query_order", NewServerUrl);
                }

                return getQuery_OrderUrl;
            }
        }

        public static string GetRefereeInfoUrl
        {
            get
            {
                // The backing field is public, so the check sees any value assigned from outside.
                // A non-empty external value skips the build and is returned as is.
                if (string.IsNullOrEmpty(getRefereeInfoUrl))
                {
                    getRefereeInfoUrl = string.Format("{0}/UserApi/Index/getRefereeInfo", ServerUrl);
                }

                return getRefereeInfoUrl;
            }
        }
        //打印接口
        public static string GetMer_PrintUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getMer_PrintUrl))
                {
                    // This is the only property formatted onto TestNewServerUrl. With that base
                    // equal to T it returns T/bsapi/merchant/mer_print, and the ProgramConfig
                    // setter does not alter T.
                    getMer_PrintUrl = string.Format("{0}/bsapi/merchant/mer_print", TestNewServerUrl);
                }

                return getMer_PrintUrl;
            }
        }



        /// <summary>
        /// 预收款：获取商铺账户信息接口
        /// </summary>
        public static string GetPrePayMerGatherUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPrePayMerGatherUrl))
                {
                    // First of the deposit group on NewServerUrl. With base N it returns
                    // N/deposit/pay/mer_gather.
                    getPrePayMerGatherUrl = string.Format("{0}/deposit/pay/mer_gather", NewServerUrl);
                }

                return getPrePayMerGatherUrl;
            }
        }

        

        /// <summary>
        /// 预收款：获取订单列表
        /// </summary>
        public static string GetPrePayOrderDetailUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPrePayOrderDetailUrl))
                {
                    // Despite Detail in its name, this builds the order_list route under the
                    // deposit group.
                    getPrePayOrderDetailUrl = string.Format("{0}/deposit/pay/order_list", NewServerUrl);
                }

                return getPrePayOrderDetailUrl;
            }
        }

        /// <summary>
        /// 预收款免密条码支付
        /// </summary>
        public static string BarPrePayCodePayUrl
        {
            get
            {
                if (string.IsNullOrEmpty(barPrePayQrCodePayUrl))
                {
                    // Builds the barcode route under the deposit group and caches it in
                    // barPrePayQrCodePayUrl, whose name includes Qr even though the route is
                    // barcode.
                    barPrePayQrCodePayUrl = string.Format("{0}/deposit/pay/barcode", NewServerUrl);
                }

                return barPrePayQrCodePayUrl;
            }
        }


        /// <summary>
        /// Builds the qrcode route under the deposit group on NewServerUrl.
        /// </summary>
        public static string QrPrePayCodePayUrl
        {
            get
            {
                if (string.IsNullOrEmpty(qrPrePayCodePayUrl))
                {
                    qrPrePayCodePayUrl = string.Format("{0}/deposit/pay/qrcode", NewServerUrl);
                }

                return qrPrePayCodePayUrl;
            }
        }


        /// <summary>
        /// 预收款：查询订单交易状态
        /// </summary>
        public static string GetPrePayQuery_OrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPrePayQuery_OrderUrl))
                {
                    // With NewServerUrl N this stores N/deposit/pay/query_order.
                    getPrePayQuery_OrderUrl = string.Format("{0}/deposit/pay/query_order", NewServerUrl);
                }

                return getPrePayQuery_OrderUrl;
            }
        }



        /// <summary>
        /// 预收款：查询预付款帐户余额
        /// </summary>
        public static string GetPrePayQuery_StateUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPrePayQuery_StateUrl))
                {
                    // The route is query_deposit, not the State named in the property.
                    getPrePayQuery_StateUrl = string.Format("{0}/deposit/pay/query_deposit", NewServerUrl);
                }

                return getPrePayQuery_StateUrl;
            }
        }



        /// <summary>
        /// 预收款：撤销原单
        /// </summary>
        public static string GetPrePayCancel_OrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPrePayCancel_OrderUrl))
                {
                    // Builds cancel_order under the deposit group. It is separate from
                    // GetCancel_OrderUrl under the pay group.
                    getPrePayCancel_OrderUrl = string.Format("{0}/deposit/pay/cancel_order", NewServerUrl);
                }

                return getPrePayCancel_OrderUrl;
            }
        }


        /// <summary>
        /// 预收款：完成订单
        /// </summary>
        public static string GetPrePayFinish_OrderUrl
        {
            get
            {
                if (string.IsNullOrEmpty(getPrePayFinish_OrderUrl))
                {
                    // With NewServerUrl N this stores N/deposit/pay/finish_order.
                    getPrePayFinish_OrderUrl = string.Format("{0}/deposit/pay/finish_order", NewServerUrl);
                }

                return getPrePayFinish_OrderUrl;
            }
        }
        /// <summary>
        /// Public backing field for GetMqttInfoURL, declared after the other members. Code outside
        /// the class can assign it, and CleanData resets it to empty.
        /// </summary>
        public static string getMqttInfoURL = string.Empty;
        public static string GetMqttInfoURL
        {
            get
            {
                if (string.IsNullOrEmpty(getMqttInfoURL))
                {
                    // Built on ServerUrl with the getMqttInfo route on the OfflinePay controller.
                    // With base B it returns B/PayApi/OfflinePay/getMqttInfo.
                    getMqttInfoURL = string.Format("{0}/PayApi/OfflinePay/getMqttInfo", ServerUrl);
                }

                return getMqttInfoURL;
            }
        }

    }
}
