/*
 * Holds the fields of one deposit QR payment request as plain settable properties, with no checks
 * or defaults. A new instance has a 0 amount, paytype 0 and null strings until the caller fills
 * them.
 */
namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 押金收款码请求（uc_PrePayQrCode 经 HttpPostRequest 提交）
    /// </summary>
    public class PtCashMoneyToPayMentCommand
    {
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal accountsreceivable { get; set; }

        public string notifyurl { get; set; }

        public string type { get; set; }

        /// <summary>
        /// 本地订单号
        /// </summary>
        public string orderid { get; set; }

        public string password { get; set; }

        public string posname { get; set; }

        public string posno { get; set; }

        public string shopno { get; set; }

        public string storeno { get; set; }

        public string systemsource { get; set; }

        /// <summary>
        /// transtime is a string, so its format is whatever the caller writes.
        /// </summary>
        public string transtime { get; set; }

        /// <summary>
        /// 支付方式（PayTypeEnum 的值）
        /// </summary>
        public int paytype { get; set; }
    }
}
