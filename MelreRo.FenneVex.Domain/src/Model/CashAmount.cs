/*
 * Carries a cash summary record: pay status, totals, account times, payment type, order count,
 * effective money, and whether it has been printed.
 */
using System;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// CashAmount实体类
    /// </summary>
    public class CashAmount : IEntity
    {
        public string PayStatus { get; set; }
        public int TotalAmount { get; set; }
        /// <summary>
        /// TotalMoney is a float, so amounts such as 0.1 are not stored exactly.
        /// </summary>
        public float TotalMoney { get; set; }
        /// <summary>
        /// The account times, order count and effective money are nullable, so a missing value
        /// stays null instead of reading as 0.
        /// </summary>
        public Nullable<int> LastAccountTime { get; set; }
        public Nullable<int> ThisAccountTime { get; set; }
        public string Payment { get; set; }
        public Nullable<int> OrderNum { get; set; }
        public Nullable<float> EffectiveMoney { get; set; }

        /// <summary>
        /// Y 已经打印   N没有打印
        /// </summary>
        public string PrintStatus { get; set; }
    }
}
