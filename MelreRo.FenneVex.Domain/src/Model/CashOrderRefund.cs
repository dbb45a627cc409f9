/*
 * Wraps a refund query result: a nullable record count and a list of OrderRefundItem entries;
 * neither is initialized, so both can be null.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    public class CashOrderRefund : IEntity
    {
        /// <summary>
        /// 查询到的记录数
        /// </summary>
        public int? Count { get; set; }

        /// <summary>
        /// 数据集 
        /// </summary>
        public List<OrderRefundItem> List { get; set; }
    }
}
