/*
 * Builds and prints fixed-code payment receipts, and fetches the message-push connection settings
 * from the repository. GetMQTTConfig encrypts a fixed value with the configured secret key and
 * sends it to the repository. It then decrypts and deserializes the reply and turns a successful
 * status into an MQTTConfigInfor. For printing, PrintFixedQRcodVoucher first stores the configured
 * font in _fontName, because every line builder below reads that field. It then builds one content
 * list per enabled copy (shop, customer, user-defined) through CreateFixedQRCodePaymentPrintSource
 * and sends all of the lists to PrintContentProperty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.BarCode;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model.MQTT;
using MelreRo.FenneVex.Infrastructure;
using MelreRo.FenneVex.Infrastructure.Repository;
using Newtonsoft.Json;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// Each instance owns its repository and the font name of the print job in progress, so
    /// concurrent print calls on one instance would share _fontName.
    /// </summary>
    public class FixedQRcodePaymentService
    {
        /// <summary>
        /// Created once in the constructor and used only by GetMQTTConfig.
        /// </summary>
        FixedQRcodePaymentRepository _fixedQRCodepaymentRe;

        #region Fields

        /// <summary>
        /// Font family for all text lines of the receipt being built; it stays empty until
        /// PrintFixedQRcodVoucher copies it from PrintConfig.
        /// </summary>
        private string _fontName = string.Empty;

        #endregion

        #region 固定码支付相关功能

        public FixedQRcodePaymentService()
        {
            _fixedQRCodepaymentRe = new FixedQRcodePaymentRepository();
        }
        
        /// <summary>
        /// Any failed step throws, so the caller gets either a complete configuration or an
        /// exception whose message names the step that failed.
        /// </summary>
        public MQTTConfigInfor GetMQTTConfig()
        {
            //获取加密的数据
            var encryptData = EncryptUtil.DES_Encrypt("asdf", GlobalCacheService.Instance.ProgramConfig.SecretKey);
            // An empty cipher text stops the request before anything is sent to the repository.
            if (string.IsNullOrEmpty(encryptData))
            {
                throw new Exception("启用消息推送异常，生成加密数据异常。");
            }
            //获取配置信息
            var data = _fixedQRCodepaymentRe.GetMQTTConfig(encryptData, GlobalCacheService.Instance.ProgramConfig.Key);
            // A null or empty reply means the repository returned nothing usable; the reply is not
            // decrypted in that case.
            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("启用消息推送异常,获取推送配置失败。");
            }
            //解密数据
            var decryptData = EncryptUtil.DES_Decrypt(data, GlobalCacheService.Instance.ProgramConfig.SecretKey);

            //反序列化
            dynamic dyData = JsonHelper.Deserialize(decryptData);
            // The decrypted text is read as dynamic JSON, so a missing member fails at run time
            // rather than at compile time.
            if (dyData == null)
            {
                throw new Exception("启用消息推送异常，反序列化数据异常。");
            }
            // The status is compared with the string "1"; any other value goes to the else branch,
            // which puts the whole decrypted reply into the exception message.
            if ("1" == dyData.status)// 成功
            {
                // The topic is derived from the client id, so client id "A1" gives topic
                // "lfiwin/p2p/A1".
                MQTTConfigInfor mQTTConfig = new MQTTConfigInfor
                {
                    server = dyData.data.server,
                    port = dyData.data.port,
                    client_id = dyData.data.client_id,
                    username = dyData.data.username,
                    password = dyData.data.password,
                    Topic = string.Format("lfiwin/p2p/{0}", dyData.data.client_id)
                };
                return mQTTConfig;
            }
            else
            {
                throw new Exception(string.Format("启用消息推送错误，服务端返回了一个错误信息：{0},。", decryptData));
            }
        }

        /// <summary>
        /// 固定码支付---打印小票(小票)
        /// </summary>
        /// <param string="printData">小票打印数据来源</param>
        /// <returns></returns>
        public ResultModel<string> PrintFixedQRcodVoucher(FixcodeOrderInfor OrderInfor)
        {
            // Exceptions from building or printing are caught and logged here, so callers always
            // receive a ResultModel rather than an exception.
            try
            {
                // A null order returns Fail before any configuration is read.
                if (OrderInfor == null)
                {
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印数据为空" };
                }

                PrintConfig printConfig = GlobalCacheService.Instance.PrintConfig;

                // A printer name equal to the off marker, or an empty one, is treated as printing
                // disabled.
                if (printConfig.PrintName == "关闭打印功能" || string.IsNullOrEmpty(printConfig.PrintName))
                {
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印功能被关闭,请开启动打印功能" };
                }
                // This must be set before any CreateFixedQRCodePaymentPrintSource call, because
                // every text line builds its Font from this field.
                _fontName = GlobalCacheService.Instance.PrintConfig.FontName;
                // One inner list per receipt copy; the copies print in the order added here: shop,
                // customer, then user-defined.
                var allPrintSources = new List<List<ContentProperty>>();

                //商户联
                if (printConfig.FixedQRcode_IsShoper)
                {
                    // The shop, customer and user-defined copies differ only in the title line
                    // chosen by CreateFixedQRCodePaymentPrintSource; the order body is the same
                    // for all three.
                    PrintTypeEnum currentPrintType = PrintTypeEnum.FixedQRCodePaymentShop;
                    allPrintSources.Add(CreateFixedQRCodePaymentPrintSource(OrderInfor, currentPrintType, printConfig));
                }

                //顾客联
                if (printConfig.FixedQRcode_IsCustomer)
                {
                    PrintTypeEnum currentPrintType = PrintTypeEnum.FixedQRCodePaymentCustomer;
                    allPrintSources.Add(CreateFixedQRCodePaymentPrintSource(OrderInfor, currentPrintType, printConfig));
                }

                //自定义联
                if (printConfig.FixedQRcode_IsPrintHeader)
                {
                    PrintTypeEnum currentPrintType = PrintTypeEnum.FixedQRCodePaymentUserDefined;
                    allPrintSources.Add(CreateFixedQRCodePaymentPrintSource(OrderInfor, currentPrintType, printConfig));
                }

                // If no copy flag is set, the array is empty, nothing is printed, and Success is
                // still returned because PrintContentProperty returns true once its loop ends.
                if (PrintContentProperty(printConfig, allPrintSources.ToArray()))
                {
                    return new ResultModel<string> { Result = ResultCode.Success };
                }
                else
                {
                    LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), null);
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印失败,请检查您的打印机" };
                }
            }
            catch (Exception ex)
            {
                // This path also covers int.Parse failures in ConvertTimeToString and errors
                // thrown while printing.
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印失败,请检查您的打印机" };
            }
        }

        /// <summary>
        /// 根据打印小票数据集合及打印类型生成打印数据(固定码支付-xi小票打印)
        /// </summary>
        /// <param string="PrintData">打印小票数据集合</param>
        /// <param string="printType">打印类型</param>
        /// <param string="printConfig">打印配置对象</param>
        /// <param string="isRePrint">是否是重打</param>
        /// <returns>返回打印数据</returns>
        private List<ContentProperty> CreateFixedQRCodePaymentPrintSource(FixcodeOrderInfor printData, PrintTypeEnum printType, PrintConfig printConfig, bool isRePrint = false)
        {
            List<ContentProperty> printSource = new List<ContentProperty>();

            // PrintVoucherLogTitlte falls back to a default text for unknown codes, so this large
            // bold header line is added to every copy.
            string logTitle = PrintVoucherLogTitlte(printData.m_paytype);
            if (!string.IsNullOrEmpty(logTitle))
            {
                // The header is left-padded with AddDataEmptySplit(14, ...), for example two
                // Chinese characters give four UTF-16 bytes and (14 - 4) / 2 = 5 full-width
                // spaces.
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = AddDataEmptySplit(14, logTitle) + logTitle,
                    Font = new Font(_fontName, 12, FontStyle.Bold),
                    Brush = new SolidBrush(Color.Black),
                });
            }
            string strTitle = string.Empty;

            // Each case only builds a title and then appends the same order body; a print type
            // outside these three returns a list holding only the header line.
            switch (printType)
            {
                case PrintTypeEnum.FixedQRCodePaymentShop: //固定码支付(商户联小票)

                    strTitle = "商户联-固码小票";
                    if (isRePrint)
                    {
                        strTitle += "(重打)";
                    }
                    printSource = AddFixcodeOrderInforToPrintDataSource_Receivables(printSource, printData, strTitle, printConfig);

                    break;

                case PrintTypeEnum.FixedQRCodePaymentCustomer: //固定码支付(客户联小票)

                    strTitle = "顾客联-固码小票";
                    if (isRePrint)
                    {
                        strTitle += "(重打)";
                    }
                    printSource = AddFixcodeOrderInforToPrintDataSource_Receivables(printSource, printData, strTitle, printConfig);
                    break;

                case PrintTypeEnum.FixedQRCodePaymentUserDefined://固定码支付(自定义联小票)

                    // The configured header text is used as the title, with a fallback when it is
                    // empty. For example, "ABC" becomes "ABC-固码小票", and a reprint appends "(重打)".
                    strTitle = printConfig.FixedQRcode_PrintHeaderContent;

                    if (string.IsNullOrEmpty(strTitle))
                    {
                        strTitle = "自定义联";
                    }

                    strTitle += "-固码小票";
                    if (isRePrint)
                    {
                        strTitle += "(重打)";
                    }
                    printSource = AddFixcodeOrderInforToPrintDataSource_Receivables(printSource, printData, strTitle, printConfig);

                    break;
            }

            //小票底部空行数
            int printNullNum = 0;

            // A value that does not parse as an integer adds no bottom lines at all, even when
            // blank lines are enabled.
            if (int.TryParse(printConfig.PrintNullNum, out printNullNum))
            {
                //是否启用小票底部空白行
                printSource = AddEndNullLine(printConfig.IsPrintNullLine, printNullNum, printSource);
            }

            return printSource;
        }

        /// <summary>
        /// 根据设置添加小票底部空白行
        /// </summary>
        /// <param string="IsPrintNullLine">小票底部是否空白行</param>
        /// <param string="PrintNullNum">空白行的数量</param>
        /// <param string="printSource">打印数据源</param>
        private List<ContentProperty> AddEndNullLine(bool IsPrintNullLine, int PrintNullNum, List<ContentProperty> printSource)
        {
            //是否启用小票底部空白行
            if (IsPrintNullLine)
            {
                // A negative count is clamped to zero. Each blank line is a tiny "." in 5-pt text
                // rather than a truly empty line.
                int count = PrintNullNum > 0 ? PrintNullNum : 0;
                //根据设置添加小票底部空白行
                for (int i = 0; i < count; i++)
                {
                    printSource.Add(new ContentProperty
                    {

                        ContentType = ContentTypeEnum.Text,
                        Content = ".",
                        Font = new Font(_fontName, 5, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black),
                    });
                }
            }
            return printSource;
        }

        /// <summary>
        /// 将固定码支付的小票需要打印的数据加载的打印数据源中((商户联小票)
        /// </summary>
        /// <param string="printSource">打印数据源</param>
        /// <param string="orderItem">打印数据</param>
        /// <param string="strTitle">小票标题</param>
        /// <param string="printConfig">打印配置</param>
        /// <returns>返回加载后的数据源</returns>
        private List<ContentProperty> AddFixcodeOrderInforToPrintDataSource_Receivables(List<ContentProperty> printSource, FixcodeOrderInfor orderItem, string strTitle, PrintConfig printConfig)
        {
            // Lines are appended in print order, so moving an Add changes the layout of the
            // receipt; the list passed in is changed in place and also returned.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = strTitle,
                Font = new Font(_fontName, 12, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });
            // The merchant line depends on IsShopName; the store, terminal, code name and order id
            // lines that follow are always printed.
            if (printConfig.IsShopName)
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("商户：{0}", orderItem.nickname),
                    Font = new Font(_fontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black),
                });
            }
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("门店：{0}", orderItem.shopname),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("收款终端：{0}", GlobalCacheService.Instance.ShopConfig.DeviceName),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("固码名称：{0}", orderItem.pname),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("单号：{0}", orderItem.orderid),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });
            // The barcode image is generated and laid out at 180 x 45, and its caption uses a
            // fixed font family rather than _fontName.
            int weith = 180;
            int height = 45;
            // The order id is encoded as the barcode, so it matches the "单号" line printed just
            // above it.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Image,
                Image = BarcodeUtils.GenderCode(false, new Font("宋体", 7), orderItem.orderid, weith, height),
                ImageSize = new Size(weith, height)
            });

            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.addtime)),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            // For cash orders the mode label stays empty. Otherwise paytype "1", "2" or "3"
            // selects a label, and any other value adds nothing.
            String payModeName = string.Empty;
            if (orderItem.m_paytype != "cash")
            {
                switch (orderItem.paytype)
                {
                    case "1":
                        payModeName = "条码支付";
                        break;
                    case "2":
                        payModeName = "二维码支付";
                        break;
                    case "3":
                        payModeName = "固码支付";
                        break;
                }
            }
            // The display text is the wallet name followed by the mode label. For example, "wxpay"
            // with paytype "2" gives the wallet name from GetPayTypeName followed by "二维码支付".
            var payTypeShowStr = GetPayTypeName(orderItem.m_paytype) + payModeName;

            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("支付方式：{0}", payTypeShowStr),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("付款状态：{0}", GetPayStatusName(orderItem.paystatus)),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("总金额：{0}", orderItem.paymoney),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("实收金额：{0}", orderItem.pri_paymoney),
                Font = new Font(_fontName, 12, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            // Cash orders skip the payer-account line; all other types print buyer_account even
            // when it is empty.
            if (orderItem.m_paytype != "cash")
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("支付账号：{0}", orderItem.buyer_account),
                    Font = new Font(_fontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black),
                });
            }
            // The remarks line appears only when the remarks contain a non-whitespace character.
            if (!string.IsNullOrWhiteSpace(orderItem.remarks))
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("付款备注：{0}", orderItem.remarks),
                    Font = new Font(_fontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black),
                });
            }
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.paytime)),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            // The print time is taken from the local clock at build time, so each copy can show a
            // slightly different second.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("操作店员：{0}", GlobalCacheService.Instance.Session.LoginName),
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });
            // A Line entry closes each copy; PrintUtil decides how the "-" content is drawn.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(_fontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black),
            });

            return printSource;
        }

        /// <summary>
        /// 账单支付状态
        /// </summary>
        /// <param string="payStatusCode"></param>
        /// <returns></returns>
        public static string GetPayStatusName(string payStatusCode)
        {
            // Null, empty and unknown status codes all produce an empty string, so the receipt
            // shows an empty status after the label.
            string returnVal = string.Empty;

            if (string.IsNullOrEmpty(payStatusCode))
            {
                return returnVal;
            }
            switch (payStatusCode)
            {
                case "0":
                    returnVal = "待付款";
                    break;
                case "1":
                    returnVal = "支付成功";
                    break;
                case "2":
                    returnVal = "支付失败";
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// 账单支付方式
        /// </summary>
        /// <param string="payType"></param>
        /// <returns></returns>
        public static string GetPayTypeName(string payType)
        {
            // The match ignores case because the code is lowered first; two spellings share one
            // display name, and unknown codes give an empty string.
            switch (payType.ToLower())
            {
                case "alipay":
                    return "支付宝";
                case "bdpay":
                    return "百度钱包";
                case "wxpay":
                    return "微信";
                case "cash":
                    return "现金";
                case "best":
                    return "翼支付";
                case "unipay":
                case "unpay":
                    return "云闪付";
                case "dgpay":
                    return "龙支付";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 时间格式转换
        /// </summary>
        /// <param string="sender"></param>
        /// <returns></returns>
        private string ConvertTimeToString(object sender)
        {
            // Null or blank input gives an empty string. Other input must parse as an int number
            // of Unix seconds, for example "0" is handed to UnixTimeUtil as 0, and non-numeric
            // text makes int.Parse throw.
            return sender == null || string.IsNullOrWhiteSpace(sender.ToString())
              ? string.Empty
              : UnixTimeUtil.UnixTimeToDateTime((int.Parse(sender.ToString())));
        }

        /// <summary>
        /// 固定码支付---订单详情打印票据标题
        /// </summary>
        /// <param string="payType"></param>
        /// <returns></returns>
        private string PrintVoucherLogTitlte(string payType)
        {
            // The default text is kept for unknown codes, so the result is never empty.
            string d = "票据";
            switch (payType.ToLower())
            {
                case "alipay":
                    d = "支付宝";
                    break;
                case "bdpay":
                    d = "百度钱包";
                    break;
                case "wxpay":
                    d = "微信支付";
                    break;
                case "best":
                    d = "翼支付";
                    break;
                case "unipay":
                case "unpay":
                    d = "云闪付支付";
                    break;
                case "dgpay":
                    d = "龙支付";
                    break;
                case "cash":
                    d = "现金支付";
                    break;
            }

            return d;
        }

        /// <summary>
        /// 字符串添加空格
        /// </summary>
        /// <param string="len"></param>
        /// <param string="content"></param>
        /// <returns></returns>
        private string AddDataEmptySplit(int len = 22, string content = "")
        {
            StringBuilder sb = new StringBuilder();
            byte[] byteStr = Encoding.Unicode.GetBytes(content);
            // Padding counts UTF-16 bytes, two per character. For len 14, a 3-character title (6
            // bytes) gets (14 - 6) / 2 = 4 full-width spaces. A title of 8 characters or more
            // gives a negative count, so the loop adds nothing.
            int numEmpty = (len == byteStr.Length) ? 0 : (len - byteStr.Length) / 2;
            for (int i = 1; i <= numEmpty; i++)
            {
                sb.Append("　");
            }

            try
            {
                // Each '.' or ASCII letter, digit or underscore in the content then adds one
                // half-width space. For example, "A1" adds two spaces on top of the full-width
                // padding.
                if (!string.IsNullOrWhiteSpace(content.Trim()))
                {
                    for (int i = 0; i < content.Length; i++)
                    {
                        // IsNum is called with one character at a time, so it tests that single
                        // character.
                        if (content[i].ToString() == "." || IsNum(content[i].ToString()))
                        {
                            sb.Append(" ");
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// 判断字符串是否包含字母、数字或下划线
        /// </summary>
        /// <param string="content"></param>
        /// <returns></returns>
        private bool IsNum(string content)
        {
            // The pattern succeeds if any ASCII letter, digit or underscore appears anywhere in
            // the input.
            Regex r = new Regex("[a-z0-9A-Z_]+");
            Match m = r.Match(content);
            return m.Success;
        }

        #endregion

        #region 打印机初始化打印方法

        private bool PrintContentProperty(PrintConfig printConfig, params List<ContentProperty>[] printSouceData)
        {
            PrintUtil printUtil = null;

            // PaperWidth "80" and "58" choose the width value and paper size passed to PrintUtil.
            // Any other setting uses the constructor that takes PrinterSize.Width58mm.
            if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "80")
            {
                printUtil = new PrintUtil(348);
                printUtil.PaperSizeEnum = PrinterSize.Width80mm;
            }
            else if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "58")
            {
                printUtil = new PrintUtil(252);
                printUtil.PaperSizeEnum = PrinterSize.Width58mm;
            }
            else
            {
                printUtil = new PrintUtil(PrinterSize.Width58mm);
            }
            // Each non-empty list is a separate Print call to the configured printer name, so each
            // copy prints as its own job.
            foreach (var printSource in printSouceData)
            {
                if (printSource.Count > 0)
                {
                    printUtil.Print(printConfig.PrintName, printSource.ToArray());
                }
            }
            // True is returned whenever the loop completes; an exception thrown by Print
            // propagates to PrintFixedQRcodVoucher, which turns it into a Fail result.
            return true;
        }
        #endregion
    }
}
