/*
 * Shapes for refund log data. RefundLogInfo and RefundLogInfo2 have the same members: a current
 * Handle and a list of Handle logs. LogsItem uses Handle's field names but holds every value as a
 * string property.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model.Refund
{
    public class RefundLogInfo    //退款记录的Model
    {
        public Handle handle { get; set; }

        public List<Handle> logs { get; set; }
    }

    public class Handle
    {
        /// <summary>
        /// Handle uses public fields rather than properties; refundmoney is a decimal and sponsor
        /// and status are ints, where LogsItem keeps all of them as strings.
        /// </summary>
        public string id;
        public string oid;
        public string token;
        public string Wecha_id;
        public decimal refundmoney;
        public string refundreason;
        public int sponsor;
        public int status;
        public string failurereason;
        public string addtime;
        public string refundtime;
        public string operationtime;
    }

    public class LogsItem
    {
        public string id { get; set; }
        public string oid { get; set; }
        public string token { get; set; }
        public string wecha_id { get; set; }
        public string refundmoney { get; set; }
        public string refundreason { get; set; }
        public string sponsor { get; set; }
        public string status { get; set; }
        public string failurereason { get; set; }
        public string addtime { get; set; }
        public string refundtime { get; set; }
        public string operationtime { get; set; }
    }

    public class RefundLogInfo2
    {
        public Handle handle { get; set; }

        public List<Handle> logs { get; set; }
    }

}
