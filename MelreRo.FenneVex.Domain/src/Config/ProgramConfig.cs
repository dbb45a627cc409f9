/*
 * Holds the program's startup settings as one mutable object: shortcut strings, window and screen
 * flags, OCR options, server addresses and ports, device port names, sound and printing choices,
 * and the handles and coordinates used when driving another window. It has no methods and no
 * validation. Auto-properties start at null, zero or false. Properties backed by named fields
 * start at those fields' initializer values, so an instance that is never filled from saved data
 * still carries those defaults. Several values that look numeric, such as the timeout, paper width
 * and baud rate, are kept as strings and are not parsed here. DialogResult comes from Windows
 * Forms and the POINT type from Win32Api in the Common namespace.
 */
using MelreRo.FenneVex.Common;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Domain.Config
{
    //系统启动加载
    public class ProgramConfig
    {
        /// <summary>
        /// API的商户会员Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// SecretKey, LfKey and LfSecretKey are plain auto-properties with no initializer, so they
        /// read as null until assigned; code that concatenates or compares them must allow for
        /// that.
        /// </summary>
        public string SecretKey { get; set; }

        public string LfKey { get; set; }

        public string LfSecretKey { get; set; }

        /// <summary>
        /// 用户支付超时时间
        /// （用户支付扫描二维码页面，60秒过后未收到结果，页面提示超时，二维码消失)
        /// </summary>
        public string TimeOut { get; set; }

        /// <summary>
        /// 窗体是否置顶
        /// </summary>
        public bool IsTop { get; set; }

        /// <summary>
        /// 是否启动最小化
        /// </summary>
        public bool IsStartMin { get; set; }

        /// <summary>
        /// 是否显示状态图标
        /// </summary>
        public bool IsShowSuperficialForm { get; set; }

        /// <summary>
        /// 是否启用第二屏显示
        /// </summary>
        public bool IsAnotherScreen { get; set; }

        /// <summary>
        /// 老板键
        /// </summary>
        public string BossKey { get; set; }

        /// <summary>
        /// 老板键-返回管理键
        /// </summary>
        public string ScreenBossKey { get; set; }

        /// <summary>
        /// 会员支付--老板键
        /// </summary>
        public string ScreenMemberKey { get; set; }

        /// <summary>
        /// 打印最近一次的小票
        /// </summary>
        public string PrintLastCashKey { get; set; }

        /// <summary>
        /// 现金结算
        /// </summary>
        public string SettlementKey { get; set; }

        /// <summary>
        /// 收银查询
        /// </summary>
        public string ReceivablesKey { get; set; }

        /// <summary>
        /// 客户端二维码实际尺寸
        /// </summary>
        public string XYWH { get; set; }

        /// <summary>
        /// 客户端二维码实际尺寸，临时保存，用于判断是变大还是变小
        /// </summary>
        public string XYWH_TEMP { get; set; }

        /// <summary>
        /// OCR识别功能开放类型
        /// 1.付钱吧识别
        /// 2.本地识别
        /// </summary>
        public int OcrType { get; set; }

        /// <summary>
        /// OCR识别语言
        /// 1.chs
        /// 2.chs_sim
        /// 3.eng
        /// 4.chs_cht
        /// 5.jap
        /// 6.kor
        /// </summary>
        public string OcrLang { get; set; }

        /// <summary>
        /// Backing field for isOcrMoneyCorrectDecimalPoint; it starts false, so decimal-point
        /// correction of OCR amounts is off unless a loaded setting turns it on.
        /// </summary>
        bool _isOcrMoneyCorrectDecimalPoint = false;

        /// <summary>
        /// 是否修正OCR金额小数点
        /// </summary>
        public bool isOcrMoneyCorrectDecimalPoint
        {
            get
            {
                return this._isOcrMoneyCorrectDecimalPoint;
            }
            set
            {
                this._isOcrMoneyCorrectDecimalPoint = value;
            }
        }

        /// <summary>
        /// Starts at 2. The setter does not check the range, so zero, a negative count or a very
        /// large count is stored exactly as given, and any rounding code that reads it must cope.
        /// </summary>
        int _ocrMoney_DecimalPointLength = 2;

        /// <summary>
        /// OCR金额小数点后保留几位
        /// </summary>
        public int OcrMoney_DecimalPointLength
        {
            get
            {
                return this._ocrMoney_DecimalPointLength;
            }
            set
            {
                this._ocrMoney_DecimalPointLength = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so OCRImageEditOptionStr returns "" for a
        /// fresh instance; the text is stored unparsed.
        /// </summary>
        string _ocrImageEditOption = string.Empty;


        /// <summary>
        /// OCR图像编辑选项，放大缩小平移
        /// </summary>
        public string OCRImageEditOptionStr
        {
            get
            {
                return this._ocrImageEditOption;
            }
            set
            {
                this._ocrImageEditOption = value;
            }
        }

        /// <summary>
        /// 服务端Host
        /// </summary>
        public string ServerUrl { get; set; }

        /// <summary>
        /// 当前服务端Host
        /// </summary>
        public string NewServerUrl { get; set; }

        /// <summary>
        /// 插件下载地址
        /// </summary>
        public string PlugInServerUrl { get; set; }

        /// <summary>
        /// 服务端端口号  
        /// </summary>
        public int ServerPort { get; set; }

        /// <summary>
        /// 插件下载端口号
        /// </summary>
        public int PlugInServerPort { get; set; }

        /// <summary>
        /// 是否开机自动启动
        /// </summary>
        public bool IsAutoStart { get; set; }

        /// <summary>
        /// 账号登录验证状态
        /// </summary>
        public DialogResult Login2 { get; set; }

        /// <summary>
        /// 启用兼容扫码抢空行
        /// </summary>
        public bool useSingleVoucher = false;

        /// <summary>
        /// 启用兼容扫码抢空行
        /// </summary>
        public bool UseSingleVoucher
        {
            // The public field useSingleVoucher and this property read and write the same storage,
            // so assigning either one changes what the other returns.
            get { return useSingleVoucher; }
            set { useSingleVoucher = value; }
        }

        /// <summary>
        /// 启用长按点击充值
        /// </summary>
        bool userLongTouchYes = false;

        /// <summary>
        /// 启用长按点击充值
        /// </summary>
        public bool UserLongTouchYes
        {
            // UserLongTouchYes, AutoIdentifyingPaymentCodes and QuickSingleVoucher all start false
            // through their backing fields.
            get { return userLongTouchYes; }
            set { userLongTouchYes = value; }
        }

        /// <summary>
        /// 启用台卡完成自动识别支付码
        /// </summary>
        bool autoIdentifyingPaymentCodes = false;

        /// <summary>
        /// 启用台卡完成自动识别支付码
        /// </summary>
        public bool AutoIdentifyingPaymentCodes
        {
            get { return autoIdentifyingPaymentCodes; }
            set { autoIdentifyingPaymentCodes = value; }
        }

        /// <summary>
        /// 快速单品出单框体
        /// </summary>
        bool quickSingleVoucher = false;

        /// <summary>
        /// 快速单品出单框体
        /// </summary>
        public bool QuickSingleVoucher
        {
            get { return quickSingleVoucher; }
            set { quickSingleVoucher = value; }
        }

        /// <summary>
        ///  抢单成功之后是否需要屏幕显示支付成功
        /// </summary>
        bool useSettlementNotify = true;

        /// <summary>
        ///  抢单成功之后是否需要屏幕显示支付成功
        /// </summary>
        public int UseSettlementNotifyNew
        {
            get { return useSettlementNotifyNew; }
            set { useSettlementNotifyNew = value; }
        }
        /// <summary>
        /// Starts at -1 and is independent of the bool useSettlementNotify field: setting
        /// UseSettlementNotifyNew leaves UseSettlementNotify unchanged and the reverse, so callers
        /// must pick which one they read.
        /// </summary>
        int useSettlementNotifyNew = -1;

        /// <summary>
        /// 抢单成功之后是否需要屏幕显示支付成功
        /// </summary>
        public bool UseSettlementNotify
        {
            get { return useSettlementNotify; }
            set { useSettlementNotify = value; }
        }

        /// <summary>
        /// 抢单成功之后是否需要收银机播放到账语音
        /// </summary>
        bool useCashSoundEffect = true;

        /// <summary>
        /// 抢单成功之后是否需要收银机播放到账语音
        /// </summary>
        public bool UseCashSoundEffect
        {
            // Reads useCashSoundEffect, which starts true, so the cash sound flag is on for a
            // fresh instance while UseCustomCashSound starts off.
            get { return useCashSoundEffect; }
            set { useCashSoundEffect = value; }
        }





        /// <summary>
        /// 自定义到账语音
        /// </summary>
        bool useCustomCashSound = false;

        /// <summary>
        /// Reads and writes useCustomCashSound, which starts false; CustomCashSoundPath is kept
        /// separately and is not cleared or checked when this flag changes.
        /// </summary>
        public bool UseCustomCashSound
        {
            get { return this.useCustomCashSound; }
            set { this.useCustomCashSound = value; }
        }


        /// <summary>
        /// 语音播报方式
        /// 1.收款 + 金额
        /// 2.收到 + 金额 + 元
        /// 3.收到实收现金 + 金额 + 元
        /// </summary>
        int useCashSoundAndMoney = 1;

        /// <summary>
        /// 语音播报方式
        /// 1.收款 + 金额
        /// 2.收到 + 金额 + 元
        /// 3.收到实收现金 + 金额 + 元
        /// </summary>
        public int UseCashSoundAndMoney
        {
            // Accepts any int without checking it against the listed modes; with the field default
            // of 1, a fresh instance reports mode 1.
            get { return this.useCashSoundAndMoney; }
            set { this.useCashSoundAndMoney = value; }
        }







        string customCashSoundPath = string.Empty;

        /// <summary>
        /// 自定义收款语音 路径
        /// </summary>
        public string CustomCashSoundPath
        {
            get { return this.customCashSoundPath; }
            set { this.customCashSoundPath = value; }
        }

        /// <summary>
        /// With no initializer, this field holds default(DistinguishMode), the enum's zero value,
        /// until DistinguishMode is set.
        /// </summary>
        DistinguishMode distinguishMode;

        /// <summary>
        /// 程序识别模式
        /// </summary>
        public DistinguishMode DistinguishMode
        {
            get { return this.distinguishMode; }
            set { this.distinguishMode = value; }
        }



        /// <summary>
        /// ReceivePortName, ReadPortName and UToUPortName all start as empty strings, so an
        /// unconfigured port reads as "" rather than null.
        /// </summary>
        string receivePortName = string.Empty;

        /// <summary>
        /// 收款机设备代码
        /// </summary>
        public string ReceivePortName
        {
            get { return receivePortName; }
            set { receivePortName = value; }
        }

        string readPortName = string.Empty;

        /// <summary>
        /// 条码枪设备代码
        /// </summary>
        public string ReadPortName
        {
            get { return readPortName; }
            set { readPortName = value; }
        }

        /// <summary>
        /// USB直插节点
        /// </summary>
        string uToUPortName = string.Empty;

        /// <summary>
        /// USB直插节点
        /// </summary>
        public string UToUPortName
        {
            get { return uToUPortName; }
            set { uToUPortName = value; }
        }


        /// <summary>
        /// Starts true while CustomScreenPortName and CustomScreenPortBaudRate start empty, so a
        /// fresh instance reports the custom port as enabled with no port name or baud rate set.
        /// </summary>
        bool useCustomScreenPort = true;

        /// <summary>
        /// 是否使用自定义客显设备端口
        /// </summary>
        public bool UseCustomScreenPort
        {
            get { return useCustomScreenPort; }
            set { useCustomScreenPort = value; }
        }

        string customScreenPortName = string.Empty;

        /// <summary>
        /// 自定义客显设备端口号
        /// </summary>
        public string CustomScreenPortName
        {
            get { return customScreenPortName; }
            set { customScreenPortName = value; }
        }

        /// <summary>
        /// The baud rate is held as a string and is never converted here; an empty or non-numeric
        /// value is stored as is.
        /// </summary>
        string customScreenPortBaudRate = string.Empty;

        /// <summary>
        /// 自定义客显通讯波特率
        /// </summary>
        public string CustomScreenPortBaudRate
        {
            get { return customScreenPortBaudRate; }
            set { customScreenPortBaudRate = value; }
        }

        //盘空气泡进程
        string processName = string.Empty;

        /// <summary>
        /// ProcessName and ProcessDesc start as empty strings and are stored without trimming or
        /// checking.
        /// </summary>
        public string ProcessName
        {
            get { return processName; }
            set { processName = value; }
        }

        //盘空气泡描述
        string processDesc = string.Empty;

        public string ProcessDesc
        {
            get { return processDesc; }
            set { processDesc = value; }
        }

        /// <summary>
        /// Kept as the string "1", not a bool, so comparisons against it are text comparisons;
        /// BankCollectInfo.is_single_process is likewise a string.
        /// </summary>
        string issingleprocess = "1";

        public string IsSingleProcess
        {
            get { return issingleprocess; }
            set { issingleprocess = value; }
        }

        /// <summary>
        /// Starts at 3 as a decimal, so fractional values such as 1.5 can be stored; no lower bound
        /// is enforced.
        /// </summary>
        decimal payCompleteSecond = 3;

        public decimal PayCompleteSecond
        {
            get { return payCompleteSecond; }
            set { payCompleteSecond = value; }
        }


        /// <summary>
        /// isautoupdate reads and writes _autoupdate, declared just below, which starts true; the
        /// field's position in the class does not affect its initializer.
        /// </summary>
        public bool isautoupdate
        {
            get { return _autoupdate; }
            set { _autoupdate = value; }
        }
        bool _autoupdate = true;

        /// <summary>
        /// 启动优惠金额
        /// </summary>
        bool usediscount = false;

        /// <summary>
        /// 启动优惠金额
        /// </summary>
        public bool UseDiscount
        {
            get { return usediscount; }
            set { usediscount = value; }
        }

        /// <summary>
        /// Paper width is text and starts as "58"; the setter accepts any string, including one
        /// that is not a number.
        /// </summary>
        string paperWidth = "58";

        public string PaperWidth
        {
            get { return paperWidth; }
            set { paperWidth = value; }
        }

        /// <summary>
        /// 加载在启动初始化时通过接口信息总是false
        /// </summary>
        bool autoChangePayChannel = true;

        /// <summary>
        /// 启动自动切换支付通道
        /// </summary>
        public bool AutoChangePayChannel
        {
            get { return autoChangePayChannel; }
            set { autoChangePayChannel = false; }
        }

        /// <summary>
        /// Has no initializer, so tempPrints is null on a new instance; callers must assign a list
        /// before adding to it.
        /// </summary>
        public List<string> tempPrints { get; set; }

        //扫描模式设定
        public bool IsScanGoodsNo { get; set; }

        //扫描模式设定
        string _GoodsKey = "Alt + Z";

        //扫描模式设定
        public string GoodsKey
        {
            // GoodsKey starts as the text "Alt + Z"; the string is stored as typed and is not
            // parsed into a key here.
            get { return _GoodsKey; }
            set { _GoodsKey = value; }
        }

        #region 插件支付模式

       /// <summary>
        /// 查找窗口句柄名
       /// </summary>
        public string FormHanleWindowTitle { get; set; }


        /// <summary>
        /// 找零Label
        /// </summary>
        public string FormHanleFindMoneyText { get; set; }



        /// <summary>
        /// 窗口句柄
        /// </summary>
        public int FormHanleWindowHandle { get; set; }

        /// <summary>
        /// 窗体句柄坐标 X，Y
        /// </summary>
        public Win32Api.POINT FormHanleWindowHandle_Point { get; set; }


        /// <summary>
        /// 找零Label坐标
        /// </summary>
        public string FormHanleFindPoint { get; set; }


        /// <summary>
        /// 收款金额Label
        /// </summary>
        public string FormHanleFindTextText { get; set; }


        /// <summary>
        /// 收款金额Label  
        /// </summary>
        public int FormHanleTextHandle { get; set; }


        /// <summary>
        /// 收款金额 坐标
        /// </summary>
        public string FormHanleFindTextPoint { get; set; }


        /// <summary>
        /// 下一步控件
        /// </summary>
        Domain.Enum.PayActionType _payActionType;

        /// <summary>
        /// 下一步控件
        /// </summary>
        public Domain.Enum.PayActionType PayActionType
        {
            // The backing field starts at PayActionType's zero value. PayActionTranslate.Convert
            // turns the names ActionToDefault, ActionToCamera, ActionToQrCode and ActionToCash
            // into these enum values.
            get { return _payActionType; }
            set { _payActionType = value; }
        }

        /// <summary>
        /// 上一步控件
        /// </summary>
        public string FormHanleFindPreControlText { get; set; }


        #endregion

        /// <summary>
        /// 迷你窗口保存的位置
        /// </summary>
        public int MiniFrm_Location_X { get; set; }

        /// <summary>
        /// 迷你窗口保存的位置
        /// </summary>
        public int MiniFrm_Location_Y { get; set; }





        /// <summary>
        /// 预付款结算快捷键
        /// </summary>
        private string _prePaySettlementKey = string.Empty;

        /// <summary>
        /// 预付款结算快捷键
        /// </summary>
        public string PrePaySettlementKey
        {
            // PrePaySettlementKey and PrePayAccountKey start empty, unlike GoodsKey, so no prepay
            // shortcut is set on a fresh instance.
            get { return _prePaySettlementKey; }
            set { _prePaySettlementKey = value; }
        }

        /// <summary>
        /// 预付款记账快捷键
        /// </summary>
        private string _prePayAccountKey = string.Empty;

        /// <summary>
        /// 预付款记账快捷键
        /// </summary>
        public string PrePayAccountKey
        {
            get { return _prePayAccountKey; }
            set { _prePayAccountKey = value; }
        }

        /// <summary>
        /// 快速充值记账并打印交班单
        /// </summary>
        private bool _prePayAccountPrintOrde = false;

        /// <summary>
        /// 快速充值记账并打印交班单
        /// </summary>
        public bool PrePayAccountPrintOrde
        {
            // Both prepay print flags start false and are independent of each other.
            get { return _prePayAccountPrintOrde; }
            set { _prePayAccountPrintOrde = value; }
        }

        /// <summary>
        /// 快速充值结算打印交班单
        /// </summary>
        private bool _prePaySummaryPrintIsOrderPrint = false;

        /// <summary>
        /// 快速充值结算打印交班单
        /// </summary>
        public bool PrePaySummaryPrintIsOrderPrint
        {
            get { return _prePaySummaryPrintIsOrderPrint; }
            set { _prePaySummaryPrintIsOrderPrint = value; }
        }


        /// <summary>
        /// 退款等待时间
        /// </summary>
        public int RefundWaitTime 
        {
            // Reads and writes _refundWaitTime, declared below with a start value of 10; zero and
            // negative values are accepted.
            get { return _refundWaitTime; }
            set { _refundWaitTime = value; }
        }

        private int _refundWaitTime = 10;







        /// <summary>
        /// 接收固定支付二维码付款信息
        /// </summary>
        private bool _receiveFixedQRcodePaymentPushMessge = false;

        /// <summary>
        /// 接收固定支付二维码付款信息
        /// </summary>
        public bool ReceiveFixedQRcodePaymentPushMessge
        {
            // The fixed QR code receive flag and voice flag both start false and are separate
            // switches; setting one does not touch the other.
            get { return _receiveFixedQRcodePaymentPushMessge; }
            set { _receiveFixedQRcodePaymentPushMessge = value; }
        }

        /// <summary>
        /// 固定支付二维码付款信息语音播报
        /// </summary>
        private bool _playFixedQRcodePaymentVoice = false;

        /// <summary>
        /// 固定支付二维码付款信息语音播报
        /// </summary>
        public bool PlayFixedQRcodePaymentVoice
        {
            get { return _playFixedQRcodePaymentVoice; }
            set { _playFixedQRcodePaymentVoice = value; }
        }


        /// <summary>
        /// 固定支付二维码，向用户端推送消息显示推送窗口窗口
        /// </summary>
        public bool FiexdQRCode_IsShowInforFrom { get; set; }
    }
}
