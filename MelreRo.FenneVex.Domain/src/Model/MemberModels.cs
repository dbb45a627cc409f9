/*
 * Data holders for member records. MemberInfo is one member's profile and balances, and
 * MemberInfoList and MemberRecordInfo are paged results with a page count, a total count and an
 * item list. MemberRecordItem is one balance or expense entry, while RefereeInfo and RegisterInfo
 * hold referrer and registration options. Every member is an auto-property with no checks, so each
 * value is whatever the caller assigns.
 */
using System;
using System.Collections.Generic;


namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// Balances are decimals, while most dates and settings (Expiredate, Birthday, Discountrate,
    /// Getcardtime) are plain strings, so nothing here checks their format or range.
    /// </summary>
    public class MemberInfo : IEntity
    {
        public string Truename { get; set; }
        public string Tel { get; set; }

        public string CardNum { get; set; }
        public int Status { get; set; }
        public int Sex { get; set; }

        public int Id { get; set; }
        public string Wecha_Id { get; set; }

        public string Open_Id { get; set; }

        public string Cardname { get; set; }

        public string CardId { get; set; }

        public string Portrait { get; set; }

        public string Level { get; set; }

        /// <summary>
        /// decimal stores base-ten values exactly, so a balance of 0.1 plus a top-up of 0.2 gives
        /// exactly 0.3 rather than a binary approximation.
        /// </summary>
        public decimal Avail_score { get; set; }
        public decimal Money { get; set; }
        public decimal Freemoney { get; set; }

        public string Cardtype { get; set; }

        public string Discountrate { get; set; }

        public string Expiredays { get; set; }
        public string Expiredate { get; set; }

        public int Avail_times { get; set; }

        public string Avail_periods { get; set; }

        public string QQ { get; set; }

        public string Address { get; set; }

        public string Getcardtime { get; set; }

        public string Remarks { get; set; }

        public string Birthday { get; set; }

        public int Expensecount { get; set; }

        public decimal Expensetotal { get; set; }

        /// <summary>
        /// RefererId is an int with default 0, so an unset referrer and a referrer id of 0 look the
        /// same.
        /// </summary>
        public int RefererId { get; set; }

        public string Mem_expiredate { get; set; }

        public string Lastexpensetime { get; set; }

        public int Nopwd { get; set; }

        public string Password { get; set; }

        public string Sfz { get; set; }

        public int Scancount { get; set; }

        public string Lastscancompany { get; set; }

        public string CompanyName { get; set; }

        public string Lastscantime { get; set; }

        public string Picurl { get; set; }

        public string Name { get; set; }

        public double Size { get; set; }

        public string Type { get; set; }

        public string true_cardnum { get; set; }//新增的这个字段待会区分卡号和不是卡号的数字，这个应该是系统判断的用的备用的，这个不是卡号但是他会服务器获取的时候要有这个字段的归属
    }

    //推荐人
    public class RefereeInfo
    {
        public string name { get; set; }

        /// <summary>
        /// id is a string here, while MemberInfo.RefererId is an int, so matching a referee to a
        /// member needs a conversion such as int.Parse.
        /// </summary>
        public string id { get; set; }
    }

    //会员中心设置
    public class RegisterInfo
    {
        /// <summary>
        /// The need* and openreg options are ints rather than bools, so any integer can be stored;
        /// the class gives them no meaning beyond the number.
        /// </summary>
        public int needwxname { get; set; }

        /// <summary>需要身份证
        /// 
        /// </summary>
        public int needsfz { get; set; }

        /// <summary>需要QQ
        /// 
        /// </summary>
        public int needqq { get; set; }

        /// <summary>需要头像
        /// 
        /// </summary>       
        public int needhead { get; set; }

        public int openreg { get; set; }

        public int needpass { get; set; }
    }

    public class MemberInfoList : IEntity
    {
        /// <summary>
        /// Countpage and Count are set independently of List, and nothing here keeps them
        /// consistent with List.Count.
        /// </summary>
        public int Countpage { get; set; }
        public int Count { get; set; }

        /// <summary>
        /// List has no initializer and is null until assigned, so iterating a fresh instance throws
        /// NullReferenceException.
        /// </summary>
        public List<MemberInfo> List { get; set; }
    }

    public class MemberRecordInfo : IEntity
    {
        public int Countpage { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// These totals are strings, unlike the decimal? amounts on each MemberRecordItem, so
        /// summing the items to compare against them needs parsing.
        /// </summary>
        public string Actualexpense_count { get; set; }
        public string Realmoneyin_count { get; set; }

        public List<MemberRecordItem> List { get; set; }
    }

    public class MemberRecordItem : IEntity
    {
        /// <summary>
        /// Every numeric field in MemberRecordItem is nullable, so "not given" stays null and
        /// differs from zero. C# lifted arithmetic returns null if either side is null: Realmoneyin
        /// 50 plus a null Freemoneyin gives null, not 50.
        /// </summary>
        public int? Id { get; set; }

        public string Truename { get; set; }

        public string CardNum { get; set; }

        public decimal? Realmoneyin { get; set; }

        public decimal? Freemoneyin { get; set; }

        public decimal? Freescorein { get; set; }

        public string Title { get; set; }

        public int? Chargeruleid { get; set; }

        public decimal? Change { get; set; }

        public decimal? Leftscore { get; set; }

        public string Reason { get; set; }

        public decimal? Expense { get; set; }

        public decimal? Actualexpense { get; set; }

        public int? Payby { get; set; }

        public decimal? Score { get; set; }

        public string Type { get; set; }

        public decimal? Costmoney { get; set; }

        public decimal? Costfreemoney { get; set; }

        public decimal? Leftmoney { get; set; }

        public decimal? Leftfreemoney { get; set; }

        public int? Time { get; set; }

        public string Info { get; set; }

        public string Mark { get; set; }

        public string m_paytype { get; set; }

        public string orderid { get; set; }

        public string Tel { get; set; }
        public string true_cardnum { get; set; }//新增的这个字段待会区分卡号和不是卡号的数字，这个应该是系统判断的用的备用的，这个不是卡号但是他会服务器获取的时候要有这个字段的归属
    }
}
