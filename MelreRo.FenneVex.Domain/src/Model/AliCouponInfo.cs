/*
 * Describes an Alipay coupon or item voucher: validity times, per-user limits, type, redemption
 * method, names, face value, and the cashier item the coupon applies to. Every value has a field
 * initializer, so strings start empty, numbers start at zero, and the two enums start at Discount
 * and Receive. ToParameterString serializes only the item id, price and minimum spend into a
 * one-entry JSON cart array; the other properties are not part of that output.
 */
using MelreRo.FenneVex.Domain.Enum;
using Newtonsoft.Json.Linq;
using System;

namespace MelreRo.FenneVex.Domain.Model
{
    public class AliCouponInfo
    {
        /// <summary>
        /// 生效时间
        /// </summary>
        private int startTime = 0;

        /// <summary>
        /// 生效时间
        /// </summary>
        public int StartTime
        {
            // StartTime, EndTime and RelativeTime are ints starting at 0; nothing here checks that
            // EndTime comes after StartTime.
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// 失效时间
        /// </summary>
        private int endTime = 0;

        /// <summary>
        ///失效时间
        /// </summary>
        public int EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// 有效时间
        /// </summary>
        private int relativeTime = 0;

        /// <summary>
        /// 有效时间
        /// </summary>
        public int RelativeTime
        {
            get { return relativeTime; }
            set { relativeTime = value; }
        }

        /// <summary>
        /// 用户领取频率
        /// </summary>
        private string userWinFrequen = String.Empty;

        /// <summary>
        /// 用户领取频率
        /// </summary>
        public string UserWinFrequen
        {
            // UserWinFrequen is free text while UserWinCount is an int; neither is validated
            // against the other.
            get { return userWinFrequen; }
            set { userWinFrequen = value; }
        }

        /// <summary>
        /// 用户领取张数
        /// </summary>
        private int userWinCount = 0;

        /// <summary>
        /// 用户领取张数
        /// </summary>
        public int UserWinCount
        {
            get { return userWinCount; }
            set { userWinCount = value; }
        }

        /// <summary>
        /// 优惠券类型
        /// </summary>
        private SkuType skuType = SkuType.Discount;

        /// <summary>
        /// 优惠券类型
        /// </summary>
        public SkuType SkuType
        {
            get { return skuType; }
            set { skuType = value; }
        }

        /// <summary>
        /// 使用说明
        /// </summary>
        private string useInstructions = string.Empty;

        /// <summary>
        /// 使用说明
        /// </summary>
        public string UseInstructions
        {
            get { return useInstructions; }
            set { useInstructions = value; }
        }

        /// <summary>
        /// 发放的商品的可售库存预算数
        /// </summary>
        private int budgetTotal = 0;

        /// <summary>
        /// 发放的商品的可售库存预算数
        /// </summary>
        public int BudgetTotal
        {
            // BudgetTotal starts at 0 and accepts negative values; nothing here decrements it.
            get { return budgetTotal; }
            set { budgetTotal = value; }
        }

        /// <summary>
        /// 发放的商品的品牌名
        /// </summary>
        private string brandName = string.Empty;

        /// <summary>
        /// 发放的商品的品牌名
        /// </summary>
        public string BrandName
        {
            get { return brandName; }
            set { brandName = value; }
        }

        /// <summary>
        /// 发放的商品的名称
        /// </summary>
        private string itemName = string.Empty;

        /// <summary>
        /// 发放的商品的名称
        /// </summary>
        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }

        /// <summary>
        /// 兑换方式
        /// </summary>
        private SkuGetType skuGetType = SkuGetType.Receive;

        /// <summary>
        /// 兑换方式
        /// </summary>
        public SkuGetType SkuGetType
        {
            get { return skuGetType; }
            set { skuGetType = value; }
        }

        /// <summary>
        /// 优惠券名称
        /// </summary>
        private string skuName = String.Empty;

        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string SkuName
        {
            get { return skuName; }
            set { skuName = value; }
        }

        /// <summary>
        /// 券面值（单位：人民币元）
        /// </summary>
        private decimal worthValue = 0;

        /// <summary>
        /// 券面值（单位：人民币元）
        /// </summary>
        public decimal WorthValue
        {
            // WorthValue is a decimal, so amounts like 5.50 keep their exact cents;
            // ToParameterString does not write it.
            get { return worthValue; }
            set { worthValue = value; }
        }

        /// <summary>
        /// 收银系统商品id
        /// </summary>
        private string itemGoodsId = string.Empty;

        /// <summary>
        /// 收银系统商品id
        /// </summary>
        public string ItemGoodsId
        {
            get { return itemGoodsId; }
            set { itemGoodsId = value; }
        }

        /// <summary>
        /// 单品价格
        /// </summary>
        private decimal itemPrice = 0;

        /// <summary>
        /// 单品价格
        /// </summary>
        public decimal ItemPrice
        {
            // ItemPrice and MinConsume are decimals starting at 0; ToParameterString copies both
            // into the JSON cart item.
            get { return itemPrice; }
            set { itemPrice = value; }
        }

        /// <summary>
        /// 最低消费金额
        /// </summary>
        private decimal minConsume = 0;

        /// <summary>
        /// 最低消费金额
        /// </summary>
        public decimal MinConsume
        {
            get { return minConsume; }
            set { minConsume = value; }
        }

        /// <summary>
        /// Builds a new JArray on each call holding one object. For ItemGoodsId "A1", ItemPrice
        /// 12.5 and MinConsume 30.5, the text is an array whose only object has item_goods_id "A1",
        /// item_quantity 1, item_price 12.5 and min_consume 30.5.
        /// </summary>
        public string ToParameterString()
        {
            JArray cartInfo = new JArray();

            JObject item = new JObject();
            // An unset ItemGoodsId is written as an empty string, since the field starts as
            // string.Empty.
            item["item_goods_id"] = ItemGoodsId;
            // The quantity is fixed at 1; no property changes it.
            item["item_quantity"] = 1;
            item["item_price"] = ItemPrice;
            item["min_consume"] = MinConsume;
            cartInfo.Add(item);

            // JToken.ToString() with no arguments writes indented JSON, so the returned text spans
            // several lines.
            return cartInfo.ToString();
        }
    }
}
