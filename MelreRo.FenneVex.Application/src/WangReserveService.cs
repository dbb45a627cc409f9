/*
 * Talks to a remote booking server for online reservation orders and their packages, and prints
 * order receipts. One lazily created shared instance loads its settings from an XML file under the
 * startup folder and writes them back on save. Each server call builds a form of parameters, signs
 * it with an MD5 digest of the sorted pairs, posts it and deserializes the JSON reply, counting a
 * reply as successful only when its status is 10000. Most calls report back through events, even
 * on failure, rather than by return value. Printing builds a list of text and line entries for
 * each receipt kind and sends it to the printer named in the settings.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 网约单服务
    /// </summary>
    public class WangReserveService : IService
    {
        /// <summary>
        /// 网约单配置
        /// </summary>
        private WangReserveConfig wangOrderConfig;

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// building an instance.
        /// </summary>
        public static WangReserveService Instance
        {
            get
            {
                // Only the first call pays for taking the lock; later calls return the cached
                // instance straight away.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new WangReserveService();
                        }
                    }
                }
                return instance;
            }
        }


        /// <summary>
        /// Code outside the class can read the settings object and change its fields, but it cannot
        /// replace it; only the constructor and ClearConfig swap in a new object.
        /// </summary>
        public WangReserveConfig WangReserveConfig
        {
            get { return wangOrderConfig; }
            private set { wangOrderConfig = value; }
        }

        /// <summary>
        /// 店铺列表返回事件
        /// </summary>
        public event EventHandler<WangCommodityStoreListArg> OnStoreListLoadCompeleted;

        /// <summary>
        /// 配置修改
        /// </summary>
        public event EventHandler OnConfigChanged;

        /// <summary>
        /// 订单列表返回事件
        /// </summary>
        public event EventHandler<WangReserveOrderRecordArg> OnOrderRecordLoadCompeleted;

        /// <summary>
        /// 订单刷新完成事件
        /// </summary>
        public event EventHandler<WangReserveOrderRecordArg> OnOrderRefreshCompeleted;

        /// <summary>
        /// 订单处理事件
        /// </summary>
        public event EventHandler<WangOrderRecordUpdateArg> OnOrderRecordUpdateCompeleted;

        /// <summary>
        /// 套餐列表返回事件
        /// </summary>
        public event EventHandler<WangReservePackageListArg> OnPackageRecordLoadCompeleted;

        /// <summary>
        /// 套餐更新事件事件
        /// </summary>
        public event EventHandler<WangReservePackageUpdateArg> OnPackageRecordUpdateCompeleted;

        /// <summary>
        /// Built on first use of Instance, so the settings file is read when the service is first
        /// touched, not when the program starts.
        /// </summary>
        private static WangReserveService instance = null;
        /// <summary>
        /// Shared lock object for the creation check in Instance.
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// Relative path that is joined to the program's startup folder when the settings are
        /// loaded and saved.
        /// </summary>
        private string wangReserveConfigPath = "Config\\WangReserveConfig.xml";

        /// <summary>
        /// Private, so Instance is the only way to get an object, and the settings file is read
        /// once for the whole program.
        /// </summary>
        private WangReserveService()
        {
            var filepath = Path.Combine(System.Windows.Forms.Application.StartupPath, wangReserveConfigPath);
            WangReserveConfig = XmlHelper.XmlDeserializeFromFile<WangReserveConfig>(filepath);
            // If the file is absent or cannot be read as settings, the helper's null result is
            // replaced by default settings, so WangReserveConfig is not null after construction.
            if (WangReserveConfig == null)
            {
                WangReserveConfig = new WangReserveConfig();
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public void SaveConfig()
        {
            // Writes to the same file that the constructor reads, so saved settings are picked up
            // on the next start.
            var filepath = Path.Combine(System.Windows.Forms.Application.StartupPath, wangReserveConfigPath);
            XmlHelper.XmlSerializeToFile(WangReserveConfig, string.Format(filepath));
            // Listeners hear of the change only after the file has been written.
            if (OnConfigChanged != null)
            {
                OnConfigChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 初始化配置
        /// </summary>
        public void ClearConfig()
        {
            // Swaps in default settings and saves them at once, so the file and the in-memory
            // settings agree and OnConfigChanged fires.
            WangReserveConfig = new WangReserveConfig();
            SaveConfig();
        }

        #region 与服务器同步
        /// <summary>
        /// 获取店铺列表
        /// </summary>
        public void LoadStores(string pid, int pageNum = 1, int pageMaxCount = 99)
        {
            // Result starts false, so an empty pid, a blank reply or a thrown error all reach
            // listeners as a failure.
            WangCommodityStoreListArg arg = new WangCommodityStoreListArg();
            arg.Result = false;
            // With no pid no request is made, but the event below still fires with the failed
            // result.
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> dis = new Dictionary<string, string>();
                    // A fresh random token for each request: a GUID with its dashes removed, which
                    // leaves 32 hex characters.
                    dis.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    dis.Add("user_id", pid);
                    dis.Add("page_no", pageNum.ToString());
                    dis.Add("page_size", pageMaxCount.ToString());
                    // The sign is computed before it is added, so the sign field itself is not
                    // part of the signed text.
                    var sign = GetParameterSignString(dis);
                    dis.Add("sign", sign);
                    var response = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetStoresUrl, dis);
                    if (!string.IsNullOrEmpty(response))
                    {
                        WangCommodityStoreResponseInfo wangOrderStoreResponse = JsonHelper.Deserialize<WangCommodityStoreResponseInfo>(response);
                        if (wangOrderStoreResponse != null)
                        {
                            // Any status other than 10000 keeps Result false and passes on the
                            // server's message; the store list is copied below in both cases.
                            if (wangOrderStoreResponse.Status == 10000)
                            {
                                arg.Result = true;
                            }
                            else
                            {
                                arg.Info = wangOrderStoreResponse.Message;
                            }
                            // Stores are handed on even when the status is not a success, so
                            // listeners should check Result before using them.
                            arg.Stores = wangOrderStoreResponse.Shop_lists;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and shown to listeners only as a false Result, without a
                    // message.
                    LogUtil.ErrorLog(string.Empty, ex);
                    arg.Result = false;
                }
            }

            // Fires on every path, so a listener hears back whether or not a request was sent.
            if (OnStoreListLoadCompeleted != null)
            {
                OnStoreListLoadCompeleted(this, arg);
            }
        }

        /// <summary>
        /// Builds the request signature: each pair becomes "key=value", the pairs are sorted by
        /// character code, joined with "&amp;" and hashed with MD5. Example:
        /// {"page_no":"1","nonce_str":"ab"} gives "nonce_str=ab&amp;page_no=1", and that string is
        /// what gets hashed.
        /// </summary>
        private string GetParameterSignString(Dictionary<string, string> disParameter)
        {
            string sign = string.Empty;
            // A null or empty dictionary yields an empty sign, with no hashing done.
            if (disParameter != null && disParameter.Count > 0)
            {
                // Keys and values are joined before sorting, so the order depends on the whole
                // "key=value" text, which mostly means the key.
                List<string> listParameter = new List<string>();
                foreach (var key in disParameter.Keys)
                {
                    listParameter.Add(key + "=" + disParameter[key]);
                }

                // Compares the two strings character by character and returns the difference of
                // the first pair of character codes that differ.
                listParameter.Sort((string x, string y) =>
                {
                    if (string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
                    {
                        return 1;
                    }
                    else if (string.IsNullOrEmpty(y) && !string.IsNullOrEmpty(x))
                    {
                        return 0;
                    }
                    else
                    {
                        int ret = 0;
                        // Only the shorter length is scanned; if no characters differ within it,
                        // ret stays 0 and the two strings are treated as equal.
                        int len = x.Length > y.Length ? y.Length : x.Length;
                        for (int i = 0; i < len; i++)
                        {
                            ret = x[i] - y[i];
                            if (ret != 0)
                            {
                                break;
                            }
                        }
                        return ret;
                    }

                });

                // Joins the sorted pairs with "&" and puts no separator before the first one.
                string paStr = string.Empty;
                foreach (var str in listParameter)
                {
                    if (string.IsNullOrEmpty(paStr))
                    {
                        paStr = str;
                    }
                    else
                    {
                        paStr = paStr + "&" + str;
                    }
                }

                // The digest of the joined text becomes the sign value sent with the request.
                sign = EncryptUtil.Md5(paStr);
            }

            return sign;
        }

        /// <summary>
        /// 获得订单列表
        /// </summary>
        public void LoadOrderRecords(string pid, string storeId, string outTradeNo = "", string tradeNo = "", int pageNum = 1, int pageMaxCount = 17)
        {
            // Loads one page of orders for a store, or looks up a single order when an order
            // number is given, and always reports the result through OnOrderRecordLoadCompeleted.
            WangReserveOrderRecordArg arg = new WangReserveOrderRecordArg();
            arg.Result = false;

            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> dis = new Dictionary<string, string>();
                    dis.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    dis.Add("user_id", pid);
                    dis.Add("shop_id", storeId);
                    // outTradeNo wins over tradeNo; paging fields are sent only when neither
                    // number is given, so a lookup by number ignores pageNum and pageMaxCount.
                    if (!string.IsNullOrEmpty(outTradeNo))
                    {
                        dis.Add("out_trade_no", outTradeNo.ToString());
                    }
                    else if (!string.IsNullOrEmpty(tradeNo))
                    {
                        dis.Add("trade_no", tradeNo.ToString());
                    }
                    else
                    {
                        dis.Add("page_no", pageNum.ToString());
                        dis.Add("page_size", pageMaxCount.ToString());
                    }

                    string tel = string.Empty;
                    if (!string.IsNullOrEmpty(tel))
                    {
                        dis.Add("tel", tel);
                    }
                    // Every field, tel included when it is present, must be in the dictionary
                    // before signing, or the sign would not match what is posted.
                    var sign = GetParameterSignString(dis);
                    dis.Add("sign", sign);
                    var response = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangReserveOrderListUrl, dis);
                    if (!string.IsNullOrEmpty(response))
                    {
                        var orderRes = JsonHelper.Deserialize<WangReserveOrderRecordResponse>(response);
                        // Unlike the store and package calls, a non-success status here leaves
                        // Info empty, so listeners get no server message.
                        if (orderRes != null && orderRes.Status == 10000)
                        {
                            if (orderRes.Lists != null)
                            {
                                foreach (var item in orderRes.Lists)
                                {
                                    // Each order carries its payment breakdown as a JSON string;
                                    // it is parsed into ListFunds here, which the receipt builder
                                    // reads for the discount line.
                                    var funds = JsonHelper.Deserialize<List<WangOrderFund>>(item.Fund_bill_list);
                                    item.ListFunds = funds;
                                }

                            }
                            arg.Result = true;
                            arg.CurrentPageNum = orderRes.Current_page_no;
                            arg.TotalPageNum = orderRes.Total_page_no;
                            arg.ListOrderRecord = orderRes.Lists;
                            arg.Total_items = orderRes.Total_items;
                        }
                    }

                }
                catch
                {
                    arg.Result = false;
                }
            }

            if (OnOrderRecordLoadCompeleted != null)
            {
                OnOrderRecordLoadCompeleted(this, arg);
            }
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        public void UpdateOrderRecordStatus(string pid, string storeId, string outTradeNo, string orderStatus, string refundPwd = "")
        {
            // Result is not set here, so it keeps the arg class's default until a success sets it
            // to true.
            WangOrderRecordUpdateArg arg = new WangOrderRecordUpdateArg();
            if (!string.IsNullOrEmpty(pid) && !string.IsNullOrEmpty(outTradeNo) && !string.IsNullOrEmpty(orderStatus))
            {
                try
                {
                    Dictionary<string, string> dis = new Dictionary<string, string>();
                    dis.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    dis.Add("user_id", pid);
                    dis.Add("shop_id", storeId);
                    dis.Add("out_trade_no", outTradeNo.ToString());
                    dis.Add("order_status", orderStatus);
                    // The refund password is sent as a lowercase MD5 hex digest, never as plain
                    // text, and it is added before signing so it is covered by the sign.
                    if (!string.IsNullOrEmpty(refundPwd))
                    {
                        refundPwd = EncryptUtil.Md5(refundPwd).ToLower();
                        dis.Add("refund_pwd", refundPwd);
                    }

                    var sign = GetParameterSignString(dis);
                    dis.Add("sign", sign);
                    var response = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangReserveOrderEditUrl, dis);
                    if (!string.IsNullOrEmpty(response))
                    {
                        var orderRes = JsonHelper.Deserialize<WangOrderRecordUpdateResponse>(response);
                        if (orderRes != null)
                        {
                            // The server message is passed on whether or not the status is a
                            // success, so a failed change can show the reason.
                            arg.Info = orderRes.Message;
                            if (orderRes.Status == 10000)
                            {
                                arg.Result = true;
                                arg.Out_trade_no = orderRes.Out_trade_no;
                                arg.Order_status = orderRes.Order_status;
                            }
                        }
                    }

                }
                catch
                {
                }
            }

            // Fires even when the required fields are missing or the request threw, which the
            // empty catch above hides from listeners.
            if (OnOrderRecordUpdateCompeleted != null)
            {
                OnOrderRecordUpdateCompeleted(this, arg);
            }
        }

        /// <summary>
        /// 刷新订单记录
        /// </summary>
        public void RefreshOrder(string pid, string storeId, string outTradeNo)
        {
            // Asks the same order-list endpoint for one order number and reports through
            // OnOrderRefreshCompeleted instead of the load event.
            WangReserveOrderRecordArg arg = new WangReserveOrderRecordArg();
            arg.Result = false;

            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    Dictionary<string, string> dis = new Dictionary<string, string>();
                    dis.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                    dis.Add("user_id", pid);
                    dis.Add("shop_id", storeId);
                    // outTradeNo must not be null; a null value throws here, and the catch turns
                    // that into a false Result.
                    dis.Add("out_trade_no", outTradeNo.ToString());
                    var sign = GetParameterSignString(dis);
                    dis.Add("sign", sign);
                    var response = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangReserveOrderListUrl, dis);
                    if (!string.IsNullOrEmpty(response))
                    {
                        var orderRes = JsonHelper.Deserialize<WangReserveOrderRecordResponse>(response);
                        // Records from this call are passed on as the server sent them; ListFunds
                        // is not filled here, and Total_items is not copied.
                        if (orderRes != null && orderRes.Status == 10000)
                        {
                            arg.Result = true;
                            arg.CurrentPageNum = orderRes.Current_page_no;
                            arg.TotalPageNum = orderRes.Total_page_no;
                            arg.ListOrderRecord = orderRes.Lists;
                        }
                    }
                }
                catch
                {
                    arg.Result = false;
                }
            }

            // Fires after both success and failure so the caller can refresh its view either way.
            if (OnOrderRefreshCompeleted != null)
            {
                OnOrderRefreshCompeleted(this, arg);
            }
        }


        /// <summary>
        /// 获得订单明细
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="storeId"></param>
        /// <param name="outTradeNo"></param>
        /// <returns></returns>
        public WangReserveOrderRecord GetOrderRecord(string pid, string storeId, string outTradeNo)
        {
            // Works like RefreshOrder but returns the first matching record straight to the
            // caller, or null on an empty pid, a failure or an empty list, and raises no event.
            WangReserveOrderRecord record = null;

            if (string.IsNullOrEmpty(pid))
            {
                return record;
            }
            try
            {
                Dictionary<string, string> dis = new Dictionary<string, string>();
                dis.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                dis.Add("user_id", pid);
                dis.Add("shop_id", storeId);
                dis.Add("out_trade_no", outTradeNo.ToString());
                var sign = GetParameterSignString(dis);
                dis.Add("sign", sign);
                var response = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangReserveOrderListUrl, dis);
                if (!string.IsNullOrEmpty(response))
                {
                    var orderRes = JsonHelper.Deserialize<WangReserveOrderRecordResponse>(response);
                    if (orderRes != null && orderRes.Status == 10000)
                    {
                        // When several records come back, only the first is returned.
                        if (orderRes.Lists != null && orderRes.Lists.Count > 0)
                        {
                            record = orderRes.Lists[0];
                        }

                    }
                }
            }
            catch
            {
            }

            return record;
        }


        /// <summary>
        /// 获得新订单
        /// </summary>
        /// <param name="storeId"></param>
        public List<string> GetNewOrder(string storeId)
        {
            // Starts empty and is returned as is on any failure, so callers cannot tell an error
            // apart from having no new orders.
            List<string> lstOrderId = new List<string>();
            try
            {
                Dictionary<string, string> dis = new Dictionary<string, string>();
                dis.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                dis.Add("shop_id", storeId);
                dis.Add("type", "2");
                var sign = GetParameterSignString(dis);
                dis.Add("sign", sign);
                var response = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangOrderNewUrl, dis);
                if (!string.IsNullOrEmpty(response))
                {
                    var orderRes = JsonHelper.Deserialize<WangNewOrderListResponse>(response);
                    // Only order numbers are collected; callers need a call such as GetOrderRecord
                    // to get the details.
                    if (orderRes != null && orderRes.Status == 10000)
                    {
                        if (orderRes.List != null && orderRes.List.Count > 0)
                        {
                            foreach (var item in orderRes.List)
                            {
                                lstOrderId.Add(item.Out_trade_no);
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            return lstOrderId;
        }

        #endregion

        /// <summary>
        /// 打印订单
        /// </summary>
        /// <param name="wangOrderRecord"></param>
        public ResultModel<string> PrintVoucher(WangReserveOrderRecord wangOrderRecord)
        {
            // Starts as a failure with the printer message, so returning early keeps that message
            // unless a later branch replaces it.
            ResultModel<string> resultModel = new ResultModel<string>();
            resultModel.Result = ResultCode.Fail;
            resultModel.Message = "打印失败,请检查您的打印机";
            // With all three receipt kinds turned off, nothing prints and the method returns the
            // preset failure.
            if (WangReserveConfig.IsPrintCustomer || WangReserveConfig.IsPrintShoper || WangReserveConfig.IsPrintKitchener)
            {
                // Only fails here when all three printer names are empty; if just one enabled
                // receipt has no printer name, the call reaches the printer helper with that empty
                // name.
                if ((string.IsNullOrEmpty(WangReserveConfig.ShoperPrintName)
                    && string.IsNullOrEmpty(WangReserveConfig.CustomerPrintName) && string.IsNullOrEmpty(WangReserveConfig.KitchenerPrintName)))
                {
                    resultModel.Message = "打印功能被关闭,请开启动打印功能";
                    return resultModel;
                }
                try
                {
                    PrintUtil _printUtil = new PrintUtil(252);
                    // Marks that a receipt has gone out, so later receipts wait 2 seconds before
                    // printing.
                    bool result = false;
                    //店员 
                    if (WangReserveConfig.IsPrintShoper)
                    {
                        List<ContentProperty> _cpShoper = CreatePrintScoreSource(wangOrderRecord, PrintTypeEnum.Shop);
                        _printUtil.Print(WangReserveConfig.ShoperPrintName, _cpShoper.ToArray());
                        result = true;
                    }
                    //客户
                    if (WangReserveConfig.IsPrintCustomer)
                    {
                        // Only the shop receipt sets the flag before this point, so the customer
                        // receipt waits only when a shop receipt was printed first.
                        if (result)
                        {
                            Thread.Sleep(2000);
                        }
                        List<ContentProperty> _cpCustomer = CreatePrintScoreSource(wangOrderRecord, PrintTypeEnum.Customer);
                        _printUtil.Print(WangReserveConfig.CustomerPrintName, _cpCustomer.ToArray());
                    }
                    // 厨师  
                    if (WangReserveConfig.IsPrintKitchener)
                    {
                        // The customer branch does not set the flag, so this pause also depends
                        // only on the shop receipt.
                        if (result)
                        {
                            Thread.Sleep(2000);
                        }
                        List<ContentProperty> _cpShoper = CreatePrintScoreSource(wangOrderRecord, PrintTypeEnum.Kitchen);
                        _printUtil.Print(WangReserveConfig.KitchenerPrintName, _cpShoper.ToArray());
                        result = true;
                    }
                    // Success means every enabled receipt was handed to the printer helper without
                    // throwing.
                    resultModel.Result = ResultCode.Success;
                    resultModel.Message = string.Empty;
                    return resultModel;
                }
                catch (Exception ex)
                {
                    // Any printer error logs the details and returns the same failure message the
                    // method started with.
                    LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                    resultModel.Result = ResultCode.Fail;
                    resultModel.Message = "打印失败,请检查您的打印机";
                    return resultModel;
                }
            }
            return resultModel;
        }

        /// <summary>
        /// 生成小票格式
        /// </summary>
        /// <param name="wangOrderRecord"></param>
        /// <param name="printTypeEnum"></param>
        /// <returns></returns>
        private List<ContentProperty> CreatePrintScoreSource(WangReserveOrderRecord wangOrderRecord, PrintTypeEnum printTypeEnum)
        {
            // Builds the receipt lines in print order: title, store and order details, a rule, the
            // booking details, a rule, the optional discount line, the amounts, the print time,
            // the remark, then optional blank lines.
            List<ContentProperty> lstPcs = new List<ContentProperty>();
            try
            {
                // The title comes from the header text set for this receipt kind; headers, booking
                // times and amounts use 12-point text and the other lines use 8-point.
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = GetTitle(printTypeEnum),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                //店铺
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("门店:  {0}", wangOrderRecord.Shop_name),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //订单编号
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("单号：{0}", wangOrderRecord.Out_trade_no),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //下单人
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("下单人：{0}", wangOrderRecord.Buyer_logon_id),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //下单时间
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("下单时间：{0}", UnixTimeUtil.UnixTimeToDateTime(int.Parse(wangOrderRecord.Gmt_create))),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //支付状态
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("交易状态：{0}", GetTradeStatusString(wangOrderRecord.Trade_status)),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //订单状态
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("状态：{0}", GetOrderStatusString(wangOrderRecord.Order_status)),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });


                //分割线
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //套餐名称
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("预订套餐：{0}", wangOrderRecord.Product_name),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //套餐类别
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("套餐类别：{0}", wangOrderRecord.Product_type),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //预约时长
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("预约时长：{0}", wangOrderRecord.Duration),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //到店日期
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("预约日期：{0}", wangOrderRecord.Reserve_time),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                //到店时间
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("预约时间：{0}", wangOrderRecord.Period),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //联系人
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("联系人：{0}", wangOrderRecord.Contact),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //联系手机
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("联系手机：{0}", wangOrderRecord.Tel),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //分割线
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                // Builds the discount text from each fund entry's channel label and amount; two
                // entries with amounts 5 and 3 give "<label>5元;<label>3元;".
                string fund = "";
                if (wangOrderRecord.ListFunds != null)
                {
                    foreach (var item in wangOrderRecord.ListFunds)
                    {

                        // Channel labels come from the WangOrderService singleton, so that service
                        // is created here if it does not exist yet.
                        fund = fund + WangOrderService.Instance.GetFundChannelString(item.FundChannel) + item.Amount + "元;";

                    }
                }
                // The discount line is left out when there are no fund entries, which is the case
                // for records whose ListFunds was not filled.
                if (fund != "")
                {
                    lstPcs.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = string.Format("优惠详情：{0}", fund),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                }


                //订单金额
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("订单金额：{0}", wangOrderRecord.Total_amount),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                //实收金额
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("实收金额：{0}", wangOrderRecord.Receipt_amount),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //打印时间
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //订单备注
                lstPcs.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("订单备注：{0}", wangOrderRecord.Marks),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //是否打印分割线
                if (WangReserveConfig.PrintLine && WangReserveConfig.PrintLineCount > 0)
                {
                    // Adds PrintLineCount lines that each hold one space, to feed extra paper at
                    // the end; nothing is added when PrintLine is off or the count is 0 or less.
                    for (int i = 0; i < WangReserveConfig.PrintLineCount; i++)
                    {
                        lstPcs.Add(new ContentProperty
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format(" "),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                }
            }
            catch (Exception ex)
            {
                // On an error the lines built so far are returned, so a bad field such as a
                // non-numeric creation time yields a receipt cut off at that point.
                LogUtil.ErrorLog(string.Empty, ex);
            }
            return lstPcs;
        }

        /// <summary>
        /// 字符串拼接
        /// </summary>
        /// <param name="len"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        private string AddDataEmptySplit(int len = 22, string content = "")
        {
            // Builds a padding string: full-width spaces fill the gap up to len bytes, then one
            // plain space is added for each digit, letter or listed punctuation mark in content.
            StringBuilder _sb = new StringBuilder();
            // UTF-16 uses 2 bytes for each of these characters, so a byte count is twice the
            // character count.
            byte[] _targetBytes = Encoding.Unicode.GetBytes(content);
            // Example: len 22 and content "12.5" give 8 bytes, so (22 - 8) / 2 = 7 full-width
            // spaces; a byte count above len gives a negative number and no padding.
            int _totalLen = _targetBytes.Length == len ? 0 : (len - _targetBytes.Length) / 2;

            for (var i = 1; i <= _totalLen; i++)
            {
                _sb.Append("　");
            }

            try
            {
                // Whitespace-only content gets no plain spaces, only the full-width padding.
                if (!string.IsNullOrWhiteSpace(content.Trim()))
                {
                    for (int i = 0; i < content.Length; i++)
                    {
                        // Continuing the example, all four characters of "12.5" match, so 4 plain
                        // spaces follow the 7 full-width ones.
                        if (content[i].ToString() == "." || IsNum(content[i].ToString()))
                        {
                            _sb.Append(" ");
                        }
                    }
                }
            }
            catch
            {

            }
            return _sb.ToString();
        }

        private bool IsNum(string content)
        {
            // Called with one character at a time, so this tests whether that character is an
            // ASCII letter, a digit or one of , . ; : ( ) ' ! +.
            Regex ref1 = new Regex("[a-z0-9A-Z\\,\\.\\;\\:\\(\\)\\'\\!\\+]+");
            Match mc = ref1.Match(content);
            return mc.Success;
        }

        /// <summary>
        /// Picks the configured header for the receipt kind; an unknown kind gives an empty title.
        /// </summary>
        private string GetTitle(PrintTypeEnum printTypeEnum)
        {
            string title = string.Empty;

            switch (printTypeEnum)
            {
                case PrintTypeEnum.Shop:
                    title = WangReserveConfig.ShoperHeader;
                    break;
                case PrintTypeEnum.Customer:
                    title = WangReserveConfig.CustomerHeader;
                    break;
                case PrintTypeEnum.Kitchen:
                    title = WangReserveConfig.KitchenerHeader;
                    break;
                default:
                    break;
            }
            return title;
        }

        private string GetTradeStatusString(string trade_status)
        {
            string str = string.Empty;

            // Compared in upper case, so the server's case does not matter; an unknown status
            // gives an empty label and a null status throws.
            if (trade_status.ToUpper() == "WAIT_BUYER_PAY")
            {
                str = "等待付款";
            }
            else if (trade_status.ToUpper() == "TRADE_CLOSED")
            {
                str = "交易关闭";
            }
            else if (trade_status.ToUpper() == "TRADE_SUCCESS")
            {
                str = "交易成功";
            }
            else if (trade_status.ToUpper() == "TRADE_FINISHED")
            {
                str = "交易结束";
            }


            return str;
        }

        private string GetOrderStatusString(string order_status)
        {
            string str = string.Empty;

            // Matched exactly as strings; any code not listed here gives an empty label on the
            // receipt.
            if (order_status == "600")
            {
                str = "待使用";
            }
            else if (order_status == "601")
            {
                str = "待支付";
            }
            else if (order_status == "607")
            {
                str = "退款中";
            }
            else if (order_status == "651")
            {
                str = "已使用";
            }
            else if (order_status == "671")
            {
                str = "已过期";
            }
            else if (order_status == "672")
            {
                str = "已退款";
            }
            else if (order_status == "673")
            {
                str = "已取消";
            }

            return str;
        }

        /// <summary>
        /// 获取套餐列表
        /// </summary>
        public void LoadPackageList(string pid, string storeId, int pageNum = 1, int pageMaxCount = 20)
        {
            // Loads one page of packages for a store and reports through
            // OnPackageRecordLoadCompeleted.
            WangReservePackageListArg arg = new WangReservePackageListArg();
            arg.Result = false;
            // Unlike LoadStores, an empty pid returns without raising the event, so listeners hear
            // nothing.
            if (string.IsNullOrEmpty(pid))
            {
                return;
            }
            try
            {
                Dictionary<string, string> dis = new Dictionary<string, string>();
                dis.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                dis.Add("user_id", pid);
                dis.Add("shop_id", storeId);
                dis.Add("page_no", pageNum.ToString());
                dis.Add("page_size", pageMaxCount.ToString());
                var sign = GetParameterSignString(dis);
                dis.Add("sign", sign);
                var response = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangReservePackageListUrl, dis);
                if (!string.IsNullOrEmpty(response))
                {
                    var productRes = JsonHelper.Deserialize<WangReservePackageRecordResponse>(response);
                    if (productRes != null)
                    {
                        arg.Info = productRes.Message;
                        // Info holds the server message in both cases; paging data and the list
                        // are filled only on success.
                        if (productRes.Status == 10000)
                        {
                            arg.Result = true;
                            arg.CurrentPageNum = productRes.Current_page_no;
                            arg.TotalPageNum = productRes.Total_page_no;
                            arg.Total_items = productRes.Total_items;
                            arg.ListPackage = productRes.Lists;
                        }
                    }
                }
            }
            catch
            {
                arg.Result = false;
            }

            if (OnPackageRecordLoadCompeleted != null)
            {
                OnPackageRecordLoadCompeleted(this, arg);
            }
        }

        /// <summary>
        /// 更新产品状态
        /// </summary>
        public void UpdatePackageStatus(string pid, string storeId, string productId, string status)
        {
            WangReservePackageUpdateArg arg = new WangReservePackageUpdateArg();
            arg.Result = false;
            // Each required value is checked in turn, and any empty one ends the call without
            // raising the update event.
            if (string.IsNullOrEmpty(pid))
            {
                return;
            }

            if (string.IsNullOrEmpty(storeId))
            {
                return;
            }

            if (string.IsNullOrEmpty(productId))
            {
                return;
            }

            if (string.IsNullOrEmpty(status))
            {
                return;
            }

            try
            {
                Dictionary<string, string> dis = new Dictionary<string, string>();
                dis.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
                dis.Add("user_id", pid);
                dis.Add("shop_id", storeId);
                dis.Add("product_id", productId.ToString());
                dis.Add("product_status", status);
                // The sign covers the product id and new status, so all fields are in the
                // dictionary before this call.
                var sign = GetParameterSignString(dis);
                dis.Add("sign", sign);
                var response = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.WangReservePackageEditUrl, dis);
                if (!string.IsNullOrEmpty(response))
                {
                    var wanerAccountUpdateResponse = JsonHelper.Deserialize<WangReservePackageUpdateResponse>(response);
                    if (wanerAccountUpdateResponse != null)
                    {
                        arg.Info = wanerAccountUpdateResponse.Message;
                        // On success a fresh package object is built from the reply fields, so
                        // listeners get the server's view of the package after the change.
                        if (wanerAccountUpdateResponse.Status == 10000)
                        {
                            arg.Result = true;
                            arg.Record = new WangReservePackage();
                            arg.Record.User_id = wanerAccountUpdateResponse.User_id;
                            arg.Record.Subject = wanerAccountUpdateResponse.Subject;
                            arg.Record.Shop_id = wanerAccountUpdateResponse.Shop_id;
                            arg.Record.Product_status = wanerAccountUpdateResponse.Product_status;
                            arg.Record.Product_id = wanerAccountUpdateResponse.Product_id;
                            arg.Record.Price = wanerAccountUpdateResponse.Price;
                            arg.Record.Original_price = wanerAccountUpdateResponse.Original_price;
                        }
                    }

                }

            }
            catch
            {
                arg.Result = false;
            }

            // Reached only after the checks above have passed, and it fires for both success and
            // failure.
            if (OnPackageRecordUpdateCompeleted != null)
            {
                OnPackageRecordUpdateCompeleted(this, arg);
            }
        }

    }
}
