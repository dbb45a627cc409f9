/*
 * Holds 102 independent on/off switches, all starting as true, with no logic beyond storing them.
 * They form three parallel sets: names with no extra letter after the ccb or cbb prefix, names
 * with B, and names with O. Each set has a Food-named run of 16 flags followed by a WaiMai-named
 * run of 18 flags. Every property reads and writes only its own private backing field, with no
 * validation, no cross-flag rule and no change notification. Deciding what each flag controls is
 * left entirely to the code that reads it, and no call order is required.
 */
namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    /// There is no explicit constructor, so new SeparateConfig() gets its state only from the field
    /// initializers, giving 3 sets × (16 + 18) = 102 true flags. The fields are instance fields,
    /// not static, so turning a flag off on one instance leaves every other instance and every
    /// later new instance at true. Nothing here copies, compares or resets an instance, so such
    /// code must handle each of the 102 properties itself.
    /// </summary>
    public class SeparateConfig
    {
        #region 订单分页信息

        /// <summary>
        /// Unlike every backing field after it, this one carries no DefaultValue attribute. Its
        /// starting value of true comes from the initializer alone, which is also what actually
        /// sets the value on every other field.
        /// </summary>
        private bool _ccbFoodRemark = true;
        /// <summary>
        /// Opens the first Food run. The order Remark, RealityMoney, DiscountsMoney, Nub, Money,
        /// PayState, OrderState, OrderAddTime, TableNO, OrderID, BuyerInfo, ShopName, SubTotal,
        /// Count, Price, TypeName repeats exactly in the B run and the O run further down.
        /// </summary>
        public bool ccbFoodRemark
        {
            get { return _ccbFoodRemark; }
            // The setter stores the value unchanged and touches nothing else, so writing false and
            // then true restores the original state, and no other flag ever changes as a side
            // effect.
            set { _ccbFoodRemark = value; }
        }
        /// <summary>
        /// System.ComponentModel.DefaultValueAttribute is metadata only and assigns nothing; the "=
        /// true" initializer on the field below it does that. Here the attribute is placed on the
        /// private field rather than on the public property. If a starting value is ever changed,
        /// change the initializer and the attribute together so the two keep saying the same thing.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodRealityMoney = true;
        public bool ccbFoodRealityMoney
        {
            get { return _ccbFoodRealityMoney; }
            set { _ccbFoodRealityMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodDiscountsMoney = true;
        public bool ccbFoodDiscountsMoney
        {
            get { return _ccbFoodDiscountsMoney; }
            set { _ccbFoodDiscountsMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodNub = true;
        public bool ccbFoodNub
        {
            get { return _ccbFoodNub; }
            set { _ccbFoodNub = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodMoney = true;
        public bool ccbFoodMoney
        {
            get { return _ccbFoodMoney; }
            set { _ccbFoodMoney = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodPayState = true;
        public bool ccbFoodPayState
        {
            get { return _ccbFoodPayState; }
            set { _ccbFoodPayState = value; }
        }
        /// <summary>
        /// This order-state flag is spelled with a cbb prefix, not ccb. A search for names starting
        /// with ccb will miss it and its five counterparts: cbbWaiMaiOrderState, cbbBOrderState,
        /// cbbBWaiMaiOrderState, cbbOOrderState and cbbOWaiMaiOrderState.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _cbbOrderState = true;
        /// <summary>
        /// Like every property here, it is a plain pass-through to its backing field, so a value
        /// read back is always the last value written, or true if nothing was written.
        /// </summary>
        public bool cbbOrderState
        {
            get { return _cbbOrderState; }
            set { _cbbOrderState = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodOrderAddTime = true;
        public bool ccbFoodOrderAddTime
        {
            get { return _ccbFoodOrderAddTime; }
            set { _ccbFoodOrderAddTime = value; }
        }
        /// <summary>
        /// The table flag in the Food run has no Food in its name, unlike its neighbours. The same
        /// pattern holds in the other Food runs (ccbBTableNO, ccbOTableNO), while the WaiMai runs
        /// spell it with WaiMai (ccbWaiMaiTableNO and its B and O forms).
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbTableNO = true;
        public bool ccbTableNO
        {
            get { return _ccbTableNO; }
            set { _ccbTableNO = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodOrderID = true;
        public bool ccbFoodOrderID
        {
            get { return _ccbFoodOrderID; }
            set { _ccbFoodOrderID = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodBuyerInfo = true;
        public bool ccbFoodBuyerInfo
        {
            get { return _ccbFoodBuyerInfo; }
            set { _ccbFoodBuyerInfo = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodShopName = true;
        public bool ccbFoodShopName
        {
            get { return _ccbFoodShopName; }
            set { _ccbFoodShopName = value; }
        }
        /// <summary>
        /// SubTotal, Count, Price and TypeName close every Food run. The WaiMai runs close at the
        /// same place with four different names ending in 2 (Tot2, Count2, Price2, Name2), so code
        /// matching flags by name across the two runs must map them explicitly.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodSubTotal = true;
        public bool ccbFoodSubTotal
        {
            get { return _ccbFoodSubTotal; }
            set { _ccbFoodSubTotal = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodCount = true;
        public bool ccbFoodCount
        {
            get { return _ccbFoodCount; }
            set { _ccbFoodCount = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodPrice = true;
        public bool ccbFoodPrice
        {
            get { return _ccbFoodPrice; }
            set { _ccbFoodPrice = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbFoodTypeName = true;
        public bool ccbFoodTypeName
        {
            get { return _ccbFoodTypeName; }
            set { _ccbFoodTypeName = value; }
        }


        /// <summary>
        /// Starts the first WaiMai run of 18 flags. Address, Deliveryman and Consignee come first
        /// and have no Food-named counterpart. The next 11, RealityMoney through ShopName, use the
        /// same name endings and order as the Food run (without its Remark). The run closes with
        /// the four flags ending in 2. That gives 3 + 11 + 4 = 18.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiAddress = true;
        public bool ccbWaiMaiAddress
        {
            get { return _ccbWaiMaiAddress; }
            set { _ccbWaiMaiAddress = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiDeliveryman = true;
        /// <summary>
        /// The blank line inside this property's braces, which recurs in each Deliveryman property,
        /// has no effect. Its getter and setter behave exactly like every other flag's.
        /// </summary>
        public bool ccbWaiMaiDeliveryman
        {
            get { return _ccbWaiMaiDeliveryman; }
            set { _ccbWaiMaiDeliveryman = value; }

        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiConsignee = true;
        public bool ccbWaiMaiConsignee
        {
            get { return _ccbWaiMaiConsignee; }
            set { _ccbWaiMaiConsignee = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiRealityMoney = true;
        public bool ccbWaiMaiRealityMoney
        {
            get { return _ccbWaiMaiRealityMoney; }
            set { _ccbWaiMaiRealityMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiDiscountsMoney = true;
        public bool ccbWaiMaiDiscountsMoney
        {
            get { return _ccbWaiMaiDiscountsMoney; }
            set { _ccbWaiMaiDiscountsMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiNub = true;
        public bool ccbWaiMaiNub
        {
            get { return _ccbWaiMaiNub; }
            set { _ccbWaiMaiNub = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiMoney = true;
        public bool ccbWaiMaiMoney
        {
            get { return _ccbWaiMaiMoney; }
            set { _ccbWaiMaiMoney = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiPayState = true;
        public bool ccbWaiMaiPayState
        {
            get { return _ccbWaiMaiPayState; }
            set { _ccbWaiMaiPayState = value; }
        }
        /// <summary>
        /// The WaiMai order-state flag follows the Food run's cbb spelling, so name-based lookups
        /// must allow for both prefixes within the same run.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _cbbWaiMaiOrderState = true;
        public bool cbbWaiMaiOrderState
        {
            get { return _cbbWaiMaiOrderState; }
            set { _cbbWaiMaiOrderState = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiOrderAddTime = true;
        public bool ccbWaiMaiOrderAddTime
        {
            get { return _ccbWaiMaiOrderAddTime; }
            set { _ccbWaiMaiOrderAddTime = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiTableNO = true;
        public bool ccbWaiMaiTableNO
        {
            get { return _ccbWaiMaiTableNO; }
            set { _ccbWaiMaiTableNO = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiOrderID = true;
        public bool ccbWaiMaiOrderID
        {
            get { return _ccbWaiMaiOrderID; }
            set { _ccbWaiMaiOrderID = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiBuyerInfo = true;
        public bool ccbWaiMaiBuyerInfo
        {
            get { return _ccbWaiMaiBuyerInfo; }
            set { _ccbWaiMaiBuyerInfo = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiShopName = true;
        public bool ccbWaiMaiShopName
        {
            get { return _ccbWaiMaiShopName; }
            set { _ccbWaiMaiShopName = value; }
        }
        /// <summary>
        /// Begins the four closing flags that end in 2. Their names differ from the Food run's
        /// closing four, but their storage works the same way: one private field each, starting
        /// true.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiTot2 = true;
        public bool ccbWaiMaiTot2
        {
            get { return _ccbWaiMaiTot2; }
            set { _ccbWaiMaiTot2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiCount2 = true;
        public bool ccbWaiMaiCount2
        {
            get { return _ccbWaiMaiCount2; }
            set { _ccbWaiMaiCount2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiPrice2 = true;
        public bool ccbWaiMaiPrice2
        {
            get { return _ccbWaiMaiPrice2; }
            set { _ccbWaiMaiPrice2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbWaiMaiName2 = true;
        /// <summary>
        /// Last flag of the first set. With this one, the unprefixed set holds 16 Food flags and 18
        /// WaiMai flags, 34 in all.
        /// </summary>
        public bool ccbWaiMaiName2
        {
            get { return _ccbWaiMaiName2; }
            set { _ccbWaiMaiName2 = value; }
        }



        /// <summary>
        /// The B set starts here and repeats the first set's 34 names with B inserted after the
        /// prefix. Its fields are entirely separate, so setting ccbFoodRemark to false leaves
        /// ccbBFoodRemark true, and the reverse.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodRemark = true;
        public bool ccbBFoodRemark
        {
            get { return _ccbBFoodRemark; }
            set { _ccbBFoodRemark = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodRealityMoney = true;
        public bool ccbBFoodRealityMoney
        {
            get { return _ccbBFoodRealityMoney; }
            set { _ccbBFoodRealityMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodDiscountsMoney = true;
        public bool ccbBFoodDiscountsMoney
        {
            get { return _ccbBFoodDiscountsMoney; }
            set { _ccbBFoodDiscountsMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodNub = true;
        public bool ccbBFoodNub
        {
            get { return _ccbBFoodNub; }
            set { _ccbBFoodNub = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodMoney = true;
        public bool ccbBFoodMoney
        {
            get { return _ccbBFoodMoney; }
            set { _ccbBFoodMoney = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodPayState = true;
        public bool ccbBFoodPayState
        {
            get { return _ccbBFoodPayState; }
            set { _ccbBFoodPayState = value; }
        }
        /// <summary>
        /// The B set's order-state flag keeps the cbb prefix too, as cbbBOrderState, and sits in
        /// the same position as cbbOrderState in the first set.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _cbbBOrderState = true;
        public bool cbbBOrderState
        {
            get { return _cbbBOrderState; }
            set { _cbbBOrderState = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodOrderAddTime = true;
        public bool ccbBFoodOrderAddTime
        {
            get { return _ccbBFoodOrderAddTime; }
            set { _ccbBFoodOrderAddTime = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBTableNO = true;
        /// <summary>
        /// Matches ccbTableNO in the first set: B is inserted, but Food is still absent from the
        /// name.
        /// </summary>
        public bool ccbBTableNO
        {
            get { return _ccbBTableNO; }
            set { _ccbBTableNO = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodOrderID = true;
        public bool ccbBFoodOrderID
        {
            get { return _ccbBFoodOrderID; }
            set { _ccbBFoodOrderID = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodBuyerInfo = true;
        public bool ccbBFoodBuyerInfo
        {
            get { return _ccbBFoodBuyerInfo; }
            set { _ccbBFoodBuyerInfo = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodShopName = true;
        public bool ccbBFoodShopName
        {
            get { return _ccbBFoodShopName; }
            set { _ccbBFoodShopName = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodSubTotal = true;
        public bool ccbBFoodSubTotal
        {
            get { return _ccbBFoodSubTotal; }
            set { _ccbBFoodSubTotal = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodCount = true;
        public bool ccbBFoodCount
        {
            get { return _ccbBFoodCount; }
            set { _ccbBFoodCount = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodPrice = true;
        public bool ccbBFoodPrice
        {
            get { return _ccbBFoodPrice; }
            set { _ccbBFoodPrice = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBFoodTypeName = true;
        public bool ccbBFoodTypeName
        {
            get { return _ccbBFoodTypeName; }
            set { _ccbBFoodTypeName = value; }
        }


        /// <summary>
        /// The B set's WaiMai run mirrors the first WaiMai run name for name. It opens with the
        /// three address, deliveryman and consignee flags and closes with the four flags ending in
        /// 2, for 18 flags.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiAddress = true;
        public bool ccbBWaiMaiAddress
        {
            get { return _ccbBWaiMaiAddress; }
            set { _ccbBWaiMaiAddress = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiDeliveryman = true;
        public bool ccbBWaiMaiDeliveryman
        {
            get { return _ccbBWaiMaiDeliveryman; }
            set { _ccbBWaiMaiDeliveryman = value; }

        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiConsignee = true;
        public bool ccbBWaiMaiConsignee
        {
            get { return _ccbBWaiMaiConsignee; }
            set { _ccbBWaiMaiConsignee = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiRealityMoney = true;
        public bool ccbBWaiMaiRealityMoney
        {
            get { return _ccbBWaiMaiRealityMoney; }
            set { _ccbBWaiMaiRealityMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiDiscountsMoney = true;
        public bool ccbBWaiMaiDiscountsMoney
        {
            get { return _ccbBWaiMaiDiscountsMoney; }
            set { _ccbBWaiMaiDiscountsMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiNub = true;
        public bool ccbBWaiMaiNub
        {
            get { return _ccbBWaiMaiNub; }
            set { _ccbBWaiMaiNub = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiMoney = true;
        public bool ccbBWaiMaiMoney
        {
            get { return _ccbBWaiMaiMoney; }
            set { _ccbBWaiMaiMoney = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiPayState = true;
        public bool ccbBWaiMaiPayState
        {
            get { return _ccbBWaiMaiPayState; }
            set { _ccbBWaiMaiPayState = value; }
        }
        /// <summary>
        /// The B WaiMai order-state flag, spelled cbbBWaiMaiOrderState, is the fourth of the six
        /// cbb-prefixed flags.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _cbbBWaiMaiOrderState = true;
        public bool cbbBWaiMaiOrderState
        {
            get { return _cbbBWaiMaiOrderState; }
            set { _cbbBWaiMaiOrderState = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiOrderAddTime = true;
        public bool ccbBWaiMaiOrderAddTime
        {
            get { return _ccbBWaiMaiOrderAddTime; }
            set { _ccbBWaiMaiOrderAddTime = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiTableNO = true;
        public bool ccbBWaiMaiTableNO
        {
            get { return _ccbBWaiMaiTableNO; }
            set { _ccbBWaiMaiTableNO = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiOrderID = true;
        public bool ccbBWaiMaiOrderID
        {
            get { return _ccbBWaiMaiOrderID; }
            set { _ccbBWaiMaiOrderID = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiBuyerInfo = true;
        public bool ccbBWaiMaiBuyerInfo
        {
            get { return _ccbBWaiMaiBuyerInfo; }
            set { _ccbBWaiMaiBuyerInfo = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiShopName = true;
        public bool ccbBWaiMaiShopName
        {
            get { return _ccbBWaiMaiShopName; }
            set { _ccbBWaiMaiShopName = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiTot2 = true;
        /// <summary>
        /// Begins the B set's four closing flags ending in 2. As in the first set, they have no
        /// identically named Food flag.
        /// </summary>
        public bool ccbBWaiMaiTot2
        {
            get { return _ccbBWaiMaiTot2; }
            set { _ccbBWaiMaiTot2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiCount2 = true;
        public bool ccbBWaiMaiCount2
        {
            get { return _ccbBWaiMaiCount2; }
            set { _ccbBWaiMaiCount2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiPrice2 = true;
        public bool ccbBWaiMaiPrice2
        {
            get { return _ccbBWaiMaiPrice2; }
            set { _ccbBWaiMaiPrice2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbBWaiMaiName2 = true;
        /// <summary>
        /// Last flag of the B set, bringing the total so far to 68 flags, 34 per set.
        /// </summary>
        public bool ccbBWaiMaiName2
        {
            get { return _ccbBWaiMaiName2; }
            set { _ccbBWaiMaiName2 = value; }
        }




        /// <summary>
        /// The O set starts here with the same 34 names, O inserted after the prefix, and again its
        /// own storage. The three sets stay parallel only because each was written out by hand. A
        /// flag added to one set has no counterpart in the others unless it is added to them too.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodRemark = true;
        public bool ccbOFoodRemark
        {
            get { return _ccbOFoodRemark; }
            set { _ccbOFoodRemark = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodRealityMoney = true;
        public bool ccbOFoodRealityMoney
        {
            get { return _ccbOFoodRealityMoney; }
            set { _ccbOFoodRealityMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodDiscountsMoney = true;
        public bool ccbOFoodDiscountsMoney
        {
            get { return _ccbOFoodDiscountsMoney; }
            set { _ccbOFoodDiscountsMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodNub = true;
        public bool ccbOFoodNub
        {
            get { return _ccbOFoodNub; }
            set { _ccbOFoodNub = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodMoney = true;
        public bool ccbOFoodMoney
        {
            get { return _ccbOFoodMoney; }
            set { _ccbOFoodMoney = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodPayState = true;
        public bool ccbOFoodPayState
        {
            get { return _ccbOFoodPayState; }
            set { _ccbOFoodPayState = value; }
        }
        /// <summary>
        /// The O Food run's order-state flag, cbbOOrderState, is the fifth cbb-prefixed flag.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _cbbOOrderState = true;
        public bool cbbOOrderState
        {
            get { return _cbbOOrderState; }
            set { _cbbOOrderState = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodOrderAddTime = true;
        public bool ccbOFoodOrderAddTime
        {
            get { return _ccbOFoodOrderAddTime; }
            set { _ccbOFoodOrderAddTime = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOTableNO = true;
        /// <summary>
        /// Matches ccbTableNO and ccbBTableNO: O is inserted, and the Food part of the name is
        /// again absent.
        /// </summary>
        public bool ccbOTableNO
        {
            get { return _ccbOTableNO; }
            set { _ccbOTableNO = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodOrderID = true;
        public bool ccbOFoodOrderID
        {
            get { return _ccbOFoodOrderID; }
            set { _ccbOFoodOrderID = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodBuyerInfo = true;
        public bool ccbOFoodBuyerInfo
        {
            get { return _ccbOFoodBuyerInfo; }
            set { _ccbOFoodBuyerInfo = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodShopName = true;
        public bool ccbOFoodShopName
        {
            get { return _ccbOFoodShopName; }
            set { _ccbOFoodShopName = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodSubTotal = true;
        public bool ccbOFoodSubTotal
        {
            get { return _ccbOFoodSubTotal; }
            set { _ccbOFoodSubTotal = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodCount = true;
        public bool ccbOFoodCount
        {
            get { return _ccbOFoodCount; }
            set { _ccbOFoodCount = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodPrice = true;
        public bool ccbOFoodPrice
        {
            get { return _ccbOFoodPrice; }
            set { _ccbOFoodPrice = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOFoodTypeName = true;
        public bool ccbOFoodTypeName
        {
            get { return _ccbOFoodTypeName; }
            set { _ccbOFoodTypeName = value; }
        }


        /// <summary>
        /// The O set's WaiMai run repeats the same 18-flag layout: three leading flags, eleven
        /// shared with the Food run, and four ending in 2.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiAddress = true;
        public bool ccbOWaiMaiAddress
        {
            get { return _ccbOWaiMaiAddress; }
            set { _ccbOWaiMaiAddress = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiDeliveryman = true;
        public bool ccbOWaiMaiDeliveryman
        {
            get { return _ccbOWaiMaiDeliveryman; }
            set { _ccbOWaiMaiDeliveryman = value; }

        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiConsignee = true;
        public bool ccbOWaiMaiConsignee
        {
            get { return _ccbOWaiMaiConsignee; }
            set { _ccbOWaiMaiConsignee = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiRealityMoney = true;
        public bool ccbOWaiMaiRealityMoney
        {
            get { return _ccbOWaiMaiRealityMoney; }
            set { _ccbOWaiMaiRealityMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiDiscountsMoney = true;
        public bool ccbOWaiMaiDiscountsMoney
        {
            get { return _ccbOWaiMaiDiscountsMoney; }
            set { _ccbOWaiMaiDiscountsMoney = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiNub = true;
        public bool ccbOWaiMaiNub
        {
            get { return _ccbOWaiMaiNub; }
            set { _ccbOWaiMaiNub = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiMoney = true;
        public bool ccbOWaiMaiMoney
        {
            get { return _ccbOWaiMaiMoney; }
            set { _ccbOWaiMaiMoney = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiPayState = true;
        public bool ccbOWaiMaiPayState
        {
            get { return _ccbOWaiMaiPayState; }
            set { _ccbOWaiMaiPayState = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _cbbOWaiMaiOrderState = true;
        /// <summary>
        /// cbbOWaiMaiOrderState is the sixth and last flag spelled with cbb rather than ccb.
        /// </summary>
        public bool cbbOWaiMaiOrderState
        {
            get { return _cbbOWaiMaiOrderState; }
            set { _cbbOWaiMaiOrderState = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiOrderAddTime = true;
        public bool ccbOWaiMaiOrderAddTime
        {
            get { return _ccbOWaiMaiOrderAddTime; }
            set { _ccbOWaiMaiOrderAddTime = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiTableNO = true;
        public bool ccbOWaiMaiTableNO
        {
            get { return _ccbOWaiMaiTableNO; }
            set { _ccbOWaiMaiTableNO = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiOrderID = true;
        public bool ccbOWaiMaiOrderID
        {
            get { return _ccbOWaiMaiOrderID; }
            set { _ccbOWaiMaiOrderID = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiBuyerInfo = true;
        public bool ccbOWaiMaiBuyerInfo
        {
            get { return _ccbOWaiMaiBuyerInfo; }
            set { _ccbOWaiMaiBuyerInfo = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiShopName = true;
        public bool ccbOWaiMaiShopName
        {
            get { return _ccbOWaiMaiShopName; }
            set { _ccbOWaiMaiShopName = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiTot2 = true;
        /// <summary>
        /// Begins the final four flags ending in 2, in the same order as in the other two sets:
        /// Tot2, Count2, Price2, Name2.
        /// </summary>
        public bool ccbOWaiMaiTot2
        {
            get { return _ccbOWaiMaiTot2; }
            set { _ccbOWaiMaiTot2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiCount2 = true;
        public bool ccbOWaiMaiCount2
        {
            get { return _ccbOWaiMaiCount2; }
            set { _ccbOWaiMaiCount2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiPrice2 = true;
        public bool ccbOWaiMaiPrice2
        {
            get { return _ccbOWaiMaiPrice2; }
            set { _ccbOWaiMaiPrice2 = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        private bool _ccbOWaiMaiName2 = true;
        /// <summary>
        /// Final flag, making 102 in all. To add another, write a backing field with a true
        /// initializer and a DefaultValue(true) attribute, plus a pass-through property, following
        /// the pattern used throughout, since nothing generates or checks these members.
        /// </summary>
        public bool ccbOWaiMaiName2
        {
            get { return _ccbOWaiMaiName2; }
            set { _ccbOWaiMaiName2 = value; }
        }

        #endregion
    }
}
