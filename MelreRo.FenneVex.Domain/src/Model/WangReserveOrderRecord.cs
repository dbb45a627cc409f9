/*
 * Holds a reservation order with the same trade, status, buyer, shop and amount fields as
 * WangOrderRecord. It adds contact details, the reserved product and the reservation window in
 * Reserve_time, Duration and Period, with its fund breakdown in ListFunds as WangOrderFund; it has
 * no line-item list. String fields start as string.Empty except Duration, which starts as "0";
 * decimals start at 0 and ListFunds at null. Properties store values unchanged, so the time
 * formats stated for Reserve_time and Period are not checked here.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 预约单
    /// </summary>
    public class WangReserveOrderRecord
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
            // Has the same shape as WangOrderRecord.Out_trade_no, but the classes share no base
            // type, so code that handles both must map each one separately.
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
            // Free text, compared exactly as stored.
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
            // Separate from Trade_status; both are plain strings with no enum.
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
            // Raw time string with no parsing.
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
            // Reads 0 when unset, which cannot be told apart from a real zero total.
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
        private string contact = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Contact
        {
            // Contact and Tel are plain strings with no format check; an unset value reads as
            // string.Empty, not null.
            get { return contact; }
            set { contact = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string tel = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Tel
        {
            get { return tel; }
            set { tel = value; }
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
            // Shop_id and Shop_name are not checked against each other.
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
            // Raw string; nothing checks that it comes after Gmt_create.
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
            // Receipt, invoice and point amounts are stored independently, and nothing computes
            // any relation to Total_amount.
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
        /// 
        /// </summary>
        public decimal Point_amount
        {
            get { return point_amount; }
            set { point_amount = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        private string product_name = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Product_name
        {
            // The product name is free text stored beside Product_type, with no lookup.
            get { return product_name; }
            set { product_name = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string product_type = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Product_type
        {
            // Free-text type with no enum mapping.
            get { return product_type; }
            set { product_type = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string reserve_time = string.Empty;
        /// <summary>
        /// 预约时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string Reserve_time
        {
            // The yyyy-MM-dd HH:mm:ss format is only documented; a caller parsing it with
            // DateTime.ParseExact and that pattern fails on the empty default.
            get { return reserve_time; }
            set { reserve_time = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string duration = "0";

        /// <summary>
        /// 0：仅预约，单位：分钟
        /// </summary>
        public string Duration
        {
            // Unlike the other strings this defaults to "0", so an unset record reads as
            // reservation-only with no length; a value such as "90" stays a string here and is
            // never converted to minutes.
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string period = string.Empty;
        /// <summary>
        /// 0:仅预约，从当前时间段开始预约，‘，’隔开 如：00:00-00:60，00:60-02:30 按时间顺序排序
        /// </summary>
        public string Period
        {
            // All ranges are kept as one string, so two ranges such as 10:00-11:00 and 11:00-12:30
            // are stored joined in a single value; nothing here splits them or checks their time
            // order.
            get { return period; }
            set { period = value; }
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
            // Raw string held apart from ListFunds.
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
            // Null until assigned; check it before iterating.
            get { return listFunds; }
            set { listFunds = value; }
        }
    }
}
