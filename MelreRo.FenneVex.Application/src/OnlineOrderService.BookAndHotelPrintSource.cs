/*
 * Builds the printable content for two kinds of online order, a table booking and a hotel stay, as
 * ordered lists of ContentProperty items. Both builders follow the same sequence: an optional
 * configured header, a type header from GetHeaderContent, identity lines, an optional barcode
 * image from GetBarCode, order details, a footer line, and optional padding from PrintNullLine.
 * The position of each item in the list is its print position. The font face always comes from the
 * global print settings in GlobalCacheService, while the per-order printConfig decides which
 * optional parts are included.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        /// <summary>
        /// Returns the print items for a booking order, top to bottom. Header lines use size 12 and
        /// detail lines size 8, and every item gets its own new Font and black SolidBrush. When
        /// isPrintNullLine is false, the list ends with the footer item.
        /// </summary>
        private List<ContentProperty> CreatePrintBookSource(OnlineOrderItem orderItem, PrintTypeEnum printType, OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
        {
            List<ContentProperty> contentList = new List<ContentProperty>();
            // PrintHeaderContent is trimmed and given a booking suffix. It must not be null while
            // IsPrintHeader is true, because Trim is called on it.
            if (printConfig.IsPrintHeader)
            {
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = printConfig.PrintHeaderContent.Trim() + "-订座", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            }
            // The header text depends on both printType and the order kind, so the hotel builder
            // calls this with OnlineOrderTypeEnum.Hotel instead.
            string header = GetHeaderContent(printType, OnlineOrderTypeEnum.Book);
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = header, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // The shop name comes from the cached global shop settings, not from the order, so
            // every booking printed by this process shows the same shop.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单人：{0} {1}", orderItem.TrueName, orderItem.Tel), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // The barcode encodes OrderId and is drawn at the configured Width by Height. When the
            // flag is off, no image item is added and the lines below move up.
            if (printConfig.IsPrintOrderBarCode)
            {
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Image, Image = GetBarCode(orderItem.OrderId, printConfig), ImageSize = new Size(printConfig.Width, printConfig.Height) });
            }
            // A Line item separates the customer and order identity block from the reservation
            // details. Its content is a single space, unlike the "-" used by the hotel builder.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = " ", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // Time is turned into text with ToString before ConvertTimeToString formats it. The
            // hotel builder passes Time without this step.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("预定时间：{0}", ConvertTimeToString(orderItem.Time.ToString())), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // The dining date and time are joined with one space exactly as stored, with no
            // conversion.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("就餐时间：{0}", orderItem.Odate + " " + orderItem.Otime), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // Num is converted to int before formatting, so the printed guest count is a whole
            // number and not the raw stored value.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("就餐人数：{0}", ConvertToType<int>(orderItem.Num)), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // GetOrderStatus turns the Din_Status code into display text. Hotel orders use
            // GetHotelOrderStatus for the same field.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("订单状态：{0}", GetOrderStatus(orderItem.Din_Status)), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("备注：{0}", orderItem.Des), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // With IsFootAd set, the configured Notes text is the last line. Otherwise a
            // single-space line takes its place, so the item count is the same either way.
            if (printConfig.IsFootAd)
            {
                string notes = printConfig.Notes;
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = notes, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            }
            else
            {
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = " ", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            }
            // Padding lines are appended after the footer, so they come out at the very end of the
            // printout.
            if (isPrintNullLine)
            {
                PrintNullLine(printConfig, contentList);
            }
            return contentList;
        }

        /// <summary>
        /// Returns the print items for a hotel order in print order. It uses the same header,
        /// barcode, footer and padding rules as the booking builder, and adds room, price, stay,
        /// coupon, payment and total lines.
        /// </summary>
        private List<ContentProperty> CreatePrintHotelSource(OnlineOrderItem orderItem, PrintTypeEnum printType, OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
        {
            List<ContentProperty> contentList = new List<ContentProperty>();
            if (printConfig.IsPrintHeader)
            {
                // The configured header gets a hotel suffix. As with bookings, PrintHeaderContent
                // must be non-null when IsPrintHeader is true.
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = printConfig.PrintHeaderContent.Trim() + "-酒店", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            }
            string header = GetHeaderContent(printType, OnlineOrderTypeEnum.Hotel);
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = header, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // The first detail line shows the order's Name field, not the global shop name used on
            // booking prints.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("酒店：{0}", orderItem.Name), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单人：{0}/{1}", orderItem.TrueName, orderItem.Tel), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // Time is passed to ConvertTimeToString directly, as are CheckTime and LeaveTime
            // below.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time)), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            if (printConfig.IsPrintOrderBarCode)
            {
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Image, Image = GetBarCode(orderItem.OrderId, printConfig), ImageSize = new Size(printConfig.Width, printConfig.Height) });
            }
            // This separator is a Text item holding one space, not a Line item, so it prints as a
            // blank text row.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = " ", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // Room name and Totalqty go on one line, so a room type booked twice prints once with
            // the count 2 after it.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("预定信息：{0} {1}间", orderItem.RoomName, orderItem.Totalqty), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("单价：{0}元", orderItem.RoomPrice), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("入住时间：{0}", ConvertTimeToString(orderItem.CheckTime)), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("离店时间：{0}", ConvertTimeToString(orderItem.LeaveTime)), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // Night is printed as stored. It is not computed from CheckTime and LeaveTime here.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("共：{0}(晚)", orderItem.Night), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // The coupon name and OffPrice lines are added only together and only when Couponname
            // is neither null nor empty. Without a coupon, the status line follows the night count
            // directly.
            if (!string.IsNullOrEmpty(orderItem.Couponname))
            {
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("优惠券：{0}", orderItem.Couponname), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("优惠金额：{0}", orderItem.OffPrice), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            }
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("订单状态：{0}", GetHotelOrderStatus(orderItem.Din_Status)), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // GetPayStatus maps PaId to the payment status text, separate from the order status on
            // the line above.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("付款状态：{0}", GetPayStatus(orderItem.PaId)), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("备注：{0}", orderItem.Des), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // A Line item with "-" content divides the itemised details from the total.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            // TotalPrice is printed as stored. It is not recomputed from RoomPrice, Totalqty,
            // Night or OffPrice.
            contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("总价：{0}元", orderItem.TotalPrice), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            if (printConfig.IsFootAd)
            {
                string notes = printConfig.Notes;
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = notes, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            }
            else
            {
                // Without a footer advertisement, a "." line takes the place of the notes. The
                // booking builder uses a single space here instead.
                contentList.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = ".", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            }
            if (isPrintNullLine)
            {
                PrintNullLine(printConfig, contentList);
            }
            return contentList;
        }
    }
}
