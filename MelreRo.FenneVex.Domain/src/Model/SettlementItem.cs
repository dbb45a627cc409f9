/*
 * Holds one settlement snapshot as a flat set of counters. For each of seven prefixes (Alipay_,
 * Bestpay_, Unpay_, Wxpay_, Bdpay_, Cashpay_, Dgpay_) it keeps an int count and a float amount for
 * each order state (unpaid, paid, failed, canceled, refunded), plus a per-prefix
 * total_pri_paymoney. Grand totals are kept as double. Every property passes straight through to
 * its private field, with no validation and no logic linking fields, so whoever fills an instance
 * decides how the totals relate to the prefix figures. Only the guid field gets a non-default
 * starting value; everything else starts at 0.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// A mutable bag of values with only the implicit parameterless constructor. Nothing here
    /// recomputes one field when another changes, so updating a per-prefix figure leaves
    /// Total_paid_count and the other totals as they were until the caller sets them too.
    /// </summary>
    public class SettlementItem : IEntity
    {
        /// <summary>
        /// Field initialisers run for every new instance, so each SettlementItem starts with its
        /// own Guid in the default "D" format: 36 characters, 32 hex digits grouped 8-4-4-4-12 by
        /// hyphens. Other fields get only their type defaults.
        /// </summary>
        private string guidValue = System.Guid.NewGuid().ToString();


        /// <summary>
        /// A plain int with no range check; a freshly created item reports 0 here until ServerId is
        /// assigned.
        /// </summary>
        private int serverId;

        public int ServerId
        {
            get { return serverId; }
            set { serverId = value; }
        }


        /// <summary>
        /// The setter accepts any string, including null or a non-GUID value, and simply replaces
        /// the generated one; nothing re-validates it, and the getter returns whatever was last
        /// stored.
        /// </summary>
        public string GuidValue
        {
            get { return guidValue; }
            set { guidValue = value; }
        }


        /// <summary>
        /// The start and end bounds are independent ints. Nothing checks that StartTime &lt;=
        /// EndTime, and the type fixes no time unit, so callers must agree on the encoding.
        /// </summary>
        private int startTime;

        public int StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        private int endTime;

        public int EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// From here each prefix group repeats the same shape: an int *_num count and a float
        /// *_money amount for each of unpaid, paid, failed, canceled and refunded, then a
        /// *_total_pri_paymoney float. The setters accept any int, including negatives.
        /// </summary>
        private int alipay_unpaid_num;

        public int Alipay_unpaid_num
        {
            get { return alipay_unpaid_num; }
            set { alipay_unpaid_num = value; }
        }

        /// <summary>
        /// Amounts are float, which keeps about seven significant digits. For example, 100000.01 is
        /// stored as 100000.0078125, because near 100000 adjacent float values are 0.0078125 apart,
        /// so sums of many such amounts can drift by small fractions.
        /// </summary>
        private float alipay_unpaid_money;

        public float Alipay_unpaid_money
        {
            get { return alipay_unpaid_money; }
            set { alipay_unpaid_money = value; }
        }

        private int alipay_paid_num;

        public int Alipay_paid_num
        {
            get { return alipay_paid_num; }
            set { alipay_paid_num = value; }
        }

        /// <summary>
        /// Nothing subtracts Alipay_refunded_money from Alipay_paid_money. A net figure must be
        /// computed by the reader: paid 50 and refunded 20 gives 30 only if the caller does the
        /// subtraction.
        /// </summary>
        private float alipay_paid_money;

        public float Alipay_paid_money
        {
            get { return alipay_paid_money; }
            set { alipay_paid_money = value; }
        }

        /// <summary>
        /// The failed and canceled pairs sit beside the unpaid and paid pairs, not inside them; the
        /// type does not make the five state counts add up to any total.
        /// </summary>
        private int alipay_failed_num;

        public int Alipay_failed_num
        {
            get { return alipay_failed_num; }
            set { alipay_failed_num = value; }
        }

        private float alipay_failed_money;

        public float Alipay_failed_money
        {
            get { return alipay_failed_money; }
            set { alipay_failed_money = value; }
        }

        private int alipay_canceled_num;

        public int Alipay_canceled_num
        {
            get { return alipay_canceled_num; }
            set { alipay_canceled_num = value; }
        }

        private float alipay_canceled_money;

        public float Alipay_canceled_money
        {
            get { return alipay_canceled_money; }
            set { alipay_canceled_money = value; }
        }

        private int alipay_refunded_num;

        public int Alipay_refunded_num
        {
            get { return alipay_refunded_num; }
            set { alipay_refunded_num = value; }
        }

        private float alipay_refunded_money;

        public float Alipay_refunded_money
        {
            get { return alipay_refunded_money; }
            set { alipay_refunded_money = value; }
        }

        /// <summary>
        /// Stored on its own, not derived from the paid, refunded or other amounts of this group;
        /// whatever value the caller writes is what the getter returns.
        /// </summary>
        private float alipay_total_pri_paymoney;

        public float Alipay_total_pri_paymoney
        {
            get { return alipay_total_pri_paymoney; }
            set { alipay_total_pri_paymoney = value; }
        }

        /// <summary>
        /// Only the Alipay_ and Wxpay_ groups carry a finish count and amount. The other five
        /// groups end at their total_pri_paymoney, so code that walks all groups uniformly must
        /// handle that difference.
        /// </summary>
        private int alipay_finish_num;

        public int Alipay_finish_num
        {
            get { return alipay_finish_num; }
            set { alipay_finish_num = value; }
        }

        private float alipay_finish_money;

        public float Alipay_finish_money
        {
            get { return alipay_finish_money; }
            set { alipay_finish_money = value; }
        }

        /// <summary>
        /// The Bestpay_ group has the same five state pairs and total_pri_paymoney as the Alipay_
        /// group, but no finish pair.
        /// </summary>
        private int bestpay_unpaid_num;

        public int Bestpay_unpaid_num
        {
            get { return bestpay_unpaid_num; }
            set { bestpay_unpaid_num = value; }
        }

        private float bestpay_unpaid_money;

        public float Bestpay_unpaid_money
        {
            get { return bestpay_unpaid_money; }
            set { bestpay_unpaid_money = value; }
        }

        private int bestpay_paid_num;

        public int Bestpay_paid_num
        {
            get { return bestpay_paid_num; }
            set { bestpay_paid_num = value; }
        }

        private float bestpay_paid_money;

        public float Bestpay_paid_money
        {
            get { return bestpay_paid_money; }
            set { bestpay_paid_money = value; }
        }

        private int bestpay_failed_num;

        public int Bestpay_failed_num
        {
            get { return bestpay_failed_num; }
            set { bestpay_failed_num = value; }
        }

        private float bestpay_failed_money;

        public float Bestpay_failed_money
        {
            get { return bestpay_failed_money; }
            set { bestpay_failed_money = value; }
        }

        private int bestpay_canceled_num;

        public int Bestpay_canceled_num
        {
            get { return bestpay_canceled_num; }
            set { bestpay_canceled_num = value; }
        }

        private float bestpay_canceled_money;

        public float Bestpay_canceled_money
        {
            get { return bestpay_canceled_money; }
            set { bestpay_canceled_money = value; }
        }

        private int bestpay_refunded_num;

        public int Bestpay_refunded_num
        {
            get { return bestpay_refunded_num; }
            set { bestpay_refunded_num = value; }
        }

        private float bestpay_refunded_money;

        public float Bestpay_refunded_money
        {
            get { return bestpay_refunded_money; }
            set { bestpay_refunded_money = value; }
        }

        private float bestpay_total_pri_paymoney;

        public float Bestpay_total_pri_paymoney
        {
            get { return bestpay_total_pri_paymoney; }
            set { bestpay_total_pri_paymoney = value; }
        }

        /// <summary>
        /// The Unpay_ group has the same layout as the Bestpay_ group. Like every group here, it
        /// shares no storage with the others, so a value set under one prefix never appears under
        /// another.
        /// </summary>
        private int unpay_unpaid_num;

        public int Unpay_unpaid_num
        {
            get { return unpay_unpaid_num; }
            set { unpay_unpaid_num = value; }
        }

        private float unpay_unpaid_money;

        public float Unpay_unpaid_money
        {
            get { return unpay_unpaid_money; }
            set { unpay_unpaid_money = value; }
        }

        private int unpay_paid_num;

        public int Unpay_paid_num
        {
            get { return unpay_paid_num; }
            set { unpay_paid_num = value; }
        }

        private float unpay_paid_money;

        public float Unpay_paid_money
        {
            get { return unpay_paid_money; }
            set { unpay_paid_money = value; }
        }

        private int unpay_failed_num;

        public int Unpay_failed_num
        {
            get { return unpay_failed_num; }
            set { unpay_failed_num = value; }
        }

        private float unpay_failed_money;

        public float Unpay_failed_money
        {
            get { return unpay_failed_money; }
            set { unpay_failed_money = value; }
        }

        private int unpay_canceled_num;

        public int Unpay_canceled_num
        {
            get { return unpay_canceled_num; }
            set { unpay_canceled_num = value; }
        }

        private float unpay_canceled_money;

        public float Unpay_canceled_money
        {
            get { return unpay_canceled_money; }
            set { unpay_canceled_money = value; }
        }

        private int unpay_refunded_num;

        public int Unpay_refunded_num
        {
            get { return unpay_refunded_num; }
            set { unpay_refunded_num = value; }
        }

        private float unpay_refunded_money;

        public float Unpay_refunded_money
        {
            get { return unpay_refunded_money; }
            set { unpay_refunded_money = value; }
        }

        private float unpay_total_pri_paymoney;

        public float Unpay_total_pri_paymoney
        {
            get { return unpay_total_pri_paymoney; }
            set { unpay_total_pri_paymoney = value; }
        }

        /// <summary>
        /// The Wxpay_ group mirrors the Alipay_ group field for field, including the finish pair at
        /// its end.
        /// </summary>
        private int wxpay_unpaid_num;

        public int Wxpay_unpaid_num
        {
            get { return wxpay_unpaid_num; }
            set { wxpay_unpaid_num = value; }
        }

        private float wxpay_unpaid_money;

        public float Wxpay_unpaid_money
        {
            get { return wxpay_unpaid_money; }
            set { wxpay_unpaid_money = value; }
        }

        private int wxpay_paid_num;

        public int Wxpay_paid_num
        {
            get { return wxpay_paid_num; }
            set { wxpay_paid_num = value; }
        }

        private float wxpay_paid_money;

        public float Wxpay_paid_money
        {
            get { return wxpay_paid_money; }
            set { wxpay_paid_money = value; }
        }

        private int wxpay_failed_num;

        public int Wxpay_failed_num
        {
            get { return wxpay_failed_num; }
            set { wxpay_failed_num = value; }
        }

        private float wxpay_failed_money;

        public float Wxpay_failed_money
        {
            get { return wxpay_failed_money; }
            set { wxpay_failed_money = value; }
        }

        private int wxpay_canceled_num;

        public int Wxpay_canceled_num
        {
            get { return wxpay_canceled_num; }
            set { wxpay_canceled_num = value; }
        }

        private float wxpay_canceled_money;

        public float Wxpay_canceled_money
        {
            get { return wxpay_canceled_money; }
            set { wxpay_canceled_money = value; }
        }

        private int wxpay_refunded_num;

        public int Wxpay_refunded_num
        {
            get { return wxpay_refunded_num; }
            set { wxpay_refunded_num = value; }
        }

        private float wxpay_refunded_money;

        public float Wxpay_refunded_money
        {
            get { return wxpay_refunded_money; }
            set { wxpay_refunded_money = value; }
        }

        private float wxpay_total_pri_paymoney;

        public float Wxpay_total_pri_paymoney
        {
            get { return wxpay_total_pri_paymoney; }
            set { wxpay_total_pri_paymoney = value; }
        }

        /// <summary>
        /// The second and last finish pair. Like the one in the Alipay_ group, it is independent of
        /// the paid fields, so nothing keeps the finish count at or below the paid count.
        /// </summary>
        private int wxpay_finish_num;

        public int Wxpay_finish_num
        {
            get { return wxpay_finish_num; }
            set { wxpay_finish_num = value; }
        }

        private float wxpay_finish_money;

        public float Wxpay_finish_money
        {
            get { return wxpay_finish_money; }
            set { wxpay_finish_money = value; }
        }

        /// <summary>
        /// The Bdpay_ group has five state pairs plus total_pri_paymoney, and no finish pair.
        /// </summary>
        private int bdpay_unpaid_num;

        public int Bdpay_unpaid_num
        {
            get { return bdpay_unpaid_num; }
            set { bdpay_unpaid_num = value; }
        }

        private float bdpay_unpaid_money;

        public float Bdpay_unpaid_money
        {
            get { return bdpay_unpaid_money; }
            set { bdpay_unpaid_money = value; }
        }

        private int bdpay_paid_num;

        public int Bdpay_paid_num
        {
            get { return bdpay_paid_num; }
            set { bdpay_paid_num = value; }
        }

        private float bdpay_paid_money;

        public float Bdpay_paid_money
        {
            get { return bdpay_paid_money; }
            set { bdpay_paid_money = value; }
        }

        private int bdpay_failed_num;

        public int Bdpay_failed_num
        {
            get { return bdpay_failed_num; }
            set { bdpay_failed_num = value; }
        }

        private float bdpay_failed_money;

        public float Bdpay_failed_money
        {
            get { return bdpay_failed_money; }
            set { bdpay_failed_money = value; }
        }

        private int bdpay_canceled_num;

        public int Bdpay_canceled_num
        {
            get { return bdpay_canceled_num; }
            set { bdpay_canceled_num = value; }
        }

        private float bdpay_canceled_money;

        public float Bdpay_canceled_money
        {
            get { return bdpay_canceled_money; }
            set { bdpay_canceled_money = value; }
        }

        private int bdpay_refunded_num;

        public int Bdpay_refunded_num
        {
            get { return bdpay_refunded_num; }
            set { bdpay_refunded_num = value; }
        }

        private float bdpay_refunded_money;

        public float Bdpay_refunded_money
        {
            get { return bdpay_refunded_money; }
            set { bdpay_refunded_money = value; }
        }

        private float bdpay_total_pri_paymoney;

        public float Bdpay_total_pri_paymoney
        {
            get { return bdpay_total_pri_paymoney; }
            set { bdpay_total_pri_paymoney = value; }
        }

        /// <summary>
        /// The Cashpay_ group has the same layout as Bdpay_. All its floats start at 0f and its
        /// ints at 0, so an untouched group reads as zero activity rather than as missing.
        /// </summary>
        private int cashpay_unpaid_num;

        public int Cashpay_unpaid_num
        {
            get { return cashpay_unpaid_num; }
            set { cashpay_unpaid_num = value; }
        }

        private float cashpay_unpaid_money;

        public float Cashpay_unpaid_money
        {
            get { return cashpay_unpaid_money; }
            set { cashpay_unpaid_money = value; }
        }

        private int cashpay_paid_num;

        public int Cashpay_paid_num
        {
            get { return cashpay_paid_num; }
            set { cashpay_paid_num = value; }
        }

        private float cashpay_paid_money;

        public float Cashpay_paid_money
        {
            get { return cashpay_paid_money; }
            set { cashpay_paid_money = value; }
        }

        private int cashpay_failed_num;

        public int Cashpay_failed_num
        {
            get { return cashpay_failed_num; }
            set { cashpay_failed_num = value; }
        }

        private float cashpay_failed_money;

        public float Cashpay_failed_money
        {
            get { return cashpay_failed_money; }
            set { cashpay_failed_money = value; }
        }

        private int cashpay_canceled_num;

        public int Cashpay_canceled_num
        {
            get { return cashpay_canceled_num; }
            set { cashpay_canceled_num = value; }
        }

        private float cashpay_canceled_money;

        public float Cashpay_canceled_money
        {
            get { return cashpay_canceled_money; }
            set { cashpay_canceled_money = value; }
        }

        private int cashpay_refunded_num;

        public int Cashpay_refunded_num
        {
            get { return cashpay_refunded_num; }
            set { cashpay_refunded_num = value; }
        }

        private float cashpay_refunded_money;

        public float Cashpay_refunded_money
        {
            get { return cashpay_refunded_money; }
            set { cashpay_refunded_money = value; }
        }

        private float cashpay_total_pri_paymoney;

        public float Cashpay_total_pri_paymoney
        {
            get { return cashpay_total_pri_paymoney; }
            set { cashpay_total_pri_paymoney = value; }
        }

        /// <summary>
        /// The Dgpay_ group, the last of the seven, again has no finish pair.
        /// </summary>
        private int dgpay_unpaid_num;

        public int Dgpay_unpaid_num
        {
            get { return dgpay_unpaid_num; }
            set { dgpay_unpaid_num = value; }
        }

        private float dgpay_unpaid_money;

        public float Dgpay_unpaid_money
        {
            get { return dgpay_unpaid_money; }
            set { dgpay_unpaid_money = value; }
        }

        private int dgpay_paid_num;

        public int Dgpay_paid_num
        {
            get { return dgpay_paid_num; }
            set { dgpay_paid_num = value; }
        }

        private float dgpay_paid_money;

        public float Dgpay_paid_money
        {
            get { return dgpay_paid_money; }
            set { dgpay_paid_money = value; }
        }

        private int dgpay_failed_num;

        public int Dgpay_failed_num
        {
            get { return dgpay_failed_num; }
            set { dgpay_failed_num = value; }
        }

        private float dgpay_failed_money;

        public float Dgpay_failed_money
        {
            get { return dgpay_failed_money; }
            set { dgpay_failed_money = value; }
        }

        private int dgpay_canceled_num;

        public int Dgpay_canceled_num
        {
            get { return dgpay_canceled_num; }
            set { dgpay_canceled_num = value; }
        }

        private float dgpay_canceled_money;

        public float Dgpay_canceled_money
        {
            get { return dgpay_canceled_money; }
            set { dgpay_canceled_money = value; }
        }

        private int dgpay_refunded_num;

        public int Dgpay_refunded_num
        {
            get { return dgpay_refunded_num; }
            set { dgpay_refunded_num = value; }
        }

        private float dgpay_refunded_money;

        public float Dgpay_refunded_money
        {
            get { return dgpay_refunded_money; }
            set { dgpay_refunded_money = value; }
        }

        private float dgpay_total_pri_paymoney;

        public float Dgpay_total_pri_paymoney
        {
            get { return dgpay_total_pri_paymoney; }
            set { dgpay_total_pri_paymoney = value; }
        }

        /// <summary>
        /// The grand totals start here and are not computed from the groups above. Total_paid_count
        /// does not sum the seven *_paid_num fields, so the caller must fill it explicitly if it
        /// should match them.
        /// </summary>
        private int total_paid_count;

        public int Total_paid_count
        {
            get { return total_paid_count; }
            set { total_paid_count = value; }
        }

        /// <summary>
        /// Totals use double while per-group amounts use float. Widening float to double is exact,
        /// so assigning a Wxpay_paid_money of 100000.0078125f gives exactly 100000.0078125 here;
        /// the float's rounding is carried over, not removed.
        /// </summary>
        private double total_paymoney;

        public double Total_paymoney
        {
            get { return total_paymoney; }
            set { total_paymoney = value; }
        }

        /// <summary>
        /// Held separately from the seven *_total_pri_paymoney floats; nothing adds them up into
        /// this double.
        /// </summary>
        private double total_pri_paymoney;

        public double Total_pri_paymoney
        {
            get { return total_pri_paymoney; }
            set { total_pri_paymoney = value; }
        }

        /// <summary>
        /// Like the other totals, Total_cancel_money and Total_refund_money are plain stored
        /// values. They are not the sum of the *_canceled_money or *_refunded_money fields unless
        /// whoever fills the item makes them so.
        /// </summary>
        private double total_cancel_money;

        public double Total_cancel_money
        {
            get { return total_cancel_money; }
            set { total_cancel_money = value; }
        }

        private double total_refund_money;

        public double Total_refund_money
        {
            get { return total_refund_money; }
            set { total_refund_money = value; }
        }

        /// <summary>
        /// Starts at 0; the type defines no meaning for other values and does not restrict them.
        /// </summary>
        private int printStatus;

        public int PrintStatus
        {
            get { return printStatus; }
            set { printStatus = value; }
        }

        /// <summary>
        /// Backing field for the lower-case mid property; it defaults to 0.
        /// </summary>
        private int _mid;
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        /// <summary>
        /// Defaults to 0 and is non-nullable, whereas SOrderItem.Is_Pre is an int? that starts at
        /// -1. Copying between the two therefore needs an explicit choice for the -1 and null
        /// cases.
        /// </summary>
        private int _is_pre;
        public int is_pre
        {
            get { return _is_pre; }
            set { _is_pre = value; }
        }
    }
}
