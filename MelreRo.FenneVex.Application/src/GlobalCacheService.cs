/*
 * Process-wide singleton that loads the terminal's configuration files from a start folder, holds
 * them beside session and runtime cache values, and writes them back. Init must run before the
 * path-dependent members are used. It turns the start folder into a format string, deserializes
 * each XML config, merges printer and quick-consume settings into MemberService's config, reads
 * the check-in JSON, installs a default web proxy when the settings are valid, and loads the
 * unsettled-order record. SaveConfig writes one chosen config back through the same start folder
 * and raises OnValueChange with the enum value it saved. The nested GlobalUtils inspects the
 * CommercialPayList text for enabled aggregate payment options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Common;
using System.Windows.Forms;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// The parameterless Clone builds a separate instance from the startup folder rather than
    /// copying this one.
    /// </summary>
    public class GlobalCacheService : IService,ICloneable
    {
        /// <summary>
        /// 终端版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 签到铃声配置信息
        /// </summary>
        public CheckInConfig CheckInConfigInfo { get; set; }

        /// <summary>
        /// 店铺信息
        /// </summary>
        public ShopConfig ShopConfig { get; set; }

        /// <summary>
        /// 当前操作员session
        /// </summary>
        public UserEntity Session { get; set; }

        /// <summary>
        /// 临时缓存对象
        /// </summary>
        public object TemporaryObject { get; set; }

        /// <summary>
        /// 退出登录时转换在线离线
        /// </summary>
        public bool isLogOutChangeOnline { get; set; }

        /// <summary>
        /// 登录之前的账号名
        /// </summary>
        public string logOutPrewUserName { get; set; }

        /// <summary>
        /// 记录键盘按钮Handle
        /// </summary>
        public Dictionary<string, IntPtr> WindFrmIntPtrs { get; set; }

        /// <summary>
        /// 扫码下单的终端参数：门店取自当前操作员，设备号取自店铺信息
        /// </summary>
        public AppConfig AppConfig
        {
            // A new object is built on every read. Session.SId is dereferenced directly, so
            // Session must not be null; the constructor sets an empty UserEntity. The equipment
            // number falls back to empty when ShopConfig or its DeviceName is null, and the token
            // falls back to empty when ProgramConfig is null.
            get { return new AppConfig { Machine = Session.SId.ToString(), YHXEquipmentNo = ShopConfig == null ? string.Empty : ShopConfig.DeviceName ?? string.Empty, AppToken = ProgramConfig == null ? string.Empty : ProgramConfig.Key }; }
        }

        /// <summary>
        /// 收银机信息：商户、门店取自当前操作员，机号为终端设备号
        /// </summary>
        public PosConfig PosConfig
        {
            // PostNo is read through AppConfig, so it inherits the same null fallbacks, and each
            // access builds both objects afresh.
            get { return new PosConfig { PosName = Environment.MachineName, PostNo = AppConfig.YHXEquipmentNo, BShopId = Session.UId.ToString(), BStoresNo = Session.SId.ToString() }; }
        }

        /// <summary>
        /// 当前操作员工号
        /// </summary>
        public WorkInfo WorkInfo
        {
            // The work number is the session's Id as text, rebuilt on each read.
            get { return new WorkInfo { WorkNo = Session.Id.ToString() }; }
        }

        /// <summary>
        /// 开放接口地址（新接口服务器）
        /// </summary>
        public string OpenApiUrl
        {
            // Delegates to the static ServerUrlConfig, which Init and InitProgrameConfig hand the
            // loaded ProgramConfig to.
            get { return ServerUrlConfig.NewServerUrl; }
        }

        #region 端线广播退款单号

        /// <summary>
        /// 退单退出页退单号
        /// </summary>
        public string CurrentRefundOrderID { get; set; }
        /// <summary>
        /// Companion values to CurrentRefundOrderID, kept as plain settable strings.
        /// </summary>
        public string CurrentRefundOrderType { get; set; }
        public string CurrentRefundService { get; set; }

        #endregion

        /// <summary>
        /// A new GUID string per instance, so an instance made by Clone gets a different value
        /// unless one is assigned.
        /// </summary>
        private string guidValue = Guid.NewGuid().ToString();

        public string GuidValue
        {
            get { return guidValue; }
            set { guidValue = value; }
        }

        /// <summary>
        /// Money amounts are kept as text, starting at two-decimal zero.
        /// </summary>
        private string smartMoneyValue = "0.00";

        public string SmartMoneyValue
        {
            get { return smartMoneyValue; }
            set { smartMoneyValue = value; }
        }

        /// <summary>
        /// Same text form and "0.00" start as SmartMoneyValue.
        /// </summary>
        private string winHandleMoneyValue = "0.00";

        public string WinHandleMoneyValue
        {
            get { return winHandleMoneyValue; }
            set { winHandleMoneyValue = value; }
        }

        /// <summary>
        /// Starts as an empty list so callers can add without a null check; the setter can still
        /// replace it with any list or null.
        /// </summary>
        private List<OrderRefundInfo> notifyRefunds = new List<OrderRefundInfo>();

        public List<OrderRefundInfo> NotifyRefunds
        {
            get { return notifyRefunds; }
            set { notifyRefunds = value; }
        }

        /// <summary>
        /// Stored as object, but GlobalUtils only uses its ToString text split on commas, so that
        /// text form is what the payment checks depend on.
        /// </summary>
        private object commercialPayList;

        /// <summary>
        /// 服务器返回的支付方式列表
        /// </summary>
        public object CommercialPayList
        {
            get { return commercialPayList; }
            set { commercialPayList = value; }
        }

        /// <summary>
        /// Public field with no initializer; it stays null until something assigns it.
        /// </summary>
        public List<GoodsItem> goodsListObj;

        /// <summary>
        /// 全局单例对象
        /// </summary>
        private static GlobalCacheService instance;

        /// <summary>
        /// 异常锁
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// Each relative path starts with a backslash and is appended to the start folder through
        /// the "{0}" in _startPath; for example a start folder of C:\App gives
        /// C:\App\Config\PrintConfig.xml.
        /// </summary>
        private string _printConfigPath = "\\Config\\PrintConfig.xml";
        private string _onlineOrderPrintConfigPath = "\\Config\\OnlineOrderPrintConfig.xml";
        private string _printTempletConfigPath = "\\Config\\PrintTemplet.xml";
        private string _programeConfigPath = "\\Config\\ProgramConfig.xml";
        /// <summary>
        /// Target of a JSON copy of ProgramConfig written by SaveConfig despite the .ini extension;
        /// Init never reads this file.
        /// </summary>
        private string _programeConfigBakPath = "\\Config\\ProgramConfig.ini";
        private string proxyConfigPath = "\\Config\\ProxyConfig.xml";
        private string _navigateConfigPath = "\\Config\\NavigateConfig.xml";
        /// <summary>
        /// Lives under Data rather than Config and is handed to UnSettlementInfo.Load.
        /// </summary>
        private string unSettlementInfoConfigPath = "\\Data\\UnSettlementInfoConfig.xml";
        /// <summary>
        /// Holds JSON text from CheckInConfig, read and written as plain text rather than through
        /// XmlHelper.
        /// </summary>
        private string _checkinConfigPath = "\\Config\\CheckInRingConfig.data";
        private string _simulateConfigPath = "\\Config\\SimulateConfig.xml";
        private string _separatePrintPath = "\\Config\\SeparatePrintConfig.xml";
        /// <summary>
        /// 全局配置实例
        /// </summary>
        public static GlobalCacheService Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each building one.
                if (instance == null)
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            // The private constructor is reached only here and from Clone.
                            instance = new GlobalCacheService();
                        }
                    }
                return instance;
            }
        }

        /// <summary>
        /// 打印机配置
        /// </summary>
        public MelreRo.FenneVex.Domain.Config.PrintConfig PrintConfig;

        /// <summary>
        /// 在线单配置
        /// </summary>
        public MelreRo.FenneVex.Domain.Config.OnlineOrderPrintConfig OnlineOrderPrintConfig;

        /// <summary>
        /// 打印模版
        /// </summary>
        public MelreRo.FenneVex.Domain.Config.PrintTempletConfig PrintTempletConfig;

        /// <summary>
        /// 程序配置
        /// </summary>
        public MelreRo.FenneVex.Domain.Config.ProgramConfig ProgramConfig;

        /// <summary>
        /// 代理设置
        /// </summary>
        public MelreRo.FenneVex.Domain.Config.ProxyConfig ProxyConfig;

        /// <summary>
        /// 导航设置
        /// </summary>
        public MelreRo.FenneVex.Domain.Config.NavigateConfig NavigateConfig;

        /// <summary>
        /// Assigned in Init by UnSettlementInfo.Load, which also records the file path in
        /// UnSettlementInfo's static ConfigPath for later saves.
        /// </summary>
        public MelreRo.FenneVex.Application.UnSettlementInfo UnSettlementInfo;

        /// <summary>
        /// 二维码图片存储位置
        /// </summary>
        public string QrCodeSavePath;

        public string WSDQrCodeSavePath;

        /// <summary>
        /// 截图或照片片存储位置
        /// </summary>
        public string ScreenPicTarget;

        public string ScreenPicTargetTemp;

        /// <summary>
        /// 制卡字符信息文件
        /// </summary>
        public string ZmFileTarget;

        /// <summary>
        /// 程序启动位置
        /// </summary>
        private string _startPath;

        #region 性能优化(百度语音合成文件保存位置)

        /// <summary>
        /// A relative folder that is not combined with _startPath here, so code using it resolves
        /// it itself.
        /// </summary>
        public string BaiduSpeechSoundPath = @"\SpeechSound\";

        #endregion

        /// <summary>
        /// 模拟测试导入配置信息
        /// </summary>
        public List<SimulationConfig> SimulateConfigInfo;

        /// <summary>
        /// 单品打印配置
        /// </summary>
        public SeparateConfig SeparatePrintConfigInfo;

        /// <summary>
        /// Only Session is set here; every config field stays null until Init or InitProgrameConfig
        /// runs.
        /// </summary>
        private GlobalCacheService()
        {
            this.Session = new UserEntity();
        }

        #region 事件 加载修改事件

        /// <summary>
        /// 事件定义
        /// </summary>
        public event EventHandler<GlobalServiceChangeArgs> OnValueChange;

        #endregion

        #region 全局方法

        /// <summary>
        /// 全局访问对象
        /// </summary>
        /// <returns></returns>
        public GlobalCacheService Base()
        {
            // Returns the singleton rather than this, so on an instance made by Clone it returns a
            // different object.
            return GlobalCacheService.Instance;
        }

        /// <summary>
        /// 全局展示页面对象
        /// </summary>
        public GlobalCacheService Original { get; set; }

        /// <summary>
        /// 初始化全局对象
        /// </summary>
        public void Init(string path)
        {
            // Appending "{0}" makes _startPath a format string, so each later
            // string.Format(_startPath, relative) just joins the start folder and the relative
            // path. The start folder must therefore contain no braces, or string.Format rejects
            // it.
            _startPath = path + "{0}";
            #region 初始化对象值
            string _uri = string.Empty;
            #region 程序配置信息
            // The program config is loaded first because ServerUrlConfig is given it straight
            // away.
            this.ProgramConfig = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.ProgramConfig>(string.Format(_startPath, _programeConfigPath));
            //赋值URL
            Domain.Config.ServerUrlConfig.ProgramConfig = this.ProgramConfig;
            #endregion

            #region 打印机配置

            //调整打印机配置
            this.PrintConfig = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.PrintConfig>(string.Format(_startPath, this._printConfigPath));
            // The print-related configs below are each loaded independently, with no null
            // fallback, unlike ProxyConfig further down.
            this.OnlineOrderPrintConfig = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.OnlineOrderPrintConfig>(string.Format(_startPath, this._onlineOrderPrintConfigPath));
            this.PrintTempletConfig = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.PrintTempletConfig>(string.Format(_startPath, this._printTempletConfigPath));
            this.NavigateConfig = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.NavigateConfig>(string.Format(_startPath, this._navigateConfigPath));
            // This file's root is a list of SimulationConfig rather than a single object.
            this.SimulateConfigInfo = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<List<MelreRo.FenneVex.Domain.Config.SimulationConfig>>(string.Format(_startPath, this._simulateConfigPath));
            this.SeparatePrintConfigInfo = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.SeparateConfig>(string.Format(_startPath, this._separatePrintPath));

            // MemberService must be initialized before its MemberConfig is consulted below.
            MemberService.Instance.Init();

            // Printer name and the two voucher flags are copied only when this print config names
            // a printer and the member config's own printer name is empty, so an existing member
            // printer is kept.
            if ((this.PrintConfig != null && !string.IsNullOrEmpty(this.PrintConfig.PrintName))
                && (MemberService.Instance.MemberConfig != null && string.IsNullOrEmpty(MemberService.Instance.MemberConfig.PrintName)))
            {
                MemberService.Instance.MemberConfig.PrintName = this.PrintConfig.PrintName;
                MemberService.Instance.MemberConfig.PrintCustomerVoucher = this.PrintConfig.IsMemberCustomer;
                MemberService.Instance.MemberConfig.PrintBusinessVoucher = this.PrintConfig.IsMemberShoper;
            }

            // Applies the same fill-only-if-empty rule to QuickConsume, taking it from
            // ScreenMemberKey.
            if ((this.ProgramConfig != null && !string.IsNullOrEmpty(this.ProgramConfig.ScreenMemberKey))
                && (MemberService.Instance.MemberConfig != null && string.IsNullOrEmpty(MemberService.Instance.MemberConfig.QuickConsume)))
            {
                MemberService.Instance.MemberConfig.QuickConsume = this.ProgramConfig.ScreenMemberKey;
            }

            // Saved unconditionally, even when neither merge above changed anything.
            MemberService.Instance.SaveConfig();

            #endregion

            #region 窗体局部话柄管理-用于获取打开的窗体句柄
            //记录打开的窗体
            if (this.WindFrmIntPtrs == null)
            {
                // An existing dictionary is kept, so calling Init again does not lose the recorded
                // handles.
                this.WindFrmIntPtrs = new Dictionary<string, IntPtr>();
            }
            #endregion

            #region 签到铃声配置
            string checkinPath = string.Format(_startPath, _checkinConfigPath);
            string jsonCheckIn = string.Empty;
            // A missing file leaves jsonCheckIn empty, which Parse turns into default settings.
            if (System.IO.File.Exists(checkinPath))
            {
                jsonCheckIn = System.IO.File.ReadAllText(checkinPath);
            }
            CheckInConfigInfo = CheckInConfig.Parse(jsonCheckIn);
            var _customRingPath = @"\Config\customring.wav";
            // Always overwritten with the start-folder ring file, so any custom path stored in the
            // JSON is replaced on load.
            CheckInConfigInfo.CustomRingPath = string.Format(_startPath, _customRingPath);
            #endregion

            #region 代理设置配置
            string proxyConfigFullPath = string.Format(_startPath, proxyConfigPath);
            ProxyConfig = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.ProxyConfig>(proxyConfigFullPath);
            if (ProxyConfig == null)
            {
                // A null load becomes an empty ProxyConfig so the property reads below do not hit
                // null.
                ProxyConfig = new MelreRo.FenneVex.Domain.Config.ProxyConfig();
            }
            // 设了代理地址和有效端口（1-65535）时，本进程的请求都经它发出（默认代理）；否则保留默认代理，以便启动后在代理面板改正
            int port;
            // For example a port of "8080" qualifies, while "0", "70000" or "abc" leave the
            // existing default proxy in place.
            if (!string.IsNullOrWhiteSpace(ProxyConfig.ProxyAddress) && int.TryParse(ProxyConfig.ProxyPort, out port) && port >= 1 && port <= 65535)
            {
                // Sets the process-wide WebRequest default; nothing here resets it when a later
                // Init finds no valid proxy.
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(ProxyConfig.ProxyAddress, port);
            }
            #endregion

            #region 未结算单保存路径

            string unSettlementInfoConfigFullPath = string.Format(_startPath, unSettlementInfoConfigPath);
            // Load also records this path in UnSettlementInfo's static ConfigPath, so later lock
            // changes save to the same file.
            this.UnSettlementInfo = MelreRo.FenneVex.Application.UnSettlementInfo.Load(unSettlementInfoConfigFullPath);
            #endregion


            #region 配置所有类型文件的存储位置

            // QrCodeSavePath is a folder, and WSDQrCodeSavePath below is a file inside it.
            QrCodeSavePath = string.Format(_startPath, @"\QrCode");
            WSDQrCodeSavePath = string.Format(_startPath, @"\QrCode\WSD.jpg");
            ScreenPicTarget = string.Format(_startPath, @"\screenPic.bmp");

            ScreenPicTargetTemp = string.Format(_startPath, @"\screenPicTemp.jpg");
            ZmFileTarget = string.Format(_startPath, @"\zm.txt");

            #endregion


            #endregion
        }

        /// <summary>
        /// 单独初始化程序配置读取
        /// </summary>
        /// <param name="path"></param>
        public void InitProgrameConfig(string path)
        {
            // Resets _startPath the same way Init does but loads only the program config; every
            // other field keeps its current value.
            _startPath = path + "{0}";
            this.ProgramConfig = MelreRo.FenneVex.Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.ProgramConfig>(string.Format(_startPath, _programeConfigPath));
            //赋值URL
            Domain.Config.ServerUrlConfig.ProgramConfig = this.ProgramConfig;
        }

        /// <summary>
        /// 保存到config目录并初始化
        /// </summary>
        public void SaveConfig(MelreRo.FenneVex.Domain.Enum.SaveConfigEnum saveConfigEnum = SaveConfigEnum.SaveProgramConfig)
        {
            // Exactly one file is written per call; SaveProgramConfig is the default argument.
            switch (saveConfigEnum)
            {
                case SaveConfigEnum.SaveProgramConfig:
                    // ProgramConfig is written twice: first as UTF-8 JSON to the .ini backup, then
                    // as the XML file that Init reads.
                    System.IO.File.WriteAllText(string.Format(_startPath, _programeConfigBakPath), MelreRo.FenneVex.Common.JsonHelper.Serialize(this.ProgramConfig), System.Text.Encoding.UTF8);
                    MelreRo.FenneVex.Common.XmlHelper.XmlSerializeToFile(this.ProgramConfig, string.Format(_startPath, this._programeConfigPath));
                    break;
                case SaveConfigEnum.SavePrintConfig:
                    MelreRo.FenneVex.Common.XmlHelper.XmlSerializeToFile(this.PrintConfig, string.Format(_startPath, this._printConfigPath));
                    break;
                case SaveConfigEnum.SaveNavigateConfig:
                    MelreRo.FenneVex.Common.XmlHelper.XmlSerializeToFile(this.NavigateConfig, string.Format(_startPath, this._navigateConfigPath));
                    break;
                case SaveConfigEnum.SaveOnlineOrderPrintConfig:
                    MelreRo.FenneVex.Common.XmlHelper.XmlSerializeToFile(this.OnlineOrderPrintConfig, string.Format(_startPath, this._onlineOrderPrintConfigPath));
                    break;
                case SaveConfigEnum.SavePrintTempletConfig:
                    MelreRo.FenneVex.Common.XmlHelper.XmlSerializeToFile(this.PrintTempletConfig, string.Format(_startPath, this._printTempletConfigPath));
                    break;
                case SaveConfigEnum.SaveProxyConfig:
                    MelreRo.FenneVex.Common.XmlHelper.XmlSerializeToFile(this.ProxyConfig, string.Format(_startPath, this.proxyConfigPath));
                    break;
                case SaveConfigEnum.SaveSimulateActionConfig:
                    MelreRo.FenneVex.Common.XmlHelper.XmlSerializeToFile(this.SimulateConfigInfo, string.Format(_startPath, this._simulateConfigPath));
                    break;

                // Enum values with no case here write nothing but still reach the event below.
                case SaveConfigEnum.SaveSeparatePrintConfig:
                    MelreRo.FenneVex.Common.XmlHelper.XmlSerializeToFile(this.SeparatePrintConfigInfo, string.Format(_startPath, this._separatePrintPath));
                    break;
            }

            // Raised after the write, with Type set to the requested enum, and handlers run
            // synchronously on the calling thread.
            if (OnValueChange != null)
            {
                var args = new GlobalServiceChangeArgs();
                args.Type = saveConfigEnum;
                this.OnValueChange(this, args);
            }

        }

        /// <summary>
        /// 同步签到配置
        /// </summary>
        public void SaveCheckInConfig()
        {
            string checkinPath = string.Format(_startPath, _checkinConfigPath);
            string jsonCheckIn = string.Empty;
            // An existing file is deleted first, and a failed delete is ignored so the write is
            // still attempted.
            if (System.IO.File.Exists(checkinPath))
            {
                try
                {
                    System.IO.File.Delete(checkinPath);
                }
                catch { }
            }

            try
            {
                // Any exception, including one from a null CheckInConfigInfo, is caught and
                // ignored, so the caller is not told a save failed.
                System.IO.File.WriteAllText(checkinPath, CheckInConfigInfo.ToString());
            }
            catch { }

        }


        /// <summary>
        /// 简便调用
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Builds a new instance and runs the full Init from the application's startup folder,
            // re-reading every file. In-memory values such as Session and the caches are not
            // copied. Init's side effects still happen: MemberService is initialized and saved,
            // ServerUrlConfig is repointed, and the default proxy may be set.
            GlobalCacheService value = new GlobalCacheService();
            value.Init(System.Windows.Forms.Application.StartupPath);
            return value;
        }

        /// <summary>
        /// 按照类型进行过滤性序列转换
        /// </summary>
        /// <param name="filtrate"></param>
        /// <returns></returns>
        public Object Clone(string filtrate)
        {
            Object value = null;

            // Only "program" is recognized; any other string returns null.
            switch (filtrate)
            {
                case "program":
                    // Uses StartupPath directly instead of _startPath, so it works before Init but
                    // ignores any other folder passed to Init.
                    value = Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.ProgramConfig>(string.Format(System.Windows.Forms.Application.StartupPath + @"{0}", _programeConfigPath));
                    break;

            }

            return value;
        }

        /// <summary>
        /// 按照类型进行过滤性序列转换
        /// </summary>
        /// <param name="filtrate"></param>
        /// <returns></returns>
        public Object Clone(GlobalServiceXmlType filtrate)
        {
            Object value = null;

            switch (filtrate)
            {
                // The same program-config read as the string overload; any other enum value
                // returns null.
                case GlobalServiceXmlType._PROGRAM_CONFIG:
                    value = Common.XmlHelper.XmlDeserializeFromFile<MelreRo.FenneVex.Domain.Config.ProgramConfig>(string.Format(System.Windows.Forms.Application.StartupPath + @"{0}", _programeConfigPath));
                    break;
            }

            return value;
        }

        #endregion

        /// <summary>
        /// 存储通过当前终端派生的硬件变量
        /// </summary>
        public class GlobalUtils
        {
            /// <summary>
            /// 获取是否开了联色聚合（通联、汇利、福友）
            /// </summary>
            /// <returns></returns>
            public static bool GetUniPaySupp()
            {
                // Each counter tracks one provider, and the result is true if any of them is
                // non-zero.
                int lsCount = 0;
                int hlCount = 0;
                int fyCount = 0;
                bool flag = false;
                //如果从服务器获取种值为空，判断无单独聚合支付
                if (GlobalCacheService.Instance.CommercialPayList == null)
                {
                    return flag;
                }

                //如果版本之前剔除联合聚合方式服务器却不给或者返回null则主动判断无联合聚合方式
                string[] aggList = GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');
                // Candidate fragments are picked by a loose substring, then narrowed by the full
                // key inside each loop below.
                var lsAggreg = aggList.Where(w => { return w.Contains("ls"); });//联合  


                var hlaggr = aggList.Where(w => { return w.Contains("heli"); });//通联   
                var fyAggr = aggList.Where(w => { return w.Contains("fuiou"); });  //福友

                lsAggreg.ToList().ForEach(f =>
                {
                    // Example: the fragment "lspay.unpay":1 has the key at index 1. With quotes
                    // stripped it becomes lspay.unpay:1, and the part after the first colon parses
                    // to 1, which counts. A fragment starting with the key at index 0 fails the >
                    // 0 test and is skipped. A matching fragment with no colon, or with a
                    // non-integer after it, throws.
                    if (f.IndexOf("lspay.unpay") > 0)
                    {
                        var objVal = f.Replace("\"", "");
                        if (int.Parse(objVal.Split(':')[1].ToString()) == 1)
                        {
                            lsCount++;
                        }
                    }
                });

                hlaggr.ToList().ForEach(f =>
                {
                    // Same parse-and-count rule as the lspay loop, for the heli key.
                    if (f.IndexOf("heli.unpay") > 0)
                    {
                        var objVal = f.Replace("\"", "");
                        if (int.Parse(objVal.Split(':')[1].ToString()) == 1)
                        {
                            hlCount++;
                        }
                    }
                });

                fyAggr.ToList().ForEach(f =>
                {
                    // Same parse-and-count rule again, for the fuiou key.
                    if (f.IndexOf("fuiou.unpay") > 0)
                    {
                        var objVal = f.Replace("\"", "");
                        if (int.Parse(objVal.Split(':')[1].ToString()) == 1)
                        {
                            fyCount++;
                        }
                    }
                });

                // One enabled entry from any of the three providers is enough.
                if (lsCount >= 1 || hlCount >= 1 || fyCount >= 1)
                {
                    flag = true;
                }

                return flag;
            }

            /// <summary>
            /// 获取是否开了单个的聚合支付（这里只有建行聚合支付）
            /// </summary>
            /// <returns></returns>
            public static bool GetDgPaySupp()
            {
                //如果从服务器获取种值为空，判断无单独聚合支付
                if (GlobalCacheService.Instance.CommercialPayList == null)
                {
                    return false;
                }

                string[] aggList = GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');
                // Only the first fragment containing ccb_dgpay is checked; others are ignored.
                var ccbAggr = aggList.Where(w => { return w.Contains("ccb_dgpay"); });//建行聚合
                var ccbItem = ccbAggr.FirstOrDefault();
                if (ccbItem == null)
                {
                    return false;
                }
                // Takes the trimmed text after the first colon. For example "ccb_dgpay":"0" gives
                // "0" with its quotes kept, so the result is false. "ccb_dgpay":1, or even an
                // unquoted 0, gives something other than a quoted zero and so returns true.
                var fst = ccbItem.Trim().Split(':')[1].Trim();
                return fst != "\"0\"";
            }
        }  
    }

    /// <summary>
    /// Tells OnValueChange handlers which SaveConfigEnum value SaveConfig was called with.
    /// </summary>
    public class GlobalServiceChangeArgs : EventArgs
    {
        private SaveConfigEnum type;

        /// <summary>
        /// 当前值修改状态
        /// </summary>
        public SaveConfigEnum Type
        {
            get { return type; }
            set { type = value; }
        }
    }

}
