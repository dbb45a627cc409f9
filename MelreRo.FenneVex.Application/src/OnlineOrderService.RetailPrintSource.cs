/*
 * Builds the ordered list of print entries for a retail customer receipt of an online order. The
 * single method appends text, image and rule entries in receipt order: an optional header, the
 * order type, shop, customer, order number, an optional barcode, time, order and payment status,
 * pickup mode, an optional address, courier, note, a rule, the item lines, another rule, the money
 * and quantity totals, and then a footer or blank line. The font name for every text entry comes
 * from the shared GlobalCacheService print settings, while the header, barcode and footer choices
 * come from the OnlineOrderPrintConfig passed in. The quantity total is summed while the items are
 * listed, so the summary lines must be added after the item loop. Optional padding from
 * PrintNullLine runs last.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 在线订单服务
    /// </summary>
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        /// <summary>
        /// 创建打印零售客户单数据
        /// </summary>
        private List<ContentProperty> CreatePrintRetailSource(OnlineOrderItem orderItem, PrintTypeEnum printType,
            OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
        {
            // Entries are appended in the order they should appear on the receipt, and nothing in
            // this method reorders them afterwards.
            List<ContentProperty> list = new List<ContentProperty>();

            //合计数量
            int totalCount = 0;

            //打印头
            if (printConfig.IsPrintHeader)
            {
                // The header is trimmed and gets a retail suffix, printed at 12 points against the
                // 8-point body text. PrintHeaderContent must not be null when IsPrintHeader is
                // set, because Trim is called on it directly.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = printConfig.PrintHeaderContent.Trim() + "-零售",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            //订单类型
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = GetHeaderContent(printType, OnlineOrderTypeEnum.Retail),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //门店
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //下单人
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("下单人：{0} {1}", orderItem.TrueName, orderItem.Tel),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //单号
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("单号：{0}", orderItem.OrderId),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //订单条码
            if (printConfig.IsPrintOrderBarCode)
            {
                // An image entry carries no font or brush. The barcode is drawn from OrderId by
                // GetBarCode and sized to the configured Width and Height.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Image,
                    Image = GetBarCode(orderItem.OrderId, printConfig),
                    ImageSize = new Size(printConfig.Width, printConfig.Height)
                });
            }

            //下单时间
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time.ToString())),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //订单状态
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("订单状态：{0}", GetOrderStatus(orderItem.Din_Status)),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //付款状态
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("付款状态：{0}", GetPayStatus(orderItem.PaId)),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //配送方式
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("取货方式：{0}", orderItem.Dc_adr_type == 1 ? "到店自取" : "送货上门"),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //配送地址
            if (orderItem.Dc_adr_type != 1)
            {
                // The address is added only for delivery orders. The pickup line above treats a
                // Dc_adr_type of 1 as self-pickup, so any other value, including 0, prints the
                // address.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("送货地址：{0}", orderItem.Address),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            // The courier text joins Logistics and Logisticsid. For example, "A" and "7" give
            // "A/7", an id alone gives "7", and Logistics alone stays unchanged. If both are
            // empty, the Logistics value is used as it is; a null value prints as nothing in
            // string.Format.
            string logisticsStr = orderItem.Logistics;
            if(!string.IsNullOrWhiteSpace(orderItem.Logisticsid))
            {
                // The slash is added only when there is text before it, so an id on its own never
                // starts with "/".
                if(!string.IsNullOrWhiteSpace(orderItem.Logistics))
                {
                    logisticsStr += "/";
                }
                logisticsStr += orderItem.Logisticsid;
            }
            //送货员
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("送货员：{0}", logisticsStr),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //备注
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("备注：{0}", orderItem.Des),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            // This rule separates the order details from the item list. The rule at the end of the
            // items closes the list, so the two rules appear even when there are no items.
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //订单商品明细
            if (orderItem.Info != null && orderItem.Info.Count > 0)
            {
                // Each item adds two entries: its name, then its quantity and subtotal. Three
                // items therefore add six entries.
                foreach (var item in orderItem.Info)
                {
                    // A null Count adds nothing to the total. For example, counts of 2, null and 3
                    // give a total of 5.
                    totalCount += item.Count ?? 0;
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8.7f, System.Drawing.FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black),
                        Content = item.Name
                    });

                    // The subtotal is calculated here as Count times Price rather than read from
                    // the order. A count of 2 at a price of 3.5 prints 7. A null Count makes the
                    // product null, and string.Format prints it as empty.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8.7f, System.Drawing.FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black),
                        Content = string.Format("数量：{0} 小计：{1}", item.Count, item.Count * item.Price)
                    });
                }
            }

            // This second rule ends the item block. The totals that follow use the quantity summed
            // in the loop above, while the money amounts are read directly from the order.
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //消费金额
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("消费金额：{0}", orderItem.TotalPrice),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //合计数量
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("合计数量：{0}", totalCount),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //优惠后金额
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("优惠后金额：{0}", orderItem.ActualPrice),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            //实收金额
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("实收金额：{0}", orderItem.ActualPrice),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            // Exactly one closing entry is added here: the configured Notes when IsFootAd is set,
            // or otherwise a single-space text entry that acts as a trailing blank line.
            if (printConfig.IsFootAd)
            {
                // Notes is printed as stored, without trimming or a label.
                string footContent = printConfig.Notes;
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = footContent,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
            else
            {
                //最后打印空行
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = " ",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            // Padding runs only when the caller asks for it, and the default false skips it. It is
            // given the finished list, after the footer or blank line has been added.
            if (isPrintNullLine)
                PrintNullLine(printConfig, list);

            // With no header, barcode, address, items or padding, the returned list holds 17
            // entries: 14 text lines for the details and totals, 2 rules, and the closing footer
            // or blank line.
            return list;
        }
    }
}
