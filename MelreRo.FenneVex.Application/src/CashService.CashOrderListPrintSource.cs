/*
 * Builds the ordered list of print items for a transaction detail slip. Header lines come first,
 * drawn from the global shop config and the login session. Order rows follow, grouped by payment
 * type. Time-range and print-time lines close the slip. The dictionary groups are filled
 * completely by addPrintOrderItem and addCashPrintOrderItem before any group heading is written.
 * All fonts use GlobalCacheService.Instance.PrintConfig.FontName, while the printConfig argument
 * only decides the merchant line and is handed on to PrintNullLine.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO.Ports;
using System.Drawing;
using System.Dynamic;

using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Infrastructure;
using Newtonsoft.Json;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 清账服务类
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        #region 清账端服务功能 CashClient Services Functions
        /// <summary>
        /// Takes non-cash order rows in list and cash rows in list_Cash, both read dynamically, and
        /// adds time_s and time_e unchanged to the footer. A null list or list_Cash is skipped, and
        /// if both are null the slip has headers and footer but no groups.
        /// </summary>
        private List<ContentProperty> CreateCashPayOrderListPrintSource(List<object> list, List<object> list_Cash, PrintConfig printConfig, string time_s, string time_e)
        {
            #region 构造打印内容
            List<ContentProperty> source = new List<ContentProperty>();

            #region 打印标题
            string title = "交易订单明细";

            int fontSize = 16;
            // The title is prefixed with whatever AddDataEmptySplit computes from fontSize 16 and
            // the title text. fontSize is used only for that calculation; the title itself is
            // drawn at size 12.
            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = AddDataEmptySplit(fontSize, title) + title, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            #endregion

            #region 打印 空行
            // A single space at font size 5 serves as a small vertical gap between sections.
            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = " ", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 5, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            #endregion

            // Only the merchant nickname line depends on IsShopName; the store, terminal and clerk
            // lines are always added.
            if (printConfig.IsShopName)
            {
                source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("商家：{0}", GlobalCacheService.Instance.ShopConfig.NickName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            }
            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("收款终端：{0}", GlobalCacheService.Instance.ShopConfig.DeviceName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("操作店员：{0}", GlobalCacheService.Instance.Session.LoginName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

            #region 打印 空行
            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = " ", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 5, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
            #endregion

            #region 打印商品列表
            // Maps each payment-type key to the rows already built for it, so rows of one type
            // print together no matter how they are interleaved in the input.
            Dictionary<string, List<ContentProperty>> dict_paytype = new Dictionary<string, List<ContentProperty>>();
            // isOnce is true only for the first group created across both loops. It is passed to
            // the helper only when a new group is opened and is then cleared. Example: for rows
            // alipay, wxpay, alipay, the first alipay call gets true, wxpay gets false, and the
            // second alipay row uses the overload without the flag.
            bool isOnce = true;
            #region 
            if (list != null)
                foreach (dynamic item in list)
                {
                    // m_paytype is bound at runtime, so a row lacking it, or holding null there,
                    // throws instead of being skipped.
                    string paytype = item.m_paytype.ToString();

                    if (dict_paytype.ContainsKey(paytype))
                    {
                        List<ContentProperty> orderItemList = dict_paytype[paytype];

                        // Rows for an existing group use the overload without the flag.
                        addPrintOrderItem(orderItemList, item);
                    }
                    else
                    {
                        List<ContentProperty> orderItemList = new List<ContentProperty>();

                        addPrintOrderItem(orderItemList, item, isOnce);

                        dict_paytype.Add(paytype, orderItemList);
                        isOnce = false;
                    }

                }
            #endregion

            #region 
            if (list_Cash != null)
                foreach (dynamic item in list_Cash)
                {
                    // Every cash row uses the fixed key "Cash", which matches the "Cash" case in
                    // the heading switch below.
                    string paytype = "Cash";

                    if (dict_paytype.ContainsKey(paytype))
                    {
                        List<ContentProperty> orderItemList = dict_paytype[paytype];

                        addCashPrintOrderItem(orderItemList, item);
                    }
                    else
                    {
                        List<ContentProperty> orderItemList = new List<ContentProperty>();

                        // If no non-cash rows were grouped, the cash group is the first one and
                        // receives isOnce as true.
                        addCashPrintOrderItem(orderItemList, item, isOnce);

                        dict_paytype.Add(paytype, orderItemList);
                        isOnce = false;
                    }

                }
            #endregion

            foreach (KeyValuePair<string, List<ContentProperty>> kv in dict_paytype)
            {
                string title_paytype = string.Empty;

                // Turns each key into its group heading. Matching is exact and case-sensitive, so
                // "Alipay" or any unknown key falls to the "other orders" heading.
                switch (kv.Key)
                {
                    case "alipay":
                        title_paytype = "支付宝订单明细";
                        break;
                    case "wxpay":
                        title_paytype = "微信订单明细";
                        break;
                    case "unpay":
                        title_paytype = "银联云闪付订单明细";
                        break;
                    case "bdpay":
                        title_paytype = "百度订单明细";
                        break;
                    case "best":
                        title_paytype = "天翼支付订单明细";
                        break;
                    case "dgpay":
                        title_paytype = "龙支付订单明细";
                        break;
                    case "Cash":
                        title_paytype = "现金支付订单明细";
                        break;
                    default:
                        title_paytype = "其他订单明细";
                        break;
                }

                source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = title_paytype, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 10, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

                // A dash separator line goes under each group heading, before that group's rows.
                source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Line, Content = "-", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

                // Rows are copied in the order the helpers appended them.
                foreach (ContentProperty item in kv.Value)
                {
                    source.Add(item);
                }

            }

            #endregion

            #region 打印 备注

            // The start and end times are printed exactly as passed in, with no parsing or
            // formatting.
            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("开始时间：{0}", time_s), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("结束时间：{0}", time_e), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

            // The print time is read from the local clock when the list is built, not when it is
            // printed.
            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

            source.Add(new ContentProperty() { ContentType = ContentTypeEnum.Text, Content = ".", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

            #endregion

            #region 打印 空行

            // PrintNullLine is given the finished list last, so anything it appends comes after
            // the footer.
            PrintNullLine(printConfig, source);

            #endregion

            return source;
            #endregion
        }
        #endregion

    }
}
