/*
 * Holds print and alert settings for online orders, grouped by order category: food, a region
 * marked as supermarket orders that uses Hotel-named members, and e-commerce/new retail. For each
 * category, flags turn the customer, merchant and extra copies on or off. Each copy has its own
 * label text and a printer name. The fields with initializers give the copy flags true and the
 * labels their texts. Auto-properties without initializers start false, 0 or null. The constructor
 * also sets several flags to true after the fields are initialized.
 */
namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    /// 在线订单的打印配置
    /// </summary>
    public class OnlineOrderPrintConfig
    {
        /// <summary>
        /// Both auto-print start times default to 0. The class does not define their unit.
        /// </summary>
        private int autoPrintSuccessOrderStartTime = 0;
        private int autoPrintNewOrderStartTime = 0;

        /// <summary>
        /// Copy flags backed by fields start true. IsKitchener, IsHotel and IsMallerShop are
        /// auto-properties and start false, although their label fields have texts.
        /// </summary>
        private bool isCustomer = true;
        private string customerContent="顾客联";
        private string kitchenerContent = "厨房联";
        private bool isShoper = true;
        private string shoperContent = "商户联";

        private bool isCustomerHotel = true;
        private string customerHotelContent="顾客联";
        private bool isShoperHotel = true;
        private string shoperHotelContent = "商户联";
        private string hotelContent = "酒店联";
       
        private bool isCustomerShop = true;
        private string customerShopContent="顾客联";
        private bool isShoperShop = true;
        private string shoperShopContent = "商户联";
        private string mallerShopContent = "商场联";
        public OnlineOrderPrintConfig()
        {
            IsCustomer = true;
            IsShoper = true;
            IsCustomerHotel = true;
            IsShoperShop = true;
            IsShoperShop = true;
            IsCustomerShop = true;
            // IsGrouponShop and IsStorePro have no initializer, so these assignments are what make
            // them start true. The other assignments repeat values the fields already hold.
            IsGrouponShop = true;
            IsStorePro = true;
        }
        //是否自动验证
        public bool IsAutoCheckCode { set; get; }

        public int TimeInterval
        {
            get;
            set;
        }
        public bool IsCustomer
        {
            get { return isCustomer; }
            set { isCustomer = value; }
        }
        public string CustomerContent
        {
            get { return customerContent; }
            set { customerContent = value; }
        }


        /// <summary>
        /// Printer names are auto-properties and stay null until assigned, unlike the content
        /// labels, which start with text.
        /// </summary>
        public string FoodCustomerPrintName
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to false even though KitchenerContent has a label, so a new instance does not
        /// enable the kitchen copy.
        /// </summary>
        public bool IsKitchener
        {
            get;
            set;
        }
        public string KitchenerContent
        {
            get { return kitchenerContent; }
            set { kitchenerContent = value; }
        }


        public string FoodKitchenPrintName
        {
            get;
            set;
        }
        public bool IsShoper
        {
            get { return isShoper; }
            set { isShoper = value; }
        }
        public string ShoperContent
        {
            get { return shoperContent; }
            set { shoperContent = value; }
        }

        public string FoodShopPrintName
        {
            get;
            set;
        }

        //------------------超市订单--------------
        #region 超市订单
        public bool IsCustomerHotel
        {
            get { return isCustomerHotel; }
            set { isCustomerHotel = value; }
        }
        public string CustomerHotelContent
        {
            get { return customerHotelContent; }
            set { customerHotelContent = value; }
        }
        public string HotelCustomerPrintName
        {
            get;
            set;
        }
        public bool IsShoperHotel
        {
            get { return isShoperHotel; }
            set { isShoperHotel = value; }
        }

        public string ShoperHotelContent
        {
            get { return shoperHotelContent; }
            set { shoperHotelContent = value; }
        }
        public string HotelShopPrintName
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to false, so the extra copy labelled by HotelContent is off on a new instance.
        /// </summary>
        public bool IsHotel
        {
            get;
            set;
        }
        public string HotelContent
        {
            get { return hotelContent; }
            set { hotelContent = value; }
        }
        public string HotelHotelPrintName
        {
            get;
            set;
        }
        #endregion

        //------------------电商订单/新零售---------
        public bool IsCustomerShop
        {
            get { return isCustomerShop; }
            set { isCustomerShop = value; }
        }
        public string CustomerShopContent
        {
            get { return customerShopContent; }
            set { customerShopContent = value; }
        }
        public string ECommerceCustomerPrintName
        {
            get;
            set;
        }
        public bool IsShoperShop
        {
            get { return isShoperShop; }
            set { isShoperShop = value; }
        }
        public string ShoperShopContent
        {
            get { return shoperShopContent; }
            set { shoperShopContent = value; }
        }
        public string ECommerceShopPrintName
        {
            get;
            set;
        }
        public bool IsMallerShop
        {
            get;
            set;
        }
        public string MallerShopContent
        {
            get { return mallerShopContent; }
            set { mallerShopContent = value; }
        }
        public string ECommerceMallPrintName
        {
            get;
            set;
        }
        /// <summary>
        /// 是否开启单据头部
        /// </summary>
        public bool IsPrintHeader
        {
            get;
            set;
        }


        public string PrintHeaderContent
        {
            get;
            set;
        }
        /// <summary>
        /// 是否打印订单条形码
        /// </summary>
        public bool IsPrintOrderBarCode
        {
            get;
            set;
        }
        public bool IsShowNum
        {
            get;
            set;
        }
        public bool IsFootAd
        {
            get;
            set;
        }
        /// <summary>
        /// Width and Height default to 0. This class sets no size.
        /// </summary>
        public int Width
        {
            get;
            set;
        }
        public int Height
        {
            get;
            set;
        }
        public string Notes
        {
            get;
            set;
        }
        /// <summary>
        /// 是否打印空行
        /// </summary>
        public bool IsPrintNullLine
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike PrintNullNum in MemberConfig, this one has no default and is null until set.
        /// </summary>
        public string PrintNullNum
        {
            get;
            set;
        }
        /// <summary>
        /// 是否开启自动打印订单（已接单的未打印过的订单）
        /// </summary>
        public bool IsAutoPrint
        {
            get;
            set;
        }
        /// <summary>
        /// Reads and writes the field that starts at 0.
        /// </summary>
        public int AutoPrintSuccessOrderStartTime
        {
            get { return autoPrintSuccessOrderStartTime; }
            set { autoPrintSuccessOrderStartTime = value; }
        }
        /// <summary>
        /// 是否开启自动打印新订单
        /// </summary>
        public bool IsAutoNewOrderPrint
        {
            get;
            set;
        }
        public int AutoPrintNewOrderStartTime
        {
            get { return autoPrintNewOrderStartTime; }
            set { autoPrintNewOrderStartTime = value; }
        }
        public bool IsPlaySong
        {
            get;
            set;
        }
        public int PlayTimeInterval
        {
            get;
            set;
        }

        /// <summary>
        /// Order types are held as a JSON string that maps each type key to 1 by default. This
        /// class never parses it, so readers must deserialize it, and the setter replaces the whole
        /// string.
        /// </summary>
        private string _orderTypeJson = "{\"food\":1,\"shop\":1,\"waimai\":1,\"hotel\":1,\"retail\":1,\"book\":1,\"\":1,\"storepro\":1,\"groupon\":1}";
        public string OrderTypeJson
        {
            get { return _orderTypeJson; }
            set { _orderTypeJson = value; }
        }

        /// <summary>
        /// 【客户端】是否开启新零售呼叫
        /// </summary>
        public bool IsOpenCallOrder
        {
            get;
            set;
        }
        //【客户端】是否新零售的打印
        public bool IsStorePro
        {
            // Starts true only because the constructor assigns it.
            get;
            set;
        }
        public bool IsGrouponShop
        {
            set;
            get;
        }
        #region 退款
        /// <summary>
        /// 是否退款单打印
        /// </summary>
        public bool IsOpenRefund
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// 是否开启顾客呼叫正常提示
        /// </summary>
        public bool IsOpenCustemerAudio
        {
            get;
            set;
        }
        /// <summary>
        /// 退款时是否开启音频
        /// </summary>
        public bool IsOpenRefundAudio
        {
            get;
            set;
        }

        /// <summary>
        /// 新增纸张宽度选择，因为手机端目前有58和80两种尺寸
        /// </summary>
        private string paperWidth = "58";
        /// <summary>
        /// 58或者80
        /// </summary>
        public string PaperWidth
        {
            // Returns the raw string, defaulting to "58". The setter does not restrict it to 58 or
            // 80.
            get { return paperWidth; }
            set { paperWidth = value; }
        }

        /// <summary>
        /// Defaults to 1, the first mode listed in the summary below. The setter accepts any int,
        /// including values outside 1 to 3.
        /// </summary>
        private int _AlertRole = 1;
        /// <summary>
        /// 新订单提醒方式  1语音+消息提醒  2打印提醒    3语音+打印提醒
        /// </summary>
        public int AlertRole
        {
            set { _AlertRole = value; }
            get { return _AlertRole; }
        }
    }
}
