/*
 * Data holders for online orders. OnlineOrderAllInfo groups orders, and each OnlineOrderAllItem
 * pairs a type string with an OnlineOrderInfo page of OnlineOrderItem records. An order item
 * carries price, contact, table, room, ticket and shipping fields, plus lists of products,
 * delivery contacts, key-value status entries, voucher states and tables. Nothing here computes or
 * checks values; CardMoney and PerformanceName use explicit backing fields but act like
 * auto-properties.
 */
using System;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    public class OnlineOrderAllInfo : IEntity
    {
        /// <summary>
        /// OrderList stays null until assigned.
        /// </summary>
        public List<OnlineOrderAllItem> OrderList { get; set; }
    }
    /// <summary>
    /// 在线订单的实体类
    /// </summary>
    public class OnlineOrderAllItem : IEntity
    {
        /// <summary>
        /// 订单类型
        /// </summary>
        public string Ordertype { get; set; }
        /// <summary>
        /// Each type's Data carries its own page count, total and list, so every order type pages
        /// on its own.
        /// </summary>
        public OnlineOrderInfo Data { get; set; }
    }

    public class OnlineOrderInfo : IEntity
    {
        public int? CountPage { get; set; }

        /// <summary>
        /// Count is non-nullable while CountPage is int?, so a missing Count reads 0, the same as
        /// an empty result.
        /// </summary>
        public int Count { get; set; }

        public List<OnlineOrderItem> List { get; set; }
    }

    public class OnlineOrderItem : IEntity
    {
        public int? Id { get; set; }

        /// <summary>
        /// 外卖订单号
        /// </summary>
        public string OrderId { get; set; }

        public string Order_type { get; set; }

        /// <summary>
        /// TotalPrice and ActualPrice are decimal?, and subtracting them yields null when either is
        /// null; nothing here derives one from the other.
        /// </summary>
        public decimal? TotalPrice { get; set; }

        public decimal? ActualPrice { get; set; }

        public string Tel { get; set; }



        /// <summary>
        /// The order time appears both as the int? Time and as the Odate and Otime strings; the
        /// class does not keep them consistent.
        /// </summary>
        public int? Time { get; set; }

        public string Odate { get; set; }

        public string Otime { get; set; }

        public int? Num { get; set; }

        /// <summary>
        /// PaId is a nullable int and paytype a separate string, so they can disagree.
        /// </summary>
        public int? PaId { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public string paytype { get; set; }
        
        //外卖状态
        public int? Din_Status { get; set; }

        public string TrueName { get; set; }

        /// <summary>
        /// 排队发送0  未排队1  排队发送2  已过期3//外卖打印开关
        /// </summary>
        public int? Sent { get; set; }

        public string Sent_Shopname { get; set; }

        public string Address { get; set; }

        public string Des { get; set; }

        public string Logistics { get; set; }

        public string Logisticsid { get; set; }

        /// <summary>
        /// IsPrint starts false on a new instance.
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 台号
        /// </summary>
        public int? TableId { get; set; }

        /// <summary>
        /// 台号名
        /// </summary>
        public string TableNo { get; set; }

        /// <summary>
        /// 加单时间
        /// </summary>
        public int AddTime { get; set; }

        public int? CallTime { get; set; }
        /// <summary>
        /// 开卡活动金额，开卡活动专属字段
        /// </summary>
        private decimal cardMoney;
        /// <summary>
        /// CardMoney defaults to 0 through its backing field, so an unset amount and a zero amount
        /// look the same.
        /// </summary>
        public decimal CardMoney
        {
            get { return cardMoney; }
            set { cardMoney = value; }
        }

        /// <summary>
        /// 演出票名称
        /// </summary>
        private string performanceName;
        /// <summary>
        /// PerformanceName defaults to null, unlike the empty-string defaults used in
        /// PluginInfoDes.
        /// </summary>
        public string PerformanceName
        {
            get { return performanceName; }
            set { performanceName = value; }
        }

        /// <summary>
        /// 收货人
        /// </summary>
        public string Consignee { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        public string Consigneetel { get; set; }

        /// <summary>
        /// 是否是门店送货单
        /// </summary>
        public int Dc_adr_type { get; set; }

        /// <summary>
        /// 团购券号
        /// </summary>
        public string Groupon_name { get; set; }

        /// <summary>
        /// Freight and ScoreMoney are nullable, while the room and food prices further down are
        /// plain decimals that read 0 when unset.
        /// </summary>
        public decimal? Freight { get; set; }

        /// <summary>
        /// 礼券抵扣的金额
        /// </summary>
        public decimal? ScoreMoney { get; set; }

        /// <summary>
        /// 领取人姓名
        /// </summary>
        public string R_TrueName { get; set; }

        /// <summary>
        /// 领取人电话
        /// </summary>
        public string R_Tel { get; set; }

        /// <summary>
        /// 1立即送货2选择时间
        /// </summary>
        public int Pickup_Time { get; set; }

        /// <summary>
        /// 0进行中1已完成2已取消
        /// </summary>
        public int Isfinished { get; set; }

        /// <summary>
        /// 0-未操作，1-已操作
        /// </summary>
        public int Handled { get; set; }

        /// <summary>
        /// 菜品信息
        /// </summary>
        public List<OnlineOrderProduct> Info { get; set; }

        /// <summary>
        /// 结算信息
        /// </summary>
        public List<OnlineOrderDelivery> Logistics_list { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public List<OnlineOrderStatus> Status_list { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public List<OnlineOrderStatus> Paid_list { get; set; }


        /// <summary>
        /// 团购券状态
        /// </summary>
        public List<OnlineOrderVerifyStatus> Verify_list { get; set; }
        /// <summary>
        /// 台号状态
        /// </summary>
        public List<OnlineOrderTable> Table_list { get; set; }

        public ShopOrderType ShopType { get; set; }

        public String Name { get; set; }

        public string RoomName { get; set; }

        public string Night { get; set; }

        /// <summary>
        /// CheckTime and LeaveTime are non-nullable ints, so an unset value reads 0.
        /// </summary>
        public int CheckTime { get; set; }

        public int LeaveTime { get; set; }

        public decimal RoomPrice { get; set; }

        public int Totalqty { get; set; }

        public decimal OffPrice { get; set; }

        public string Couponname { get; set; }

        /// <summary>
        /// Finally_Price holds whatever is assigned; with RoomPrice 300 and OffPrice 50 it is not
        /// set to 250 by this class.
        /// </summary>
        public decimal Finally_Price { get; set; }

        public String Nickname { get; set; }

        /// <summary>
        /// Status and PayStatus are ints, while rfdstatus and orderstatus are strings and
        /// Status_list and Paid_list are key-value lists, so several status forms coexist on one
        /// order.
        /// </summary>
        public int Status { get; set; }

        public int PayStatus { get; set; }

        public int Person_Num { get; set; }

        public string Shop_Name { get; set; }

        public int PayTime { get; set; }

        public int Ordertime { get; set; }

        public int Table_Num { get; set; }

        public decimal Food_price { get; set; }

        public decimal Tinner_Price { get; set; }

        public decimal Rice_Price { get; set; }

        /// <summary>
        /// Rice_Num is a decimal rather than an int, so fractional quantities can be stored.
        /// </summary>
        public decimal Rice_Num { get; set; }

        public string Mark { get; set; }

        /// <summary>
        /// OverTime is int? and null until set.
        /// </summary>
        public int? OverTime { get; set; }

        /// <summary>
        /// id
        /// </summary>
        public string Content { get; set; }

        public int? ShipCompany { get; set; }//物流公司
        /// <summary>
        /// 物流单号
        /// </summary>
        public string TrackNo { get; set; }//单号

        /// <summary>
        /// 退款状态
        /// </summary>
        public string rfdstatus { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderstatus { get; set; }
    }

    /// <summary>
    /// Holds one delivery contact: a name and a phone number.
    /// </summary>
    public class OnlineOrderDelivery : IEntity
    {
        public string Dname { get; set; }

        public string Dtel { get; set; }
    }

    public class OnlineOrderProduct : IEntity
    {
        public int? Id { get; set; }

        public string Name { get; set; }

        public int? Count { get; set; }

        public decimal? Price { get; set; }

        public decimal? VPrice { get; set; }

        public string AttrName { get; set; }

        public string sku { get; set; }

        /// <summary>
        /// SubTotal is not computed from Count and Price; Count 3 and Price 12.50 do not set it to
        /// 37.50 here.
        /// </summary>
        public decimal? SubTotal { get; set; }

        /// <summary>
        /// 口味
        /// </summary>
        public string Flavor { get; set; }

        /// <summary>
        /// 做法
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// 团购券
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Verify is a non-nullable int defaulting to 0, and Verify_time is a free-form string.
        /// </summary>
        public int Verify { get; set; }

        public string Verify_time { get; set; }

        /// <summary>
        /// 同门店团购券
        /// </summary>
        public List<StoreShopItem> List { get; set; }
    }

    public class OnlineOrderStatus : IEntity
    {
        /// <summary>
        /// Status_list and Paid_list both use this Key/Val pair, so a list of entries is needed to
        /// read one status.
        /// </summary>
        public int Key { get; set; }

        /// <summary>
        /// 具体订单状态信息  0已付款（未确认商家）1，已确认商家（未配货）2，已出货（未完成）3，已完成/成功  (-1) 交易失败(-2) 提前退出 (-3) 强制终止
        /// </summary>
        public string Val { get; set; }
    }

    public class OnlineOrderTable : IEntity
    {
        /// <summary>
        /// Id and Tstatus are nullable, so an unset status is null rather than the 0 used for a
        /// free table.
        /// </summary>
        public int? Id { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// 台号是否被占用 0:空闲，1:被占用
        /// </summary>
        public int? Tstatus { get; set; }
    }

    /// <summary>
    /// Same Key/Val shape as OnlineOrderStatus, kept as a separate class for voucher entries in
    /// Verify_list.
    /// </summary>
    public class OnlineOrderVerifyStatus : IEntity
    {
        public int Key { get; set; }

        /// <summary>
        /// 团购券信息
        /// </summary>
        public string Val { get; set; }
    }
}
