/*
 * Models a refund as property bags. WangOrderRefund carries the request and trade numbers, the
 * refund amount and reason, and the items refunded in ListOrders, followed by fields for the
 * refund reply such as buyer ids, Fund_change and Gmt_refund_pay. WangOrderRefundDetail is a
 * separate item shape whose lowercase auto-properties hold price as a string, unlike
 * WangOrderDetail, whose Price is decimal, and ListOrders does not hold it. String fields start as
 * string.Empty and ListOrders starts as null; setters store values unchanged.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 
    /// </summary>
    public class WangOrderRefundDetail
    {

        /// <summary>
        /// 菜品编号
        /// </summary>
        public int food_id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string price { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public int num { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string subject { get; set; }

    }

    /// <summary>
    /// 支付宝退款
    /// </summary>
    public class WangOrderRefund
    {
        /// <summary>
        /// 
        /// </summary>
        private string out_request_no = string.Empty;
        /// <summary>
        /// 容器平台退款请求流水号
        /// </summary>
        public string Out_request_no
        {
            // Empty until set; nothing here generates the request number or checks that it is
            // unique.
            get { return out_request_no; }
            set { out_request_no = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string out_trade_no = string.Empty;
        /// <summary>
        /// 容器平台交易流水号
        /// </summary>
        public string Out_trade_no
        {
            // Matches the trade's Out_trade_no only as an equal string; nothing here looks the
            // trade up.
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string table_num = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Table_num
        {
            // Kept as a string, like WangOrderRecord.Table_num.
            get { return table_num; }
            set { table_num = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string user_id = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string shop_id = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Shop_id
        {
            get { return shop_id; }
            set { shop_id = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string refund_fee = string.Empty;
        /// <summary>
        /// 退款金额，退款金额必须大于0，且小于等于订单详情里记录的支付价格
        /// </summary>
        public string Refund_fee
        {
            // The amount is a string, so the setter does not enforce the rule stated above (above
            // 0 and at most the paid price); "0" or "-5" is stored as given.
            get { return refund_fee; }
            set { refund_fee = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string refund_reason = string.Empty;
        /// <summary>
        /// 退款原因
        /// </summary>
        public string Refund_reason
        {
            get { return refund_reason; }
            set { refund_reason = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string detail = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Detail
        {
            // Independent of ListOrders, as in WangOrderRecord.
            get { return detail; }
            set { detail = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private List<WangOrderDetail> listOrders;
        /// <summary>
        /// listorder 部分退菜列表
        /// </summary>
        public List<WangOrderDetail> ListOrders
        {
            // Null until assigned; for a partial refund a caller fills it with WangOrderDetail
            // items, each carrying Food_id, Subject, Price and Num.
            get { return listOrders; }
            set { listOrders = value; }
        }


        //以下是退款单的返回部分
        /// <summary>
        /// 
        /// </summary>
        private string buyer_logon_id = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Buyer_logon_id
        {
            // The fields from here down describe the returned refund and stay string.Empty until a
            // caller sets them.
            get { return buyer_logon_id; }
            set { buyer_logon_id = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string buyer_user_id = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Buyer_user_id
        {
            get { return buyer_user_id; }
            set { buyer_user_id = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string fund_change = string.Empty;
        /// <summary>
        /// 本次退款是否发生了资金变化
        /// </summary>
        public string Fund_change
        {
            // Kept as a string rather than a bool, so callers compare text.
            get { return fund_change; }
            set { fund_change = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string gmt_refund_pay = string.Empty;
        /// <summary>
        /// 退款时间
        /// </summary>
        public string Gmt_refund_pay
        {
            // Raw time string, not parsed.
            get { return gmt_refund_pay; }
            set { gmt_refund_pay = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string refund_detail_item_list = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Refund_detail_item_list
        {
            // Raw string held apart from ListOrders; nothing parses it.
            get { return refund_detail_item_list; }
            set { refund_detail_item_list = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private string shop_name = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Shop_name
        {
            get { return shop_name; }
            set { shop_name = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string refund_type = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Refund_type
        {
            // Free text with no enum mapping.
            get { return refund_type; }
            set { refund_type = value; }
        }
    }
}
