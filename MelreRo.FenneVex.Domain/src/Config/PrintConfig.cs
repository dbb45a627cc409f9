/*
 * Holds voucher print settings: the printer name, which copies print, barcode/QR/logo/advert
 * options, headers, and separate card and fixed-QR-code groups. Most members are auto-properties,
 * so bools start false, strings start null and SelfPrinters has no list until assigned. Four
 * members use fields: IsShopName defaults true, FixedQRcode_IsShoper defaults true, FontName
 * defaults to "Arial" and BarCodeType defaults to 0.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Config
{
    public class PrintConfig
    {
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrintName
        {
            get;
            set;
        }
        /// <summary>
        /// 是否打印顾客凭证
        /// </summary>
        public bool IsCustomer
        {
            get;
            set;
        }
        /// <summary>
        /// 是否打印商家凭证
        /// </summary>
        public bool IsShoper
        {
            get;
            set;
        }
        /// <summary>
        /// 是否打印顾客会员卡凭证
        /// </summary>
        public bool IsMemberCustomer
        {
            get;
            set;
        }
        /// <summary>
        /// 是否打印商家会员卡凭证
        /// </summary>
        public bool IsMemberShoper
        {
            get;
            set;
        }
        //是否打印二维码
        public bool IsQrCode
        {
            get;
            set;
        }
        //是否打印条形码
        public bool IsBarCode
        {
            get;
            set;
        }
        /// <summary>
        /// Barcode image type is an int defaulting to 0. This class gives its values no meaning.
        /// </summary>
        private int _BarCodeType;
        //条形码图片类型
        public int BarCodeType
        {
            get { return _BarCodeType; }
            set { _BarCodeType = value; }
        }
        //是否打印logo
        public bool IsLogo
        {
            get;
            set;
        }
        //是否打印广告
        public bool IsFootAd
        {
            get;
            set;
        }
        //广告文字内容
        public string AdContent
        {
            get;
            set;
        }
        //广告图片链接
        public string AdImage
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
        /// Stored as a string with no default, so it is null until set.
        /// </summary>
        public string PrintNullNum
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
        /// Starts true, so the shop name is on for a new instance until turned off.
        /// </summary>
        private bool _IsShopName = true;
        /// <summary>
        /// 是否开启门店名称
        /// </summary>
        public bool IsShopName
        {
            get { return _IsShopName; }
            set { _IsShopName = value; }
        }

        //第三方外卖是否打印餐厅名称
        public bool IsCardShopName { get; set; }
        /// <summary>
        /// Card-group settings are independent auto-properties; the card name and content default
        /// to null.
        /// </summary>
        public string CardShopName { get; set; }

        public bool IsCardContent { get; set; }
        public string CardContent { get; set; }
        //快捷消费打印机
        public string CardPrinterName { get; set; }

        public bool IsCardPrintCustomer { get; set; }
        public bool IsCardPrintShoper { get; set; }

        /// <summary>
        /// 新增纸张宽度选择，因为手机端目前有58和80两种尺寸
        /// </summary>
        /// <summary>
        /// 58或者80
        /// </summary>
        public int CardPaperWidth { get; set; }


        public string PrintCustomer
        {
            get;
            set;
        }
        public string PrintShoper
        {
            get;
            set;
        }
        /// <summary>
        /// Null until assigned, so code that enumerates it needs a list set first.
        /// </summary>
        public List<string> SelfPrinters
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to "Arial". The setter stores any value, null included.
        /// </summary>
        private string _fontName = "Arial";

        /// <summary>
        /// 字体名称
        /// </summary>
        public string FontName
        {
            get
            {
                return _fontName;
            }
            set
            {
                _fontName = value;
            }
        }

        /// <summary>
        /// 有餐台商家固码使用
        /// </summary>
        private bool _fixedQRcode_IsShoper = true;
        /// <summary>
        /// Defaults to true, while FixedQRcode_IsCustomer below defaults to false, so a new
        /// instance enables only the merchant side for fixed codes.
        /// </summary>
        public bool FixedQRcode_IsShoper
        {
            get { return _fixedQRcode_IsShoper; }
            set { _fixedQRcode_IsShoper = value; }
        }

        /// <summary>
        /// 有餐台顾客固码使用
        /// </summary>
        public bool FixedQRcode_IsCustomer
        {
            get;
            set;
        }

        /// <summary>
        /// 固码打印顾客凭证能使用单据头部
        /// </summary>
        public bool FixedQRcode_IsPrintHeader
        {
            get;
            set;
        }


        /// <summary>
        /// A header text kept apart from PrintHeaderContent and paired by name with
        /// FixedQRcode_IsPrintHeader. It is null until set.
        /// </summary>
        public string FixedQRcode_PrintHeaderContent
        {
            get;
            set;
        }
    }
}
