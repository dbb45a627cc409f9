/*
 * Holds member-side print settings as mutable properties over private fields, with defaults set
 * where each field is declared. Text fields start as empty strings rather than null, the
 * blank-line count starts as "0" and the paper width as "58". No setter validates or converts its
 * value.
 */
namespace MelreRo.FenneVex.Domain.Config
{
    public class MemberConfig
    {
        /// <summary>
        /// Starts as an empty string, so a reader gets "" rather than null when no printer has been
        /// chosen.
        /// </summary>
        private string printName = string.Empty;
        /// <summary>
        ///  语音打印机名称
        /// </summary>
        public string PrintName
        {
            get { return printName; }
            set { printName = value; }
        }
        /// <summary>
        /// This field and printBusinessVoucher have no initializer, so both start false and neither
        /// voucher prints until it is turned on.
        /// </summary>
        private bool printCustomerVoucher;
        /// <summary>
        /// 是否打印 单据的客户凭证
        /// </summary>
        public bool PrintCustomerVoucher
        {
            get { return printCustomerVoucher; }
            set { printCustomerVoucher = value; }
        }
        private bool printBusinessVoucher;
        /// <summary>
        /// 是否打印 单据的商家凭证
        /// </summary>
        public bool PrintBusinessVoucher
        {
            get { return printBusinessVoucher; }
            set { printBusinessVoucher = value; }
        }

        private bool isPrintNullLine = false;
        /// <summary>
        /// 是否打印空行
        /// </summary>
        public bool IsPrintNullLine
        {
            get { return isPrintNullLine; }
            set { isPrintNullLine = value; }
        }
        /// <summary>
        /// The blank-line count is kept as text. Nothing here parses it, so a non-numeric value is
        /// stored as given.
        /// </summary>
        private string printNullNum = "0";
        public string PrintNullNum
        {
            get { return printNullNum; }
            set { printNullNum = value; }
        }

        private string taskList = string.Empty;
        /// <summary>
        /// 任务列表
        /// </summary>
        public string TaskList
        {
            get { return taskList; }
            set { taskList = value; }
        }
        /// <summary>
        /// 快速消费
        /// </summary>
        private string quickConsume = string.Empty;
        public string QuickConsume
        {
            get { return quickConsume; }
            set { quickConsume = value; }
        }

        /// <summary>
        /// 新增纸张宽度选择，因为手机端目前有58和80两种尺寸
        /// </summary>
        private string paperWidth = "58";
        /// <summary>
        /// 58或者80
        /// </summary>
        public string PaperWidth
        {
            // Returns the stored string unchanged. The summary names 58 or 80, but the setter
            // accepts any text.
            get { return paperWidth; }
            set { paperWidth = value; }
        }
    }
}
