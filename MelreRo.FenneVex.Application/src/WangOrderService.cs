/*
 * Client code for an ordering backend. It sends signed form posts to fixed server URLs to work
 * with stores, orders, refunds, revenue totals and tables, and turns the JSON replies into event
 * arguments or return values. Every request follows the same path: build a dictionary with a fresh
 * nonce and the caller's ids, add a signature from GetParameterSignString last, post it through
 * HttpWebRequestHelper, deserialize the reply, and test whether Status equals 10000, the only
 * value treated as success. Most Load and Update methods report only through their paired event,
 * which fires once per call on the calling thread if subscribed, even when the request failed or
 * was skipped; GetOrderRecord and GetNewOrder return their results instead. The single instance
 * also holds the XML print configuration that PrintVoucher uses to lay out receipt lines for the
 * shop, customer and kitchen printers.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// Singleton reached through Instance. The private constructor loads the configuration, so the
    /// first access to Instance reads the XML file from disk.
    /// </summary>
    public class WangOrderService : IService
    {

        /// <summary>
        /// Created lazily by Instance and never replaced afterwards.
        /// </summary>
        private static WangOrderService instance = null;
        /// <summary>
        /// Lock object used only while the single instance is being created.
        /// </summary>
        private static object locker = new object();
        public static WangOrderService Instance
        {
            get
            {
                // Once the instance exists, this check returns it without taking the lock. The
                // second check inside the lock stops a thread that waited on the lock from
                // building a second instance.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new WangOrderService();
                        }
                    }
                }
                return instance;
            }
        }


        /// <summary>
        /// Read by the printing helpers, replaced wholesale by ClearConfig, and written to disk by
        /// SaveConfig. Because the getter returns the object itself, changes made through it reach
        /// disk only when SaveConfig is called.
        /// </summary>
        private WangOrderConfig wangOrderConfig;
        public WangOrderConfig WangOrderConfig
        {
            get { return wangOrderConfig; }
            private set { wangOrderConfig = value; }
        }

        /// <summary>
        /// Relative path that both the constructor and SaveConfig combine with StartupPath, so the
        /// file sits beside the executable rather than in the current working directory.
        /// </summary>
        private string wangOrderConfigPath = "Config\\WangOrderConfig.xml";
        /// <summary>
        /// Each event below pairs with one request method and is backed by a private delegate
        /// field, so the methods can test for null and invoke it directly. Handlers run
        /// synchronously on whichever thread called the request method.
        /// </summary>
        private EventHandler<WangCommodityStoreListArg> onStoreListLoadCompeleted;
        public event EventHandler<WangCommodityStoreListArg> OnStoreListLoadCompeleted
        {
            add { this.onStoreListLoadCompeleted += value; }
            remove { this.onStoreListLoadCompeleted -= value; }
        }
        private EventHandler onConfigChanged;
        public event EventHandler OnConfigChanged
        {
            add { this.onConfigChanged += value; }
            remove { this.onConfigChanged -= value; }
        }
        private EventHandler<WangOrderRecordArg> onOrderRecordLoadCompeleted;
        public event EventHandler<WangOrderRecordArg> OnOrderRecordLoadCompeleted
        {
            add { this.onOrderRecordLoadCompeleted += value; }
            remove { this.onOrderRecordLoadCompeleted -= value; }
        }
        private EventHandler<WangRefundRecordArg> onRefundRecordLoadCompeleted;
        public event EventHandler<WangRefundRecordArg> OnRefundRecordLoadCompeleted
        {
            add { this.onRefundRecordLoadCompeleted += value; }
            remove { this.onRefundRecordLoadCompeleted -= value; }
        }
        /// <summary>
        /// Raised by LoadRefundRecordsUnDetail. OnRefundRecordLoadCompeleted is raised by
        /// LoadRefundRecords instead, although both carry the same argument type.
        /// </summary>
        private EventHandler<WangRefundRecordArg> onRefundLoadCompeleted;
        public event EventHandler<WangRefundRecordArg> OnRefundLoadCompeleted
        {
            add { this.onRefundLoadCompeleted += value; }
            remove { this.onRefundLoadCompeleted -= value; }
        }
        /// <summary>
        /// Raised by SaveRefundRecords. It shares its argument type with
        /// OnEnableRefundLoadCompeleted, which LoadEnableRefundRecords raises.
        /// </summary>
        private EventHandler<WangEnableRefundRecordArg> onRefundCompeleted;
        public event EventHandler<WangEnableRefundRecordArg> OnRefundCompeleted
        {
            add { this.onRefundCompeleted += value; }
            remove { this.onRefundCompeleted -= value; }
        }
        private EventHandler<WangEnableRefundRecordArg> onEnableRefundLoadCompeleted;
        public event EventHandler<WangEnableRefundRecordArg> OnEnableRefundLoadCompeleted
        {
            add { this.onEnableRefundLoadCompeleted += value; }
            remove { this.onEnableRefundLoadCompeleted -= value; }
        }
        private EventHandler<WangOrderTotalRefundMoneyArg> onOrderTotalRefundMoneyLoadCompeleted;
        public event EventHandler<WangOrderTotalRefundMoneyArg> OnOrderTotalRefundMoneyLoadCompeleted
        {
            add { this.onOrderTotalRefundMoneyLoadCompeleted += value; }
            remove { this.onOrderTotalRefundMoneyLoadCompeleted -= value; }
        }
        private EventHandler<WangOrderTotalMoneyArg> onOrderTotalMoneyLoadCompeleted;
        public event EventHandler<WangOrderTotalMoneyArg> OnOrderTotalMoneyLoadCompeleted
        {
            add { this.onOrderTotalMoneyLoadCompeleted += value; }
            remove { this.onOrderTotalMoneyLoadCompeleted -= value; }
        }
        /// <summary>
        /// Raised by RefreshOrder, which queries the same order list endpoint as LoadOrderRecords
        /// but for a single out_trade_no.
        /// </summary>
        private EventHandler<WangOrderRecordArg> onOrderRefreshCompeleted;
        public event EventHandler<WangOrderRecordArg> OnOrderRefreshCompeleted
        {
            add { this.onOrderRefreshCompeleted += value; }
            remove { this.onOrderRefreshCompeleted -= value; }
        }
        private EventHandler<WangOrderRecordUpdateArg> onOrderRecordUpdateCompeleted;
        public event EventHandler<WangOrderRecordUpdateArg> OnOrderRecordUpdateCompeleted
        {
            add { this.onOrderRecordUpdateCompeleted += value; }
            remove { this.onOrderRecordUpdateCompeleted -= value; }
        }

        private EventHandler<WangDeskListArg> onDeskListLoadCompeleted;
        public event EventHandler<WangDeskListArg> OnDeskListLoadCompeleted
        {
            add { this.onDeskListLoadCompeleted += value; }
            remove { this.onDeskListLoadCompeleted -= value; }
        }
        private EventHandler<WangDeskUpdateArg> onDeskUpdateCompeleted;
        public event EventHandler<WangDeskUpdateArg> OnDeskUpdateCompeleted
        {
            add { this.onDeskUpdateCompeleted += value; }
            remove { this.onDeskUpdateCompeleted -= value; }
        }

        /// <summary>
        /// Runs once, on the first Instance access. When XmlHelper returns null for the file, a
        /// default configuration is used, so WangOrderConfig is not null once construction finishes
        /// normally.
        /// </summary>
        private WangOrderService()
        {
            string xmlFilePath = Path.Combine(System.Windows.Forms.Application.StartupPath, wangOrderConfigPath);
            this.WangOrderConfig = XmlHelper.XmlDeserializeFromFile<WangOrderConfig>(xmlFilePath);
            if (this.WangOrderConfig == null)
            {
                this.WangOrderConfig = new WangOrderConfig();
            }
        }

        /// <summary>
        /// Writes the current configuration to the same path the constructor reads, then notifies
        /// OnConfigChanged subscribers. If the write call throws, the exception propagates and no
        /// notification is sent.
        /// </summary>
        public void SaveConfig()
        {
            string xmlFilePath = Path.Combine(System.Windows.Forms.Application.StartupPath, wangOrderConfigPath);
            XmlHelper.XmlSerializeToFile(this.WangOrderConfig, string.Format(xmlFilePath));
            if (onConfigChanged != null)
            {
                this.onConfigChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Replaces every setting with the defaults of a new WangOrderConfig and persists them at
        /// once. Because it goes through SaveConfig, OnConfigChanged is raised too.
        /// </summary>
        public void ClearConfig()
        {
            this.WangOrderConfig = new WangOrderConfig();
            this.SaveConfig();
        }


        /// <summary>
        /// 加载门店
        /// </summary>
        /// <param name="pid"></param>
        public void LoadStores(string pid, int pageNum = 1, int pageMaxCount = 99)
        {
            // Result starts false and becomes true only for status 10000. An empty pid skips the
            // request, but the event still fires with that false result. On any other status the
            // server message goes into Info, and Shop_lists is copied in either case, so
            // subscribers should check Result before using Stores.
            WangCommodityStoreListArg wangStoreListArg = new WangCommodityStoreListArg();
            wangStoreListArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    // A fresh GUID with its hyphens removed leaves 32 hex digits as the nonce.
                    // Each request gets a different one, so two identical queries still produce
                    // different signatures.
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("page_no", pageNum.ToString());
                    disParameter.Add("page_size", pageMaxCount.ToString());
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    // The signature is computed over the parameters present so far and only then
                    // added, so sign is never part of its own input. Any parameter added after
                    // this line would be sent but not covered by the signature.
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetStoresUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangCommodityStoreResponseInfo responseResult = JsonHelper.Deserialize<WangCommodityStoreResponseInfo>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                wangStoreListArg.Result = true;
                            }
                            else
                            {
                                wangStoreListArg.Info = responseResult.Message;
                            }
                            wangStoreListArg.Stores = responseResult.Shop_lists;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the other request methods, this catch logs the exception before
                    // reporting failure.
                    LogUtil.ErrorLog(string.Empty, ex);
                    wangStoreListArg.Result = false;
                }
            }
            // The event is raised after the try block, so an exception thrown by a subscriber is
            // not caught here and reaches the caller of LoadStores.
            if (this.onStoreListLoadCompeleted != null)
            {
                this.onStoreListLoadCompeleted(this, wangStoreListArg);
            }
        }

        /// <summary>
        /// Builds the request signature: each pair becomes key=value, the pairs are sorted, joined
        /// with '&amp;' and passed to EncryptUtil.Md5. For nonce_str, user_id, page_no=1 and
        /// page_size=99, the joined text has the order nonce_str, page_no, page_size, user_id. A
        /// null or empty dictionary gives an empty string.
        /// </summary>
        private string GetParameterSignString(Dictionary<string, string> disParameter)
        {
            string sign = string.Empty;
            if (disParameter != null && disParameter.Count > 0)
            {
                List<string> listString = new List<string>();
                foreach (string key in disParameter.Keys)
                {
                    listString.Add(key + "=" + disParameter[key]);
                }
                // Orders entries by raw UTF-16 code unit differences over the length the two
                // strings share. For example, 'page_no=1' sorts before 'page_size=99' because at
                // index 5 'n' (110) is below 's' (115). Strings that match over their shared
                // length compare as equal. Every entry contains '=', so the two empty-string
                // branches cannot apply to lists built here.
                listString.Sort((string x, string y) =>
                {
                    if (string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
                        return 1;
                    if (string.IsNullOrEmpty(y) && !string.IsNullOrEmpty(x))
                        return 0;
                    int retval;
                    for (int i = 0, len = x.Length > y.Length ? y.Length : x.Length; i < len; i++)
                        if ((retval = x[i] - y[i]) != 0)
                            return retval;
                    return 0;
                });
                // Joins with '&' and no leading or trailing separator. Testing the accumulated
                // string for emptiness marks the first entry correctly because every entry is
                // non-empty.
                string paramterString = string.Empty;
                foreach (string tmpString in listString)
                {
                    if (string.IsNullOrEmpty(paramterString))
                    {
                        paramterString = tmpString;
                    }
                    else
                    {
                        paramterString = paramterString + "&" + tmpString;
                    }
                }
                sign = EncryptUtil.Md5(paramterString);
            }
            return sign;
        }

        /// <summary>
        /// The query selection is exclusive: a non-empty outTradeNo wins, then tradeNo, and only
        /// when both are empty are page_no and page_size sent. With the defaults, the first page of
        /// 17 orders is requested. storeId is sent as given and is not checked.
        /// </summary>
        public void LoadOrderRecords(string pid, string storeId, string outTradeNo = "", string tradeNo = "", int pageNum = 1, int pageMaxCount = 17)
        {
            WangOrderRecordArg wangOrderRecordArg = new WangOrderRecordArg();
            wangOrderRecordArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    if (!string.IsNullOrEmpty(outTradeNo))
                    {
                        disParameter.Add("out_trade_no", outTradeNo.ToString());
                    }
                    else if (!string.IsNullOrEmpty(tradeNo))
                    {
                        disParameter.Add("trade_no", tradeNo.ToString());
                    }
                    else
                    {
                        disParameter.Add("page_no", pageNum.ToString());
                        disParameter.Add("page_size", pageMaxCount.ToString());
                    }
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderListUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangOrderRecordResponse responseResult = JsonHelper.Deserialize<WangOrderRecordResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                if (responseResult.Lists != null)
                                {
                                    foreach (WangOrderRecord record in responseResult.Lists)
                                    {
                                        // Detail and Fund_bill_list arrive as JSON text nested
                                        // inside the JSON reply, so each record is decoded a
                                        // second time to fill ListOrders and ListFunds. If either
                                        // decode throws, the catch reports the whole page as
                                        // failed.
                                        List<WangOrderDetail> listOrders = JsonHelper.Deserialize<List<WangOrderDetail>>(record.Detail);
                                        record.ListOrders = listOrders;
                                        List<WangOrderFund> listFunds = JsonHelper.Deserialize<List<WangOrderFund>>(record.Fund_bill_list);
                                        record.ListFunds = listFunds;
                                    }
                                }
                                // The paging fields and Total_items are copied only on success; a
                                // failure leaves them at the argument's defaults.
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.CurrentPageNum = responseResult.Current_page_no;
                                wangOrderRecordArg.TotalPageNum = responseResult.Total_page_no;
                                wangOrderRecordArg.ListOrderRecord = responseResult.Lists;
                                wangOrderRecordArg.Total_items = responseResult.Total_items;
                            }
                        }
                    }
                }
                catch
                {
                    // The bare catch discards the exception without logging, so subscribers see
                    // only Result false.
                    wangOrderRecordArg.Result = false;
                }
            }
            if (this.onOrderRecordLoadCompeleted != null)
            {
                this.onOrderRecordLoadCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Same query rules and paging defaults as LoadOrderRecords, but against the refund list
        /// endpoint. Each refund's Detail text is decoded into ListOrders; there is no fund list to
        /// decode.
        /// </summary>
        public void LoadRefundRecords(string pid, string storeId, string outTradeNo = "", string tradeNo = "", int pageNum = 1, int pageMaxCount = 17)
        {
            WangRefundRecordArg wangOrderRecordArg = new WangRefundRecordArg();
            wangOrderRecordArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    if (!string.IsNullOrEmpty(outTradeNo))
                    {
                        disParameter.Add("out_trade_no", outTradeNo.ToString());
                    }
                    else if (!string.IsNullOrEmpty(tradeNo))
                    {
                        disParameter.Add("trade_no", tradeNo.ToString());
                    }
                    else
                    {
                        disParameter.Add("page_no", pageNum.ToString());
                        disParameter.Add("page_size", pageMaxCount.ToString());
                    }
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderRefundListUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangRefundRecordResponse responseResult = JsonHelper.Deserialize<WangRefundRecordResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                if (responseResult.Lists != null)
                                {
                                    foreach (WangOrderRefund record in responseResult.Lists)
                                    {
                                        List<WangOrderDetail> listOrders = JsonHelper.Deserialize<List<WangOrderDetail>>(record.Detail);
                                        record.ListOrders = listOrders;

                                    }
                                }
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.CurrentPageNum = responseResult.Current_page_no;
                                wangOrderRecordArg.TotalPageNum = responseResult.Total_page_no;
                                wangOrderRecordArg.ListRefundRecord = responseResult.Lists;
                                wangOrderRecordArg.Total_items = responseResult.Total_items;
                            }
                        }
                    }
                }
                catch
                {
                    wangOrderRecordArg.Result = false;
                }
            }
            if (this.onRefundRecordLoadCompeleted != null)
            {
                this.onRefundRecordLoadCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Posts the same request as LoadRefundRecords to the same endpoint, but leaves Detail
        /// undecoded, so ListOrders on each refund is not filled here. It reports through
        /// OnRefundLoadCompeleted rather than OnRefundRecordLoadCompeleted.
        /// </summary>
        public void LoadRefundRecordsUnDetail(string pid, string storeId, string outTradeNo = "", string tradeNo = "", int pageNum = 1, int pageMaxCount = 17)
        {
            WangRefundRecordArg wangOrderRecordArg = new WangRefundRecordArg();
            wangOrderRecordArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    if (!string.IsNullOrEmpty(outTradeNo))
                    {
                        disParameter.Add("out_trade_no", outTradeNo.ToString());
                    }
                    else if (!string.IsNullOrEmpty(tradeNo))
                    {
                        disParameter.Add("trade_no", tradeNo.ToString());
                    }
                    else
                    {
                        disParameter.Add("page_no", pageNum.ToString());
                        disParameter.Add("page_size", pageMaxCount.ToString());
                    }
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderRefundListUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangRefundRecordResponse responseResult = JsonHelper.Deserialize<WangRefundRecordResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.CurrentPageNum = responseResult.Current_page_no;
                                wangOrderRecordArg.TotalPageNum = responseResult.Total_page_no;
                                wangOrderRecordArg.ListRefundRecord = responseResult.Lists;
                                wangOrderRecordArg.Total_items = responseResult.Total_items;
                            }
                        }
                    }
                }
                catch
                {
                    wangOrderRecordArg.Result = false;
                }
            }
            if (this.onRefundLoadCompeleted != null)
            {
                this.onRefundLoadCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Looks up by outTradeNo, else by tradeNo. Unlike the list methods it has no paging
        /// fallback, so with both empty only nonce_str, user_id and shop_id are signed and sent. On
        /// success, Lists is copied into ListDetail.
        /// </summary>
        public void LoadEnableRefundRecords(string pid, string storeId, string outTradeNo = "", string tradeNo = "")
        {
            WangEnableRefundRecordArg wangOrderRecordArg = new WangEnableRefundRecordArg();
            wangOrderRecordArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    if (!string.IsNullOrEmpty(outTradeNo))
                    {
                        disParameter.Add("out_trade_no", outTradeNo.ToString());
                    }
                    else if (!string.IsNullOrEmpty(tradeNo))
                    {
                        disParameter.Add("trade_no", tradeNo.ToString());
                    }
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderEnableRefundListUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangEnableRefundRecordResponse responseResult = JsonHelper.Deserialize<WangEnableRefundRecordResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.ListDetail = responseResult.Lists;
                            }
                        }
                    }
                }
                catch
                {
                    wangOrderRecordArg.Result = false;
                }
            }
            if (this.onEnableRefundLoadCompeleted != null)
            {
                this.onEnableRefundLoadCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Submits a refund. Each optional field is added only when non-empty, so the signature
        /// always covers exactly the fields sent. refund_money is sent as the caller's string with
        /// no numeric check here.
        /// </summary>
        public void SaveRefundRecords(string pid, string storeId, string outTradeNo = "", string refund_pwd = "", string refund_money = "", string refund_reason = "", string detail = "")
        {
            WangEnableRefundRecordArg wangOrderRecordArg = new WangEnableRefundRecordArg();
            wangOrderRecordArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    if (!string.IsNullOrEmpty(outTradeNo))
                    {
                        disParameter.Add("out_trade_no", outTradeNo.ToString());
                    }
                    if (!string.IsNullOrEmpty(refund_pwd))
                    {
                        disParameter.Add("refund_pwd", refund_pwd.ToString());
                    }
                    if (!string.IsNullOrEmpty(refund_money))
                    {
                        disParameter.Add("refund_money", refund_money.ToString());
                    }
                    if (!string.IsNullOrEmpty(refund_reason))
                    {
                        disParameter.Add("refund_reason", refund_reason.ToString());
                    }
                    if (!string.IsNullOrEmpty(detail))
                    {
                        disParameter.Add("detail", detail.ToString());
                    }
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderRefundUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangEnableRefundRecordResponse responseResult = JsonHelper.Deserialize<WangEnableRefundRecordResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.ListDetail = responseResult.Lists;
                                wangOrderRecordArg.Out_trade_no = responseResult.Out_trade_no;
                            }
                            // Info receives the server message whether or not the status was
                            // 10000, whereas ListDetail and Out_trade_no are copied only on
                            // success.
                            wangOrderRecordArg.Info = responseResult.Message;
                        }
                    }
                }
                catch
                {
                    wangOrderRecordArg.Result = false;
                }
            }
            if (this.onRefundCompeleted != null)
            {
                this.onRefundCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Requests a summed amount for a store. A zero start_time or end_time leaves that bound
        /// out of the request, so passing 0 for both sends no time bounds at all. The sum is copied
        /// into TotalMoney only when the status is 10000.
        /// </summary>
        public void LoadTotalMoney(string pid, string storeId, int start_time, int end_time)
        {
            WangOrderTotalMoneyArg wangOrderRecordArg = new WangOrderTotalMoneyArg();
            wangOrderRecordArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    if (start_time != 0)
                    {
                        disParameter.Add("start_time", start_time.ToString());
                    }
                    if (end_time != 0)
                    {

                        disParameter.Add("end_time", end_time.ToString());
                    }
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderTotalMoneyUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangOrderRecordTotalMoneyResponse responseResult = JsonHelper.Deserialize<WangOrderRecordTotalMoneyResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                var totalMoney = responseResult.Sum;
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.TotalMoney = responseResult.Sum;
                            }
                        }
                    }
                }
                catch
                {
                    wangOrderRecordArg.Result = false;
                }
            }
            if (this.onOrderTotalMoneyLoadCompeleted != null)
            {
                this.onOrderTotalMoneyLoadCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Mirrors LoadTotalMoney against the refund total endpoint, filling TotalRefundMoney and
        /// raising OnOrderTotalRefundMoneyLoadCompeleted. A zero time value again means that bound
        /// is not sent.
        /// </summary>
        public void LoadTotalRefundMoney(string pid, string storeId, int start_time, int end_time)
        {
            WangOrderTotalRefundMoneyArg wangOrderRecordArg = new WangOrderTotalRefundMoneyArg();
            wangOrderRecordArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    if (start_time != 0)
                    {
                        disParameter.Add("start_time", start_time.ToString());
                    }
                    if (end_time != 0)
                    {
                        disParameter.Add("end_time", end_time.ToString());
                    }
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderTotalRefundMoneyUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangOrderRecordTotalRefundMoneyResponse responseResult = JsonHelper.Deserialize<WangOrderRecordTotalRefundMoneyResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                var totalMoney = responseResult.Sum;
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.TotalRefundMoney = responseResult.Sum;
                            }
                        }
                    }
                }
                catch
                {
                    wangOrderRecordArg.Result = false;
                }
            }
            if (this.onOrderTotalRefundMoneyLoadCompeleted != null)
            {
                this.onOrderTotalRefundMoneyLoadCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Sends a status change for one order. pid, outTradeNo and orderStatus must be non-empty
        /// or no request is made; storeId is not checked. Result is assigned only on success, so
        /// failures, including swallowed exceptions, leave it at the argument's initial value.
        /// </summary>
        public void UpdateOrderRecordStatus(string pid, string storeId, string outTradeNo, string orderStatus)
        {
            WangOrderRecordUpdateArg wangOrderRecordArg = new WangOrderRecordUpdateArg();
            if ((!string.IsNullOrEmpty(pid)) && (!string.IsNullOrEmpty(outTradeNo)) && (!string.IsNullOrEmpty(orderStatus)))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    disParameter.Add("out_trade_no", outTradeNo.ToString());
                    disParameter.Add("order_status", orderStatus);
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderEditUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangOrderRecordUpdateResponse responseResult = JsonHelper.Deserialize<WangOrderRecordUpdateResponse>(resultContent);
                        if (responseResult != null)
                        {
                            // Info is filled from any decoded reply, before the status test, so it
                            // carries the server message on success as well as on failure.
                            wangOrderRecordArg.Info = responseResult.Message;
                            if (responseResult.Status == 10000)
                            {
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.Out_trade_no = responseResult.Out_trade_no;
                                wangOrderRecordArg.Order_status = responseResult.Order_status;
                            }
                        }
                    }
                }
                catch
                {

                }
            }
            if (this.onOrderRecordUpdateCompeleted != null)
            {
                this.onOrderRecordUpdateCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Reloads one order by outTradeNo through the order list endpoint. It decodes Detail but
        /// not Fund_bill_list, so ListFunds stays unset, and it does not copy Total_items. A null
        /// outTradeNo throws inside the try and is reported as Result false.
        /// </summary>
        public void RefreshOrder(string pid, string storeId, string outTradeNo)
        {
            WangOrderRecordArg wangOrderRecordArg = new WangOrderRecordArg();
            wangOrderRecordArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    disParameter.Add("out_trade_no", outTradeNo.ToString());
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderListUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangOrderRecordResponse responseResult = JsonHelper.Deserialize<WangOrderRecordResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                if (responseResult.Lists != null)
                                {
                                    foreach (WangOrderRecord record in responseResult.Lists)
                                    {
                                        List<WangOrderDetail> listOrders = JsonHelper.Deserialize<List<WangOrderDetail>>(record.Detail);
                                        record.ListOrders = listOrders;
                                    }
                                }
                                wangOrderRecordArg.Result = true;
                                wangOrderRecordArg.CurrentPageNum = responseResult.Current_page_no;
                                wangOrderRecordArg.TotalPageNum = responseResult.Total_page_no;
                                wangOrderRecordArg.ListOrderRecord = responseResult.Lists;
                            }
                        }
                    }
                }
                catch
                {
                    wangOrderRecordArg.Result = false;
                }
            }
            if (this.onOrderRefreshCompeleted != null)
            {
                this.onOrderRefreshCompeleted(this, wangOrderRecordArg);
            }
        }

        /// <summary>
        /// Synchronous counterpart of RefreshOrder: it decodes both Detail and Fund_bill_list and
        /// returns the first record of the reply. It returns null when pid is empty, the status is
        /// not 10000, the list is empty or anything throws, so callers must handle null.
        /// </summary>
        public WangOrderRecord GetOrderRecord(string pid, string storeId, string outTradeNo)
        {
            WangOrderRecord item = null;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    disParameter.Add("out_trade_no", outTradeNo.ToString());
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderListUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangOrderRecordResponse responseResult = JsonHelper.Deserialize<WangOrderRecordResponse>(resultContent);
                        if (responseResult != null)
                        {
                            if (responseResult.Status == 10000)
                            {
                                if (responseResult.Lists != null && responseResult.Lists.Count > 0)
                                {
                                    foreach (WangOrderRecord record in responseResult.Lists)
                                    {
                                        List<WangOrderDetail> listOrders = JsonHelper.Deserialize<List<WangOrderDetail>>(record.Detail);
                                        record.ListOrders = listOrders;
                                        List<WangOrderFund> listFunds = JsonHelper.Deserialize<List<WangOrderFund>>(record.Fund_bill_list);
                                        record.ListFunds = listFunds;
                                    }
                                    item = responseResult.Lists[0];
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
            }
            return item;
        }

        /// <summary>
        /// Asks for new orders of a store, with type fixed at "1" and no user_id. Returns the
        /// out_trade_no of each listed order in reply order. Any failure, including an exception,
        /// yields an empty list, never null.
        /// </summary>
        public List<string> GetNewOrder(string storeId)
        {
            List<string> listOutTradeNo = new List<string>();
            try
            {
                Dictionary<string, string> disParameter = new Dictionary<string, string>();
                disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                disParameter.Add("shop_id", storeId);
                disParameter.Add("type", "1");
                //生成签名
                string sign = this.GetParameterSignString(disParameter);
                disParameter.Add("sign", sign);
                string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderNewUrl, disParameter);
                if (!string.IsNullOrEmpty(resultContent))
                {
                    WangNewOrderListResponse responseResult = JsonHelper.Deserialize<WangNewOrderListResponse>(resultContent);
                    // The four conditions are checked in one expression, so a null reply, a status
                    // other than 10000 and an empty list all give the same empty result.
                    if (responseResult != null && responseResult.Status == 10000 && responseResult.List != null && responseResult.List.Count > 0)
                    {
                        foreach (WangNewOrderInfo newOrder in responseResult.List)
                        {
                            listOutTradeNo.Add(newOrder.Out_trade_no);
                        }
                    }
                }
            }
            catch
            {

            }
            return listOutTradeNo;
        }

        /// <summary>
        /// Prints up to three copies of a receipt, in the order shop, customer, kitchen. Nothing
        /// prints unless at least one IsPrint flag is set, and if all three printer names are empty
        /// a different message is returned. The result is Success once every enabled copy has been
        /// passed to PrintUtil.Print without throwing.
        /// </summary>
        public ResultModel<string> PrintVoucher(WangOrderRecord wangOrderRecord)
        {
            ResultModel<string> result = new ResultModel<string>();
            // Failure is the default, so when no print flag is set the method returns Fail with
            // the printer-check message.
            result.Result = ResultCode.Fail;
            result.Message = "打印失败,请检查您的打印机";
            if (this.WangOrderConfig.IsPrintCustomer || this.WangOrderConfig.IsPrintShoper || this.WangOrderConfig.IsPrintKitchener)
            {
                if (string.IsNullOrEmpty(this.WangOrderConfig.ShoperPrintName) && string.IsNullOrEmpty(this.WangOrderConfig.CustomerPrintName) && string.IsNullOrEmpty(this.WangOrderConfig.KitchenerPrintName))
                {
                    result.Message = "打印功能被关闭,请开启动打印功能";
                }
                else
                {
                    try
                    {
                        PrintUtil printUtil = new PrintUtil(252);
                        bool hasPrinted = false;
                        if (this.WangOrderConfig.IsPrintShoper)
                        {
                            // Each copy gets its own content list because the title comes from a
                            // different configured header for each print type.
                            List<ContentProperty> shoperContents = this.CreatePrintScoreSource(wangOrderRecord, PrintTypeEnum.Shop);
                            printUtil.Print(this.WangOrderConfig.ShoperPrintName, shoperContents.ToArray());
                            hasPrinted = true;
                        }
                        if (this.WangOrderConfig.IsPrintCustomer)
                        {
                            // Thread.Sleep blocks the caller for two seconds between copies. It
                            // depends on hasPrinted, which only the shop and kitchen branches set,
                            // so both the customer and kitchen copies wait only when a shop copy
                            // was printed first.
                            if (hasPrinted)
                            {
                                Thread.Sleep(2000);
                            }
                            List<ContentProperty> customerContents = this.CreatePrintScoreSource(wangOrderRecord, PrintTypeEnum.Customer);
                            printUtil.Print(this.WangOrderConfig.CustomerPrintName, customerContents.ToArray());
                        }
                        if (this.WangOrderConfig.IsPrintKitchener)
                        {
                            if (hasPrinted)
                            {
                                Thread.Sleep(2000);
                            }
                            List<ContentProperty> kitchenerContents = this.CreatePrintScoreSource(wangOrderRecord, PrintTypeEnum.Kitchen);
                            printUtil.Print(this.WangOrderConfig.KitchenerPrintName, kitchenerContents.ToArray());
                            hasPrinted = true;
                        }
                        // Success is set only after the last enabled copy, and Message is cleared
                        // on success.
                        result.Result = ResultCode.Success;
                        result.Message = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        // An exception from building or printing any copy stops the remaining
                        // copies. Copies already sent stay printed, and the result is Fail.
                        LogUtil.BehaviorLog("打印失败,请检查您的打印机", ex);
                        result.Result = ResultCode.Fail;
                        result.Message = "打印失败,请检查您的打印机";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a fund channel code to its Chinese display label for the receipt. A code not in the
        /// switch is returned unchanged, so null comes back as null.
        /// </summary>
        public string GetFundChannelString(string fundchannel)
        {
            string channelName = string.Empty;
            switch (fundchannel)
            {
                case "COUPON":
                    channelName = "支付宝红包";
                    break;
                case "ALIPAYACCOUNT":
                    channelName = "支付宝账户";
                    break;
                case "POINT":
                    channelName = "集分宝";
                    break;
                case "DISCOUNT":
                    channelName = "折扣券";
                    break;
                case "PCARD":
                    channelName = "预付卡";
                    break;
                case "MCARD":
                    channelName = "商家储值卡";
                    break;
                case "MDISCOUNT":
                    channelName = "商户优惠券";
                    break;
                case "MCOUPON":
                    channelName = "商户红包";
                    break;
                case "PCREDIT":
                    channelName = "蚂蚁花呗";
                    break;
                default:
                    channelName = fundchannel;
                    break;
            }
            return channelName;
        }

        /// <summary>
        /// Each receipt line gets a new regular-style Font at the given size, in the face named by
        /// the shared print configuration from GlobalCacheService, and a new black SolidBrush.
        /// </summary>
        private ContentProperty CreateContent(ContentTypeEnum contentType, string content, float fontSize)
        {
            return new ContentProperty()
            {
                ContentType = contentType,
                Content = content,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, fontSize, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            };
        }

        /// <summary>
        /// Builds the receipt top to bottom: the title from GetTitle at 12 pt, header fields at 8
        /// pt, a rule line, the item table, another rule, the payment breakdown, totals, print
        /// time, remarks and optional blank lines. An exception anywhere is logged and the lines
        /// built so far are returned, so PrintVoucher may print a truncated receipt instead of
        /// failing.
        /// </summary>
        private List<ContentProperty> CreatePrintScoreSource(WangOrderRecord wangOrderRecord, PrintTypeEnum printTypeEnum)
        {
            List<ContentProperty> listContent = new List<ContentProperty>();
            try
            {
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, this.GetTitle(printTypeEnum), 12f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("门店:  {0}", wangOrderRecord.Shop_name), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("销售人员:  {0}", wangOrderRecord.Market_name), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("桌台:  {0}", wangOrderRecord.Table_num), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("单号：{0}", wangOrderRecord.Out_trade_no), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("下单人：{0}", wangOrderRecord.Buyer_logon_id), 8f));
                // Gmt_create is parsed with int.Parse and converted by UnixTimeUtil. A value that
                // is not an integer throws here and cuts the receipt off at this line.
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("下单时间：{0}", UnixTimeUtil.UnixTimeToDateTime(int.Parse(wangOrderRecord.Gmt_create))), 8f));
                // GetTradeStatusString calls ToUpper on its input, so a null Trade_status throws
                // here and truncates the receipt.
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("交易状态：{0}", this.GetTradeStatusString(wangOrderRecord.Trade_status)), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("状态：{0}", this.GetOrderStatusString(wangOrderRecord.Order_status)), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Line, "-", 8f));
                // The header columns are padded with full-width spaces from AddDataEmptySplit.
                // Each two-character label is 4 UTF-16 bytes, so a width of 8 gives (8 - 4) / 2 =
                // 2 spaces, placed after the name label and before the price and subtotal labels.
                string headerLine = string.Format("{0}{1}{2}{3}",
                    "品名 " + this.AddDataEmptySplit(8, "品名"),
                    "数量",
                    this.AddDataEmptySplit(8, "单价") + "单价",
                    this.AddDataEmptySplit(8, "小计") + "小计");
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, headerLine, 8f));
                if (wangOrderRecord.ListOrders != null)
                {
                    foreach (WangOrderDetail detail in wangOrderRecord.ListOrders)
                    {
                        // The item name goes on its own line, followed by a line of numbers; both
                        // use 8.7 pt rather than the 8 pt of the rest of the receipt.
                        listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("{0}", detail.Subject), 8.7f));
                        string numString = detail.Num.ToString();
                        string priceString = detail.Price.ToString();
                        // The subtotal is computed here as quantity times unit price rather than
                        // taken from the record.
                        string subtotalString = ((decimal)detail.Num * detail.Price).ToString();
                        int moneyWidth = 8;
                        int numWidth = 10;
                        // Columns normally use 10 half-width units for quantity and 8 each for
                        // price and subtotal. A subtotal of 7 or more characters widens both money
                        // columns to an even width and shrinks quantity so the three sum to 28.
                        // For '1234.50', moneyWidth = 7 + 2 + 1 = 10 and numWidth = 28 - 20 = 8.
                        if (subtotalString.Length >= 7)
                        {
                            moneyWidth = subtotalString.Length + 2 + subtotalString.Length % 2;
                            numWidth = 28 - 2 * moneyWidth;
                        }
                        string detailLine = string.Format("{0}{1}{2}",
                            this.AddNumberEmptySplit(numWidth, numString),
                            this.AddNumberEmptySplit(moneyWidth, priceString),
                            this.AddNumberEmptySplit(moneyWidth, subtotalString));
                        listContent.Add(this.CreateContent(ContentTypeEnum.Text, detailLine, 8.7f));
                    }
                }
                listContent.Add(this.CreateContent(ContentTypeEnum.Line, "-", 8f));
                // For each fund entry, the channel label, the amount and '元;' are appended. The
                // discount line is printed only when at least one fund entry produced text.
                string fundString = "";
                if (wangOrderRecord.ListFunds != null)
                {
                    foreach (WangOrderFund fund in wangOrderRecord.ListFunds)
                    {
                        fundString = fundString + this.GetFundChannelString(fund.FundChannel) + fund.Amount + "元;";
                    }
                }
                if (fundString != "")
                {
                    listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("优惠详情：{0}", fundString), 8f));
                }
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("订单金额：{0}", wangOrderRecord.Total_amount), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("实收金额：{0}", wangOrderRecord.Receipt_amount), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), 8f));
                listContent.Add(this.CreateContent(ContentTypeEnum.Text, string.Format("订单备注：{0}", wangOrderRecord.Marks), 8f));
                // When PrintLine is on, PrintLineCount lines holding a single space are added
                // after the remarks; a count of zero or less adds nothing.
                if (this.WangOrderConfig.PrintLine && this.WangOrderConfig.PrintLineCount > 0)
                {
                    for (int i = 0; i < this.WangOrderConfig.PrintLineCount; i++)
                    {
                        listContent.Add(this.CreateContent(ContentTypeEnum.Text, " ", 8f));
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog(string.Empty, ex);
            }
            return listContent;
        }

        /// <summary>
        /// Returns padding only, never the content itself. The padding is (len minus the UTF-16
        /// byte count) / 2 full-width spaces, where each BMP character counts as 2 bytes, plus one
        /// ASCII space for each character that is '.' or matched by IsNum. For '单价' with len 8 that
        /// is 4 bytes, so 2 full-width spaces and no ASCII spaces. Content longer than len gives a
        /// negative count, so no full-width space is added.
        /// </summary>
        private string AddDataEmptySplit(int len = 22, string content = "")
        {
            StringBuilder builder = new StringBuilder();
            byte[] contentBytes = Encoding.Unicode.GetBytes(content);
            int spaceCount = len == contentBytes.Length ? 0 : (len - contentBytes.Length) / 2;
            for (int i = 1; i <= spaceCount; i++)
            {
                builder.Append("\u3000");
            }
            try
            {
                // For '12.5' with len 8, the byte count is already 8, so no full-width space is
                // added, and each of the four characters appends one ASCII space. Whitespace-only
                // content skips this loop.
                if (!string.IsNullOrWhiteSpace(content.Trim()))
                {
                    for (int i = 0; i < content.Length; i++)
                    {
                        if (content[i].ToString() == "." || this.IsNum(content[i].ToString(CultureInfo.InvariantCulture)))
                        {
                            builder.Append(" ");
                        }
                    }
                }
            }
            catch
            {

            }
            return builder.ToString();
        }

        /// <summary>
        /// Right-aligns content within len half-width units, counting one full-width space as two
        /// units. For len 10 and '2', len becomes 5 and 5 - 0 - 1 = 4 full-width spaces are added,
        /// then one ASCII space for the odd character. For '12.5' with len 8 the result is two
        /// full-width spaces followed by the text. Longer content gets no full-width padding.
        /// </summary>
        private string AddNumberEmptySplit(int len = 28, string content = "")
        {
            string spaceString = "";
            len /= 2;
            int halfLength = content.Length / 2;
            int oddLength = content.Length % 2;
            int spaceCount = len - halfLength - oddLength;
            for (int i = 1; i <= spaceCount; i++)
            {
                spaceString += "\u3000";
            }
            if (oddLength != 0 && len > 0)
            {
                spaceString += " ";
            }
            return spaceString + content;
        }

        /// <summary>
        /// Returns true when content contains at least one ASCII letter or digit, or one of , . ; :
        /// ( ) ' ! +, so it matches more than digits. AddDataEmptySplit calls it one character at a
        /// time.
        /// </summary>
        private bool IsNum(string content)
        {
            Regex regex = new Regex("[a-z0-9A-Z\\,\\.\\;\\:\\(\\)\\'\\!\\+]+");
            Match match = regex.Match(content);
            return match.Success;
        }

        /// <summary>
        /// Picks the configured header for the copy being printed; any other PrintTypeEnum value
        /// gives an empty title.
        /// </summary>
        private string GetTitle(PrintTypeEnum printTypeEnum)
        {
            string title = string.Empty;
            switch (printTypeEnum)
            {
                case PrintTypeEnum.Shop:
                    title = this.WangOrderConfig.ShoperHeader;
                    break;
                case PrintTypeEnum.Customer:
                    title = this.WangOrderConfig.CustomerHeader;
                    break;
                case PrintTypeEnum.Kitchen:
                    title = this.WangOrderConfig.KitchenerHeader;
                    break;
            }
            return title;
        }

        /// <summary>
        /// Compares after upper-casing the input and maps the four listed trade states to Chinese
        /// labels. Any other value yields an empty string, and a null input throws.
        /// </summary>
        private string GetTradeStatusString(string trade_status)
        {
            string statusString = string.Empty;
            if (trade_status.ToUpper() == "WAIT_BUYER_PAY")
            {
                statusString = "等待付款";
            }
            else if (trade_status.ToUpper() == "TRADE_CLOSED")
            {
                statusString = "交易关闭";
            }
            else if (trade_status.ToUpper() == "TRADE_SUCCESS")
            {
                statusString = "交易成功";
            }
            else if (trade_status.ToUpper() == "TRADE_FINISHED")
            {
                statusString = "交易结束";
            }
            return statusString;
        }

        /// <summary>
        /// Exact string match on five numeric codes, each mapped to a Chinese label. Any other
        /// code, including null, yields an empty string.
        /// </summary>
        private string GetOrderStatusString(string order_status)
        {
            string statusString = string.Empty;
            if (order_status == "601")
            {
                statusString = "待支付";
            }
            else if (order_status == "603")
            {
                statusString = "待服务";
            }
            else if (order_status == "604")
            {
                statusString = "服务中";
            }
            else if (order_status == "653")
            {
                statusString = "已完成";
            }
            else if (order_status == "675")
            {
                statusString = "订单关闭";
            }
            return statusString;
        }

        /// <summary>
        /// Looks up tables by tableNum, else by tableId, else by page, with 100 rows per page by
        /// default. Info is set from the server message before the status test, so it is filled on
        /// success too. ListDesk and the paging fields are copied only for status 10000.
        /// </summary>
        public void LoadDeskList(string pid, string storeId, string tableNum = "", string tableId = "", int pageNum = 1, int pageMaxCount = 100)
        {
            WangDeskListArg wangDeskListArg = new WangDeskListArg();
            wangDeskListArg.Result = false;
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    if (!string.IsNullOrEmpty(tableNum))
                    {
                        disParameter.Add("table_num", tableNum.ToString());
                    }
                    else if (!string.IsNullOrEmpty(tableId))
                    {
                        disParameter.Add("table_id", tableId.ToString());
                    }
                    else
                    {
                        disParameter.Add("page_no", pageNum.ToString());
                        disParameter.Add("page_size", pageMaxCount.ToString());
                    }
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderTableListUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangDeskListResponse responseResult = JsonHelper.Deserialize<WangDeskListResponse>(resultContent);
                        if (responseResult != null)
                        {
                            wangDeskListArg.Info = responseResult.Message;
                            if (responseResult.Status == 10000)
                            {
                                wangDeskListArg.Result = true;
                                wangDeskListArg.CurrentPageNum = responseResult.Current_page_no;
                                wangDeskListArg.TotalPageNum = responseResult.Total_page_no;
                                wangDeskListArg.ListDesk = responseResult.Lists;
                            }
                        }
                    }
                }
                catch
                {
                    wangDeskListArg.Result = false;
                }
            }
            if (this.onDeskListLoadCompeleted != null)
            {
                this.onDeskListLoadCompeleted(this, wangDeskListArg);
            }
        }

        /// <summary>
        /// Unlike UpdateOrderRecordStatus, this also requires a non-empty storeId. All four inputs
        /// must be present, or the event fires with Result false and no request is sent. On
        /// success, the table number and status returned by the server are copied into the
        /// argument.
        /// </summary>
        public void UpdateDeskStatus(string pid, string storeId, string tableNum, string tableStatus)
        {
            WangDeskUpdateArg wangDeskUpdateArg = new WangDeskUpdateArg();
            wangDeskUpdateArg.Result = false;
            if ((!string.IsNullOrEmpty(pid)) && (!string.IsNullOrEmpty(storeId)) && (!string.IsNullOrEmpty(tableNum)) && (!string.IsNullOrEmpty(tableStatus)))
            {
                try
                {
                    Dictionary<string, string> disParameter = new Dictionary<string, string>();
                    disParameter.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    disParameter.Add("user_id", pid);
                    disParameter.Add("shop_id", storeId);
                    disParameter.Add("table_num", tableNum.ToString());
                    disParameter.Add("table_status", tableStatus);
                    //生成签名
                    string sign = this.GetParameterSignString(disParameter);
                    disParameter.Add("sign", sign);
                    string resultContent = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderTableEditUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        WangDeskUpdateResponse responseResult = JsonHelper.Deserialize<WangDeskUpdateResponse>(resultContent);
                        if (responseResult != null)
                        {
                            wangDeskUpdateArg.Info = responseResult.Message;
                            if (responseResult.Status == 10000)
                            {
                                wangDeskUpdateArg.Result = true;
                                wangDeskUpdateArg.Table_num = responseResult.Table_num;
                                wangDeskUpdateArg.Table_status = responseResult.Table_status;
                            }
                        }
                    }
                }
                catch
                {
                    wangDeskUpdateArg.Result = false;
                }
            }
            if (this.onDeskUpdateCompeleted != null)
            {
                this.onDeskUpdateCompeleted(this, wangDeskUpdateArg);
            }
        }
    }
}
