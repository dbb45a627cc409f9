using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    /// Same fields and defaults as WangOrderConfig, kept as a separate class. A change to one class
    /// is not copied to the other.
    /// </summary>
    public class WangReserveConfig
    {
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        string aliPID = string.Empty;

        /// <summary>
        /// 单品所属户主支付宝账号 PID
        /// </summary>
        public string AliPID
        {
            get { return aliPID; }
            set { aliPID = value; }
        }
        /// <summary>
        /// Has no initializer and stays null until assigned.
        /// </summary>
        WangCommodityStore store;
        /// <summary>
        /// 当前登录账户信息配置
        /// </summary>
        public WangCommodityStore Store
        {
            get { return store; }
            set { store = value; }
        }

        /// <summary>
        /// 自动监控订单
        /// </summary>
		bool autoMonitorOrder = true;

        /// <summary>
        /// 自动监控订单
        /// </summary>
        public bool AutoMonitorOrder
        {
            get { return autoMonitorOrder; }
            set { autoMonitorOrder = value; }
        }

        /// <summary>
        /// 有新单时提醒
        /// </summary>
		bool newOrderNotify = true;

        /// <summary>
        /// 有新单时提醒
        /// </summary>
        public bool NewOrderNotify
        {
            get { return newOrderNotify; }
            set { newOrderNotify = value; }
        }

        /// <summary>
        /// 新单自动打印
        /// </summary>
        bool autoPrintNew = true;

        /// <summary>
        /// 新单自动打印
        /// </summary>
        public bool AutoPrintNew
        {
            get { return autoPrintNew; }
            set { autoPrintNew = value; }
        }

        /// <summary>
        /// 支付后自动打印
        /// </summary>
		bool autoPrintPay = true;

        /// <summary>
        /// 支付后自动打印
        /// </summary>
        public bool AutoPrintPay
        {
            get { return autoPrintPay; }
            set { autoPrintPay = value; }
        }

        /// <summary>
        /// 打印区别线
        /// </summary>
        bool printLine = true;

        /// <summary>
        /// 打印区别线
        /// </summary>
        public bool PrintLine
        {
            get { return printLine; }
            set { printLine = value; }
        }

        /// <summary>
        /// 区别线长度
        /// </summary>
        int printLineCount = 4;

        /// <summary>
        /// 区别线长度
        /// </summary>
        public int PrintLineCount
        {
            get { return printLineCount; }
            set { printLineCount = value; }
        }

        /// <summary>
        /// 打印客户联
        /// </summary>
        bool isPrintCustomer = false;

        /// <summary>
        /// 打印客户联
        /// </summary>
        public bool IsPrintCustomer
        {
            get { return isPrintCustomer; }
            set { isPrintCustomer = value; }
        }

        /// <summary>
        /// 客户联标题
        /// </summary>
        string customerHeader = "客户联";

        /// <summary>
        /// 客户联标题
        /// </summary>
        public string CustomerHeader
        {
            get { return customerHeader; }
            set { customerHeader = value; }
        }

        /// <summary>
        /// 客户联打印机名称
        /// </summary>
        string customerPrintName = string.Empty;

        /// <summary>
        /// 客户联打印机名称
        /// </summary>
        public string CustomerPrintName
        {
            get { return customerPrintName; }
            set { customerPrintName = value; }
        }

        /// <summary>
        /// 打印商户联
        /// </summary>
        bool isPrintShoper = false;

        /// <summary>
        /// 打印商户联
        /// </summary>
        public bool IsPrintShoper
        {
            get { return isPrintShoper; }
            set { isPrintShoper = value; }
        }

        /// <summary>
        /// 商户联标题
        /// </summary>
        string shoperHeader = "商户联";

        /// <summary>
        /// 商户联标题
        /// </summary>
        public string ShoperHeader
        {
            get { return shoperHeader; }
            set { shoperHeader = value; }
        }

        /// <summary>
        /// 商户联打印机名称
        /// </summary>
        string shoperPrintName = string.Empty;

        /// <summary>
        /// 商户联打印机名称
        /// </summary>
        public string ShoperPrintName
        {
            get { return shoperPrintName; }
            set { shoperPrintName = value; }
        }

        /// <summary>
        /// 打印厨房联
        /// </summary>
        bool isPrintKitchener = false;

        /// <summary>
        /// 打印厨房联
        /// </summary>
        public bool IsPrintKitchener
        {
            get { return isPrintKitchener; }
            set { isPrintKitchener = value; }
        }

        /// <summary>
        /// 厨房联标题
        /// </summary>
        string kitchenerHeader = "厨房联";

        /// <summary>
        /// 厨房联标题
        /// </summary>
        public string KitchenerHeader
        {
            get { return kitchenerHeader; }
            set { kitchenerHeader = value; }
        }

        /// <summary>
        /// 厨房联打印机名称
        /// </summary>
        string kitchenerPrintName = string.Empty;

        /// <summary>
        /// 厨房联打印机名称
        /// </summary>
        public string KitchenerPrintName
        {
            get { return kitchenerPrintName; }
            set { kitchenerPrintName = value; }
        }
    }
}
