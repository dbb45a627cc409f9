/*
 * Builds the ordered list of receipt lines for a pre-authorization summary. It first deserializes
 * the Alipay and WeChat summary JSON strings from the response model into SummaryItem objects,
 * then appends a title, a shop header read from GlobalCacheService, one section per enabled
 * payment channel and the combined totals with the time range. Each entry carries its own content
 * type, font and brush, and list order is the order the lines were appended. The channel sections
 * depend on shop flags, but the totals always add both channels. The finished list goes through
 * PrintNullLine, is echoed to the console and is returned.
 */
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// 构建预授权汇总打印内容
        /// </summary>
        /// <param name="summarymodel"></param>
        /// <param name="printConfig"></param>
        /// <param name="time_s"></param>
        /// <param name="time_e"></param>
        /// <returns></returns>
        private  List<ContentProperty> CreatePrePaySummaryPrintSource(NewResponseModel summarymodel, PrintConfig printConfig, string time_s, string time_e)
        {
            //根据支付方式汇总
            var P_Summaryalipay = JsonHelper.Deserialize<SummaryItem>(summarymodel.alipay);
            // Both items are deserialized up front because the totals below read fields from both,
            // even when a channel's section is not printed.
            var P_Summarywxpay = JsonHelper.Deserialize<SummaryItem>(summarymodel.wxpay);
            // Every entry appended to this list stays in append order, so the sequence of Add
            // calls below defines the layout top to bottom.
            List<ContentProperty> Source = new List<ContentProperty>();

            string headTxt = "预授权汇总";
            // The title's pad width is passed together with the title text to AddDataEmptySplit,
            // and its result is prepended to the title text.
            int totalPaddingWidth = 16;

            // The title uses a 12pt font, the five-point entry after it is a single-space spacer,
            // and every other line uses 8pt; all fonts take their family from the cached print
            // config.
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = AddDataEmptySplit(totalPaddingWidth, headTxt) + headTxt,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });
            //换行
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = " ",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 5f, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });
            // The merchant nickname line is optional and controlled by the print config passed in,
            // while the store, terminal and operator lines below are always added.
            if (printConfig.IsShopName)
            {
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"商家：{GlobalCacheService.Instance.ShopConfig.NickName}",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(System.Drawing.Color.Black)
                });
            }

            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"门店：{GlobalCacheService.Instance.ShopConfig.ShopName}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });

            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"收款终端：{GlobalCacheService.Instance.ShopConfig.DeviceName}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });
            // The operator name comes from the current login session held in the global cache, so
            // it reflects whoever is logged in when the receipt is built.
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"操作店员：{GlobalCacheService.Instance.Session.LoginName}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });
            // A Line entry with "-" as its content closes the header block; the same separator
            // entry also ends each channel section.
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });

            //支付宝需要打印
            if (GlobalCacheService.Instance.ShopConfig.Ali_C == 1)
            {
                // The Alipay block is added only when the cached shop flag equals exactly 1; any
                // other value skips all four of its entries.
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "支付宝：",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                // The count and money fields are inserted exactly as the deserialized strings hold
                // them, without reformatting, unlike the totals further down, which are formatted
                // to two decimals.
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"收款：{P_Summaryalipay.succ_count}笔，押金收款：{P_Summaryalipay.succ_money}元",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                // This line shows the settled count and settled amount, while the line before it
                // shows the count and the deposit amount taken in.
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"结算：{P_Summaryalipay.finish_count}笔，实收金额：{P_Summaryalipay.finish_money}元",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"撤销：{P_Summaryalipay.cancel_count}笔，撤销金额：{P_Summaryalipay.cancel_money}元",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            // The WeChat block follows the same four-entry pattern as Alipay and uses its own
            // flag, so either, both or neither section may appear.
            if (GlobalCacheService.Instance.ShopConfig.WX_C == 1)
            {
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = "微信支付：",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"收款：{P_Summarywxpay.succ_count}笔，押金收款：{P_Summarywxpay.succ_money}元",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"结算：{P_Summarywxpay.finish_count}笔，实收金额：{P_Summarywxpay.finish_money}元",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"撤销：{P_Summarywxpay.cancel_count}笔，撤销金额：{P_Summarywxpay.cancel_money}元",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                Source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            // Totals add both channels no matter which sections were printed. For example, Alipay
            // succ_money "10.5" and WeChat "20" give 30.5, printed as "30.50" by the "f2" format
            // below. Convert.ToDecimal parses with the current culture and returns 0 for a null
            // string.
            decimal TotalMoney = Convert.ToDecimal(P_Summaryalipay.succ_money) + Convert.ToDecimal(P_Summarywxpay.succ_money);
            // int.Parse throws on a null, empty or non-numeric count string, which aborts building
            // the whole receipt. For example, counts "3" and "2" give 5.
            int TotalCount = int.Parse(P_Summaryalipay.succ_count) + int.Parse(P_Summarywxpay.succ_count);
            int TotalFinish = int.Parse(P_Summaryalipay.finish_count) + int.Parse(P_Summarywxpay.finish_count);
            // The cancelled-order count pairs with TotalCancelMoney. Both are summed across the
            // two channels in the same way as the received totals.
            int TotalCancle = int.Parse(P_Summaryalipay.cancel_count) + int.Parse(P_Summarywxpay.cancel_count);

            decimal TotalFinishMoney = Convert.ToDecimal(P_Summaryalipay.finish_money) + Convert.ToDecimal(P_Summarywxpay.finish_money);
            decimal TotalCancelMoney = Convert.ToDecimal(P_Summaryalipay.cancel_money) + Convert.ToDecimal(P_Summarywxpay.cancel_money);

            // The summary lines are appended as received orders, then cancelled, then settled,
            // even though the totals above are computed in a different order.
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text, //文本方向              
                Content = $"收款订单数：{TotalCount.ToString()}笔",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text, //文本方向               
                Content = $"撤销订单数：{TotalCancle.ToString()}笔",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text, //文本方向               
                Content = $"结算订单数：{TotalFinish.ToString()}笔",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // The "f2" format always shows two decimal places, so a zero total prints as "0.00".
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"总金额：{TotalMoney.ToString("f2")}元",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"实收总计：{TotalFinishMoney.ToString("f2")}元",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"撤销总计：{TotalCancelMoney.ToString("f2")}元",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            // The start and end times are printed as the caller passed them, without parsing or
            // validation.
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"开始时间：{time_s}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"结束时间：{time_e}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });

            // The print time is taken from the local clock when the list is built and formatted
            // with a 24-hour pattern.
            Source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"打印时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            // PrintNullLine is called after every content line is in place, with both the print
            // config and the list, so anything it appends lands at the end.
            PrintNullLine(printConfig, Source);

            // Each line's content is written to the console, including the single-space spacer and
            // the "-" separators, and the list itself is not changed.
            foreach (var Data in Source)
            {
                Console.WriteLine(Data.Content);
            }
            // The caller gets the same list instance that was built here, so it holds every Font
            // and SolidBrush created above.
            return Source;
        }
    }
}
