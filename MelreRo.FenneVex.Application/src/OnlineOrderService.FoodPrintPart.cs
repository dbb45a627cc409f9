/*
 * Builds the printable layout of one online food order by appending text, separator-line and
 * barcode-image entries to a list the caller supplies. The single method switches on a type code.
 * Cases 1 to 3 lay out the same sequence: header facts, pay status, an item table, money totals,
 * remark, footer and optional blank lines. Each case reads its own set of on/off flags from the
 * dynamic flag object, while the barcode and footer switches come from the order print config.
 * Shop name and font name come from the global cache, so that cache must be loaded before this
 * runs.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Common;
using Newtonsoft.Json;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
 public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        /// <summary>
        /// Appends to printSource in place and returns nothing; entries already in the list are
        /// kept and new ones follow them. boolArray is dynamic, so each flag is looked up by name
        /// at run time, and a flag the object lacks fails only when the line reading it executes.
        /// proItemNum is passed by value: item counts are added to it inside this call for the
        /// total-quantity line, and the caller's variable is left as it was. A nonzero starting
        /// value is included in the printed total.
        /// </summary>
        private void CreateFoodPrintPart(OnlineOrderItem orderItem, OnlineOrderPrintConfig printConfig, Boolean isPrintNullLine, List<ContentProperty> printSource,int proItemNum ,dynamic boolArray,int type)
        {
            // A type other than 1, 2 or 3 matches no case, so nothing is appended and the list is
            // returned to the caller unchanged.
            switch (type)
            { 
                // Case 1 reads the flags whose names have no leading letter before ccb/cbb. The
                // order of the blocks below is the order on paper, so moving a block moves that
                // line on the printout.
                case 1:

                    // The shop name comes from the global shop config rather than from the order,
                    // so every order printed here shows the same shop name.
                    if (boolArray.isPrintccbFoodShopName)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // Name and phone share one line, separated by a space. string.Format writes a
                    // null argument as empty text, so a missing phone leaves the name and a
                    // trailing space.
                    if (boolArray.isPrintccbFoodBuyerInfo)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单人：{0} {1}", orderItem.TrueName, orderItem.Tel), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // Prints the order number as text. The barcode below is drawn from the same
                    // OrderId, so both show one identifier.
                    if (boolArray.isPrintccbFoodOrderID)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // The barcode is controlled by the order print config rather than by
                    // boolArray, so it is on or off for all three types together. Its image size
                    // also comes from printConfig Width and Height, not from the font settings.
                    if (printConfig.IsPrintOrderBarCode)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Image, Image = GetBarCode(orderItem.OrderId, printConfig), ImageSize = new System.Drawing.Size(printConfig.Width, printConfig.Height) });
                    }
                    // The table number is printed at size 12, larger than the size 8 used for the
                    // other header facts.
                    if (boolArray.isPrintccbTableNO)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("桌号：{0}",orderItem.TableNo), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // Time is first turned into its default string form and then passed through
                    // ConvertTimeToString, so that helper receives text, not the value itself.
                    if (boolArray.isPrintccbFoodOrderAddTime)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time.ToString())), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // The status label shown is whatever GetOrderStatus returns for Din_Status.
                    if (boolArray.isPrintcbbOrderState)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("订单状态：{0}", GetOrderStatus(orderItem.Din_Status)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                   // Pay text is the status looked up from PaId alone. When GetPayType returns
                   // anything other than an empty string, it becomes the status followed by the
                   // type in parentheses, as status + " (" + type + ")".
                   if (boolArray.isPrintccbFoodPayState)
                    {
                        String PayStatus = GetPayStatus(orderItem.PaId);
                        // Both helpers are called again on the next line rather than reused from
                        // this test. GetPayStatus therefore runs twice and GetPayType runs twice
                        // when a type is present.
                        if (GetPayType(orderItem.paytype)!="")
                            PayStatus = GetPayStatus(orderItem.PaId)+ " (" + GetPayType(orderItem.paytype) + ")";
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("付款状态：{0}", PayStatus), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // This separator is added unconditionally, so it appears even when every
                    // header flag is off and even when the order has no items.
                    printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    // When Info is null or empty, the whole item table is skipped, including its
                    // header row and closing separator. The totals below still print if their
                    // flags are set, and the quantity total then equals the incoming proItemNum.
                    if (orderItem.Info != null && orderItem.Info.Count > 0)
                    {
                        // Each column label is added only when its flag compares equal to true.
                        // The name label is followed by the filler AddDataEmptySplit returns for
                        // width 8. The count label has no filler. Price and subtotal labels are
                        // each preceded by their filler. The four parts are joined with nothing
                        // between them.
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("{0}{1}{2}{3}",
                                boolArray.isPrintccbFoodTypeName == true
                                ? "品名 " + AddDataEmptySplit(8, "品名")
                                : "",
                                boolArray.isPrintccbFoodCount == true
                                ? "数量"
                                : "",
                                boolArray.isPrintccbFoodPrice == true
                                ? AddDataEmptySplit(8, "单价") + "单价"
                                : "",
                                boolArray.isPrintccbFoodSubTotal == true
                                ? AddDataEmptySplit(8, "小计") + "小计"
                                : ""
                                ),
                            Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                            Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black)
                        });

                        // Each product yields up to two entries: a name line when the name column
                        // is on, then a numbers line. The numbers line is added even when count,
                        // price and subtotal are all off, in which case its content is an empty
                        // string.
                        foreach (var orderProduct in orderItem.Info)
                        {
                            // The name goes through string.Format, so a null Name becomes an empty
                            // line rather than a null Content.
                            string names = string.Format("{0}", orderProduct.Name);
                            if (boolArray.isPrintccbFoodTypeName)
                            {
                                printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("{0}", names), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                            }
                            // Count and Price use their default ToString, so a value with no value
                            // prints as empty. Decimals keep their stored scale, so a price held
                            // as 12.50 prints as "12.50".
                            string sumsx = orderProduct.Count.ToString();
                            string sumsy = orderProduct.Price.ToString();
                            // The subtotal is Count times Price. If either has no value, the
                            // result is null and pricesx below becomes empty, which keeps the
                            // default column widths.
                            decimal? prices = orderProduct.Count * orderProduct.Price;
                            string pricesx = prices.ToString();
                            // Default widths are 8 each for the price and subtotal columns and 10
                            // for the count column, 26 in total.
                            int splitNum = 8;
                            int splitcal = 10;

                            // Only subtotals of seven or more characters widen the columns. For
                            // example, 2 × 12.50 gives "25.00", five characters, so the defaults
                            // stay. The length is that of the formatted string, so the decimal
                            // separator counts too.
                            if (pricesx.Length >= 7)
                            {
                                // splitNum is the subtotal length plus 2, rounded up to an even
                                // number. Length 7 gives 9 + 1 = 10, length 8 gives 10 + 0 = 10,
                                // and length 9 gives 11 + 1 = 12.
                                splitNum = (pricesx.Length + 2) + (pricesx.Length % 2);
                                // The count column shrinks by what the other two columns gain,
                                // keeping splitcal + 2 × splitNum at 28. For splitNum 10 the count
                                // column gets 8, for 12 it gets 4, and for 14 (an 11- or
                                // 12-character subtotal) it gets 0.
                                splitcal = 28 - (2 * splitNum);
                            }
                            // A single splitNum sizes both the price and subtotal columns so they
                            // stay in step, while count uses splitcal. Each value goes through
                            // AddNumberEmptySplit with its width, and the three results are joined
                            // directly.
                            string names1 = string.Format("{0}{1}{2}",
                                                  boolArray.isPrintccbFoodCount == true
                                                  ? AddNumberEmptySplit(splitcal, sumsx)
                                                  : "",
                                                  boolArray.isPrintccbFoodPrice == true
                                                   ? AddNumberEmptySplit(splitNum, sumsy)
                                                  : "",
                                                  boolArray.isPrintccbFoodSubTotal == true
                                                   ? AddNumberEmptySplit(splitNum, pricesx)
                                                  : "");
                            // Item lines use size 9, one step above the size 8 header row, so
                            // labels and the numbers under them are drawn at different sizes.
                            printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = names1, Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                            // Adds this product's count to the running total used by the
                            // total-quantity line. A product whose Count has no value adds 0.
                            proItemNum += (orderProduct.Count!=null)? (int)orderProduct.Count:0;
                        }
                        // This closing separator of the item table is added only when the table
                        // itself was printed.
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // The consumption amount prints TotalPrice through string.Format with no
                    // number format, so it shows as many decimals as the value carries.
                    if (boolArray.isPrintccbFoodMoney)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}", orderItem.TotalPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // Prints the incoming proItemNum plus every item count gathered in the loop.
                    // With no items, this is just the value passed in.
                    if (boolArray.isPrintccbFoodNub)
                    {
                         printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("合计数量：{0}", proItemNum), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // This line and the actual-received line below both print ActualPrice, so with
                    // both flags on, the same amount appears under two labels.
                    if (boolArray.isPrintccbFoodDiscountsMoney)
                    {
                       printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("优惠后金额：{0}", orderItem.ActualPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // The received amount and the remark are printed at size 12 so they stand out
                    // from the size 8 totals.
                    if (boolArray.isPrintccbFoodRealityMoney)
                    {
                       printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("实收金额：{0}", orderItem.ActualPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // Des is printed as it is stored. A null remark leaves only the label on the
                    // line.
                    if (boolArray.isPrintccbFoodRemark)
                    { 
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("备注信息：{0}", orderItem.Des), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // With the footer switch on, Notes becomes its own text entry. Otherwise the
                    // else branch adds a single-space line instead, so both paths end the body
                    // with exactly one text entry.
                    if (printConfig.IsFootAd)
                    {
                        string footAd = printConfig.Notes;
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = footAd, Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    else
                    {
                       // The space is kept as content so the placeholder line has text for the
                       // printer to lay out.
                       printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = " ", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    
                    // Blank lines from PrintNullLine go after the footer, and only when the caller
                    // asks for them. How many are added is decided by that helper from
                    // printConfig.
                    if (isPrintNullLine)
                        PrintNullLine(printConfig, printSource);
                    // Case 1 ends here, so none of the other layouts run for the same call.
                    break;

                //标签类型
                case 2:
                    // This layout mirrors case 1 entry for entry but reads the flags spelled with
                    // a leading B. The barcode and footer still follow printConfig, so switching
                    // those off in the config affects this layout too.
                    if (boolArray.isPrintBccbFoodShopName)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    if (boolArray.isPrintBccbFoodBuyerInfo)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单人：{0} {1}", orderItem.TrueName, orderItem.Tel), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    if (boolArray.isPrintBccbFoodOrderID)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // Uses the same order-config barcode switch as case 1, placed between the
                    // order number and the table number.
                    if (printConfig.IsPrintOrderBarCode)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Image, Image = GetBarCode(orderItem.OrderId, printConfig), ImageSize = new System.Drawing.Size(printConfig.Width, printConfig.Height) });
                    }
                    // The table number is again printed at size 12, the same emphasis as in case
                    // 1.
                    if (boolArray.isPrintBccbTableNO)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("桌号：{0}", orderItem.TableNo), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    if (boolArray.isPrintBccbFoodOrderAddTime)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time.ToString())), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    if (boolArray.isPrintBcbbOrderState)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("订单状态：{0}", GetOrderStatus(orderItem.Din_Status)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // Follows the same pay-text rule as case 1; only the local variable name
                    // differs.
                    if (boolArray.isPrintBccbFoodPayState)
                    {
                        var payIds = GetPayStatus(orderItem.PaId);
                        if (GetPayType(orderItem.paytype) != "")
                            payIds = GetPayStatus(orderItem.PaId) + " (" + GetPayType(orderItem.paytype) + ")";
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("付款状态：{0}", payIds), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // The separator before the item table is unconditional here too.
                    printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    // The table is skipped for null or empty Info, while the totals and footer
                    // below still follow their own flags.
                    if (orderItem.Info != null && orderItem.Info.Count > 0)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("{0}{1}{2}{3}",
                                boolArray.isPrintBccbFoodTypeName == true
                                ? "品名 " + AddDataEmptySplit(8, "品名")
                                : "",
                                boolArray.isPrintBccbFoodCount == true
                                ? "数量"
                                : "",
                                boolArray.isPrintBccbFoodPrice == true
                                ? AddDataEmptySplit(8, "单价") + "单价"
                                : "",
                                boolArray.isPrintBccbFoodSubTotal == true
                                ? AddDataEmptySplit(8, "小计") + "小计"
                                : ""
                                ),
                            Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                            Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black)
                        });
                        // Item lines are built as in case 1. For example, Count 10 at 12345.60
                        // gives "123456.00", nine characters, so splitNum = 11 + 1 = 12 and the
                        // count column gets 28 − 24 = 4.
                        foreach (var orderProduct in orderItem.Info)
                        {
                            string names = string.Format("{0}", orderProduct.Name);
                            if (boolArray.isPrintBccbFoodTypeName)
                            {
                                printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("{0}", names), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                            }
                            string sumsx = orderProduct.Count.ToString();
                            string sumsy = orderProduct.Price.ToString();
                            // If either operand has no value, the subtotal becomes null and its
                            // text is empty, so that row keeps the widths 8, 8 and 10.
                            decimal? prices = orderProduct.Count * orderProduct.Price;
                            string pricesx = prices.ToString();
                            int splitNum = 8;
                            int splitcal = 10;


                            // A six-character subtotal such as "999.99" keeps widths 8, 8 and 10,
                            // while the seven-character "1000.00" changes them to 10, 10 and 8, so
                            // adding one digit can shift the whole row.
                            if (pricesx.Length >= 7)
                            {
                                splitNum = (pricesx.Length + 2) + (pricesx.Length % 2);
                                splitcal = 28 - (2 * splitNum);
                            }
                            // Count uses splitcal while price and subtotal share splitNum; columns
                            // whose B flag is off contribute an empty string.
                            string names1 = string.Format("{0}{1}{2}",
                                                  boolArray.isPrintBccbFoodCount == true
                                                  ? AddNumberEmptySplit(splitcal, sumsx)
                                                  : "",
                                                  boolArray.isPrintBccbFoodPrice == true
                                                   ? AddNumberEmptySplit(splitNum, sumsy)
                                                  : "",
                                                  boolArray.isPrintBccbFoodSubTotal == true
                                                   ? AddNumberEmptySplit(splitNum, pricesx)
                                                  : "");
                            printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = names1, Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                            // The total counts only the items of this order, starting from the
                            // value passed into this call.
                            proItemNum += (orderProduct.Count != null) ? (int)orderProduct.Count : 0;
                        }
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    if (boolArray.isPrintBccbFoodMoney)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}", orderItem.TotalPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // Prints the accumulated quantity, including whatever proItemNum held on
                    // entry.
                    if (boolArray.isPrintBccbFoodNub)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("合计数量：{0}", proItemNum), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // Prints the same ActualPrice as the received-amount line at 260.
                    if (boolArray.isPrintBccbFoodDiscountsMoney)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("优惠后金额：{0}", orderItem.ActualPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    if (boolArray.isPrintBccbFoodRealityMoney)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("实收金额：{0}", orderItem.ActualPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    if (boolArray.isPrintBccbFoodRemark)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("备注信息：{0}", orderItem.Des), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // The footer text is the same Notes value used by the other two layouts.
                    if (printConfig.IsFootAd)
                    {
                        string footAd = printConfig.Notes;
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = footAd, Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    else
                    {
                        // The single-space placeholder keeps the entry count the same whether or
                        // not a footer is configured.
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = " ", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                     
                    // Optional trailing blank lines are added only after the footer entry is in
                    // place.
                    if (isPrintNullLine)
                        PrintNullLine(printConfig, printSource);
                    break;

                //前厅类型
                case 3:

                    // This third layout has the same structure and reads the flags spelled with a
                    // leading O.
                    if (boolArray.isPrintOccbFoodShopName)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    if (boolArray.isPrintOccbFoodBuyerInfo)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单人：{0} {1}", orderItem.TrueName, orderItem.Tel), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    if (boolArray.isPrintOccbFoodOrderID)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", orderItem.OrderId), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // The barcode again depends on printConfig alone, not on any O flag.
                    if (printConfig.IsPrintOrderBarCode)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Image, Image = GetBarCode(orderItem.OrderId, printConfig), ImageSize = new System.Drawing.Size(printConfig.Width, printConfig.Height) });
                    }
                    if (boolArray.isPrintOccbTableNO)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("桌号：{0}", orderItem.TableNo), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    if (boolArray.isPrintOccbFoodOrderAddTime)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", ConvertTimeToString(orderItem.Time.ToString())), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    // Order status text comes from GetOrderStatus, as in the other layouts.
                    if (boolArray.isPrintOcbbOrderState)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("订单状态：{0}", GetOrderStatus(orderItem.Din_Status)), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // The pay type is appended in parentheses only when GetPayType returns a
                    // non-empty string.
                    if (boolArray.isPrintOccbFoodPayState)
                    {
                        var payIds = GetPayStatus(orderItem.PaId);
                        if (GetPayType(orderItem.paytype) != "")
                            payIds = GetPayStatus(orderItem.PaId) + " (" + GetPayType(orderItem.paytype) + ")";
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("付款状态：{0}", payIds), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // This separator is added even when the order has no items, so a short order
                    // still shows one line under the header.
                    printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    // Null or empty Info skips the header row, item lines and the closing
                    // separator together.
                    if (orderItem.Info != null && orderItem.Info.Count > 0)
                    {
                        printSource.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = string.Format("{0}{1}{2}{3}",
                                boolArray.isPrintOccbFoodTypeName == true
                                ? "品名 " + AddDataEmptySplit(8, "品名")
                                : "",
                                boolArray.isPrintOccbFoodCount == true
                                ? "数量"
                                : "",
                                boolArray.isPrintOccbFoodPrice == true
                                ? AddDataEmptySplit(8, "单价") + "单价"
                                : "",
                                boolArray.isPrintOccbFoodSubTotal == true
                                ? AddDataEmptySplit(8, "小计") + "小计"
                                : ""
                                ),
                            Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                            Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black)
                        });
                        // For each product there is a name line when its flag is on, then a
                        // numbers line, both at size 9.
                        foreach (var orderProduct in orderItem.Info)
                        {
                            string names = string.Format("{0}", orderProduct.Name);
                            if (boolArray.isPrintOccbFoodTypeName)
                            {
                                printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("{0}", names), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                            }
                            string sumsx = orderProduct.Count.ToString();
                            string sumsy = orderProduct.Price.ToString();
                            // For example, Count 3 at 9999.99 gives 29999.97, eight characters, so
                            // splitNum = 10 + 0 = 10 and splitcal = 28 − 20 = 8.
                            decimal? prices = orderProduct.Count * orderProduct.Price;
                            string pricesx = prices.ToString();
                            int splitNum = 8;
                            int splitcal = 10;

                            // Subtotals under seven characters leave splitNum at 8 and splitcal at
                            // 10.
                            if (pricesx.Length >= 7)
                            {
                                splitNum = (pricesx.Length + 2) + (pricesx.Length % 2);
                                splitcal = 28 - (2 * splitNum);
                            }
                            // The three padded values are joined with no separator, so the widths
                            // alone set where each column begins.
                            string names1 = string.Format("{0}{1}{2}",
                                                  boolArray.isPrintOccbFoodCount == true
                                                  ? AddNumberEmptySplit(splitcal, sumsx)
                                                  : "",
                                                  boolArray.isPrintOccbFoodPrice == true
                                                   ? AddNumberEmptySplit(splitNum, sumsy)
                                                  : "",
                                                  boolArray.isPrintOccbFoodSubTotal == true
                                                   ? AddNumberEmptySplit(splitNum, pricesx)
                                                  : "");
                            printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = names1, Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 9, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                            // A product whose Count has no value adds nothing to the
                            // total-quantity figure.
                            proItemNum += (orderProduct.Count != null) ? (int)orderProduct.Count : 0;
                        }
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    if (boolArray.isPrintOccbFoodMoney)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}", orderItem.TotalPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // The quantity line prints the running total built in the loop above.
                    if (boolArray.isPrintOccbFoodNub)
                    {
                        //合计数量
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("合计数量：{0}", proItemNum), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    if (boolArray.isPrintOccbFoodDiscountsMoney)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("优惠后金额：{0}", orderItem.ActualPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // The received amount is printed at size 12, matching the other two layouts.
                    if (boolArray.isPrintOccbFoodRealityMoney)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("实收金额：{0}", orderItem.ActualPrice), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    if (boolArray.isPrintOccbFoodRemark)
                    {
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("备注信息：{0}", orderItem.Des), Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }

                    // With IsFootAd on, Notes is printed; otherwise a blank text line follows.
                    if (printConfig.IsFootAd)
                    {
                        string footAd = printConfig.Notes;
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = footAd, Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                    else
                    {
                        // The single space gives the placeholder line printable content.
                        printSource.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = " ", Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular), Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black) });
                    }
                   
                    // Blank lines are appended last, so they follow the footer on paper.
                    if (isPrintNullLine)
                        PrintNullLine(printConfig, printSource);
                    // After this break the method returns, with printSource holding all entries
                    // added for this order.
                    break;
            }
        }
    }
}
