/*
 * Flat coupon record with one property per field that a coupon, card or grant payload may carry,
 * mixing PascalCase, snake_case and lower-case names. It has no methods. Numeric values are
 * nullable, so an absent field stays null, while dates and timestamps are kept as strings and are
 * not parsed here.
 */
using System;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 优惠券实体类
    /// </summary>
    public class CouponInfo : IEntity
    {
        /// <summary>
        /// Ids, rates, prices, counts and levels use int? or decimal?, so callers must check
        /// HasValue or use ?? before doing arithmetic.
        /// </summary>
        public int? Id { get; set; }
        public string CardName { get; set; }
        public decimal? Discountrate { get; set; }
        public decimal? TotalPrice { get; set; }
        public int? CardId { get; set; }
        public string CardNum { get; set; }
        public string TrueName { get; set; }
        public string Tel { get; set; }
        public int? Level { get; set; }
        public int? MemberId { get; set; }
        public string Status { get; set; }
        public string VCode { get; set; }
        public decimal? ActualPrice { get; set; }
        public string Title { get; set; }
        public int? Type { get; set; }
        public decimal? Discountmoney { get; set; }
        public decimal? Conditionprice { get; set; }
        public int? ModelId { get; set; }
        public string Verify_Code { get; set; }
        /// <summary>
        /// Code and the lower-case code further down are two separate properties, as are CardId
        /// (int?) and Card_Id (string); nothing here keeps them in sync.
        /// </summary>
        public string Code { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string GetTime { get; set; }
        public string UseTime { get; set; }
        public string Grant_Title { get; set; }
        public string Grant_Info { get; set; }
        public int? Grant_Num { get; set; }
        public int? Remain_Num { get; set; }
        public decimal? Sell_Price { get; set; }
        public decimal? Market_Price { get; set; }
        public string Tpl_Id { get; set; }
        public string Card_Id { get; set; }
        public string Card_Title { get; set; }
        public string Begin_Timestamp { get; set; }
        public string End_Timestamp { get; set; }
        public int? Fixed_Term { get; set; }
        public int? Fixed_Begin_Term { get; set; }
        public string Card_Type { get; set; }
        public string token { get; set; }
        public string cartid { get; set; }
        public string companyid { get; set; }
        public string staff_id { get; set; }

        /// <summary>
        /// oprice and price are strings, unlike the decimal? price fields above, so any arithmetic
        /// needs parsing first.
        /// </summary>
        public string oprice { get; set; }

        public string price { get; set; }

        public string starttime { get; set; }

        public string overtime { get; set; }

        public string name { get; set; }

        public string orderid { get; set; }

        public string time { get; set; }

        public string code { get; set; }

        public string oid { get; set; }

        public string pname { get; set; }

        public string origintime { get; set; }

        public string lasttime { get; set; }

        public string sid { get; set; }

        public string shopname { get; set; }
    }
}
