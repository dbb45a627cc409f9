/*
 * Builds the ordered print items for two kinds of online order receipts: a shop order and a
 * group-buy coupon order. Each builder fills one list of ContentProperty entries in the exact
 * order they will print. The entries are text rows, "-" divider lines and an optional barcode
 * image. The passed OnlineOrderPrintConfig switches the header and barcode on or off, and
 * GlobalCacheService.Instance supplies the font name (and the shop name for coupons). The shop
 * receipt derives a goods total and a discount from the item lines. The coupon receipt counts
 * coupons and their verified states. Both builders can hand the finished list to PrintNullLine
 * before returning it.
 */
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 商城订单
    /// </summary>
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        #region 创建商城打印数据

        /// <summary>
        /// 创建商城打印数据
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        private List<ContentProperty> CreatePrintShopSource(OnlineOrderItem orderItem, PrintTypeEnum printType, OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
        {
            // The list is the only output, and entries print in the order they are added, so
            // moving an Add moves the row on the paper. Each entry gets its own Font and
            // SolidBrush instance; titles use 12pt and body rows use 8pt.
            var returnlist = new List<ContentProperty>();
            // PrintHeaderContent must be non-null whenever IsPrintHeader is set, because Trim is
            // called on it. The "-商城" suffix marks shop receipts; the coupon builder uses "-团购劵"
            // instead.
            if (printConfig.IsPrintHeader)
            {
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = printConfig.PrintHeaderContent.Trim() + "-商城"
                    ,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular)
                    ,
                    Brush = new SolidBrush(Color.Black)
                });
            }
            // The title line comes from GetHeaderContent, which uses the print type together with
            // the Shop order type.
            var orderTypeCnName = GetHeaderContent(printType, OnlineOrderTypeEnum.Shop);
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = orderTypeCnName
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The customer name and phone are joined with a slash, e.g. "下单人：name/tel".
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("下单人：{0}/{1}", orderItem.TrueName, orderItem.Tel)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("单号：{0}", orderItem.OrderId)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The order time goes through ConvertTimeToString, which is the same helper used for
            // the pickup time further down.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The barcode encodes OrderId through GetBarCode and is drawn at printConfig.Width by
            // printConfig.Height. An Image entry sets no Font or Brush.
            if (printConfig.IsPrintOrderBarCode)
            {
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Image,
                    Image = GetBarCode(orderItem.OrderId, printConfig),
                    ImageSize = new Size(printConfig.Width, printConfig.Height)
                });
            }
            // A Line entry with Content "-" is a divider and separates the order header from the
            // item list.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // When Info is null or empty, no item rows print, and this divider is followed
            // directly by the next one.
            if (orderItem.Info != null && orderItem.Info.Count > 0)
            {
                foreach (var item in orderItem.Info)
                {
                    // Each item prints its name with the attribute in parentheses. A SKU row
                    // follows only when sku is non-empty, and then a count/subtotal row. Each item
                    // therefore takes two or three rows.
                    returnlist.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = string.Format("{0}({1})", item.Name, item.AttrName)
                        ,
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                        ,
                        Brush = new SolidBrush(Color.Black)
                    });
                    if (!string.IsNullOrEmpty(item.sku))
                    {
                        returnlist.Add(new ContentProperty
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("货号：{0}", item.sku)
                            ,
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                            ,
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                    returnlist.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = string.Format("数量：{0} 小计：{1}元", item.Count, item.SubTotal)
                        ,
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                        ,
                        Brush = new SolidBrush(Color.Black)
                    });
                }
            }
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // A null Sent and a Sent of 0 both print 未发货. Any other value prints 已发货.
            var sendStatusName = "未发货";
            if (orderItem.Sent.HasValue)
            {
                sendStatusName = orderItem.Sent == 0 ? "未发货" : "已发货";
            }
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("订单状态：{0}", sendStatusName)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The pay status comes from PaId. When GetPayType returns a non-empty name, that name
            // is appended in parentheses, giving "status (type)".
            var payStatus = GetPayStatus(orderItem.PaId);
            if (GetPayType(orderItem.paytype) != "")
            {
                payStatus = GetPayStatus(orderItem.PaId) + " (" + GetPayType(orderItem.paytype) + ")";
            }
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("付款状态：{0}", payStatus)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The goods total is summed here from each item's SubTotal rather than taken from the
            // order. Null items are skipped, and a missing SubTotal counts as 0. For example,
            // subtotals 10, null and 5.5 give 15.5.
            var totalPrice = 0M;
            if (orderItem.Info != null)
            {
                foreach (var item in orderItem.Info)
                {
                    if (item != null)
                    {
                        totalPrice += item.SubTotal.HasValue ? item.SubTotal.Value : 0;
                    }
                }
            }
            // The total printed here is the sum computed above, and the discount on the next lines
            // is derived from it.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("总计：{0}元", ConvertToType<decimal>(totalPrice))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // Freight is converted with ConvertToType<decimal> both here and in the discount
            // formula.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("运费：{0}元", ConvertToType<decimal>(orderItem.Freight))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The discount is the goods total minus ActualPrice, plus Freight, minus ScoreMoney.
            // For example, a total of 100, freight of 10, an actual price of 80 and a score
            // deduction of 5 give 100 − 80 + 10 − 5 = 25. The result prints without further
            // conversion.
            var discount = totalPrice - ConvertToType<decimal>(orderItem.ActualPrice) + ConvertToType<decimal>(orderItem.Freight) - ConvertToType<decimal>(orderItem.ScoreMoney);
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("优惠金额：{0}元", discount)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // ScoreMoney is converted the same way as in the discount formula above, so the two
            // values agree.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("积分抵扣费用：{0}元", ConvertToType<decimal>(orderItem.ScoreMoney))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // ActualPrice is formatted directly, unlike Freight and ScoreMoney, which go through
            // ConvertToType.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("应付金额：{0}元", orderItem.ActualPrice)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // A Dc_adr_type of 1 prints 到店自取, and every other value prints 送货上门. The pickup time
            // is appended in full-width parentheses only for type 1 with a non-zero Pickup_Time.
            var sendType = orderItem.Dc_adr_type == 1 ? "到店自取" : "送货上门";
            if (orderItem.Dc_adr_type == 1 && orderItem.Pickup_Time != 0)
            {
                sendType = sendType + "（" + ConvertTimeToString(orderItem.Pickup_Time) + "）";
            }
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("提货方式：{0}", sendType)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // Only a Dc_adr_type of 2 prints the recipient block. Every other value, including 1,
            // prints the pickup shop name. A value other than 1 or 2 therefore gets the 送货上门 label
            // above but still takes the else branch.
            if (orderItem.Dc_adr_type == 2)
            {
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "收货人信息："
                    ,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                    ,
                    Brush = new SolidBrush(Color.Black)
                });
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("收货人：{0}", orderItem.R_TrueName)
                    ,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                    ,
                    Brush = new SolidBrush(Color.Black)
                });
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("手机/固话：{0}", orderItem.R_Tel)
                    ,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                    ,
                    Brush = new SolidBrush(Color.Black)
                });
            }
            else
            {
                // Sent_Shopname is printed as given, and string.Format renders a null as an empty
                // string.
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("提货门店：{0}", orderItem.Sent_Shopname)
                    ,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                    ,
                    Brush = new SolidBrush(Color.Black)
                });
            }
            // The remark row always prints, even when Des is empty.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("备注：{0}", orderItem.Des)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // For delivery orders (type 2), the address is framed by two dividers. All other types
            // end with a single "." text row instead.
            if (orderItem.Dc_adr_type == 2)
            {
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("收货地址：{0}", orderItem.Address)
                    ,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                    ,
                    Brush = new SolidBrush(Color.Black)
                });
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
            else
            {
                // This "." row is the last content row for non-delivery orders, in the same
                // position as the closing divider of the delivery branch.
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = ".",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
            // isPrintNullLine defaults to false. When it is true, PrintNullLine gets the config
            // and this same list after all content has been added, so whatever it appends comes
            // last.
            if (isPrintNullLine)
            {
                PrintNullLine(printConfig, returnlist);
            }
            return returnlist;
        }
        #endregion

        #region 创建团购打印数据

        /// <summary>
        /// 创建团购打印数据
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        private List<ContentProperty> CreatePrintGrouponSource(OnlineOrderItem orderItem, PrintTypeEnum printType, OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
        {
            // This builder follows the same pattern as the shop builder: a single list filled in
            // printing order and returned to the caller.
            var returnlist = new List<ContentProperty>();
            if (printConfig.IsPrintHeader)
            {
                // The same non-null requirement on PrintHeaderContent applies here. The suffix is
                // "-团购劵".
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = printConfig.PrintHeaderContent.Trim() + "-团购劵"
                    ,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular)
                    ,
                    Brush = new SolidBrush(Color.Black)
                });
            }
            // The title is also requested with OnlineOrderTypeEnum.Shop, so it is produced the
            // same way as on the shop receipt, and only the header suffix tells the two apart.
            var orderTypeCnName = GetHeaderContent(printType, OnlineOrderTypeEnum.Shop);
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = orderTypeCnName
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The shop name comes from the cached ShopConfig, not from the order.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The order number, time and customer rows print in a different order from the shop
            // receipt.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("订单号：{0}", orderItem.OrderId)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("下单人：{0}/{1}", orderItem.TrueName, orderItem.Tel)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The barcode is built the same way as on the shop receipt and only when
            // IsPrintOrderBarCode is set.
            if (printConfig.IsPrintOrderBarCode)
            {
                returnlist.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Image,
                    Image = GetBarCode(orderItem.OrderId, printConfig),
                    ImageSize = new Size(printConfig.Width, printConfig.Height)
                });
            }
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // This is a single order-level name, unlike the per-item names on the shop receipt.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("名称：{0}", orderItem.Name)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // totalPrice holds the number of Info entries, not an amount. All four values start at
            // 0, so a null or empty Info prints zeros.
            int? totalPrice = 0;
            decimal? actualAmount = 0;
            int? verifyCount = 0;
            int? unVerifyCount = 0;
            if (orderItem.Info != null && orderItem.Info.Count > 0)
            {
                // Count() includes every entry and actualAmount sums Price over them. Entries
                // whose Verify is neither 0 nor 1 fall into neither bucket, so verified plus
                // unverified can be less than the total. For example, Verify values 1, 0 and 2
                // give 3 coupons, 1 verified and 1 unverified.
                totalPrice = orderItem.Info.Count();
                actualAmount = orderItem.Info.Sum(t => t.Price);
                unVerifyCount = orderItem.Info.Count(t => t.Verify == 0);
                verifyCount = orderItem.Info.Count(t => t.Verify == 1);
            }
            // The count is passed through ConvertToType<decimal> before printing.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("团购劵数量：{0}", ConvertToType<decimal>(totalPrice))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("总价：{0}", ConvertToType<decimal>(actualAmount))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // Only the pay status prints here; unlike the shop receipt, no pay type is appended.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("支付状态：{0}", GetPayStatus(orderItem.PaId))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // The verified and unverified counts are formatted directly from the nullable ints
            // computed above.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("已核销：{0}", verifyCount)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("未核销：{0}", unVerifyCount)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // OverTime is formatted with the same ConvertTimeToString helper as the order time.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("团购劵过期时间：{0}", ConvertTimeToString(orderItem.OverTime))
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // The remark comes from Content, whereas the shop receipt uses Des.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("备注：{0}", orderItem.Content)
                ,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular)
                ,
                Brush = new SolidBrush(Color.Black)
            });
            // Every coupon receipt ends its content with this "." row.
            returnlist.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = ".",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // The optional padding is appended after the final row, as on the shop receipt.
            if (isPrintNullLine)
            {
                PrintNullLine(printConfig, returnlist);
            }
            return returnlist;
        }
        #endregion
    }
}
