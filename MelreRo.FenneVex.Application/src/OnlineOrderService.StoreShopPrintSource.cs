/*
 * Builds the list of print entries for a shop-mall online order receipt. Each entry is a
 * ContentProperty holding either text or a "-" separator line, with its own font and a black
 * brush. CreatePrintStoreShopSource reads the order and the print configuration it is given, plus
 * the shop name and font name from GlobalCacheService.Instance. It appends entries in a fixed
 * sequence: header, shop and order identity, one block per item, status and money lines, then
 * recipient details. Helpers on the same partial class, such as GetHeaderContent, GetPayStatus,
 * GetPayType, ConvertToType and PrintNullLine, format or add individual pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using Newtonsoft.Json;
using MelreRo.FenneVex.Common.PrintHelper;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 在线订单
    /// </summary>
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        #region 打印门店订单

        /// <summary>
        /// Returns a new list on each call and does not change orderItem or printConfig. Only the
        /// optional title and the type header use 12-point text; every other entry uses 8 points.
        /// isPrintNullLine defaults to false, so callers that omit it get no trailing padding.
        /// </summary>
        private List<ContentProperty> CreatePrintStoreShopSource(OnlineOrderItem orderItem,
            PrintTypeEnum printType, OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
        {
            List<ContentProperty> sourceList = new List<ContentProperty>();
            // The configured header text is trimmed and given the "-高级商城" suffix, so a header "A "
            // prints as "A-高级商城". When IsPrintHeader is false, the receipt starts directly with
            // the type header below.
            if (printConfig.IsPrintHeader)
            {
                sourceList.Add(
                    new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = printConfig.PrintHeaderContent.Trim() + "-高级商城",
                        Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular),
                        Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black)
                    });
            }
            // The header text depends on printType, and OnlineOrderTypeEnum.Shop is fixed here
            // because this builder handles only shop orders.
            string headerContent = GetHeaderContent(printType, OnlineOrderTypeEnum.Shop);
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = headerContent, Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("订单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", this.ConvertTimeToString(orderItem.Time)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // Separator entry: Content "-" with ContentTypeEnum.Line marks the break between the
            // order identity and the item lines.
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // Running sum of item subtotals that is printed later as 订单金额. It is nullable, so the
            // lifted addition below turns it null, and keeps it null, as soon as one SubTotal is
            // null.
            decimal? totalc = 0;
            // A null or empty Info list adds no item entries and leaves the sum at 0.
            if (orderItem.Info != null && orderItem.Info.Count > 0)
            {
                foreach (var item in orderItem.Info)
                {
                    // Each item adds two or three entries: name with attribute, an optional
                    // article-number line, and a count-and-subtotal line.
                    totalc = totalc + item.SubTotal;
                    sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("{0}({1})", item.Name, item.AttrName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });

                    // The 货号 line appears only when sku has content. An item without one takes one
                    // fewer entry.
                    if (!String.IsNullOrEmpty(item.sku))
                    {
                        sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("货号：{0}", item.sku), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // Count and SubTotal go through ConvertToType before formatting. For example,
                    // count 2 with subtotal 15.5 prints as "数量：2 小计：15.5元".
                    sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("数量：{0} 小计：{1}元", ConvertToType<int>(item.Count), ConvertToType<decimal>(item.SubTotal)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                }
            }
            // Shipped only when Sent has a value other than 0. Both null and 0 print 未发货.
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("发货状态：{0}", (orderItem.Sent.HasValue && orderItem.Sent != 0) ? "已发货" : "未发货"), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // The pay type is appended in parentheses only when GetPayType returns a non-empty
            // string. A status S with type T prints "S (T)", while an empty type leaves just "S".
            var payName = GetPayStatus(orderItem.PaId);
            if (GetPayType(orderItem.paytype) != "")
            {
                payName = GetPayStatus(orderItem.PaId) + " (" + GetPayType(orderItem.paytype) + ")";
            }
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("付款状态：{0}", payName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // orderstatus is printed exactly as stored, with no lookup or translation.
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("订单状态：{0}", orderItem.orderstatus), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // This amount is the item-subtotal sum built above, not orderItem.TotalPrice. It
            // carries no 元 suffix, and a null sum formats as empty text.
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("订单金额：{0}", totalc), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // Freight and the balance deduction are printed as separate lines. This method does
            // not combine them with the item sum or with TotalPrice.
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("运费：{0}元", ConvertToType<decimal>(orderItem.Freight)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("余额抵扣：{0}元", ConvertToType<decimal>(orderItem.CardMoney)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // TotalPrice comes from the order as stored, so it can differ from the 订单金额 line,
            // which is summed here.
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("总价：{0}", ConvertToType<decimal>(orderItem.TotalPrice)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // Second separator, between the money lines and the recipient block.
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // Recipient fields are formatted directly, without a null check, so a null value
            // prints as an empty value after the label.
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("收货人：{0}", orderItem.R_TrueName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("联系方式：{0}", orderItem.R_Tel), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("地址：{0}", orderItem.Address), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("自取/送货门店：{0}", orderItem.PerformanceName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            sourceList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("备注：{0}", orderItem.Des), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
            // Padding is added only after the remarks line, so whatever PrintNullLine puts into
            // sourceList ends up as the last entries.
            if (isPrintNullLine)
            {
                PrintNullLine(printConfig, sourceList);
            }
            // The list holds a separate Font and SolidBrush object for every entry, and the caller
            // receives all of them with the list.
            return sourceList;
        }
        #endregion
    }
}
