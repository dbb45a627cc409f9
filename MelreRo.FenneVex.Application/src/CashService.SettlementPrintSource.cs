/*
 * Builds the ordered list of ContentProperty entries that describes a settlement slip.
 * CreatePrintSource reads counters and totals from a SettlementItem, shop and session data from
 * the GlobalCacheService singleton, and the shop-name switch from the PrintConfig argument. It
 * then appends text rows and '-' separator rows in slip order. The is_pre flag picks the layout: a
 * deposit/settlement/cancel layout over two channels, or a tabular success/refund layout over
 * seven channels. isRePrint only changes the title and its padding. Column alignment is delegated
 * to AddDataEmptySplit, and the finished list passes through PrintNullLine, is echoed to the
 * console and is returned.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        #region 打印部分

        /// <summary>
        /// 创建打印内容
        /// </summary>
        private List<ContentProperty> CreatePrintSource(SettlementItem settlementItem, PrintConfig printConfig, bool isRePrint = false,bool is_pre = false)
        {
            // The title starts as the ordinary settlement title. The two flags below only replace
            // or append text, so the pre-authorisation wording is settled first and the reprint
            // suffix is added to whichever title results.
            string str1 = "结算单";
            if (is_pre)
            {
                // Pre-authorisation mode replaces the title outright, giving a 6-character title
                // instead of the 3-character one.
                str1 = "预授权结算单";
            }

            if (isRePrint)
            {
                // The reprint marker uses ASCII parentheses around two characters, so it adds 4
                // characters. The plain title becomes 7 characters long and the pre-authorisation
                // title becomes 10.
                str1 = str1 + "(重打)";
            }

            // Padding width handed to AddDataEmptySplit for the title row. Whenever isRePrint is
            // false, 14 is used for both titles, so a first print of the 3-character and the
            // 6-character title get the same width argument.
            int length = 14;
            if (isRePrint)
            {
                
                if (is_pre)
                {
                    // For a reprinted pre-authorisation title the width is twice the character
                    // count with no offset: 10 characters gives 20.
                    length = str1.Length * 2;
                }
                else {
                    // For a plain reprint the width is 4 plus twice the character count: 7
                    // characters gives 4 + 14 = 18. Changing either title text changes these
                    // widths, because both branches measure str1 after the suffix was added.
                    length = 4 + str1.Length * 2;
                }
              
            }

            // Entries are appended in slip order, so the position of each Add call fixes where
            // that row sits in the returned list. Moving a block of Add calls moves it on the
            // slip.
            List<ContentProperty> list = new List<ContentProperty>();
            // Title row: the padding from AddDataEmptySplit is placed before the title text. This
            // is the only 12-point entry; every other row in both layouts uses 8 points. The font
            // family always comes from the global PrintConfig in GlobalCacheService, not from the
            // printConfig parameter, and every row gets its own Font and SolidBrush instance.
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = AddDataEmptySplit(length, str1) + str1,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular),
                Brush = (Brush)new SolidBrush(Color.Black)
            });
            // The merchant nickname row is the only header row switched by the printConfig
            // argument. The store, terminal and operator rows below are added unconditionally.
            if (printConfig.IsShopName)
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("商家：{0}", (object)GlobalCacheService.Instance.ShopConfig.NickName),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
            // Store name comes from the cached ShopConfig, so it reflects whatever that cache
            // holds at the moment the slip is built.
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("门店：{0}", (object)GlobalCacheService.Instance.ShopConfig.ShopName),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = (Brush)new SolidBrush(Color.Black)
            });
            // Terminal name also comes from the cached ShopConfig rather than from the
            // SettlementItem.
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("收款终端：{0}", (object)GlobalCacheService.Instance.ShopConfig.DeviceName),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = (Brush)new SolidBrush(Color.Black)
            });
            // The operator row source depends on the isLogOutChangeOnline flag. When it is set,
            // the name held in logOutPrewUserName is printed; otherwise the current Session's
            // LoginName is used. Exactly one operator row is added either way, keeping the header
            // at a fixed number of rows apart from the optional merchant row.
            if (GlobalCacheService.Instance.isLogOutChangeOnline)
            {
                // Branch taken when isLogOutChangeOnline is true; Session is not read here.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("操作店员：{0}", (object)GlobalCacheService.Instance.logOutPrewUserName),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
            }
            else {
                // Default branch, which reads LoginName through Session.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("操作店员：{0}", (object)GlobalCacheService.Instance.Session.LoginName),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
            }
            
            // A Line entry carries "-" as its content instead of text. This one separates the
            // header rows from the settlement figures in both layouts.
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = (Brush)new SolidBrush(Color.Black)
            });

            // Pre-authorisation layout. Only the Alipay_ and Wxpay_ fields are read, each channel
            // getting a labelled block of three figure rows and a separator. These blocks are
            // followed by combined order counts, money totals and the time range.
            if (is_pre)
            {
                // The Alipay block is skipped entirely when every value named in this condition is
                // zero. In that case no label, figure rows or separator are added for this
                // channel.
                if (settlementItem.Alipay_paid_num != 0 || settlementItem.Alipay_paid_money != 0 || settlementItem.Alipay_canceled_num != 0 || settlementItem.Alipay_canceled_money != 0 || settlementItem.Alipay_failed_num != 0 || settlementItem.Alipay_finish_money != 0) {
                    
                    // Channel label row, printed on its own line above the three figure rows.
                    list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = "支付宝：",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                        // Deposit row: number of paid orders and the deposit amount.
                        // ToString("f2") renders two fixed decimals in the current culture, so 50
                        // prints as 50.00 and 12.5 prints as 12.50.
                        list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = String.Format("收款:{0}笔；押金收款:{1}元",settlementItem.Alipay_paid_num,settlementItem.Alipay_paid_money.ToString("f2")),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                        // Settlement row pairs Alipay_finish_num with Alipay_finish_money,
                        // labelled as the amount actually received.
                        list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = String.Format("结算:{0}笔；实收金额:{1}元",settlementItem.Alipay_finish_num,settlementItem.Alipay_finish_money.ToString("f2")),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                        // Cancellation row. The same canceled count is added to the Wxpay count
                        // further down to form the combined cancel figure.
                        list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = String.Format("撤销:{0}笔；撤销金额:{1}元",settlementItem.Alipay_canceled_num,settlementItem.Alipay_canceled_money.ToString("f2")),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                        // This separator is inside the condition, so a skipped channel leaves no
                        // extra line behind.
                        list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Line,
                            Content = "-",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                }
                
                // Same four-row-plus-separator shape as the Alipay block, read only from Wxpay_
                // fields. It is skipped when all six values named in this condition are zero.
                if (settlementItem.Wxpay_paid_num != 0 || settlementItem.Wxpay_paid_money != 0 || settlementItem.Wxpay_canceled_num != 0 || settlementItem.Wxpay_canceled_money != 0 || settlementItem.Wxpay_finish_num != 0 || settlementItem.Wxpay_finish_money != 0) {
                   
                    // Label row for the Wxpay_ block.
                    list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = "微信支付：",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                        // Deposit row for Wxpay, with the same format string as the Alipay deposit
                        // row.
                        list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = String.Format("收款:{0}笔；押金收款:{1}元",settlementItem.Wxpay_paid_num,settlementItem.Wxpay_paid_money.ToString("f2")),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                        // Settlement row for Wxpay, using Wxpay_finish_num and Wxpay_finish_money.
                        list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = String.Format("结算:{0}笔；实收金额:{1}元",settlementItem.Wxpay_finish_num,settlementItem.Wxpay_finish_money.ToString("f2")),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                        // Cancellation row for Wxpay; its count also feeds the combined cancel
                        // count below.
                        list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = String.Format("撤销:{0}笔；撤销金额:{1}元",settlementItem.Wxpay_canceled_num,settlementItem.Wxpay_canceled_money.ToString("f2")),
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });
                        list.Add(new ContentProperty()
                        {
                            ContentType = ContentTypeEnum.Line,
                            Content = "-",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                            Brush = (Brush)new SolidBrush(Color.Black)
                        });

                }
                // Combined figures are added even when both channel blocks were skipped, so every
                // pre-authorisation slip has this summary section. The paid order count is read
                // directly from Total_paid_count rather than summed from the channels.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("收款订单数:{0}",settlementItem.Total_paid_count),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // The canceled order count is computed here by adding the two channel counts. For
                // example, 2 Wxpay cancellations and 3 Alipay cancellations print as 5. No total
                // field on the item is used for this row.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("撤销订单数:{0}",settlementItem.Wxpay_canceled_num + settlementItem.Alipay_canceled_num),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // The settled order count likewise sums Wxpay_finish_num and Alipay_finish_num; 4
                // and 1 print as 5.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("结算订单数:{0}",settlementItem.Wxpay_finish_num + settlementItem.Alipay_finish_num),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // Money totals, unlike the two counts above, are taken directly from the item's
                // Total_ fields and formatted with two decimals.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("总金额:{0}",settlementItem.Total_paymoney.ToString("f2")),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // Actual-received total, read from Total_pri_paymoney; the same field is printed
                // in the normal layout as well.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("实收总计:{0}",settlementItem.Total_pri_paymoney.ToString("f2")),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // Cancel total from Total_cancel_money. The normal layout prints
                // Total_refund_money in this position instead.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("撤销总计:{0}",settlementItem.Total_cancel_money.ToString("f2")),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // Separator between the money totals and the time range.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // StartTime is a Unix timestamp converted by UnixTimeUtil. The resulting DateTime
                // is formatted by String.Format's default conversion in the current culture, not
                // by the explicit pattern used for the print-time row.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("开始时间：{0}",UnixTimeUtil.UnixTimeToDateTime(settlementItem.StartTime)),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // EndTime goes through the same conversion and default formatting as StartTime.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("结束时间：{0}",UnixTimeUtil.UnixTimeToDateTime(settlementItem.EndTime)),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
            }
            else {
                // The normal layout begins with a four-column header. Each of the first three
                // headings is followed by padding from AddDataEmptySplit with widths 6, 6 and 9,
                // and the last heading gets none.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("{0}{1}{2}{3}", "通道"+AddDataEmptySplit(6,"通道"), "类型"+AddDataEmptySplit(6,"类型"), "笔数"+AddDataEmptySplit(9,"笔数"), "金额"),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // Separator under the column header; it is added whether or not any channel block
                // follows.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });

                // A channel block appears when any of its ten values (unpaid, paid, failed,
                // canceled and refunded, each as count and money) is non-zero. Only the paid and
                // refunded figures and the subtotal are printed. A channel whose only activity is
                // unpaid, failed or canceled still gets its label, success row, refund row and
                // subtotal.
                if (settlementItem.Alipay_unpaid_num!=0 || settlementItem.Alipay_unpaid_money!=0 || settlementItem.Alipay_paid_num!=0 || settlementItem.Alipay_paid_money!=0 || settlementItem.Alipay_failed_num!=0 || settlementItem.Alipay_failed_money!=0 || settlementItem.Alipay_canceled_num!=0 || settlementItem.Alipay_canceled_money!=0 || settlementItem.Alipay_refunded_num!=0 || settlementItem.Alipay_refunded_money!=0) {
                    // Channel label row; no separator closes the block in this layout, so
                    // consecutive channels follow one another directly.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = "支付宝：",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // The success row is built from three cells. The first is the status word with
                    // padding width 10 before it and 8 after. The second is the paid count
                    // followed by padding of width 7, measured against the count's own digit
                    // string. The third is the paid amount with two decimals.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功" + AddDataEmptySplit(8, "成功"), settlementItem.Alipay_paid_num + AddDataEmptySplit(7,settlementItem.Alipay_paid_num.ToString()), settlementItem.Alipay_paid_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // The refund row uses the same three cells and widths as the success row,
                    // filled with the refunded count and amount.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退" + AddDataEmptySplit(8, "已退"), settlementItem.Alipay_refunded_num + AddDataEmptySplit(7, settlementItem.Alipay_refunded_num.ToString()), settlementItem.Alipay_refunded_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // The channel subtotal is read from Alipay_total_pri_paymoney. It is not
                    // derived from the success and refund rows above it.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("小计实收金额:{0}",settlementItem.Alipay_total_pri_paymoney.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                }

                // The same block repeats for each remaining channel in this order: Wxpay, Unpay,
                // Bdpay, Bestpay, Dgpay, Cashpay. Each copy reads only fields with its own prefix,
                // so a change to the row layout has to be made in all seven copies.
                if (settlementItem.Wxpay_unpaid_num!=0 || settlementItem.Wxpay_unpaid_money!=0 || settlementItem.Wxpay_paid_num!=0 || settlementItem.Wxpay_paid_money!=0 || settlementItem.Wxpay_failed_num!=0 || settlementItem.Wxpay_failed_money!=0 || settlementItem.Wxpay_canceled_num!=0 || settlementItem.Wxpay_canceled_money!=0 || settlementItem.Wxpay_refunded_num!=0 || settlementItem.Wxpay_refunded_money!=0) {
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = "微信支付：",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // Success row for Wxpay, using the same padding widths 10, 8 and 7 as every
                    // other channel.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功" + AddDataEmptySplit(8, "成功"), settlementItem.Wxpay_paid_num + AddDataEmptySplit(7, settlementItem.Wxpay_paid_num.ToString()), settlementItem.Wxpay_paid_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // Refund row for Wxpay, built from the refunded count and amount.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退" + AddDataEmptySplit(8, "已退"), settlementItem.Wxpay_refunded_num + AddDataEmptySplit(7,  settlementItem.Wxpay_refunded_num.ToString()), settlementItem.Wxpay_refunded_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // Wxpay subtotal, read from its own total_pri_paymoney field.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("小计实收金额:{0}",settlementItem.Wxpay_total_pri_paymoney.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                }

                // Unpay_ block, with the same ten-value visibility test and four rows as the
                // channels above.
                if (settlementItem.Unpay_unpaid_num!=0 || settlementItem.Unpay_unpaid_money!=0 || settlementItem.Unpay_paid_num!=0 || settlementItem.Unpay_paid_money!=0 || settlementItem.Unpay_failed_num!=0 || settlementItem.Unpay_failed_money!=0 || settlementItem.Unpay_canceled_num!=0 || settlementItem.Unpay_canceled_money!=0 || settlementItem.Unpay_refunded_num!=0 || settlementItem.Unpay_refunded_money!=0) {
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = "云闪付支付：",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // The success and refund rows here follow the shared cell layout, so the
                    // counts line up with the other channels only while the widths match.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功" + AddDataEmptySplit(8, "成功"), settlementItem.Unpay_paid_num + AddDataEmptySplit(7,  settlementItem.Unpay_paid_num.ToString()), settlementItem.Unpay_paid_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退" + AddDataEmptySplit(8, "已退"), settlementItem.Unpay_refunded_num + AddDataEmptySplit(7, settlementItem.Unpay_refunded_num.ToString()), settlementItem.Unpay_refunded_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // Unpay subtotal, read from Unpay_total_pri_paymoney.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("小计实收金额:{0}",settlementItem.Unpay_total_pri_paymoney.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                }
        
                // Bdpay_ block, with the same visibility test and rows, reading only Bdpay_
                // fields.
                if (settlementItem.Bdpay_unpaid_num!=0 || settlementItem.Bdpay_unpaid_money!=0 || settlementItem.Bdpay_paid_num!=0 || settlementItem.Bdpay_paid_money!=0 || settlementItem.Bdpay_failed_num!=0 || settlementItem.Bdpay_failed_money!=0 || settlementItem.Bdpay_canceled_num!=0 || settlementItem.Bdpay_canceled_money!=0 || settlementItem.Bdpay_refunded_num!=0 || settlementItem.Bdpay_refunded_money!=0) {
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = "百度钱包：",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功" + AddDataEmptySplit(8, "成功"), settlementItem.Bdpay_paid_num + AddDataEmptySplit(7, settlementItem.Bdpay_paid_num.ToString()), settlementItem.Bdpay_paid_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退" + AddDataEmptySplit(8, "已退"), settlementItem.Bdpay_refunded_num + AddDataEmptySplit(7, settlementItem.Bdpay_refunded_num.ToString()), settlementItem.Bdpay_refunded_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // Bdpay subtotal, read from Bdpay_total_pri_paymoney.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("小计实收金额:{0}",settlementItem.Bdpay_total_pri_paymoney.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                }

                // Bestpay_ block, with the same visibility test and rows, reading only Bestpay_
                // fields.
                if (settlementItem.Bestpay_unpaid_num!=0 || settlementItem.Bestpay_unpaid_money!=0 || settlementItem.Bestpay_paid_num!=0 || settlementItem.Bestpay_paid_money!=0 || settlementItem.Bestpay_failed_num!=0 || settlementItem.Bestpay_failed_money!=0 || settlementItem.Bestpay_canceled_num!=0 || settlementItem.Bestpay_canceled_money!=0 || settlementItem.Bestpay_refunded_num!=0 || settlementItem.Bestpay_refunded_money!=0) {
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = "翼支付：",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功" + AddDataEmptySplit(8, "成功"), settlementItem.Bestpay_paid_num + AddDataEmptySplit(7, settlementItem.Bestpay_paid_num.ToString()), settlementItem.Bestpay_paid_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退" + AddDataEmptySplit(8, "已退"), settlementItem.Bestpay_refunded_num + AddDataEmptySplit(7, settlementItem.Bestpay_refunded_num.ToString()), settlementItem.Bestpay_refunded_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // Bestpay subtotal, read from Bestpay_total_pri_paymoney.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("小计实收金额:{0}",settlementItem.Bestpay_total_pri_paymoney.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                }

                // Dgpay_ block, with the same visibility test and rows, reading only Dgpay_
                // fields.
                if (settlementItem.Dgpay_unpaid_num!=0 || settlementItem.Dgpay_unpaid_money!=0 || settlementItem.Dgpay_paid_num!=0 || settlementItem.Dgpay_paid_money!=0 || settlementItem.Dgpay_failed_num!=0 || settlementItem.Dgpay_failed_money!=0 || settlementItem.Dgpay_canceled_num!=0 || settlementItem.Dgpay_canceled_money!=0 || settlementItem.Dgpay_refunded_num!=0 || settlementItem.Dgpay_refunded_money!=0) {
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = "龙支付：",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功" + AddDataEmptySplit(8, "成功"), settlementItem.Dgpay_paid_num + AddDataEmptySplit(7, settlementItem.Dgpay_paid_num.ToString()), settlementItem.Dgpay_paid_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退" + AddDataEmptySplit(8, "已退"), settlementItem.Dgpay_refunded_num + AddDataEmptySplit(7, settlementItem.Dgpay_refunded_num.ToString()), settlementItem.Dgpay_refunded_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // Dgpay subtotal, read from Dgpay_total_pri_paymoney.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("小计实收金额:{0}",settlementItem.Dgpay_total_pri_paymoney.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                }
  
                // Cashpay_ block, the last channel in the table, with the same visibility test and
                // rows.
                if (settlementItem.Cashpay_unpaid_num!=0 || settlementItem.Cashpay_unpaid_money!=0 || settlementItem.Cashpay_paid_num!=0 || settlementItem.Cashpay_paid_money!=0 || settlementItem.Cashpay_failed_num!=0 || settlementItem.Cashpay_failed_money!=0 || settlementItem.Cashpay_canceled_num!=0 || settlementItem.Cashpay_canceled_money!=0 || settlementItem.Cashpay_refunded_num!=0 || settlementItem.Cashpay_refunded_money!=0) {
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = "现金支付：",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功" + AddDataEmptySplit(8, "成功"), settlementItem.Cashpay_paid_num + AddDataEmptySplit(7, settlementItem.Cashpay_paid_num.ToString()), settlementItem.Cashpay_paid_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退" + AddDataEmptySplit(8, "已退"), settlementItem.Cashpay_refunded_num + AddDataEmptySplit(7, settlementItem.Cashpay_refunded_num.ToString()), settlementItem.Cashpay_refunded_money.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                    // Cashpay subtotal, read from Cashpay_total_pri_paymoney.
                    list.Add(new ContentProperty()
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = String.Format("小计实收金额:{0}",settlementItem.Cashpay_total_pri_paymoney.ToString("f2")),
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = (Brush)new SolidBrush(Color.Black)
                    });
                }

                // This separator ends the channel section and is added unconditionally. If no
                // channel block was printed, it directly follows the separator under the column
                // header.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // The grand total and the success order count share one row, joined by three
                // spaces. Both are read from Total_ fields rather than summed over the channels.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("总金额:{0}   成功订单数：{1}",settlementItem.Total_paymoney.ToString("f2"),settlementItem.Total_paid_count),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // Actual-received total, with the same source field as in the pre-authorisation
                // layout.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("实收总计:{0}",settlementItem.Total_pri_paymoney.ToString("f2")),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // Refund total for the whole settlement. This row replaces the cancel total used
                // by the pre-authorisation layout.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("退款总计：{0}",settlementItem.Total_refund_money.ToString("f2")),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // Separator between the money totals and the settlement times.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // The same StartTime field is labelled here as the previous settlement, instead of
                // as a start time. It uses the same Unix conversion and culture-default
                // formatting.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("上次结算：{0}",UnixTimeUtil.UnixTimeToDateTime(settlementItem.StartTime)),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });
                // EndTime is labelled as this settlement's time.
                list.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = String.Format("本次结算：{0}",UnixTimeUtil.UnixTimeToDateTime(settlementItem.EndTime)),
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = (Brush)new SolidBrush(Color.Black)
                });

            }
            // Both layouts end with the print time, taken from the local clock when the list is
            // built, in a fixed 24-hour pattern. A reprint therefore shows a new print time, while
            // the settlement times still come from the item.
            list.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = String.Format("打印时间：{0}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = (Brush)new SolidBrush(Color.Black)
            });

            // PrintNullLine receives the printConfig argument and the same list after the
            // print-time row, so anything it adds to the list ends up after that row.
            PrintNullLine(printConfig, list);

            // Every Content string is written to standard output, including "-" for separator
            // rows, in the same order as the list.
            foreach (var property in list)
            {
                Console.WriteLine(property.Content);
            }

            // The caller receives the list together with the Font and SolidBrush objects created
            // for each entry above.
            return list;
        }
        #endregion
    }
}
