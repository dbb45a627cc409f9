/*
 * Builds the receipt lines for one cash order by appending entries to a print content list that
 * the caller owns. One helper writes, in order, the order id, an amount line joining the paid and
 * received amounts, a payment time line and a separator. All of them use the configured print font
 * at size 8. A flag switches the amount line between bare values and labelled values.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Infrastructure;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// d is dynamic, so orderid, paymoney, pri_paymoney, paystatus and paytime are resolved at
        /// runtime, and a missing member throws when it is first read. Entries go after anything
        /// already in temp.
        /// </summary>
        private void addCashPrintOrderItem(List<ContentProperty> temp, dynamic d, bool useFirstItemFormat = false)
        {
            temp.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = d.orderid.ToString(),
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });
            string lineConent;
            if (!useFirstItemFormat)
            {
                lineConent = String.Format("{0}元/", d.paymoney.ToString());
            }
            else
            {
                lineConent = String.Format("支付：{0}元/", d.paymoney.ToString());
            }
            // A null or empty received amount prints as 0.00. For example, paymoney 12.5 with no
            // pri_paymoney gives "12.5元/0.00元". With the flag set and pri_paymoney 10, it gives
            // "支付：12.5元/实收：10元".
            if (d.pri_paymoney != null && !String.IsNullOrEmpty(d.pri_paymoney.ToString()))
            {
                lineConent += useFirstItemFormat ? String.Format("实收：{0}元", d.pri_paymoney.ToString()) : String.Format("{0}元", d.pri_paymoney.ToString());
            }
            else
            {
                lineConent += useFirstItemFormat ? "实收:0.00元" : "0.00元";
            }
            temp.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = lineConent,
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });
            lineConent = "支付时间：";
            // The time is shown only when paystatus reads "1" and paytime is non-empty; otherwise
            // "---" is printed. paytime must parse as an int, or int.Parse throws.
            if (d.paystatus.ToString() == "1" && d.paytime != null && !String.IsNullOrEmpty(d.paytime.ToString()))
            {
                lineConent += UnixTimeUtil.UnixTimeToDateTime(int.Parse(d.paytime.ToString()));
            }
            else
            {
                lineConent += "---";
            }
            temp.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = lineConent,
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });
            // A Line entry ends each order's block, so blocks for consecutive orders are marked
            // off from each other.
            temp.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new System.Drawing.Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(System.Drawing.Color.Black)
            });
        }
    }
}
