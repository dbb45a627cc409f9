/*
 * Holds one payment order record as plain property bags. WangOrderRecord carries the trade
 * numbers, status strings, timestamps, amounts and shop and buyer fields, with its line items in
 * ListOrders as WangOrderDetail and its fund breakdown in ListFunds as WangOrderFund. Every string
 * field starts as string.Empty and every decimal at 0, while both lists start as null until a
 * caller assigns them. Properties pass values through unchanged, with no parsing, validation or
 * link between a string field such as Detail or Fund_bill_list and the typed list beside it, so
 * whoever fills the record must keep them consistent. WangOrderRefund also uses WangOrderDetail
 * for the items being refunded.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 
    /// </summary>
    public class WangOrderRecord
    {

        /// <summary>
        /// 
        /// </summary>
        private string out_trade_no = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Out_trade_no
        {
            // Starts as string.Empty, so a fresh record reads as an empty trade number rather than
            // null; assigning null through the setter makes this getter return null.
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string trade_no = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Trade_no
        {
            // Kept beside Out_trade_no as a separate string; nothing here checks that either is
            // set or that they differ.
            get { return trade_no; }
            set { trade_no = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string trade_status = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Trade_status
        {
            // The status arrives as free text with no enum applied, so comparisons must match the
            // exact stored string.
            get { return trade_status; }
            set { trade_status = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string order_status = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Order_status
        {
            // Held apart from Trade_status; neither is mapped to KoubeiOrderStatusEnum or any
            // other enum in this class.
            get { return order_status; }
            set { order_status = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string gmt_create = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Gmt_create
        {
            // The time is kept as the raw string; nothing is parsed here, so a bad format only
            // surfaces where a caller converts it.
            get { return gmt_create; }
            set { gmt_create = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private decimal total_amount;
        /// <summary>
        /// 
        /// </summary>
        public decimal Total_amount
        {
            // A decimal defaulting to 0, so an unset total cannot be told apart from a real zero
            // amount.
            get { return total_amount; }
            set { total_amount = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string subject = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string marks = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Marks
        {
            get { return marks; }
            set { marks = value; }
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
            // String form of the order contents, kept apart from ListOrders; updating one does not
            // change the other.
            get { return detail; }
            set { detail = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private List<WangOrderDetail> listOrders;
        /// <summary>
        /// 
        /// </summary>
        public List<WangOrderDetail> ListOrders
        {
            // There is no initializer, so this is null until assigned; callers must check for null
            // before iterating or adding items.
            get { return listOrders; }
            set { listOrders = value; }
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
            // Shop_id and Shop_name are stored separately, and nothing checks that the name
            // matches the id.
            get { return shop_id; }
            set { shop_id = value; }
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
        private string buyer_logon_id = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Buyer_logon_id
        {
            get { return buyer_logon_id; }
            set { buyer_logon_id = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string seller_email = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Seller_email
        {
            get { return seller_email; }
            set { seller_email = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string gmt_payment = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Gmt_payment
        {
            // Like Gmt_create, a raw string with no conversion and no check that payment comes
            // after creation.
            get { return gmt_payment; }
            set { gmt_payment = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private decimal receipt_amount;
        /// <summary>
        /// 
        /// </summary>
        public decimal Receipt_amount
        {
            // Receipt_amount, Invoice_amount and Point_amount are stored apart from Total_amount,
            // and the class derives none of them from the others; a total of 10 with 2 in points
            // does not set a receipt of 8.
            get { return receipt_amount; }
            set { receipt_amount = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private decimal invoice_amount;
        /// <summary>
        /// 
        /// </summary>
        public decimal Invoice_amount
        {
            get { return invoice_amount; }
            set { invoice_amount = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private decimal point_amount;
        /// <summary>
        /// 可用积分数额
        /// </summary>
        public decimal Point_amount
        {
            get { return point_amount; }
            set { point_amount = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private string table_num = string.Empty;
        /// <summary>
        /// 购买桌台编号
        /// </summary>
        public string Table_num
        {
            // The table number is kept as a string, so a value such as "007" keeps its leading
            // zeros.
            get { return table_num; }
            set { table_num = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string market_name = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Market_name
        {
            get { return market_name; }
            set { market_name = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string refund = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Refund
        {
            get { return refund; }
            set { refund = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private string fund_bill_list = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Fund_bill_list
        {
            // Raw string of the fund breakdown, held apart from ListFunds; nothing parses one into
            // the other.
            get { return fund_bill_list; }
            set { fund_bill_list = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private List<WangOrderFund> listFunds;
        /// <summary>
        /// 
        /// </summary>
        public List<WangOrderFund> ListFunds
        {
            // Null until assigned, like ListOrders.
            get { return listFunds; }
            set { listFunds = value; }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class WangOrderFund
    {
        /// <summary>
        /// 
        /// </summary>
        private string amount = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Amount
        {
            // Fund amounts are strings here, unlike the decimal amounts on WangOrderRecord, so
            // summing them needs a parse, which decimal.Parse rejects for the empty default.
            get { return amount; }
            set { amount = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string fundChannel = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string FundChannel
        {
            get { return fundChannel; }
            set { fundChannel = value; }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class WangOrderDetail
    {
        /// <summary>
        /// 菜品编号
        /// </summary>
        private int food_id;
        /// <summary>
        /// 菜品编号
        /// </summary>
        public int Food_id
        {
            // An int that reads 0 when unset.
            get { return food_id; }
            set { food_id = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string subject = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private decimal price;
        /// <summary>
        /// 
        /// </summary>
        public decimal Price
        {
            // No line total is stored; a caller multiplies Price by Num to get one, e.g. 12.5 × 2
            // = 25.
            get { return price; }
            set { price = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private int num;
        /// <summary>
        /// 
        /// </summary>
        public int Num
        {
            // The quantity has no lower bound enforced, so zero or negative values are accepted.
            get { return num; }
            set { num = value; }
        }
    }
}
