/*
 * Builds the ordered list of ContentProperty items that make up a printed payment summary slip.
 * The method turns one JSON string per payment channel on the NewResponseModel into a SummaryItem.
 * It then appends a header block, a column caption and one block for each channel whose ShopConfig
 * flag equals 1, followed by a cash block that is always present, grand totals, the queried time
 * range and the clerk name. Every item takes its font name from
 * GlobalCacheService.Instance.PrintConfig, while the printConfig argument only controls the
 * shop-name line and is passed to PrintNullLine at the end. The list order is the print order, so
 * reordering Add calls reorders the slip.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {

        /// <summary>
        /// 打印汇总单
        /// </summary>
        List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty> CreateSummaryPrintSource(MelreRo.FenneVex.Domain.NewResponseModel summarymodel, MelreRo.FenneVex.Domain.Config.PrintConfig printConfig, string time_s, string time_e)
        {
            // Each channel arrives as a JSON string field on summarymodel and becomes a
            // SummaryItem whose counts and amounts stay strings; they are printed as they are and
            // only parsed into numbers for the grand totals further down.
            MelreRo.FenneVex.Domain.Model.SummaryItem alipay = JsonHelper.Deserialize<MelreRo.FenneVex.Domain.Model.SummaryItem>(summarymodel.alipay);

            MelreRo.FenneVex.Domain.Model.SummaryItem wxpay = JsonHelper.Deserialize<MelreRo.FenneVex.Domain.Model.SummaryItem>(summarymodel.wxpay);

            MelreRo.FenneVex.Domain.Model.SummaryItem bdpay = JsonHelper.Deserialize<MelreRo.FenneVex.Domain.Model.SummaryItem>(summarymodel.bdpay);

            // cashpay is deserialized in the same way as the other channels, but it is the one
            // channel whose block is printed without checking a ShopConfig flag, so its fields
            // feed both a visible block and the totals every time.
            MelreRo.FenneVex.Domain.Model.SummaryItem cashpay = JsonHelper.Deserialize<MelreRo.FenneVex.Domain.Model.SummaryItem>(summarymodel.cashpay);

            // best feeds the section labelled 翼支付 and unpay feeds the section labelled 云闪付支付, so
            // when editing a section follow the variable used inside it rather than its label.
            MelreRo.FenneVex.Domain.Model.SummaryItem best = JsonHelper.Deserialize<MelreRo.FenneVex.Domain.Model.SummaryItem>(summarymodel.best);

            MelreRo.FenneVex.Domain.Model.SummaryItem unpay = JsonHelper.Deserialize<MelreRo.FenneVex.Domain.Model.SummaryItem>(summarymodel.unpay);

            // dgpay is the only channel given defaults: when summarymodel.dgpay is null the
            // deserialize step is skipped, and these "0" strings keep the printed rows and the
            // parsed totals numeric.
            MelreRo.FenneVex.Domain.Model.SummaryItem dgpay = new Domain.Model.SummaryItem();

            dgpay.pri_money = "0";
            dgpay.ref_count = "0";
            dgpay.ref_money = "0";
            dgpay.succ_count = "0";
            dgpay.succ_money = "0";

            // A dgpay JSON string that is present replaces the defaulted object entirely, so any
            // field absent from that JSON comes back null rather than "0"; that is why the 龙支付
            // section and the totals test each dgpay field for null again.
            if (summarymodel.dgpay != null)
            {
                dgpay = JsonHelper.Deserialize<MelreRo.FenneVex.Domain.Model.SummaryItem>(summarymodel.dgpay);
            }

            // Nothing below sorts or groups this list, so the sequence of Add calls is the slip
            // layout from top to bottom.
            List<ContentProperty> contentSource = new List<ContentProperty>();

            #region 顶部

            string devicestr = "汇总单";
            // The title passes 12 as the width to AddDataEmptySplit and puts that call's result
            // before the title text, so the leading fill depends on both the width and the title
            // string; the title is the only item printed at 12 points, all others use 8.
            int titleWidth = 12;

            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = AddDataEmptySplit(titleWidth, devicestr) + devicestr,
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // The merchant nickname line is the only header line that depends on the printConfig
            // argument; the store, terminal and print-time lines below are always added.
            if (printConfig.IsShopName)
            {
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("商家：{0}", GlobalCacheService.Instance.ShopConfig.NickName),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });
            }

            // The store and terminal lines read ShopConfig from GlobalCacheService, so the slip
            // shows the configuration held when the list is built, not any value carried inside
            // summarymodel.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("收款终端：{0}", GlobalCacheService.Instance.ShopConfig.DeviceName),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // The print time comes from DateTime.Now while the list is built, independent of
            // time_s and time_e, which appear near the bottom as the range the summary covers.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // A Line item carries "-" as its content; this one separates the header from the
            // channel table, and the same item shape closes every channel block.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            #endregion

            #region 汇总单

            //汇总表头
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format(@"{0}{1}{2}{3}", "通道" + AddDataEmptySplit(6, "通道"), "类型" + AddDataEmptySplit(6, "类型"), "笔数" + AddDataEmptySplit(9, "笔数"), "金额"),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // The caption just added pads after each label using widths 6, 6 and 9, whereas the
            // channel rows below pad before each cell using widths 10, 6 and 8, so changing one
            // set of widths without the other shifts the columns against the caption.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // Each optional channel block is added only when its ShopConfig flag is exactly 1; any
            // other value, including 0, drops the whole block of caption, two detail rows,
            // subtotal and rule. Every optional block has this same five-item shape.
            if (GlobalCacheService.Instance.ShopConfig.Ali_C == 1)
            {
                // The channel caption is a plain text line with no padding; only the two detail
                // rows below it are column-aligned.
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "支付宝：",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                // The success row joins three cells, each preceded by AddDataEmptySplit output:
                // the label 成功 with width 10, the success count with width 6 and the success
                // amount with width 8. Values are the raw strings from alipay, so "12.5" prints as
                // 12.5, not 12.50.
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功", AddDataEmptySplit(6, alipay.succ_count) + alipay.succ_count, AddDataEmptySplit(8, alipay.succ_money) + alipay.succ_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                // The refund row uses the same widths with 已退 and the ref_count and ref_money
                // strings, so it lines up under the success row.
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退", AddDataEmptySplit(6, alipay.ref_count) + alipay.ref_count, AddDataEmptySplit(8, alipay.ref_money) + alipay.ref_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                // pri_money is printed unformatted as the channel's received subtotal; it is a
                // separate field read from the JSON, not computed here from succ_money and
                // ref_money.
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("小计实收金额：{0}", alipay.pri_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                // The closing rule sits inside the if, so hiding a channel also removes its
                // separator, and visible blocks stay separated by exactly one rule.
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });
            }

            // The 微信支付 block repeats the 支付宝 block item for item, reading wxpay and gated by WX_C.
            if (GlobalCacheService.Instance.ShopConfig.WX_C == 1)
            {
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "微信支付：",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功", AddDataEmptySplit(6, wxpay.succ_count) + wxpay.succ_count, AddDataEmptySplit(8, wxpay.succ_money) + wxpay.succ_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退", AddDataEmptySplit(6, wxpay.ref_count) + wxpay.ref_count, AddDataEmptySplit(8, wxpay.ref_money) + wxpay.ref_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("小计实收金额：{0}", wxpay.pri_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });


                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });
            }

            // Uni_C gates the 云闪付支付 block, which reads the unpay object.
            if (GlobalCacheService.Instance.ShopConfig.Uni_C == 1)
            {
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "云闪付支付：",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功", AddDataEmptySplit(6, unpay.succ_count) + unpay.succ_count, AddDataEmptySplit(8, unpay.succ_money) + unpay.succ_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退", AddDataEmptySplit(6, unpay.ref_count) + unpay.ref_count, AddDataEmptySplit(8, unpay.ref_money) + unpay.ref_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("小计实收金额：{0}", unpay.pri_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });
            }


            // BD_C gates the 百度钱包 block built from bdpay, with the same widths and item order as
            // the blocks above.
            if (GlobalCacheService.Instance.ShopConfig.BD_C == 1)
            {
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "百度钱包：",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功", AddDataEmptySplit(6, bdpay.succ_count) + bdpay.succ_count, AddDataEmptySplit(8, bdpay.succ_money) + bdpay.succ_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退", AddDataEmptySplit(6, bdpay.ref_count) + bdpay.ref_count, AddDataEmptySplit(8, bdpay.ref_money) + bdpay.ref_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("小计实收金额：{0}", bdpay.pri_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });
            }

            // DG_C gates the 龙支付 block; unlike the other channels, its success and refund cells
            // fall back to defaults when a field is null.
            if (GlobalCacheService.Instance.ShopConfig.DG_C == 1)
            {
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "龙支付：",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                // A null count prints as "0" and a null amount as "0.00"; for example, dgpay JSON
                // that holds only pri_money gives a success row showing 0 and 0.00.
                var dg_succ_count = dgpay.succ_count == null ? "0" : dgpay.succ_count;

                var dg_succ_money = dgpay.succ_money == null ? "0.00" : dgpay.succ_money;

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功", AddDataEmptySplit(6, dg_succ_count) + dg_succ_count, AddDataEmptySplit(8, dg_succ_money) + dg_succ_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                // The refund cells use the same fallbacks independently of the success cells, so a
                // missing refund field does not affect the success row and the reverse holds too.
                var dg_ref_count = dgpay.ref_count == null ? "0" : dgpay.ref_count;

                var dg_ref_money = dgpay.ref_money == null ? "0.00" : dgpay.ref_money;

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退", AddDataEmptySplit(6, dg_ref_count) + dg_ref_count, AddDataEmptySplit(8, dg_ref_money) + dg_ref_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                // This subtotal passes dgpay.pri_money straight to string.Format, which renders a
                // null argument as an empty string, so the line then ends right after the colon.
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("小计实收金额：{0}", dgpay.pri_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });
            }


            // Best_C gates the 翼支付 block, which is filled from the best object.
            if (GlobalCacheService.Instance.ShopConfig.Best_C == 1)
            {
                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "翼支付：",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功", AddDataEmptySplit(6, best.succ_count) + best.succ_count, AddDataEmptySplit(8, best.succ_money) + best.succ_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退", AddDataEmptySplit(6, best.ref_count) + best.ref_count, AddDataEmptySplit(8, best.ref_money) + best.ref_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = string.Format("小计实收金额：{0}", best.pri_money),
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });

                contentSource.Add(new ContentProperty()
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                    Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                });
            }

            // The cash block has no ShopConfig flag and is always printed, so cashpay needs its
            // count and amount fields filled on every call.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = "现金支付：",
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "成功") + "成功", AddDataEmptySplit(6, cashpay.succ_count) + cashpay.succ_count, AddDataEmptySplit(8, cashpay.succ_money) + cashpay.succ_money),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format(@"{0}{1}{2}", AddDataEmptySplit(10, "已退") + "已退", AddDataEmptySplit(6, cashpay.ref_count) + cashpay.ref_count, AddDataEmptySplit(8, cashpay.ref_money) + cashpay.ref_money),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // Cash has no closing rule of its own; the footer rule added next serves as its
            // separator before the totals.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("小计实收金额：{0}", cashpay.pri_money),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            //汇总底部
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // The grand totals add up all seven channels whether or not their blocks were printed,
            // so a hidden channel's amounts still count. Convert.ToDecimal turns a null string
            // into 0 and parses with the current culture. Example: alipay succ_money "12.50",
            // wxpay "7.5", the rest "0" and dgpay null gives 20.00 once formatted below.
            var all_money = Convert.ToDecimal(alipay.succ_money) + Convert.ToDecimal(wxpay.succ_money) + Convert.ToDecimal(bdpay.succ_money) + Convert.ToDecimal(cashpay.succ_money) + Convert.ToDecimal(best.succ_money) + Convert.ToDecimal(unpay.succ_money)+ Convert.ToDecimal((dgpay.succ_money == null ? "0" : dgpay.succ_money));
            // int.Parse throws on a null or non-integer string, so every succ_count except dgpay's
            // must hold an integer; only dgpay gets the "0" fallback. Counts "3" and "2" with all
            // others "0" give 5.
            var all_successcount = int.Parse(alipay.succ_count) + int.Parse(wxpay.succ_count) + int.Parse(bdpay.succ_count) + int.Parse(cashpay.succ_count) + int.Parse(best.succ_count) + int.Parse(unpay.succ_count)+int.Parse(dgpay.succ_count==null? "0" : dgpay.succ_count);
            // The received total adds pri_money across the same seven channels; with alipay "10",
            // cashpay "5.5" and the rest "0" it prints as 15.50.
            var all_enforcemoney = Convert.ToDecimal(alipay.pri_money) + Convert.ToDecimal(wxpay.pri_money) + Convert.ToDecimal(bdpay.pri_money) + Convert.ToDecimal(cashpay.pri_money) + Convert.ToDecimal(best.pri_money) + Convert.ToDecimal(unpay.pri_money)+Convert.ToDecimal((dgpay.pri_money == null ? "0" : dgpay.pri_money));
            // The refund total adds ref_money in the same way; success, received and refund totals
            // are printed separately, and none is subtracted from another here.
            var all_remoney = Convert.ToDecimal(alipay.ref_money) + Convert.ToDecimal(wxpay.ref_money) + Convert.ToDecimal(bdpay.ref_money) + Convert.ToDecimal(cashpay.ref_money) + Convert.ToDecimal(best.ref_money) + Convert.ToDecimal(unpay.ref_money)+Convert.ToDecimal((dgpay.ref_money == null ? "0" : dgpay.ref_money));

            // The f2 format fixes two decimals, so a sum of 20 prints as 20.00 even though the
            // per-channel rows above show their raw strings.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("总金额:{0}   成功订单：{1}", all_money.ToString("f2"), all_successcount.ToString()),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // 实收总计 prints all_enforcemoney, the sum of the pri_money fields, not success minus
            // refund.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("实收总计:{0}", all_enforcemoney.ToString("f2")),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("退款总计：{0}", all_remoney.ToString("f2")),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // time_s and time_e are printed exactly as passed; this method neither parses nor
            // checks them, so their format is whatever the caller supplies.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("开始时间：{0}", time_s),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("结束时间：{0}", time_e),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            // The clerk name comes from the current login session at print time, not from the
            // summary data; while a switch of account settles the previous shift, from
            // logOutPrewUserName, as on the settlement slip.
            contentSource.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = string.Format("操作店员：{0}", GlobalCacheService.Instance.isLogOutChangeOnline ? GlobalCacheService.Instance.logOutPrewUserName : GlobalCacheService.Instance.Session.LoginName),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, System.Drawing.FontStyle.Regular),
                Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
            });

            #endregion

            // PrintNullLine receives the printConfig argument and the finished list after the
            // clerk line, so anything it adds comes after all the summary content.
            PrintNullLine(printConfig, contentSource);

            // Each item's Content is also written to the console in list order; rule items appear
            // there as a single "-".
            foreach (var item in contentSource)
            {
                Console.WriteLine(item.Content);
            }

            // The caller receives the same list instance that was echoed, holding title, header,
            // channel blocks, totals, time range and clerk line in print order.
            return contentSource;
        }

    }
}
