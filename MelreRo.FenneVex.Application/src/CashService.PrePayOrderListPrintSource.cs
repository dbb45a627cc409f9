/*
 * Builds the print lines for a pre-authorization order detail slip from a list of dynamic order
 * records and returns them for a printer helper to render. The output has a title and shop block,
 * then the WeChat Pay orders, then every other order under an Alipay heading, and ends with the
 * queried period, the print time and trailing lines. Each order yields an order id line, an amount
 * line, a pay time line, a settlement time line and a separator. Fonts come from the global cached
 * print settings, while the printConfig argument only decides whether the merchant line appears
 * and is handed on to PrintNullLine.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Security;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 收银服务
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        
    /// <summary>
    /// 创建预授权订单明细
    /// </summary>
    private List<ContentProperty> CreatePrePayOrderListPrintSource(List<dynamic> list, PrintConfig printConfig, string time_s, string time_e)
        {
            // source receives everything in print order; tailSource collects the non-WeChat
            // section separately so it can be appended after all WeChat orders however the list is
            // ordered.
            List<ContentProperty> source = new List<ContentProperty>();
            List<ContentProperty> tailSource = new List<ContentProperty>();
            string text = "预授权订单明细";
            // 16 is handed with the title to AddDataEmptySplit, and the string it returns is
            // placed before the title text.
            int count = 16;
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = AddDataEmptySplit(count, text) + text,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // A single space at 5pt adds a small gap under the title.
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = " ",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 5f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // The merchant nickname line is optional; the store, terminal and clerk lines below
            // are always printed.
            if (printConfig.IsShopName)
            {
                source.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"商家：{GlobalCacheService.Instance.ShopConfig.NickName}",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"门店：{GlobalCacheService.Instance.ShopConfig.ShopName}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"收款终端：{GlobalCacheService.Instance.ShopConfig.DeviceName}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"操作店员：{GlobalCacheService.Instance.Session.LoginName}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // A Line-type entry with "-" marks the end of the header block; the same entry closes
            // each order below.
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // Each heading flag stays true until the first order of its kind is seen, so each section
            // heading is printed at most once. A section with no orders gets no heading at all. An
            // empty list prints only the header, the period lines and the print time.
            bool wxHeadingPending = true;
            bool aliHeadingPending = true;
            // Records are read through dynamic, so a missing member fails only at run time when
            // this loop reaches it.
            for (int i = 0; i < list.Count; i++)
            {
                // Only the exact string "wxpay" selects the WeChat section; every other pay type
                // value falls through to the Alipay section below.
                if (list[i].m_paytype == "wxpay")
                {
                    if (wxHeadingPending)
                    {
                        wxHeadingPending = false;
                        source.Add(new ContentProperty
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = "微信订单明细",
                            Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 10f, FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                    // The order id gets a line of its own.
                    string str10 = list[i].orderid;
                    source.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = str10,
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                    // The amount line reads "paid/pre-authorized". For example, paymoney 100 with
                    // is_pre "1" and pri_paymoney 80 gives "100元/80元"; if is_pre is missing or any
                    // other value the second part is fixed at "0.00元".
                    string str8 = list[i].paymoney.ToString() + "元/";
                    if (list[i].is_pre != null && list[i].is_pre.ToString() == "1")
                    {
                        str8 += list[i].pri_paymoney.ToString() + "元";
                    }
                    else
                    {
                        str8 += "0.00元";
                    }
                    source.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = str8,
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                    string wxPayTimeLine;
                    // A pay time is shown only for paystatus "1" with a non-empty paytime;
                    // int.Parse then requires paytime to be an integer string within Int32 range,
                    // or it throws and no slip is built.
                    if (list[i].paystatus.ToString() == "1" && list[i].paytime != null && list[i].paytime.ToString() != "")
                    {
                        wxPayTimeLine = "支付时间：" + UnixTimeUtil.UnixTimeToDateTime(int.Parse(list[i].paytime.ToString()));
                    }
                    else
                    {
                        wxPayTimeLine = "支付时间：---";
                    }
                    source.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = wxPayTimeLine,
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                    string wxSettleTimeLine;
                    // The settlement time depends on the pre-authorization flag, not on paystatus,
                    // and uses pretime under the same integer parsing rule.
                    if (list[i].is_pre != null && list[i].is_pre.ToString() == "1" && list[i].pretime != null && list[i].pretime.ToString() != "")
                    {
                        wxSettleTimeLine = "结算时间：" + UnixTimeUtil.UnixTimeToDateTime(int.Parse(list[i].pretime.ToString()));
                    }
                    else
                    {
                        wxSettleTimeLine = "结算时间：---";
                    }
                    source.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = wxSettleTimeLine,
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                    source.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Line,
                        Content = "-",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                    // continue keeps a WeChat order from also reaching the Alipay branch.
                    continue;
                }
                // Reached for each non-WeChat order; these lines go to tailSource, not source.
                if (aliHeadingPending)
                {
                    aliHeadingPending = false;
                    tailSource.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = "支付宝订单明细",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 10f, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                }
                // From here the Alipay branch repeats the WeChat line layout, so a layout change
                // must be made in both branches.
                string str9 = list[i].orderid;
                tailSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = str9,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                // Same amount rule as the WeChat branch: the pre-authorized part is printed only
                // when is_pre is "1".
                string str4 = list[i].paymoney.ToString() + "元/";
                string aliPayTimeLine;
                if (list[i].is_pre != null && list[i].is_pre.ToString() == "1")
                {
                    str4 += list[i].pri_paymoney.ToString() + "元";
                }
                else
                {
                    str4 += "0.00元";
                }
                tailSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = str4,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                // Same pay time rule as above: paystatus "1" and an integer paytime string.
                if (list[i].paystatus.ToString() == "1" && list[i].paytime != null && list[i].paytime.ToString() != "")
                {
                    aliPayTimeLine = "支付时间：" + UnixTimeUtil.UnixTimeToDateTime(int.Parse(list[i].paytime.ToString()));
                }
                else
                {
                    aliPayTimeLine = "支付时间：---";
                }
                tailSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = aliPayTimeLine,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                string aliSettleTimeLine;
                // Same settlement rule as above: is_pre "1" and a non-empty integer pretime.
                if (list[i].is_pre != null && list[i].is_pre.ToString() == "1" && list[i].pretime != null && list[i].pretime.ToString() != "")
                {
                    aliSettleTimeLine = "结算时间：" + UnixTimeUtil.UnixTimeToDateTime(int.Parse(list[i].pretime.ToString()));
                }
                else
                {
                    aliSettleTimeLine = "结算时间：---";
                }
                tailSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = aliSettleTimeLine,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
                tailSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Line,
                    Content = "-",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
            // The Alipay section is added only after the loop, so the list [Alipay A, WeChat B,
            // Alipay C] prints B first, then A and C, each section keeping list order.
            source.AddRange(tailSource);
            // time_s and time_e are printed exactly as passed in, with no parsing or reformatting.
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"开始时间：{time_s}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"结束时间：{time_e}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // The print time is the local clock in 24-hour form, for example 2024-01-05 14:03:09
            // style.
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"打印时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // A single-dot text line is the last content line, placed after the print time.
            source.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = ".",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8f, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // PrintNullLine gets the finished list and the printConfig argument, so anything it
            // adds comes after the dot line.
            PrintNullLine(printConfig, source);
            foreach (ContentProperty item in source)
            {
                // Every entry's Content goes to the console in print order, separators included as
                // "-".
                Console.WriteLine(item.Content);
            }
            // The caller gets the same list that was echoed, with the WeChat section always before
            // the Alipay section.
            return source;
        }
    }
}
