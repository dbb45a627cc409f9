/*
 * Builds the ordered list of ContentProperty entries (text lines, rules and images) that make up
 * one printed receipt for an order, as part of the partial CashService class. The layout is chosen
 * by printType: shop copy, customer copy, pay-code slip, refund slip or cancel slip. The
 * isRePrint, ispre and isCashPluginFrm flags change titles and which blocks appear. Most values
 * come from the OrderItem, from printConfig switches (logo, shop name, barcode, ad) and from
 * shared state in GlobalCacheService.Instance, which supplies the font name, device name, login
 * name and API keys. The refund and cancel layouts also call other services to fetch refund
 * records and staff names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Common.PrintHelper;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Common.BarCode;
using System.Windows.Forms;
using MelreRo.FenneVex.Common.QrCodeHelper;
using System.Xml.Serialization;
namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 收银服务
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        #region 私有方法

        #region 拼装打印 
        /// <summary>
        /// 拼装打印数据
        /// </summary>
        /// <param name="orderItem">订单详情</param>
        /// <param name="printType">打印小票类型</param>
        /// <param name="printConfig">打印设置</param>
        /// <param name="imageDic">图片集合</param>
        /// <returns>内容属性集合</returns>
        private List<ContentProperty> CreatePrintSource(OrderItem orderItem, PrintTypeEnum printType, PrintConfig printConfig, Dictionary<string, Image> imageDic, Boolean isRePrint = false, Boolean ispre = false,Boolean isCashPluginFrm=false)
        {
            ////实收 = 消费金额 - 优惠
            float pri_Paymoney = orderItem.PayMoney != null ? orderItem.PayMoney.Value : 0;
            // pri_Paymoney starts from PayMoney, or 0 when PayMoney is null, and each discount
            // present is subtracted. For example, PayMoney 100, CouponDiscount 5 and StoreDiscount
            // 3 give 92. Only the pay-code, refund and non-plugin cancel layouts print this local
            // value, as "支付金额" with two decimals. The shop and customer layouts print
            // orderItem.Pri_Paymoney instead.
            if (orderItem.CouponDiscount != null) pri_Paymoney -= orderItem.CouponDiscount.Value;
            if (orderItem.StoreDiscount != null) pri_Paymoney -= orderItem.StoreDiscount.Value;
            // printTitle is filled inside each case of the switch below. It becomes the first 12pt
            // text line after the optional logo.
            string printTitle = string.Empty;
            string s1 = string.Empty;
            // payType is derived from the Payment string by GetPayTypeEnum. Below it decides
            // whether the payer account is printed and whether PayTime or AddTime is shown as the
            // pay time.
            PayTypeEnum payType = GetPayTypeEnum(orderItem.Payment);
            string mseg = string.Empty;

            // s1 is appended directly after the payment method name in every "支付方式" line. It stays
            // empty for cash payments and when PayType is null. Otherwise PayType 1 selects the
            // barcode-payment suffix and any other value selects the QR-payment suffix.
            if (payType != PayTypeEnum.CashPay)
            {
                if (orderItem.PayType != null)
                {
                    s1 = orderItem.PayType == 1 ? "条码支付" : "二维码支付";
                }
            }
            // These are the default pixel sizes for the order-id barcode image, used for both the
            // generated bitmap and the ImageSize it is printed at.
            int wwWidth = 180;//打印条码宽度
            int wwHeight =45;//打印条码高度
            // The printer name is lower-cased before the check, so "LPT1" and "lpt1" both match.
            // The barcode size then doubles to 360x90 for these printers.
            if (printConfig.PrintName.ToLower().Contains("lpt"))
            {
                wwWidth =360;//打印条码宽度
                wwHeight = 90;//打印条码高度
            }
            List<ContentProperty> printSource = new List<ContentProperty>();
            //添加打印logo
            if (imageDic.ContainsKey("logo") && imageDic["logo"] != null)
            {
                // The logo is added only when imageDic holds a non-null "logo" entry and
                // printConfig.IsLogo is set. On an "lpt" printer it is drawn at a fixed 300x108.
                // Otherwise it keeps the image's own width and height.
                if (printConfig.PrintName.ToLower().Contains("lpt"))
                {
                    if (printConfig.IsLogo)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = imageDic["logo"], ImageSize = new System.Drawing.Size(300, 108) });
                    }
                }
                else {
                    if (printConfig.IsLogo)
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = imageDic["logo"], ImageSize = new System.Drawing.Size(imageDic["logo"].Width, imageDic["logo"].Height) });
                }
            }
           
            // The switch has no default branch. A printType not handled below returns a list
            // holding at most the logo.
            switch (printType)
            {
                // Shop copy, in this order: title, merchant and store details, optional barcode,
                // order time, payment method, pay status, discounts, amount, optional
                // pre-authorization settlement record, payer account, times, remarks, clerk, and
                // signature lines when ispre.
                case PrintTypeEnum.Shop:
                    if (!string.IsNullOrEmpty(printConfig.PrintShoper))//打印商户名称
                    {
                        printTitle = printConfig.PrintShoper;
                    }
                    else
                    {
                        printTitle = "商户联";
                      
                    }
                    // The reprint and pre-authorization markers are appended in that order. A
                    // reprinted pre-authorization receipt with no custom name gets the title
                    // "商户联(重打)-预授权".
                    if (isRePrint)//是否重复
                    {
                        printTitle += "(重打)";
                    }
                    if (ispre)//是否预授权
                    {
                        printTitle += "-预授权";
                    }
                    // The title uses 12pt and most body lines use 8pt. The font family comes from
                    // the global GlobalCacheService.Instance.PrintConfig.FontName, not from the
                    // printConfig parameter. Each entry gets its own new Font and SolidBrush
                    // instance.
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = printTitle, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    // The merchant line prints NickName as given. Only the refund layout tries to
                    // fill an empty NickName first.
                    if (printConfig.IsShopName)//是否打印商户名称(本地名称)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("商户：{0}", orderItem.NickName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", orderItem.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("收款终端：{0}", GlobalCacheService.Instance.ShopConfig.DeviceName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    // With IsBarCode on, BarCodeType 0 selects a linear barcode of the order id.
                    // Any other value selects a QR code of the same id.
                    if (printConfig.IsBarCode)
                    {
                        if (printConfig.BarCodeType == 0)
                        {
                            // The barcode bitmap is generated at wwWidth x wwHeight, the same size
                            // the entry is printed at, with a fixed 7pt "宋体" font passed to
                            // GenderCode.
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = MelreRo.FenneVex.Common.BarCode.BarcodeUtils.GenderCode(false, new Font("宋体", 7f), orderItem.OrderId, wwWidth, wwHeight), ImageSize = new System.Drawing.Size(wwWidth, wwHeight) });

                        }
                        else
                        {
                            // The QR image is created from OrderId with both optional arguments
                            // null. It is printed at a fixed 150x150, offset 20 from the left.
                            Image img = MelreRo.FenneVex.Common.QrCodeHelper.QrCodeImageUtil.CreateQrImage(orderItem.OrderId,null,null);
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = img, ImageSize = new System.Drawing.Size(150, 150) ,Left=20});
                        }
                    }

                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}",ConvertTimeToString(orderItem.AddTime.ToString())), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    // For pre-authorization receipts the payment method line also gets a "(预授权)"
                    // suffix after the name and s1.
                    if (ispre)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付方式：{0}", GetPayTypeName(orderItem.Payment) + s1 + "(预授权)"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    }
                    else
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付方式：{0}", GetPayTypeName(orderItem.Payment) + s1), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    }
                    // printSource is passed by ref. If AddPayStatus assigns a new list to it, the
                    // entries added after this call go to that list and it is the one returned.
                    AddPayStatus(ref printSource, orderItem);
                    if (ispre)
                    {
                        AddPrePayStatus(ref printSource, orderItem);
                    }
                    //优惠信息

                    SetDiscDataInfo(orderItem, printSource);

                    // The coupon line is skipped when CouponDiscount is null or exactly 0. It
                    // prints in 12pt, and the label starts with the payment method name.
                    if (orderItem.CouponDiscount != null)
                    {
                        if (orderItem.CouponDiscount.Value != 0)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("{0}优惠：{1}", GetPayTypeName(orderItem.Payment), orderItem.CouponDiscount.Value), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                    }
                    // The same orderItem.Pri_Paymoney value is labelled as the consumed amount for
                    // pre-authorization and as the amount received otherwise.
                    if (ispre)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    else
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("实收金额：{0}", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    }


                    //是预授权
                    if (ispre)
                    {
                        // The settlement record block appears only for pre-authorization receipts
                        // whose is_pre is "1" or "2". It lists the frozen amount (PayMoney), the
                        // consumed amount, the settlement refund, the settlement time and optional
                        // remarks, framed by two rule lines.
                        if (orderItem.is_pre == "1" || orderItem.is_pre == "2")
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("业务记录："), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("冻结金额：{0}元", orderItem.PayMoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}元", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            // diya is PayMoney minus Pri_Paymoney, converted to text and parsed
                            // back to a float. It is printed with two decimals, and a "-" is
                            // placed in front when the difference is positive. For example, frozen
                            // 100 and consumed 80 print "-20.00". A zero difference prints "0.00",
                            // and a negative one such as -5 prints "-5.00" from the number's own
                            // sign.
                            float diya = float.Parse((orderItem.PayMoney - orderItem.Pri_Paymoney).ToString());
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算退款：{0}{1}元", diya <= 0 ? "" : "-", diya.ToString("f2")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算时间：{0}", ConvertTimeToString(orderItem.pretime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            if (!string.IsNullOrEmpty(orderItem.PreRemarks))
                            {
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算备注：{0}", orderItem.PreRemarks), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                            }
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                    }
                    // The payer account line appears only for non-cash payments.
                    if (payType != PayTypeEnum.CashPay)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付账号：{0}", orderItem.Buyer_Account), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    // Non-cash receipts show PayTime as the pay time. Cash receipts reuse AddTime,
                    // the order time.
                    if (payType != PayTypeEnum.CashPay)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.PayTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    else
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.AddTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    // The print time is the local clock at the moment this list is built,
                    // formatted as yyyy-MM-dd HH:mm:ss.
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}",System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    // Remarks get a label line followed by the text with "\r\n" pairs removed.
                    // This keeps it as one content entry; a lone "\n" is left as it is.
                    if (!string.IsNullOrEmpty(orderItem.Remarks))//备注
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = "付款备注：", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = orderItem.Remarks.Replace("\r\n", ""), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    // The clerk shown is the currently logged-in session user, which may differ
                    // from the user who took the order.
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("操作店员：{0}", GlobalCacheService.Instance.Session.LoginName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    // Pre-authorization shop copies end with a customer-signature label followed
                    // by two "." lines.
                    if (ispre)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("顾客签字："), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        for (int k = 0; k < 2; k++)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("."), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                    }
                    // The shop copy closes with PrintNullLine, which receives printConfig and
                    // appends to the same list.
                    PrintNullLine(printConfig, printSource);
                 
                    break;
                // The customer copy mirrors the shop copy up to the clerk line. It then differs:
                // it has no signature lines, and it adds an optional invoice QR code, footer ad
                // text, an optional ad image, a trailing "." and two PrintNullLine calls.
                case PrintTypeEnum.Customer:
                    if (!string.IsNullOrEmpty(printConfig.PrintCustomer))//打印会员名称
                    {
                        printTitle = printConfig.PrintCustomer;
                    }
                    else
                    {
                        printTitle = "顾客联";
                    }
                    if (isRePrint)//是否重复
                    {
                        printTitle += "(重打)";
                    }
                    if (ispre)//是否预授权
                    {
                        printTitle += "-预授权";
                    }
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = printTitle, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    if (printConfig.IsShopName)//是否打印商户名称(本地名称)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("商户：{0}", orderItem.NickName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", orderItem.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("收款终端：{0}", GlobalCacheService.Instance.ShopConfig.DeviceName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    if (printConfig.IsBarCode)
                    {
                        if (printConfig.BarCodeType == 0)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = MelreRo.FenneVex.Common.BarCode.BarcodeUtils.GenderCode(false, new Font("宋体", 7f), orderItem.OrderId, wwWidth, wwHeight), ImageSize = new System.Drawing.Size(wwWidth,wwHeight) });
                          
                        }
                        else {
                            Image img = MelreRo.FenneVex.Common.QrCodeHelper.QrCodeImageUtil.CreateQrImage(orderItem.OrderId, null, null);
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = img, ImageSize = new System.Drawing.Size(150, 150), Left = 20 });
                           
                        }
                    }
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.AddTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    if (ispre)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付方式：{0}", GetPayTypeName(orderItem.Payment) + s1 + "(预授权)"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    }
                    else
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付方式：{0}", GetPayTypeName(orderItem.Payment) + s1), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    }
                    AddPayStatus(ref printSource, orderItem);
                    if (ispre)
                    {
                        AddPrePayStatus(ref printSource, orderItem);
                    }
                    //优惠信息
                    SetDiscDataInfo(orderItem, printSource);

                    // Because of lifted nullable comparison, a null CouponDiscount makes "!= 0"
                    // true, so the outer test passes for null and for any non-zero value. The
                    // inner null check means only non-zero discounts are printed, which matches
                    // the shop copy's result.
                    if (orderItem.CouponDiscount != 0 || orderItem.CouponDiscount == null)
                    {
                        if (orderItem.CouponDiscount != null)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("{0}优惠：{1}", GetPayTypeName(orderItem.Payment), orderItem.CouponDiscount), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                    }

                    if (ispre)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    else
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("实收金额：{0}", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    }
                    if (ispre)
                    {
                        if (orderItem.is_pre == "1" || orderItem.is_pre == "2")
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("业务记录："), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("冻结金额：{0}元", orderItem.PayMoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}元", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            float diya = float.Parse((orderItem.PayMoney - orderItem.Pri_Paymoney).ToString());
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算退款：{0}{1}元", diya <= 0 ? "" : "-", diya.ToString("f2")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算时间：{0}", ConvertTimeToString(orderItem.pretime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            if (!string.IsNullOrEmpty(orderItem.PreRemarks))
                            {
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算备注：{0}", orderItem.PreRemarks), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                            }
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                    }
                    // As in the shop copy, the account line appears only for non-cash payments.
                    // The pay-time branch below tests the same condition the other way round.
                    if (payType != PayTypeEnum.CashPay)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付账号：{0}", orderItem.Buyer_Account), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    if (payType == PayTypeEnum.CashPay)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.AddTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    else
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.PayTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    if (!string.IsNullOrEmpty(orderItem.Remarks))//备注
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = "付款备注：", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = orderItem.Remarks.Replace("\r\n", ""), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("操作店员：{0}", GlobalCacheService.Instance.Session.LoginName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    // Whether the invoice QR is printed depends on a per-user setting fetched
                    // through _userService.GetUserBills for the session UId, and its boolean Data
                    // decides. The lookup runs on every customer-copy print.
                    if (_userService.GetUserBills(GlobalCacheService.Instance.Session.UId.ToString()).Data)//是否开启推送开票信息
                    {
                        //扫码开票二维码
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = QrCodeImageUtil.CreateQrImage(string.Format("http://www.invoice-portal.example/Wap/Invoice/index/for/{0}/orderid/{1}/amount/{2}",orderItem.Company,orderItem.OrderId, orderItem.PayMoney), null, null), ImageSize = new System.Drawing.Size(150, 150),Left=20 });

                        // After the invoice QR, which encodes a URL built from Company, OrderId
                        // and PayMoney at 150x150 with left offset 20, a PrintNullLine separates
                        // it from its caption.
                        PrintNullLine(printConfig, printSource);

                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("扫码开票, 发送开票信息"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) ,Left=20});
                    }


                    // This PrintNullLine runs whether or not the invoice block was printed, so it
                    // separates the clerk or invoice area from the footer.
                    PrintNullLine(printConfig, printSource);
                    // When IsFootAd is set, AdContent is printed as a single 8pt text line.
                    if (printConfig.IsFootAd)//打印尾巴广告
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = printConfig.AdContent, Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    // The ad image is loaded only when a path is configured and the file exists at
                    // print time. An empty or missing path skips it silently.
                    if (!string.IsNullOrEmpty(printConfig.AdImage) && File.Exists(printConfig.AdImage))//外部广告
                    {
                        Image adTitle = Image.FromFile(printConfig.AdImage);
                        int adImageWidth = adTitle.Width;
                        int adImageHeight = adTitle.Height;
                        // The width check skips scaling for zero-width images, so the height
                        // calculation never divides by zero.
                        if (adImageWidth > 0)
                        {
                            if (adImageWidth > 180)
                            {
                                adImageWidth = 180;
                                // Images wider than 180 are scaled to width 180, and the height is
                                // reduced in proportion and truncated to an int. For example, a
                                // 360x125 image prints at 180x62. Narrower images keep their own
                                // size.
                                adImageHeight = (int)((float)adImageWidth * adTitle.Height / adTitle.Width);
                            }

                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = adTitle, ImageSize = new System.Drawing.Size(adImageWidth, adImageHeight) });
                    }
                    // A trailing "." text line followed by PrintNullLine ends the customer copy.
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = ".", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    PrintNullLine(printConfig, printSource);
                    break;
                // The pay-code slip has a fixed title and no reprint or pre-authorization markers.
                // It shows store details, the amount computed in pri_Paymoney with two decimals,
                // and the payment QR taken from imageDic.
                case PrintTypeEnum.PayCode:
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = "扫码单", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    if (printConfig.IsShopName)//是否打印商户名称(本地名称)
                    {
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("商户：{0}", orderItem.NickName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    }
                    
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", orderItem.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付金额：{0}", pri_Paymoney.ToString("f2")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = "请扫描以下二维码进行支付", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                    // imageDic must contain a "qrcode" entry for this layout. Its indexer is used
                    // directly, with no ContainsKey check, and the image keeps its own size.
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = imageDic["qrcode"], ImageSize = new System.Drawing.Size(imageDic["qrcode"].Width, imageDic["qrcode"].Height) });
                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = ".", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    PrintNullLine(printConfig, printSource);
                    break;
                // The refund slip prints the order summary, then one block per refund record
                // fetched from the refund query service, then discounts, the amount received and
                // the computed refund total.
                case PrintTypeEnum.ShopRefund:
                    {
                        //退款打印
                        if (!string.IsNullOrEmpty(printConfig.PrintShoper))//打印商户名称
                        {
                            printTitle = printConfig.PrintShoper + "[退款单]";
                        }
                        else
                        {
                            printTitle = "商户联[退款单]";
                        }
                        // Refund slips take the reprint marker but never the pre-authorization
                        // marker.
                        if (isRePrint)//是否重复
                        {
                            printTitle += "(重打)";
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = printTitle, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                        if (printConfig.IsShopName)//是否打印商户名称(本地名称)
                        {
                            // When NickName is null or empty, it is fetched with
                            // GetOrderDetailByOrderId and written back into orderItem. The
                            // caller's object keeps the filled name. This happens only when
                            // IsShopName is set.
                            if (orderItem.NickName == null || orderItem.NickName == "")
                            {
                                orderItem.NickName = GetOrderDetailByOrderId(orderItem.OrderId).Data.NickName;
                            }
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("商户：{0}", orderItem.NickName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", orderItem.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("收款终端：{0}", GlobalCacheService.Instance.ShopConfig.DeviceName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        if (printConfig.IsBarCode)
                        {
                            if (printConfig.BarCodeType == 0)
                            {
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = MelreRo.FenneVex.Common.BarCode.BarcodeUtils.GenderCode(false, new Font("宋体", 7f), orderItem.OrderId, wwWidth, wwHeight), ImageSize = new System.Drawing.Size(wwWidth, wwHeight) });

                            }
                            else
                            {
                                Image img = MelreRo.FenneVex.Common.QrCodeHelper.QrCodeImageUtil.CreateQrImage(orderItem.OrderId, null, null);
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = img, ImageSize = new System.Drawing.Size(150, 150), Left = 20 });
                                
                            }
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.AddTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // The payment method line here never carries the "(预授权)" suffix, whatever
                        // ispre is.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付方式：{0}", GetPayTypeName(orderItem.Payment) + s1), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // The status text is fixed to the refunded label; it is not read from the
                        // order.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("状态：{0}", "已退款"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // The amount shown here is pri_Paymoney, which is PayMoney less both
                        // discounts, not orderItem.Pri_Paymoney.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付金额：{0}", pri_Paymoney.ToString("f2")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        if (payType != PayTypeEnum.CashPay)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付账号：{0}", orderItem.Buyer_Account), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        if (payType != PayTypeEnum.CashPay)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.PayTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        else
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.AddTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // This initial empty ResultModel is replaced by one of the two queries
                        // below before it is read.
                        ResultModel<dynamic> userBillsResult = new ResultModel<dynamic>();
                        // Orders whose Payment is exactly "cash" use the cash refund query. All
                        // others go through GetNewQuery_Refund with a service name that
                        // service_convent derives from Payment and Bank_Type, plus the program Key
                        // and SecretKey.
                        if (orderItem.Payment == "cash")
                        {
                            userBillsResult = GetNewCashQuery_Refund("query.refund", GlobalCacheService.Instance.ProgramConfig.Key, orderItem.OrderId, GlobalCacheService.Instance.ProgramConfig.SecretKey, "", "");
                        }
                        else
                        {
                            userBillsResult = GetNewQuery_Refund(service_convent(orderItem.Payment, orderItem.Bank_Type), GlobalCacheService.Instance.ProgramConfig.Key, orderItem.OrderId, GlobalCacheService.Instance.ProgramConfig.SecretKey,"","","");
                        }
                        // If the query result or its Data is null, no refund records are printed
                        // and the slip continues with the discount and total lines.
                        if (userBillsResult != null && userBillsResult.Data != null)
                        {
                            // Data is expected to be a List<Object> of dynamic records, each with
                            // refundtime, refundmoney, reason, mid and auth_mid members that are
                            // read by name at run time.
                            List<Object> ary = userBillsResult.Data as List<Object>;
                            foreach (dynamic item in ary)
                            {

                                // refundtime is parsed as an int before formatting, so the record
                                // must carry it as a numeric string.
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("退款时间：{0}", ConvertTimeToString(int.Parse(item.refundtime))), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                               
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("退款金额：{0}", item.refundmoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                               
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("退款原因：{0}", item.reason), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                                String s = "";
                                // The operator line names only the staff member for mid when
                                // auth_mid is null, empty, 0 or equal to mid. In any other case it
                                // reads "<auth_mid staff>授权<mid staff>". For example, auth_mid 7
                                // with mid 12 yields the name for 7, then "授权", then the name for
                                // 12.
                                if (item.auth_mid == null || string.IsNullOrEmpty(item.auth_mid) || int.Parse(item.auth_mid.ToString()) == 0 || item.auth_mid.ToString() == item.mid.ToString())
                                {
                                    // Staff names come from _userService.GetMer_staff with the
                                    // "mer.staff" method and the program Key, taking username from
                                    // the first record returned.
                                    var data = _userService.GetMer_staff("mer.staff", GlobalCacheService.Instance.ProgramConfig.Key, item.mid.ToString()).Data as List<object>;
                                    s = (data.FirstOrDefault() as dynamic).username;
                                }
                                else {
                                    // In the authorized case two staff lookups run for each refund
                                    // record, one for mid and one for auth_mid.
                                    var data = _userService.GetMer_staff("mer.staff", GlobalCacheService.Instance.ProgramConfig.Key, item.mid.ToString()).Data as List<object>;
                                    var authData = _userService.GetMer_staff("mer.staff", GlobalCacheService.Instance.ProgramConfig.Key, item.auth_mid.ToString()).Data as List<object>;
                                    s = (authData.FirstOrDefault() as dynamic).username + "授权" + (data.FirstOrDefault() as dynamic).username;
                                }
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("操作员：{0}",s), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                                // Each refund record ends with a rule line, so several records
                                // print as separate blocks.
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            }
                        }
                        // The discount lines and amount received come after all the refund
                        // records. The amount here is printed in 8pt, not the 12pt used on the
                        // sale copies.
                        SetDiscDataInfo(orderItem, printSource);
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("实收金额：{0}", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // Null discounts are replaced with 0 on orderItem itself, so the caller's
                        // object keeps these zeros. This lets the nullable arithmetic below
                        // produce a value.
                        if (orderItem.CouponDiscount == null)
                        {
                            orderItem.CouponDiscount = float.Parse("0");
                        }
                        if (orderItem.StoreDiscount == null) {
                            orderItem.StoreDiscount = float.Parse("0");
                        }
                        // Refund total = PayMoney - Pri_Paymoney - CouponDiscount - StoreDiscount.
                        // For example, 100 - 60 - 5 - 3 = 32, printed as "32.00". PayMoney and
                        // Pri_Paymoney must both be non-null here, or .Value on the null result
                        // throws.
                        float diya = (orderItem.PayMoney - orderItem.Pri_Paymoney-orderItem.CouponDiscount - orderItem.StoreDiscount).Value;

                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("退款总计：{0}", diya.ToString("f2")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // Refund and cancel slips print remarks on one line with a "备注：" label and
                        // do not strip line breaks.
                        if (!string.IsNullOrEmpty(orderItem.Remarks))//备注
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("备注：{0}", orderItem.Remarks), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("操作店员：{0}", GlobalCacheService.Instance.Session.LoginName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        PrintNullLine(printConfig, printSource);
                        break;
                    }
                // The cancel case has two layouts. With isCashPluginFrm it prints a full merchant
                // copy built like the shop copy. Otherwise it prints a dedicated cancel slip. Both
                // end with the shared PrintNullLine after the if/else.
                case PrintTypeEnum.ShopCancel:
                    if (isCashPluginFrm)
                    {
                        // fontsize sets only the title size in this branch; body lines keep their
                        // literal 8pt or 12pt sizes.
                        float fontsize = 12f;
                        //商户信息
                        if (!string.IsNullOrEmpty(printConfig.PrintShoper))//打印商户名称
                        {
                            printTitle = printConfig.PrintShoper;
                        }
                        else
                        {
                            printTitle = "商户联";
                        }
                        if (isRePrint)//是否重复
                        {
                            printTitle += "(重打)";
                        }
                        if (ispre)//是否预授权
                        {
                            printTitle += "-预授权";
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = printTitle, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, fontsize, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                        if (printConfig.IsShopName)//是否打印商户名称(本地名称)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("商户：{0}", orderItem.NickName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", orderItem.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("收款终端：{0}", GlobalCacheService.Instance.ShopConfig.DeviceName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        if (printConfig.IsBarCode)
                        {
                            if (printConfig.BarCodeType == 0)
                            {
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = MelreRo.FenneVex.Common.BarCode.BarcodeUtils.GenderCode(false, new Font("宋体", 7f), orderItem.OrderId, wwWidth, wwHeight), ImageSize = new System.Drawing.Size(wwWidth, wwHeight) });

                            }
                            else
                            {
                                Image img = MelreRo.FenneVex.Common.QrCodeHelper.QrCodeImageUtil.CreateQrImage(orderItem.OrderId, null, null);
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Image, Image = img, ImageSize = new System.Drawing.Size(150, 150), Left = 20 });

                            }
                        }

                        // Here AddTime is converted to a string before ConvertTimeToString, as in
                        // the shop copy. The other layouts pass AddTime directly.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.AddTime.ToString())), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        if (ispre)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付方式：{0}", GetPayTypeName(orderItem.Payment) + s1 + "(预授权)"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        }
                        else
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付方式：{0}", GetPayTypeName(orderItem.Payment) + s1), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        }
                        // As in the shop copy, printSource goes by ref so any list AddPayStatus
                        // substitutes is kept for the remaining appends.
                        AddPayStatus(ref printSource, orderItem);
                        if (ispre)
                        {
                            AddPrePayStatus(ref printSource, orderItem);
                        }
                        //优惠信息

                        SetDiscDataInfo(orderItem, printSource);

                        if (orderItem.CouponDiscount != null)
                        {
                            if (orderItem.CouponDiscount.Value != 0)
                            {
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("{0}优惠：{1}", GetPayTypeName(orderItem.Payment), orderItem.CouponDiscount.Value), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            }
                        }
                        if (ispre)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        else
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("实收金额：{0}", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        }


                        //是预授权
                        if (ispre)
                        {
                            // This settlement record block matches the shop copy: it requires
                            // ispre and an is_pre of "1" or "2".
                            if (orderItem.is_pre == "1" || orderItem.is_pre == "2")
                            {
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("业务记录："), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("冻结金额：{0}元", orderItem.PayMoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}元", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                                // diya follows the same rule as the shop copy: a positive PayMoney
                                // - Pri_Paymoney difference is printed with a leading "-".
                                float diya = float.Parse((orderItem.PayMoney - orderItem.Pri_Paymoney).ToString());
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算退款：{0}{1}元", diya <= 0 ? "" : "-", diya.ToString("f2")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算时间：{0}", ConvertTimeToString(orderItem.pretime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                                if (!string.IsNullOrEmpty(orderItem.PreRemarks))
                                {
                                    printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("结算备注：{0}", orderItem.PreRemarks), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                                }
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            }
                        }
                        if (payType != PayTypeEnum.CashPay)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付账号：{0}", orderItem.Buyer_Account), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        // Cash orders show AddTime as the pay time, and others show PayTime, the
                        // same result as the shop copy's reversed test.
                        if (payType == PayTypeEnum.CashPay)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.AddTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        else
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.PayTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        if (!string.IsNullOrEmpty(orderItem.Remarks))//备注
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = "付款备注：", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = orderItem.Remarks.Replace("\r\n", ""), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("操作店员：{0}", GlobalCacheService.Instance.Session.LoginName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // The plugin cancel layout, like the shop copy, ends pre-authorization
                        // receipts with a signature label and two "." lines. Its closing
                        // PrintNullLine comes from the shared call after the if/else.
                        if (ispre)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("顾客签字："), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            for (int k = 0; k < 2; k++)
                            {
                                printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("."), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                            }
                        }

                    }
                    else
                    {
                        // The dedicated cancel slip adds the cancel-slip suffix to the title and
                        // ignores isRePrint. It also omits the device name, the barcode and the
                        // pay status helpers.
                        if (!string.IsNullOrEmpty(printConfig.PrintShoper))//打印商户名称
                        {
                            printTitle = printConfig.PrintShoper + "[撤销单]";
                        }
                        else
                        {
                            printTitle = "商户联[撤销单]";
                        }
                        if (ispre)//是否预授权
                        {
                            printTitle += "-预授权";
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = printTitle, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                        if (printConfig.IsShopName)//是否打印商户名称(本地名称)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("商户：{0}", orderItem.NickName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", orderItem.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.AddTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付方式：{0}", GetPayTypeName(orderItem.Payment) + s1), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // The status text is fixed to the cancelled label.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("状态：{0}", "已撤销"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // The payment amount again comes from pri_Paymoney, with both discounts
                        // already subtracted, formatted to two decimals.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付金额：{0}", pri_Paymoney.ToString("f2")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        if (payType != PayTypeEnum.CashPay)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付账号：{0}", orderItem.Buyer_Account), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        // This layout shows PayTime as the pay time even for cash orders, unlike
                        // the other layouts, which switch to AddTime for cash.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", ConvertTimeToString(orderItem.PayTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // The cancel time printed is the order's RefundTime.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("撤销时间：{0}", ConvertTimeToString(orderItem.RefundTime)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        SetDiscDataInfo(orderItem, printSource);
                        // This test is true for null and for any non-zero CouponDiscount, and no
                        // inner null check follows. A null discount therefore prints the coupon
                        // label with an empty value, because string.Format renders null as empty.
                        if (orderItem.CouponDiscount != 0 || orderItem.CouponDiscount == null)
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("{0}优惠：{1}", GetPayTypeName(orderItem.Payment), orderItem.CouponDiscount), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("实收金额：{0}", orderItem.Pri_Paymoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        // RefundMoney is printed as stored on the order. Nothing here recomputes
                        // it from the other amounts.
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("退款金额：{0}", orderItem.RefundMoney), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = string.Format("-"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        if (!string.IsNullOrEmpty(orderItem.Remarks))//备注
                        {
                            printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("备注：{0}", orderItem.Remarks), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });
                        }
                        printSource.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("操作店员：{0}", GlobalCacheService.Instance.Session.LoginName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new System.Drawing.SolidBrush(Color.Black) });

                    }
                    // Both cancel layouts share this closing PrintNullLine, so neither branch adds
                    // its own.
                    PrintNullLine(printConfig, printSource);
                    break;
            }
            // The returned list carries the layout only through its order: each entry is appended
            // in the sequence it should appear. Entries added by AddPayStatus, AddPrePayStatus,
            // SetDiscDataInfo and PrintNullLine sit at the points where those helpers were called.
            return printSource;
        }

     
        #endregion
        #endregion
    }
}
