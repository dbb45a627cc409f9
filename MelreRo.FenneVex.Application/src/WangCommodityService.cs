/*
 * Talks to a remote voucher service and prints verification slips, holding one shared
 * configuration object that is loaded from an XML file under the application's startup folder and
 * rewritten by SaveConfig. LoadStores, VerifyGoods and LoadVerifyGoodsRecord each build a
 * parameter dictionary, sign it with GetParameterSignString and POST it. Each then deserializes
 * the JSON reply into one of the three response classes at the bottom and hands the outcome to
 * listeners through an event instead of a return value. Callers therefore subscribe before
 * calling, and handlers run synchronously on the calling thread. The PrintVoucher overloads read
 * the printer name and slip flags from the same configuration and lay out lines through
 * CreatePrintScoreSource.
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
using System.Threading;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 旺铺商品券服务类---（单例）
    /// </summary>
    public class WangCommodityService : IService
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static WangCommodityService instance = null;
        /// <summary>
        /// Lock object used only while the instance is being created, so concurrent first calls to
        /// Instance still end up sharing one object.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// 单例模式
        /// </summary>
        public static WangCommodityService Instance
        {
            get
            {
                // The outer null check skips the lock once the instance exists; the inner check
                // stops a thread that waited on the lock from building a second instance after
                // another thread already built one.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            // Running the constructor here reads the configuration file, so the
                            // first access to Instance performs file I/O.
                            instance = new WangCommodityService();
                        }
                    }
                }

                return instance;
            }
        }

        #region 旺铺配置相关变量定义
        /// <summary>
        /// 旺铺配置信息
        /// </summary>
        private WangCommodityConfig wangCommodityConfig;
        /// <summary>
        /// 旺铺配置信息
        /// </summary>
        public WangCommodityConfig WangCommodityConfig
        {
            // Callers get the live object, so edits made through this reference change what
            // PrintVoucher reads at once, but they reach the file only when SaveConfig runs.
            get { return wangCommodityConfig; }
            // Replaced only by the constructor and by ClearConfig.
            private set { wangCommodityConfig = value; }
        }
        /// <summary>
        /// 配置清楚成功事件，供其它窗体公开监听
        /// </summary>
        public event EventHandler OnConfigChanged;
        #endregion

        #region 商品核销相关变量定义
        /// <summary>
        /// 商品核销结果事件，供其它窗体公开监听
        /// </summary>
        public event EventHandler<WangCommodityVerifyGoodArg> OnVerifyGoodsCompeleted;
        /// <summary>
        /// 载入门店信息完成事件，供其它窗体公开监听
        /// </summary>
        public event EventHandler<WangCommodityStoreListArg> OnStoreListLoadCompeleted;
        /// <summary>
        /// 读取商品核销记录结果完成事件，供其它窗体公开监听
        /// </summary>
        public event EventHandler<WangCommodityVerifyGoodRecordArg> OnVerifyGoodsRecordLoadCompeleted;
        #endregion 

        /// <summary>
        /// 旺铺商品券配置信息
        /// </summary>
        string wangCommodityConfigPath = "Config\\WangCommodityConfig.xml";

        /// <summary>
        /// 构造函数
        /// </summary>
        private WangCommodityService()
        {
            // Resolving against the executable's folder gives an absolute path, so the same file
            // is found whatever the process's working directory is.
            string filePath = Path.Combine(System.Windows.Forms.Application.StartupPath, wangCommodityConfigPath);
            WangCommodityConfig = XmlHelper.XmlDeserializeFromFile<WangCommodityConfig>(filePath);
            // When the deserializer returns null, a default configuration takes its place, so
            // later reads such as PrintVoucher's do not need a null test.
            if (WangCommodityConfig == null)
            {
                WangCommodityConfig = new WangCommodityConfig();
            }
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        public void SaveConfig()
        {
            // Writes to the same path the constructor reads, so the saved configuration is the one
            // loaded on the next start.
            string filePath = Path.Combine(System.Windows.Forms.Application.StartupPath, wangCommodityConfigPath);
            XmlHelper.XmlSerializeToFile(WangCommodityConfig, string.Format(filePath));
            // Listeners are told only after the write returns; if serialization throws, the
            // exception leaves this method and the event is not raised.
            if (OnConfigChanged != null)
            {
                this.OnConfigChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 清楚商品券配置信息
        /// </summary>
        public void ClearConfig()
        {
            // The old object is replaced rather than reset, so references obtained earlier through
            // WangCommodityConfig keep the old values; SaveConfig then overwrites the file and
            // raises OnConfigChanged.
            WangCommodityConfig = new WangCommodityConfig();
            SaveConfig();
        }


        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageMaxCount"></param>
        public void LoadStores(string pid, int pageNum = 1, int pageMaxCount = 99)
        {
            // Result starts false, so every path that does not reach a success status (empty pid,
            // empty reply, null model, exception) reports failure while the event below is still
            // raised.
            WangCommodityStoreListArg arg = new WangCommodityStoreListArg() { Result = false };
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    #region 获取md5sign值
                    // The nonce is a fresh GUID with its hyphens removed (32 hex characters), so
                    // two identical calls still produce different signatures.
                    System.Collections.Generic.Dictionary<string, string> disParameter = new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty)},
                        { "user_id", pid},
                        { "page_no",pageNum.ToString()},
                        { "page_size", pageMaxCount.ToString()}
                    };
                    // Example: the keys nonce_str, user_id, page_no and page_size sort by first
                    // letter as n, p, p, u before they are joined and hashed.
                    var md5sign = GetParameterSignString(disParameter);
                    // Added only after hashing, so the sign value never feeds into its own
                    // computation.
                    disParameter.Add("sign", md5sign);
                    #endregion

                    // Posts the dictionary including sign; an exception from the request or from
                    // JSON parsing is caught below and reported as failure.
                    var resultJson = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetStoresUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultJson))
                    {
                        // Only Status, Message and Shop_lists are read from the reply; the model's
                        // paging fields are not passed on to the event.
                        var responseModel = JsonHelper.Deserialize<WangCommodityStoreResponseInfo>(resultJson);
                        if (responseModel != null)
                        {
                            // Only status 10000 counts as success; any other status passes the
                            // server's Message through as Info.
                            if (responseModel.Status == 10000)
                            {
                                arg.Result = true;
                            }
                            else
                            {
                                arg.Info = responseModel.Message;
                            }
                            // Stores is assigned whatever the status, so a listener should check
                            // Result before trusting the list.
                            arg.Stores = responseModel.Shop_lists;
                        }
                    }
                }
                catch 
                {
                    arg.Result = false;
                }
            }
            // Reached on every path, including an empty pid, because the try block above swallows
            // exceptions, so a form waiting on this event is released.
            if (OnStoreListLoadCompeleted != null)
            {
                OnStoreListLoadCompeleted(this, arg);
            }
        }

        /// <summary>
        /// 商品核销
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="storeId"></param>
        /// <param name="ticket_code"></param>
        public void VerifyGoods(string pid, string storeId, string ticket_code)
        {
            // Nothing is set here, so when any of the three inputs is null or empty, no request is
            // sent and listeners receive the argument as constructed.
            WangCommodityVerifyGoodArg arg = new WangCommodityVerifyGoodArg();
            if (!string.IsNullOrEmpty(pid) && !string.IsNullOrEmpty(storeId)  && !string.IsNullOrEmpty(ticket_code))
            {
                #region 获取md5sign值
                // Same signing scheme as LoadStores: the first letters n, s, t, u order the
                // entries as nonce_str, shop_id, ticket_code, user_id before hashing.
                System.Collections.Generic.Dictionary<string, string> disParameter = new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty)},
                        { "shop_id", storeId},
                        { "user_id", pid},
                        { "ticket_code", ticket_code},
                    };
                var md5sign = GetParameterSignString(disParameter);
                disParameter.Add("sign", md5sign);
                #endregion

                // An exception from the request or from deserialization leaves this method before
                // the event below is raised, so callers that wait for the event should also handle
                // exceptions.
                var resultJson = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.VerifyGoodsUrl, disParameter);
                if (!string.IsNullOrEmpty(resultJson))
                {
                    var responseModel = JsonHelper.Deserialize<WangCommodityVerifyGoodResponseInfo>(resultJson);
                    if (responseModel != null)
                    {
                        // The reply's fields are copied into a WangCommodityVerifyGoodRecord, the
                        // type that PrintVoucher takes and that Verify_lists holds, so one record
                        // can go straight to printing.
                        WangCommodityVerifyGoodRecord wangCommodityVerifyGoodRecord = new WangCommodityVerifyGoodRecord();
                        wangCommodityVerifyGoodRecord.Buyer_pay_amount = responseModel.Buyer_pay_amount;
                        wangCommodityVerifyGoodRecord.Current_price = responseModel.Current_price;
                        wangCommodityVerifyGoodRecord.Discount_amount = responseModel.Discount_amount;
                        wangCommodityVerifyGoodRecord.Invoice_amount = responseModel.Invoice_amount;
                        wangCommodityVerifyGoodRecord.Item_id = responseModel.Item_id;
                        wangCommodityVerifyGoodRecord.Item_name = responseModel.Item_name;
                        wangCommodityVerifyGoodRecord.Koubei_subsidy_amount = responseModel.Koubei_subsidy_amount;
                        wangCommodityVerifyGoodRecord.Original_price = responseModel.Original_price;
                        wangCommodityVerifyGoodRecord.Receipt_amount = responseModel.Receipt_amount;
                        wangCommodityVerifyGoodRecord.Request_id = responseModel.Request_id;
                        wangCommodityVerifyGoodRecord.Ticket_code = responseModel.Ticket_code;
                        wangCommodityVerifyGoodRecord.Ticket_trans_id = responseModel.Ticket_trans_id;
                        wangCommodityVerifyGoodRecord.Use_date = responseModel.Use_date;
                        wangCommodityVerifyGoodRecord.Use_shop_id = responseModel.Use_shop_id;
                        wangCommodityVerifyGoodRecord.Use_shop_name = responseModel.Use_shop_name;

                        // The record and Message are attached even when the status is not success,
                        // so a listener can still show the server's text alongside a false Result.
                        arg.VerifyGoodRecord = wangCommodityVerifyGoodRecord;
                        arg.Info = responseModel.Message;

                        // As in the other calls, only status 10000 sets Result true.
                        if (responseModel.Status == 10000)
                        {
                            arg.Result = true;
                        }
                    }
                }
            }
            if (OnVerifyGoodsCompeleted != null)
            {
                // Raised whether or not verification succeeded; listeners tell the outcomes apart
                // by Result.
                OnVerifyGoodsCompeleted(this, arg);
            }
        }

        /// <summary>
        /// 加载商品核销记录
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="storeId"></param>
        /// <param name="ticket_code"></param>
        public void LoadVerifyGoodsRecord(string pid, string storeId, string ticket_code = "", int pageNum = 1, int pageMaxCount = 20)
        {
            // Starts as failure; only a parsed reply with status 10000 turns it true.
            WangCommodityVerifyGoodRecordArg arg = new WangCommodityVerifyGoodRecordArg() { Result = false };
            if (!string.IsNullOrEmpty(pid))
            {
                try
                {
                    #region 获取md5sign值
                    // storeId and ticket_code are not checked, so empty values are still sent and
                    // signed; a null value becomes empty text in the signed string, e.g.
                    // "shop_id=".
                    System.Collections.Generic.Dictionary<string, string> disParameter = new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty)},
                        { "user_id", pid},
                        { "shop_id", storeId},
                        { "ticket_code", ticket_code},
                        { "page_no",pageNum.ToString()},
                        { "page_size", pageMaxCount.ToString()}
                    };
                    // With these six keys, the first letters n, p, p, s, t, u give the order
                    // nonce_str, the two page entries, shop_id, ticket_code, user_id; the two page
                    // entries compare as equal because only first characters are compared.
                    var md5sign = GetParameterSignString(disParameter);
                    disParameter.Add("sign", md5sign);
                    #endregion

                    var resultJson = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetVerifyGoodsRecordUrl, disParameter);
                    if (!string.IsNullOrEmpty(resultJson))
                    {
                        var responseModel = JsonHelper.Deserialize<WangCommodityVerifyGoodRecordResponse>(resultJson);
                        if (responseModel != null)
                        {
                            if (responseModel.Status == 10000)
                            {
                                arg.Result = true;
                            }
                           
                            // Unlike LoadStores, Info and the paging values are filled in
                            // regardless of status.
                            arg.Info = responseModel.Message;
                            // The page numbers come from the reply, not from the pageNum that was
                            // sent.
                            arg.CurrentPageNum = responseModel.Current_page_no;
                            arg.TotalPageNum = responseModel.Total_page_no;
                            arg.VerifyGoodInfos = responseModel.Verify_lists;
                        }
                    }
                }
                catch 
                {
                    arg.Result = false;
                }
            }

            // Raised on every path, including an empty pid, because exceptions are swallowed
            // above.
            if (OnVerifyGoodsRecordLoadCompeleted != null)
            {
                OnVerifyGoodsRecordLoadCompeleted(this, arg);
            }
        }

        #region 私有函数

        /// <summary>
        /// 获取参数的签名字符串
        /// 根据ASC码参数名排序,参数名ASC码从小到大排序后拼接成字符串+md5(32位小写)
        /// 使用key值的首字母的ASCII大小进行排序
        /// 参数拼接的时候，可以不拼接，也可以按照首字母ASCII值大小进行排序拼接key=value&key=value形式
        /// </summary>
        /// <param name="disParameter"></param>
        /// <returns></returns>
        private string GetParameterSignString(Dictionary<string, string> disParameter)
        {
            // A null or empty dictionary returns this empty string without any hashing.
            string md5 = string.Empty;
            if (disParameter != null && disParameter.Count > 0)
            {
                List<string> lstParameter = new List<string>();
                foreach (var item in disParameter.Keys)
                {
                    // Each entry becomes key=value with the raw value; nothing is URL-encoded, so
                    // the hashed text contains the values exactly as passed.
                    lstParameter.Add(item + "=" + disParameter[item]);
                }

                #region 首字母ASCII码排序，小的在前
                // Every entry contains '=', so none is empty and the comparer returns x[0] - y[0];
                // e.g. 'n' (110) minus 'u' (117) is negative, placing nonce_str before user_id,
                // while entries with the same initial compare as equal.
                lstParameter.Sort(delegate(string x, string y)
                {
                    if (string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
                        return 1;
                    if (!string.IsNullOrEmpty(x) && string.IsNullOrEmpty(y))
                        return 0;
                    return x[0] - y[0];
                });
                #endregion

                #region 排序好拼接参数字符串
                // Joins with & and no leading or trailing separator: entries a, b, c become a&b&c.
                string sb = string.Empty;
                foreach (var str in lstParameter)
                {
                    if (string.IsNullOrEmpty(sb))
                    {
                        sb = str;
                    }
                    else
                    {
                        sb = sb + "&" + str;
                    }
                }
                #endregion
                // The hash covers only the joined text; in all three callers, sign is added to the
                // dictionary only after this returns.
                md5 = EncryptUtil.Md5(sb);
            }
            return md5;
        }

        /// <summary>
        /// 打印核销成功小票
        /// </summary>
        /// <param name="wangCommodityVerifyGoodRecord"></param>
        public ResultModel<string> PrintVoucher(WangCommodityVerifyGoodRecord wangCommodityVerifyGoodRecord)
        {
            // Defaults to failure with the printer message, which is what the caller receives when
            // neither IsCustomer nor IsShoper is set, because no printing is attempted then.
            ResultModel<string> resultModel = new ResultModel<string>();
            resultModel.Result = ResultCode.Fail;
            resultModel.Message = "打印失败,请检查您的打印机";
            // Either flag enables printing here; each flag that is set adds one slip.
            if (WangCommodityConfig.IsCustomer || WangCommodityConfig.IsShoper)
            {
                var printName = WangCommodityConfig.PrintName;

                // A printer name equal to the off marker, or an empty one, means printing is
                // switched off; this is checked before any PrintUtil is created.
                if (printName == "关闭打印功能" || string.IsNullOrEmpty(printName))
                {
                    resultModel.Message = "打印功能被关闭,请开启动打印功能";
                }
                else
                {
                    try
                    {
                        PrintUtil printUtil = new PrintUtil(252);
                        var flag = false;
                        // The shop slip goes first and the customer slip second; flag records that
                        // a shop slip was sent, so the pause below runs only between two slips.
                        if(WangCommodityConfig.IsShoper)
                        { 
                              var source = CreatePrintScoreSource(wangCommodityVerifyGoodRecord, PrintTypeEnum.Shop);
                              printUtil.Print(printName, source.ToArray());
                              flag=true;
                        }
                        if (WangCommodityConfig.IsCustomer)
                        {
                            if (flag == true)
                            {
                                // Two-second pause before the customer slip when a shop slip was
                                // just sent; with only IsCustomer set, there is no delay.
                                Thread.Sleep(2000);
                            }
                            var source = CreatePrintScoreSource(wangCommodityVerifyGoodRecord, PrintTypeEnum.Customer);
                            printUtil.Print(printName, source.ToArray());
                        }

                        // Success is set only after every enabled slip was sent; if the customer
                        // slip throws after the shop slip printed, the catch reports failure
                        // although one slip already came out.
                        resultModel.Result = ResultCode.Success;
                        resultModel.Message = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and turned into a failure result instead of
                        // reaching the caller.
                        LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                        resultModel.Result = ResultCode.Fail;
                        resultModel.Message = "打印失败,请检查您的打印机";
                    }
                }
            }
            return resultModel;
        }

        /// <summary>
        /// 打印核销成功小票
        /// </summary>
        /// <param name="wangCommodityVerifyGoodRecord"></param>
        public ResultModel<string> PrintVoucher(WangCommodityVerifyGoodRecord wangCommodityVerifyGoodRecord, PrintTypeEnum printType)
        {
            // Prints exactly one slip, chosen by printType, and reaches the printer-name check
            // even when both slip flags are off.
            ResultModel<string> resultModel = new ResultModel<string>();
            resultModel.Result = ResultCode.Fail;
            resultModel.Message = "打印失败,请检查您的打印机";
            var printName = WangCommodityConfig.PrintName;

            if (printName == "关闭打印功能" || string.IsNullOrEmpty(printName))
            {
                resultModel.Message = "打印功能被关闭,请开启动打印功能";
            }
            else
            {
                try
                {
                    PrintUtil printUtil = new PrintUtil(252);
                    // Each branch checks its own flag and sets a specific message when that slip
                    // is disabled; a printType that is neither Shop nor Customer leaves the
                    // default failure result.
                    if(printType== PrintTypeEnum.Shop)
                    {
                        if (WangCommodityConfig.IsShoper)
                        {
                            var source = CreatePrintScoreSource(wangCommodityVerifyGoodRecord, PrintTypeEnum.Shop);
                            printUtil.Print(printName, source.ToArray());
                            resultModel.Result = ResultCode.Success;
                            resultModel.Message = string.Empty;
                        }
                        else
                        {
                            resultModel.Message = "打印设置未开启商户联打印";
                        }
                    }
                    else if (printType == PrintTypeEnum.Customer)
                    {
                        if (WangCommodityConfig.IsCustomer)
                        {
                            var source = CreatePrintScoreSource(wangCommodityVerifyGoodRecord, PrintTypeEnum.Customer);
                            printUtil.Print(printName, source.ToArray());
                            resultModel.Result = ResultCode.Success;
                            resultModel.Message = string.Empty;
                        }
                        else
                        {
                            resultModel.Message = "打印设置未开启客户联打印";
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                    resultModel.Result = ResultCode.Fail;
                    resultModel.Message = "打印失败,请检查您的打印机";
                }
            }
            return resultModel;
        }

        /// <summary>
        /// 创建输出项信息
        /// </summary>
        /// <param name="wangCommodityVerifyGoodRecord"></param>
        /// <returns></returns>
        private List<ContentProperty> CreatePrintScoreSource(WangCommodityVerifyGoodRecord wangCommodityVerifyGoodRecord, PrintTypeEnum printTypeEnum)
        {
            // Builds the slip top to bottom: the title at 12 pt, then the transaction id label and
            // value on separate lines, item name, fixed status, ticket code, shop, original and
            // current price, verification time and print time, all at 8 pt in black in the font
            // named by the global print configuration.
            List<ContentProperty> source = new List<ContentProperty>();
            try
            {
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = GetTitle(printTypeEnum),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("核销流水号:"),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                // Two leading spaces indent the transaction id under its label on the line above.
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("  {0}", wangCommodityVerifyGoodRecord.Ticket_trans_id),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("券名：{0}", wangCommodityVerifyGoodRecord.Item_name),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("状态：已核销"),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("核销码：{0}", wangCommodityVerifyGoodRecord.Ticket_code),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("门店：{0}", wangCommodityVerifyGoodRecord.Use_shop_name),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                // No currency symbol or fixed number of decimals is applied; the decimal prints in
                // the current culture's default form.
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("原价：{0}",wangCommodityVerifyGoodRecord.Original_price),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("现价：{0}", wangCommodityVerifyGoodRecord.Current_price),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                // Use_date goes through int.Parse first; a null, empty or non-numeric value throws
                // here, the catch below logs it, and the returned list ends after the
                // current-price line, without the two time lines.
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("核销时间：{0}", UnixTimeUtil.UnixTimeToDateTime(int.Parse(wangCommodityVerifyGoodRecord.Use_date))),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });
                // Uses the local clock at layout time in 24-hour form, e.g. a quarter past two in
                // the afternoon prints as 14:15:00.
                source.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(Color.Black)
                });


            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so PrintVoucher receives and prints whatever
                // lines were already added; only exceptions from Print itself reach PrintVoucher's
                // catch.
                LogUtil.ErrorLog(string.Empty, ex);
            }
            return source;
        }

        /// <summary>
        /// 获取小票对应的标题
        /// </summary>
        /// <param name="printTypeEnum"></param>
        /// <returns></returns>
        private static string GetTitle(PrintTypeEnum printTypeEnum)
        {
            // Any printTypeEnum value other than Shop or Customer yields an empty title line.
            var strTitle = string.Empty;
            switch (printTypeEnum)
            {
                case PrintTypeEnum.Shop:
                    strTitle = ("商户联 - 商品券核销");
                    break;
                case PrintTypeEnum.Customer:
                    strTitle = ("客户联 - 商品券核销");
                    break;
            }
            return strTitle;
        }
        #endregion 
    }

    /// <summary>
    /// 获取门店列表请求返回结果
    /// </summary>
    public class WangCommodityStoreResponseInfo
    {
        /// <summary>
        /// 门店列表
        /// </summary>
        private List<WangCommodityStore> shop_lists;
        /// <summary>
        /// 门店列表
        /// </summary>
        public List<WangCommodityStore> Shop_lists
        {
            // LoadStores passes this list to the event argument as it is, whatever the status.
            get { return shop_lists; }
            set { shop_lists = value; }
        }
        /// <summary>
        /// 门店总数
        /// </summary>
        private int total_items;
        /// <summary>
        /// 门店总数
        /// </summary>
        public int Total_items
        {
            get { return total_items; }
            set { total_items = value; }
        }

        /// <summary>
        /// 每页条数
        /// </summary>
        private int page_size;
        /// <summary>
        /// 每页条数
        /// </summary>
        public int Page_size
        {
            get { return page_size; }
            set { page_size = value; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        private int total_page_no;
        /// <summary>
        /// 总页数
        /// </summary>
        public int Total_page_no
        {
            get { return total_page_no; }
            set { total_page_no = value; }
        }

        /// <summary>
        /// 当前页码数
        /// </summary>
        private int current_page_no;
        /// <summary>
        /// 当前页码数
        /// </summary>
        public int Current_page_no
        {
            get { return current_page_no; }
            set { current_page_no = value; }
        }

        /// <summary>
        /// 网点接口返回结果描述信息
        /// </summary>
        private string message = string.Empty;
        /// <summary>
        /// 网点接口返回结果描述信息
        /// </summary>
        public string Message
        {
            // LoadStores forwards this text as Info only when Status is not 10000.
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 网点接口返回结果状态代码
        /// </summary>
        private int status;
        /// <summary>
        /// 网点接口返回结果状态代码
        /// </summary>
        public int Status
        {
            // LoadStores treats only 10000 as success.
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 网点接口返回结果MD5签名字符串
        /// </summary>
        private string sign = string.Empty;
        /// <summary>
        /// 网点接口返回结果MD5签名字符串
        /// </summary>
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
    }

    /// <summary>
    /// 商品核销请求返回结果
    /// request_id:string
    /// ticket_code:string
    /// item_id:string
    /// item_name:string
    /// original_price: decimal                  原价，单位：元
    /// current_price: decimal                   现价，单位：元
    /// use_shop_name: string                    核销门店名称
    /// ticket_trans_id: string                  核销流水号
    /// buyer_pay_amount: decimal                用户优惠后实际支付，单位：元，大于等于 0
    /// receipt_amount: decimal                  实际收取，单位：元，大于等于 0
    /// discount_amount: decimal                 优惠金额，单位：元，大于等于 0
    /// koubei_subsidy_amount: decimal           口碑营销费用（作为口碑返券收取），单位：元，大于等于 0
    /// invoice_amount: decimal                  可开发票金额，单位：元，大于等于 0
    /// use_date: string                         核销时间，Unix 时间戳，单位秒
    /// use_shop_id: string                      核销门店ID
    /// </summary>
    public class WangCommodityVerifyGoodResponseInfo
    {
        /// <summary>
        /// 请求ID
        /// </summary>
        private string request_id = string.Empty;
        /// <summary>
        /// 请求ID
        /// </summary>
        public string Request_id
        {
            // VerifyGoods copies this and every other data field of this class into a
            // WangCommodityVerifyGoodRecord; Message and Status go to the event argument instead.
            get { return request_id; }
            set { request_id = value; }
        }

        /// <summary>
        /// 核销码
        /// </summary>
        private string ticket_code = string.Empty;
        /// <summary>
        /// 核销码
        /// </summary>
        public string Ticket_code
        {
            get { return ticket_code; }
            set { ticket_code = value; }
        }

        /// <summary>
        /// 口碑商品ID
        /// </summary>
        private string item_id = string.Empty;
        /// <summary>
        /// 口碑商品ID
        /// </summary>
        public string Item_id
        {
            get { return item_id; }
            set { item_id = value; }
        }

        /// <summary>
        /// 商品券名
        /// </summary>
        private string item_name = string.Empty;
        /// <summary>
        /// 商品券名
        /// </summary>
        public string Item_name
        {
            // Printed on the slip after the voucher-name label.
            get { return item_name; }
            set { item_name = value; }
        }

        /// <summary>
        /// 核销门店名称
        /// </summary>
        private string use_shop_name = string.Empty;
        /// <summary>
        /// 核销门店名称
        /// </summary>
        public string Use_shop_name
        {
            get { return use_shop_name; }
            set { use_shop_name = value; }
        }

        /// <summary>
        /// 核销流水号
        /// </summary>
        private string ticket_trans_id = string.Empty;
        /// <summary>
        /// 核销流水号
        /// </summary>
        public string Ticket_trans_id
        {
            // Printed on its own indented line below the transaction-number label.
            get { return ticket_trans_id; }
            set { ticket_trans_id = value; }
        }

        /// <summary>
        /// 核销门店Id
        /// </summary>
        private string use_shop_id = string.Empty;
        /// <summary>
        /// 核销门店Id
        /// </summary>
        public string Use_shop_id
        {
            get { return use_shop_id; }
            set { use_shop_id = value; }
        }

        /// <summary>
        /// 原价
        /// </summary>
        private decimal original_price;
        /// <summary>
        /// 原价
        /// </summary>
        public decimal Original_price
        {
            // Original_price and Current_price are the only amounts that appear on printed slips;
            // the other five amounts travel in the record only.
            get { return original_price; }
            set { original_price = value; }
        }

        /// <summary>
        /// 现价
        /// </summary>
        private decimal current_price;
        /// <summary>
        /// 现价
        /// </summary>
        public decimal Current_price
        {
            get { return current_price; }
            set { current_price = value; }
        }

        /// <summary>
        /// 核销时间
        /// </summary>
        private string use_date = string.Empty;
        /// <summary>
        /// 核销时间
        /// </summary>
        public string Use_date
        {
            // Kept as text; CreatePrintScoreSource converts it with int.Parse, so it must hold
            // whole seconds that fit in an int.
            get { return use_date; }
            set { use_date = value; }
        }

        /// <summary>
        /// 用户优惠后实际支付，单位：元，大于等于 0
        /// </summary>
        private decimal buyer_pay_amount;
        /// <summary>
        /// 用户优惠后实际支付，单位：元，大于等于 0
        /// </summary>
        public decimal Buyer_pay_amount
        {
            get { return buyer_pay_amount; }
            set { buyer_pay_amount = value; }
        }



        /// <summary>
        /// 实际收取，单位：元，大于等于 0
        /// </summary>
        private decimal receipt_amount;
        /// <summary>
        /// 实际收取，单位：元，大于等于 0
        /// </summary>
        public decimal Receipt_amount
        {
            get { return receipt_amount; }
            set { receipt_amount = value; }
        }

        /// <summary>
        /// 优惠金额，单位：元，大于等于 0
        /// </summary>
        private decimal discount_amount;
        /// <summary>
        /// 优惠金额，单位：元，大于等于 0
        /// </summary>
        public decimal Discount_amount
        {
            get { return discount_amount; }
            set { discount_amount = value; }
        }

        /// <summary>
        /// 口碑营销费用（作为口碑返券收取），单位：元，大于等于 0
        /// </summary>
        private decimal koubei_subsidy_amount;
        /// <summary>
        /// 口碑营销费用（作为口碑返券收取），单位：元，大于等于 0
        /// </summary>
        public decimal Koubei_subsidy_amount
        {
            get { return koubei_subsidy_amount; }
            set { koubei_subsidy_amount = value; }
        }

        /// <summary>
        /// 可开发票金额，单位：元，大于等于 0
        /// </summary>
        private decimal invoice_amount;
        /// <summary>
        /// 可开发票金额，单位：元，大于等于 0
        /// </summary>
        public decimal Invoice_amount
        {
            get { return invoice_amount; }
            set { invoice_amount = value; }
        }

        /// <summary>
        /// 网点接口返回结果描述信息
        /// </summary>
        private string message = string.Empty;
        /// <summary>
        /// 网点接口返回结果描述信息
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 网点接口返回结果状态代码
        /// </summary>
        private int status;
        /// <summary>
        /// 网点接口返回结果状态代码
        /// </summary>
        public int Status
        {
            // VerifyGoods sets Result true only when this equals 10000.
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 网点接口返回结果MD5签名字符串
        /// </summary>
        private string sign = string.Empty;
        /// <summary>
        /// 网点接口返回结果MD5签名字符串
        /// </summary>
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
    }

    /// <summary>
    /// 获取核销记录请求返回结果
    /// </summary>
    public class WangCommodityVerifyGoodRecordResponse
    {
        /// <summary>
        /// 核销记录总数
        /// </summary>
        private int total_items;
        /// <summary>
        /// 核销记录总数
        /// </summary>
        public int Total_items
        {
            get { return total_items; }
            set { total_items = value; }
        }

        /// <summary>
        /// 每页条数
        /// </summary>
        private int page_size;
        /// <summary>
        /// 每页条数
        /// </summary>
        public int Page_size
        {
            get { return page_size; }
            set { page_size = value; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        private int total_page_no;
        /// <summary>
        /// 总页数
        /// </summary>
        public int Total_page_no
        {
            get { return total_page_no; }
            set { total_page_no = value; }
        }

        /// <summary>
        /// 当前页码数
        /// </summary>
        private int current_page_no;
        /// <summary>
        /// 当前页码数
        /// </summary>
        public int Current_page_no
        {
            // Forwarded as CurrentPageNum; LoadVerifyGoodsRecord does not compare it with the page
            // it asked for.
            get { return current_page_no; }
            set { current_page_no = value; }
        }

        /// <summary>
        /// 网点接口返回结果描述信息
        /// </summary>
        private string message = string.Empty;
        /// <summary>
        /// 网点接口返回结果描述信息
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 网点接口返回结果状态代码
        /// </summary>
        private int status;
        /// <summary>
        /// 网点接口返回结果状态代码
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 网点接口返回结果MD5签名字符串
        /// </summary>
        private string sign = string.Empty;
        /// <summary>
        /// 网点接口返回结果MD5签名字符串
        /// </summary>
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// 核销记录
        /// </summary>
        private List<WangCommodityVerifyGoodRecord> verify_lists;
        /// <summary>
        /// 核销记录
        /// </summary>
        public List<WangCommodityVerifyGoodRecord> Verify_lists
        {
            // Handed to the event as VerifyGoodInfos; its entries are the record type PrintVoucher
            // accepts, so a history row can be passed to the print methods.
            get { return verify_lists; }
            set { verify_lists = value; }
        }
    }
}
