/*
 * Builds the printable lines for one order by appending four entries to a caller-supplied list:
 * the order id, an amount line, a pay-time line and a separator. All four use the configured print
 * font at size 8 in black, and the order data is read from the dynamic object d.
 */
using System.Collections.Generic;
using MelreRo.FenneVex.Infrastructure;
using Newtonsoft.Json;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// When useFirstItemFormat is true, the amount line carries text labels before both
        /// amounts; otherwise it shows the bare amounts.
        /// </summary>
        private void addPrintOrderItem(List<ContentProperty> temp, dynamic d, bool useFirstItemFormat = false)
        {
            temp.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = d.orderid.ToString(),
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            // For example, buyer_pay_amount 12.5 and pri_paymoney 10 give "支付:12.5元/实收:10元" with
            // labels and "12.5元/10元" without.
            string amountMessage = useFirstItemFormat
                                            ? string.Format("支付:{0}元/", d.buyer_pay_amount.ToString())
                                            : string.Format("{0}元/", d.buyer_pay_amount.ToString());

            // A null or empty pri_paymoney prints as 0.00 rather than being left blank.
            if (d.pri_paymoney != null && !string.IsNullOrEmpty(d.pri_paymoney.ToString()))
                amountMessage += useFirstItemFormat
                                    ? string.Format("实收:{0}元", d.pri_paymoney.ToString())
                                    : string.Format("{0}元", d.pri_paymoney.ToString());
            else
                amountMessage += useFirstItemFormat ? "实收:0.00元" : "0.00元";

            temp.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = amountMessage,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            string paytimemessage = "支付时间：";
            // The time is shown only when paystatus reads "1" and paytime is non-empty; paytime
            // must then parse as an int Unix time, or int.Parse throws.
            if (d.paystatus.ToString() == "1" && d.paytime != null && !string.IsNullOrEmpty(d.paytime.ToString()))
                paytimemessage += UnixTimeUtil.UnixTimeToDateTime(int.Parse(d.paytime.ToString()));
            else
                paytimemessage += "---";

            temp.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Text,
                Content = paytimemessage,
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            // The Line-type entry closes this order's block as a separator.
            temp.Add(new ContentProperty()
            {
                ContentType = ContentTypeEnum.Line,
                Content = "-",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
        }
    }
}
