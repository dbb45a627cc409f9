/*
 * Builds the content of a delivery (外卖) slip for one online order by appending ContentProperty
 * entries to the caller's printSource list in print order: text lines, separator lines and an
 * optional barcode image. The integer type picks one of three layouts. All three emit the same
 * sections in the same order with the same fonts, and they differ only in which set of dynamic
 * flags on boolArray turns the optional lines on. The shared GlobalCacheService instance supplies
 * the shop name and the font name used by every text entry. Helpers elsewhere in the partial class
 * (GetBarCode, ConvertTimeToString, GetOrderStatus, GetPayStatus, GetPayType, the two EmptySplit
 * helpers and PrintNullLine) supply the strings, the image and the column padding. Nothing is
 * returned, so the caller sees the result only through the list it passed in.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Config;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Drawing;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 网上订单服务
    /// </summary>
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        #region 打印配送小票(外卖)

        /// <summary>
        /// Entries are added after whatever the caller already put in printSource. proItemNum is a
        /// value parameter, so the quantity summed here only feeds the 合计数量 line, and the caller's
        /// own variable is unchanged afterwards. boolArray is dynamic, so each flag name is bound
        /// at run time. A misspelled or absent member therefore shows up only when that line runs,
        /// not at compile time.
        /// </summary>
        private void CreateWaiMaiPrintPart(OnlineOrderItem orderItem, OnlineOrderPrintConfig printConfig, bool isPrintNullLine,
            List<ContentProperty> printSource,int proItemNum,dynamic boolArray,int type)
        {
            // Only the values 1, 2 and 3 are handled. There is no default branch, so any other
            // type adds nothing to printSource, and isPrintNullLine has no effect either.
            switch (type)
            {
                // This layout reads the isPrintccbWaiMai… flags. The two later cases repeat this
                // exact section order with the B and O flag sets, so a change to one layout
                // usually has to be made in all three to keep the slips alike.
                case 1://打印模板
                    #region 打印模板

                    // The shop name comes from the global shop config, not from the order, so
                    // every slip printed by this process shows the same store name.
                    if (boolArray.isPrintccbWaiMaiShopName)
                    {
                        // Every text entry creates its own Font at the configured font name and a
                        // new black SolidBrush. None of them is disposed in this method, so their
                        // lifetime rests with whatever consumes printSource.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // Buyer name and phone share one line, separated by an ordinary space. A null
                    // value formats as empty, leaving the label and the other value.
                    if (boolArray.isPrintccbWaiMaiBuyerInfo)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("下单人：{0} {1}", orderItem.TrueName, orderItem.Tel),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The order id is printed here as text. Independently, it is encoded as a
                    // barcode just below when the print config asks for it.
                    if (boolArray.isPrintccbWaiMaiOrderID)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("单号：{0}", orderItem.OrderId),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The barcode is switched by printConfig.IsPrintOrderBarCode rather than by a
                    // boolArray flag. It therefore appears in all three layouts alike, even when
                    // the text order-number line is off.
                    if (printConfig.IsPrintOrderBarCode)
                    {
                        // The image entry carries no font or brush. Its drawn size is
                        // printConfig.Width by printConfig.Height, and the same config object is
                        // handed to GetBarCode.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Image,
                            Image = GetBarCode(orderItem.OrderId, printConfig),
                            ImageSize = new Size(printConfig.Width, printConfig.Height)
                        });
                    }

                    // Time is turned into a string first and then passed through
                    // ConvertTimeToString, so that helper works on the text form rather than on
                    // the value itself.
                    if (boolArray.isPrintccbWaiMaiOrderAddTime)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time.ToString())),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // This flag is spelled isPrintcbbWaiMaiOrderState, with cbb rather than ccb,
                    // so the object behind boolArray must expose exactly that name.
                    if (boolArray.isPrintcbbWaiMaiOrderState)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("订单状态：{0}", GetOrderStatus(orderItem.Din_Status)),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbWaiMaiPayState)
                    {
                        // The payment text starts as the status from PaId alone and stays that way
                        // when there is no payment type to add.
                        string paystatus = GetPayStatus(orderItem.PaId);
                        // When GetPayType returns anything other than the empty string, the type
                        // is appended in parentheses. For example, a status "S" with a type "T"
                        // prints as 付款状态：S (T).
                        if (GetPayType(orderItem.paytype) != "")  {
                            // Both helpers are called again here instead of reusing paystatus. The
                            // line is only consistent if they return the same text on repeated
                            // calls with the same input.
                            paystatus = GetPayStatus(orderItem.PaId) + " (" + GetPayType(orderItem.paytype) + ")";
                        }
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("付款状态：{0}", paystatus),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // Consignee, address, remark and received-amount lines use 12-point type,
                    // against 8 points for the other header lines. Name and phone here are
                    // separated by a full-width space, not an ASCII one.
                    if (boolArray.isPrintccbWaiMaiConsignee)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("收货人：{0}　{1}", orderItem.Consignee, orderItem.Consigneetel),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The whole address goes into one text entry with no splitting here, at the
                    // same 12-point size as the consignee line.
                    if (boolArray.isPrintccbWaiMaiAddress)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("送货地址：{0}", orderItem.Address),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbWaiMaiDeliveryman)
                    {
                        // Starts from the carrier text; the id is appended only when it is not
                        // blank.
                        var logisticsAll = orderItem.Logistics;
                        if (!string.IsNullOrWhiteSpace(orderItem.Logisticsid))
                        {
                            // The slash goes in only when both parts are non-blank. For example,
                            // Logistics "A" with Logisticsid "7" gives "A/7". A null Logistics
                            // with id "7" gives just "7", because null plus a string is that
                            // string.
                            if (!string.IsNullOrWhiteSpace(orderItem.Logistics))
                            {
                                logisticsAll += "/";
                            }
                            // When Logisticsid is blank, this is skipped and Logistics is printed
                            // unchanged. A null Logistics then leaves only the label 送货员：.
                            logisticsAll += orderItem.Logisticsid;
                        }
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("送货员：{0}", logisticsAll),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The remark has no flag and is always emitted. If Des is null or empty, only
                    // the label 备注： appears.
                    printSource.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = string.Format("备注：{0}", orderItem.Des),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                    // A Line-type entry with "-" as content separates the order header from the
                    // item list. It is added whether or not any items follow.
                    printSource.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Line,
                        Content = "-",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });

                    // The item table is built only when Info holds at least one entry. Otherwise
                    // no column header, rows or closing separator are added, and proItemNum keeps
                    // the value passed in.
                    if (orderItem.Info != null && orderItem.Info.Count > 0)
                    {
                        // Each of the four labels appears only when its flag is true. The name
                        // label is followed by its padding. The price and subtotal labels have
                        // their padding placed before them, so those labels sit at the right of
                        // their columns.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("{0}{1}{2}{3}",
                            boolArray.isPrintccbWaiMaiName2 == true ? "品名 " + AddDataEmptySplit(8, "品名") : "",
                            boolArray.isPrintccbWaiMaiCount2 == true ? "数量" : "",
                            boolArray.isPrintccbWaiMaiPrice2 == true ? AddDataEmptySplit(8, "单价") + "单价" : "",
                            boolArray.isPrintccbWaiMaiTot2 == true ? AddDataEmptySplit(8, "小计") + "小计" : ""),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                        // Each item yields up to two entries: its name on a line of its own at 8.7
                        // points, then a numeric row at 9 points.
                        foreach (var item in orderItem.Info)
                        {
                            // When the name flag is off, the name line is skipped but the numeric
                            // row below is still emitted.
                            string print_name = String.Format("{0}", item.Name);
                            if (boolArray.isPrintccbWaiMaiName2)
                            {
                                printSource.Add(new ContentProperty()
                                {
                                    ContentType = ContentTypeEnum.Text,
                                    Content = string.Format("{0}", print_name),
                                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8.7f, FontStyle.Regular),
                                    Brush = new SolidBrush(Color.Black)
                                });
                            }
                            // Count is nullable (see the ?? below), and a null nullable formats as
                            // an empty string. A missing count therefore becomes blank padding in
                            // the row rather than an error.
                            string _num = item.Count.ToString();
                            string _pr = item.Price.ToString();
                            // Uses lifted decimal arithmetic. For example, 12.50 × 3 gives 37.50,
                            // whose text "37.50" is 5 characters. If Count is null, the product is
                            // null and _tot2 is empty.
                            decimal? _tot = item.Price * item.Count;
                            string _tot2 = _tot.ToString();

                            //这里调整每行的格间距
                            int _tot_length = 8;
                            // These defaults apply whenever the subtotal text is 6 characters or
                            // fewer: count width 10, price and subtotal width 8 each.
                            int _num_length = 10;
                            //如果小计内容过长导致错行，则自动加宽每行的小计字段长度并调整数量字段长度

                            if (_tot2.Length >= 7)
                            {
                                // For example, "1234.50" (7 characters) gives 7+2+1 = 10, leaving
                                // a count width of 28−20 = 8. "12345.00" (8 characters) gives
                                // 8+2+0 = 10, again leaving 8. The Length % 2 term rounds odd
                                // lengths up, so this width is always even.
                                _tot_length = _tot2.Length + 2 + _tot2.Length % 2;
                                //调整数量长度
                                _num_length = 28 - 2 * _tot_length;
                            }
                            // The price field uses _tot_length too, so widening for a long
                            // subtotal widens the price column as well. A column whose flag is off
                            // contributes nothing, and the columns after it shift left.
                            string _tp = String.Format("{0}{1}{2}", boolArray.isPrintccbWaiMaiCount2 == true ? AddNumberEmptySplit(_num_length, _num) : "", boolArray.isPrintccbWaiMaiPrice2 == true ? AddNumberEmptySplit(_tot_length, _pr) : "", boolArray.isPrintccbWaiMaiTot2 == true ? AddNumberEmptySplit(_tot_length, _tot2) : "");
                            // The numeric row has no label of its own and relies on its padding to
                            // line up under the header.
                            printSource.Add(new ContentProperty()
                            {
                                ContentType = ContentTypeEnum.Text,
                                Content = _tp,
                                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, FontStyle.Regular),
                                Brush = new SolidBrush(Color.Black)
                            });
                            // An item with a null Count adds zero to the running quantity.
                            proItemNum += item.Count ?? 0;
                        }
                        // Closes the item table with another separator entry, only when rows were
                        // printed.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Line,
                            Content = "-",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // Prints TotalPrice as stored on the order, not the sum of the subtotals
                    // computed above.
                    if (boolArray.isPrintccbWaiMaiMoney)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("消费金额：{0}", orderItem.TotalPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The total is the entry value of proItemNum plus every item's Count. For
                    // example, entry 0 with counts 2, null and 3 prints 5.
                    if (boolArray.isPrintccbWaiMaiNub)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("合计数量：{0}", proItemNum),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // Both this line and the received-amount line print ActualPrice; only the
                    // label and font size differ.
                    if (boolArray.isPrintccbWaiMaiDiscountsMoney)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("优惠后金额：{0}", orderItem.ActualPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    //收款金额
                    if (boolArray.isPrintccbWaiMaiRealityMoney)
                    {
                        // The same ActualPrice value, shown at 12 points so it stands out from the
                        // 8-point totals above.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("实收金额：{0}", orderItem.ActualPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    //获取模板的内容作为最后一行输出
                    if (printConfig.IsFootAd)
                    {
                        // With IsFootAd set, the text from printConfig.Notes becomes the last text
                        // entry, taken as is.
                        var _tmpstr = printConfig.Notes;
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = _tmpstr,
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                    else
                    {
                        // Without footer text, a single-space entry is still added, so the slip
                        // ends with one text line at this point either way.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = " ",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                    //强制输出空行
                    if (isPrintNullLine)
                    {
                        // Runs after the footer, so anything PrintNullLine appends to the list
                        // comes last.
                        PrintNullLine(printConfig, printSource);
                    }

                    #endregion
                    // Leaves the switch after the first layout, so isPrintNullLine is applied at
                    // most once per call.
                    break;
                    // This layout is driven by the isPrintccbBWaiMai… flag set. Apart from those
                    // names, its body is the same as the first case, down to font sizes and column
                    // widths.
                    case 2://打印模板//80mm
                    #region 打印模板//80mm

                    // The shop name again comes from GlobalCacheService rather than from
                    // orderItem.
                    if (boolArray.isPrintccbBWaiMaiShopName)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // Buyer name and phone use the same single-space format as the first layout.
                    if (boolArray.isPrintccbBWaiMaiBuyerInfo)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("下单人：{0} {1}", orderItem.TrueName, orderItem.Tel),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbBWaiMaiOrderID)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("单号：{0}", orderItem.OrderId),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The B flag set has no barcode switch; only printConfig.IsPrintOrderBarCode
                    // decides.
                    if (printConfig.IsPrintOrderBarCode)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Image,
                            Image = GetBarCode(orderItem.OrderId, printConfig),
                            ImageSize = new Size(printConfig.Width, printConfig.Height)
                        });
                    }

                    if (boolArray.isPrintccbBWaiMaiOrderAddTime)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time.ToString())),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The order-state flag keeps the cbb spelling in this set too:
                    // isPrintcbbBWaiMaiOrderState.
                    if (boolArray.isPrintcbbBWaiMaiOrderState)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("订单状态：{0}", GetOrderStatus(orderItem.Din_Status)),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbBWaiMaiPayState)
                    {
                        string paystatus = GetPayStatus(orderItem.PaId);
                        // The same status-plus-type rule applies: the parenthesised type is added
                        // only when GetPayType returns something other than the empty string.
                        if (GetPayType(orderItem.paytype) != "")
                        {
                            paystatus = GetPayStatus(orderItem.PaId) + " (" + GetPayType(orderItem.paytype) + ")";
                        }
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("付款状态：{0}", paystatus),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // Consignee at 12 points with a full-width space between name and phone, as in
                    // the first layout.
                    if (boolArray.isPrintccbBWaiMaiConsignee)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("收货人：{0}　{1}", orderItem.Consignee, orderItem.Consigneetel),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbBWaiMaiAddress)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("送货地址：{0}", orderItem.Address),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbBWaiMaiDeliveryman)
                    {
                        // The carrier and id are joined by "/" only when both are non-blank. A
                        // blank id leaves Logistics as it was.
                        var logisticsAll = orderItem.Logistics;
                        if (!string.IsNullOrWhiteSpace(orderItem.Logisticsid))
                        {
                            if (!string.IsNullOrWhiteSpace(orderItem.Logistics))
                            {
                                logisticsAll += "/";
                            }
                            logisticsAll += orderItem.Logisticsid;
                        }
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("送货员：{0}", logisticsAll),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The remark is emitted without any flag, so a B-set configuration cannot hide
                    // it.
                    printSource.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = string.Format("备注：{0}", orderItem.Des),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                    printSource.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Line,
                        Content = "-",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });

                    // A null or empty Info skips the header, the rows and the closing separator
                    // together.
                    if (orderItem.Info != null && orderItem.Info.Count > 0)
                    {
                        // When the B name flag is off, the line starts at 数量, so the header loses
                        // its leading name column.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("{0}{1}{2}{3}",
                            boolArray.isPrintccbBWaiMaiName2 == true ? "品名 " + AddDataEmptySplit(8, "品名") : "",
                            boolArray.isPrintccbBWaiMaiCount2 == true ? "数量" : "",
                            boolArray.isPrintccbBWaiMaiPrice2 == true ? AddDataEmptySplit(8, "单价") + "单价" : "",
                            boolArray.isPrintccbBWaiMaiTot2 == true ? AddDataEmptySplit(8, "小计") + "小计" : ""),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                        foreach (var item in orderItem.Info)
                        {
                            string print_name = String.Format("{0}", item.Name);
                            if (boolArray.isPrintccbBWaiMaiName2)
                            {
                                printSource.Add(new ContentProperty()
                                {
                                    ContentType = ContentTypeEnum.Text,
                                    Content = string.Format("{0}", print_name),
                                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8.7f, FontStyle.Regular),
                                    Brush = new SolidBrush(Color.Black)
                                });
                            }
                            // Count and price are formatted raw; only the length of the subtotal
                            // text decides the column widths.
                            string _num = item.Count.ToString();
                            string _pr = item.Price.ToString();
                            // A null Count makes the subtotal null and its text empty. That keeps
                            // the default widths, because an empty string is shorter than 7.
                            decimal? _tot = item.Price * item.Count;
                            string _tot2 = _tot.ToString();

                            //这里调整每行的格间距
                            int _tot_length = 8;
                            int _num_length = 10;
                            //如果小计内容过长导致错行，则自动加宽每行的小计字段长度并调整数量字段长度

                            if (_tot2.Length >= 7)
                            {
                                // Worked lengths: 9 or 10 characters give 12 with a count width of
                                // 4; 11 gives 14 with a count width of 0.
                                _tot_length = _tot2.Length + 2 + _tot2.Length % 2;
                                //调整数量长度
                                _num_length = 28 - 2 * _tot_length;
                            }
                            // Uses the B count, price and subtotal flags. A field switched off is
                            // dropped rather than padded.
                            string _tp = String.Format("{0}{1}{2}", boolArray.isPrintccbBWaiMaiCount2 == true ? AddNumberEmptySplit(_num_length, _num) : "", boolArray.isPrintccbBWaiMaiPrice2 == true ? AddNumberEmptySplit(_tot_length, _pr) : "", boolArray.isPrintccbBWaiMaiTot2 == true ? AddNumberEmptySplit(_tot_length, _tot2) : "");
                            printSource.Add(new ContentProperty()
                            {
                                ContentType = ContentTypeEnum.Text,
                                Content = _tp,
                                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, FontStyle.Regular),
                                Brush = new SolidBrush(Color.Black)
                            });
                            // Adds to the local copy of proItemNum that the total-quantity line
                            // below reads.
                            proItemNum += item.Count ?? 0;
                        }
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Line,
                            Content = "-",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // TotalPrice is printed unchanged, independent of the per-item subtotals.
                    if (boolArray.isPrintccbBWaiMaiMoney)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("消费金额：{0}", orderItem.TotalPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // Printed only after the loop, so it reflects every item counted above.
                    if (boolArray.isPrintccbBWaiMaiNub)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("合计数量：{0}", proItemNum),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // Shows ActualPrice at 8 points.
                    if (boolArray.isPrintccbBWaiMaiDiscountsMoney)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("优惠后金额：{0}", orderItem.ActualPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    //收款金额
                    if (boolArray.isPrintccbBWaiMaiRealityMoney)
                    {
                        // Shows ActualPrice again at 12 points.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("实收金额：{0}", orderItem.ActualPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    //获取模板的内容作为最后一行输出
                    if (printConfig.IsFootAd)
                    {
                        // Notes is printed as a single text entry, whatever its length.
                        var _tmpstr = printConfig.Notes;
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = _tmpstr,
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                    else
                    {
                        // A one-space entry keeps the footer slot filled when no footer text is
                        // configured.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = " ",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                    //强制输出空行
                    if (isPrintNullLine)
                    {
                        // The trailing lines follow the footer, as in the first layout.
                        PrintNullLine(printConfig, printSource);
                    }

                    #endregion
                    // Ends the second layout; the third case is not entered.
                    break;
                // This layout reads the isPrintccbOWaiMai… flags. Its sections, fonts and the
                // 8/10/28 width rules are the same as in the other two cases.
                case 3://打印模板//58mm
                    #region 打印模板//58mm

                    // The shop name is read from the global shop config.
                    if (boolArray.isPrintccbOWaiMaiShopName)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbOWaiMaiBuyerInfo)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("下单人：{0} {1}", orderItem.TrueName, orderItem.Tel),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The order number appears as text only when the O flag is on; the barcode
                    // below is independent of it.
                    if (boolArray.isPrintccbOWaiMaiOrderID)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("单号：{0}", orderItem.OrderId),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The barcode again depends only on the print config, so it is identical
                    // across all three layouts.
                    if (printConfig.IsPrintOrderBarCode)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Image,
                            Image = GetBarCode(orderItem.OrderId, printConfig),
                            ImageSize = new Size(printConfig.Width, printConfig.Height)
                        });
                    }

                    if (boolArray.isPrintccbOWaiMaiOrderAddTime)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time.ToString())),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The O set also spells this flag with cbb: isPrintcbbOWaiMaiOrderState.
                    if (boolArray.isPrintcbbOWaiMaiOrderState)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("订单状态：{0}", GetOrderStatus(orderItem.Din_Status)),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbOWaiMaiPayState)
                    {
                        string paystatus = GetPayStatus(orderItem.PaId);
                        // Like the other layouts, the payment type is bracketed after the status
                        // only when it is not the empty string.
                        if (GetPayType(orderItem.paytype) != "")
                        {
                            paystatus = GetPayStatus(orderItem.PaId) + " (" + GetPayType(orderItem.paytype) + ")";
                        }
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("付款状态：{0}", paystatus),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbOWaiMaiConsignee)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("收货人：{0}　{1}", orderItem.Consignee, orderItem.Consigneetel),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbOWaiMaiAddress)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("送货地址：{0}", orderItem.Address),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    if (boolArray.isPrintccbOWaiMaiDeliveryman)
                    {
                        // Same joining rule for carrier and id: the separator appears only when
                        // both are non-blank.
                        var logisticsAll = orderItem.Logistics;
                        if (!string.IsNullOrWhiteSpace(orderItem.Logisticsid))
                        {
                            if (!string.IsNullOrWhiteSpace(orderItem.Logistics))
                            {
                                logisticsAll += "/";
                            }
                            logisticsAll += orderItem.Logisticsid;
                        }
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("送货员：{0}", logisticsAll),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The remark is always added and is followed by the separator that opens the
                    // item section.
                    printSource.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = string.Format("备注：{0}", orderItem.Des),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                    printSource.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Line,
                        Content = "-",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });

                    // The item table appears only when Info has entries, so proItemNum can only
                    // grow inside this block.
                    if (orderItem.Info != null && orderItem.Info.Count > 0)
                    {
                        // Header labels follow the O flags, with the same padding placement as the
                        // other layouts.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("{0}{1}{2}{3}",
                            boolArray.isPrintccbOWaiMaiName2 == true ? "品名 " + AddDataEmptySplit(8, "品名") : "",
                            boolArray.isPrintccbOWaiMaiCount2 == true ? "数量" : "",
                            boolArray.isPrintccbOWaiMaiPrice2 == true ? AddDataEmptySplit(8, "单价") + "单价" : "",
                            boolArray.isPrintccbOWaiMaiTot2 == true ? AddDataEmptySplit(8, "小计") + "小计" : ""),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                        foreach (var item in orderItem.Info)
                        {
                            string print_name = String.Format("{0}", item.Name);
                            if (boolArray.isPrintccbOWaiMaiName2)
                            {
                                printSource.Add(new ContentProperty()
                                {
                                    ContentType = ContentTypeEnum.Text,
                                    Content = string.Format("{0}", print_name),
                                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8.7f, FontStyle.Regular),
                                    Brush = new SolidBrush(Color.Black)
                                });
                            }
                            string _num = item.Count.ToString();
                            string _pr = item.Price.ToString();
                            // Subtotal from lifted multiplication; for example, 2.5 × 4 gives
                            // 10.0, whose text is 4 characters, so the default widths stay.
                            decimal? _tot = item.Price * item.Count;
                            string _tot2 = _tot.ToString();

                            //这里调整每行的格间距
                            int _tot_length = 8;
                            int _num_length = 10;
                            //如果小计内容过长导致错行，则自动加宽每行的小计字段长度并调整数量字段长度

                            if (_tot2.Length >= 7)
                            {
                                // Even-width rule once more: a 7-character subtotal gives widths
                                // 10 for price and subtotal and 8 for count.
                                _tot_length = _tot2.Length + 2 + _tot2.Length % 2;
                                //调整数量长度
                                _num_length = 28 - 2 * _tot_length;
                            }
                            // The price and subtotal fields share _tot_length, so they stay the
                            // same width on every row.
                            string _tp = String.Format("{0}{1}{2}", boolArray.isPrintccbOWaiMaiCount2 == true ? AddNumberEmptySplit(_num_length, _num) : "", boolArray.isPrintccbOWaiMaiPrice2 == true ? AddNumberEmptySplit(_tot_length, _pr) : "", boolArray.isPrintccbOWaiMaiTot2 == true ? AddNumberEmptySplit(_tot_length, _tot2) : "");
                            printSource.Add(new ContentProperty()
                            {
                                ContentType = ContentTypeEnum.Text,
                                Content = _tp,
                                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, FontStyle.Regular),
                                Brush = new SolidBrush(Color.Black)
                            });
                            // A null Count adds nothing to the running total.
                            proItemNum += item.Count ?? 0;
                        }
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Line,
                            Content = "-",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // TotalPrice comes straight from the order.
                    if (boolArray.isPrintccbOWaiMaiMoney)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("消费金额：{0}", orderItem.TotalPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The total quantity includes whatever proItemNum held when the method was
                    // entered.
                    if (boolArray.isPrintccbOWaiMaiNub)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("合计数量：{0}", proItemNum),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    // The discounted amount shows ActualPrice at 8 points.
                    if (boolArray.isPrintccbOWaiMaiDiscountsMoney)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("优惠后金额：{0}", orderItem.ActualPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    //收款金额
                    if (boolArray.isPrintccbOWaiMaiRealityMoney)
                    {
                        // The received amount shows the same ActualPrice at 12 points.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("实收金额：{0}", orderItem.ActualPrice),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }

                    //获取模板的内容作为最后一行输出
                    if (printConfig.IsFootAd)
                    {
                        // With IsFootAd set, the configured Notes become the closing text entry.
                        var _tmpstr = printConfig.Notes;
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = _tmpstr,
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                    else
                    {
                        // Otherwise a single space is added, so the number of footer entries does
                        // not depend on IsFootAd.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = " ",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                    //强制输出空行
                    if (isPrintNullLine)
                    {
                        // The extra lines come after everything else in this layout.
                        PrintNullLine(printConfig, printSource);
                    }

                    #endregion
                    // Ends the third layout; after the switch the method returns with printSource
                    // extended.
                    break;
            }
        }
        #endregion
    }
}
