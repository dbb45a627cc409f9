/*
 * Holds one verification record as mutable fields. Identifiers, names and the use date are strings
 * defaulting to string.Empty, and seven amounts are decimals defaulting to 0. Every property
 * simply reads or writes its field, with no validation, parsing or cross-field arithmetic, so any
 * relations among the amounts are the responsibility of whoever fills the object.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 票验证记录接口传入参数
    /// </summary>
    public class WangCommodityVerifyGoodRecord
    {
        /// <summary>
        /// Uniqueness is not checked here; the object stores any string, including a repeated one.
        /// </summary>
        private string request_id = string.Empty;
        /// <summary>
        /// 请求方生成的流水 ID，请求方保证一个外部接口返回最终成功的生成出票请求中不同分销商的id 唯一
        /// </summary>
        public string Request_id
        {
            get
            {
                return request_id;
            }

            set
            {
                request_id = value;
            }
        }


        /// <summary>
        /// String fields start as "", so reading them before assignment yields an empty string, not
        /// null; assigning null is still allowed.
        /// </summary>
        private string ticket_code = string.Empty;
        /// <summary>
        /// 返回的价券码
        /// </summary>
        public string Ticket_code
        {
            get
            {
                return ticket_code;
            }

            set
            {
                ticket_code = value;
            }
        }


        private string item_id = string.Empty;
        /// <summary>
        /// 返回的商品ID
        /// </summary>
        public string Item_id
        {
            get
            {
                return item_id;
            }

            set
            {
                item_id = value;
            }
        }


        private string item_name = string.Empty;
        /// <summary>
        /// 返回的商品名字
        /// </summary>
        public string Item_name
        {
            get
            {
                return item_name;
            }

            set
            {
                item_name = value;
            }
        }


        /// <summary>
        /// Use_shop_name and Use_shop_id are set independently, so nothing ensures the name belongs
        /// to the id.
        /// </summary>
        private string use_shop_name = string.Empty;
        /// <summary>
        /// 门店查询的门店名称
        /// </summary>
        public string Use_shop_name
        {
            get
            {
                return use_shop_name;
            }

            set
            {
                use_shop_name = value;
            }
        }


        private string ticket_trans_id = string.Empty;
        /// <summary>
        /// 返回的流水ID
        /// </summary>
        public string Ticket_trans_id
        {
            get
            {
                return ticket_trans_id;
            }

            set
            {
                ticket_trans_id = value;
            }
        }


        private string use_shop_id = string.Empty;
        /// <summary>
        /// 门店ID
        /// </summary>
        public string Use_shop_id
        {
            get
            {
                return use_shop_id;
            }

            set
            {
                use_shop_id = value;
            }
        }

        /// <summary>
        /// Decimal amounts start at 0m and hold base-10 values exactly, so 0.1m + 0.2m equals 0.3m.
        /// A 0 can therefore mean either unset or a genuine zero amount.
        /// </summary>
        private decimal original_price ;
        /// <summary>
        /// 原始价格，购买此票券的原始价格，包括价格分钱为单	
        /// </summary>
        public decimal Original_price
        {
            get
            {
                return original_price;
            }

            set
            {
                original_price = value;
            }
        }

        /// <summary>
        /// No relation to Original_price is enforced: an Original_price of 100 with a Current_price
        /// of 120 is stored as given.
        /// </summary>
        private decimal current_price ;
        /// <summary>
        /// 当前价格包括价格分钱为单，可能是打折的金额
        /// </summary>
        public decimal Current_price
        {
            get
            {
                return current_price;
            }

            set
            {
                current_price = value;
            }
        }


        /// <summary>
        /// Stored as text without parsing, so no date format is checked.
        /// </summary>
        private string use_date = string.Empty;
        /// <summary>
        /// 消退时间
        /// </summary>
        public string Use_date
        {
            get
            {
                return use_date;
            }

            set
            {
                use_date = value;
            }
        }


        /// <summary>
        /// Buyer_pay_amount, Receipt_amount, Discount_amount and the subsidy amount are all
        /// independent. Setting Original_price to 100 and Buyer_pay_amount to 80 does not fill
        /// Discount_amount with 20.
        /// </summary>
        private decimal buyer_pay_amount ;
        /// <summary>
        /// 买家支付金额
        /// </summary>
        public decimal Buyer_pay_amount
        {
            get
            {
                return buyer_pay_amount;
            }

            set
            {
                buyer_pay_amount = value;
            }
        }


        private decimal receipt_amount;
        /// <summary>
        /// 支付宝收款金额
        /// </summary>
        public decimal Receipt_amount
        {
            get
            {
                return receipt_amount;
            }

            set
            {
                receipt_amount = value;
            }
        }


        private decimal discount_amount ;
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal Discount_amount
        {
            get
            {
                return discount_amount;
            }

            set
            {
                discount_amount = value;
            }
        }


        /// <summary>
        /// Stays 0m unless set; negative values are accepted.
        /// </summary>
        private decimal koubei_subsidy_amount;
        /// <summary>
        /// 口碑补贴金额
        /// </summary>
        public decimal Koubei_subsidy_amount
        {
            get
            {
                return koubei_subsidy_amount;
            }

            set
            {
                koubei_subsidy_amount = value;
            }
        }


        /// <summary>
        /// Like the other amounts, this is a plain stored decimal; it is not derived from the paid
        /// or received amounts.
        /// </summary>
        private decimal invoice_amount ;
        /// <summary>
        /// 可开发票金额
        /// </summary>
        public decimal Invoice_amount
        {
            get
            {
                return invoice_amount;
            }

            set
            {
                invoice_amount = value;
            }
        }
    }
}
