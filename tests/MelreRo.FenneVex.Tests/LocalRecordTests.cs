/*
 * Exercises the local order and shift records in Data/data.db3. The tables are created the way
 * startup creates them, and CashService then adds, updates and reads records. CreateLocalStore is
 * internal static so the online-order tests can rebuild the same tables.
 */
using System;
using System.IO;
using System.Reflection;
using MelreRo.FenneVex.App;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// 本地流水：库由程序启动时的 WelcomFrm.UpdateLocalDbInfo 建好，收款作业经 CashService 写入、改状态、读回
    /// </summary>
    [Collection("PayServer")]
    public class LocalRecordTests
    {
        /// <summary>像程序启动那样建本地库 Data/data.db3 的各表</summary>
        internal static void CreateLocalStore()
        {
            // UpdateLocalDbInfo is non-public, so it is reached by reflection. The form is
            // disposed straight away because only its table creation is needed.
            using (var welcome = new WelcomFrm())
                typeof(WelcomFrm).GetMethod("UpdateLocalDbInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(welcome, null);
        }

        [Fact]
        public void PaymentRecordIsAddedMarkedPaidReadBackAsTheLastAndAnOpenShiftIsListedUnsettled()
        {
            // Starting from a deleted database keeps records from earlier tests out of the
            // last-order and unsettled-shift reads below.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "data.db3"));
            CreateLocalStore();
            GlobalCacheService.Instance.ShopConfig = new ShopConfig { Company = "demo", NickName = "demo", ShopName = "shop-1" };
            var cash = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
            int now = UnixTimeUtil.GetUnixTime(DateTime.Now);
            var order = new OrderItem { OrderId = "L" + DateTime.Now.Ticks, AddTime = now, Payment = "wxpay", PayMoney = 8.80f, PayStatus = 0 };

            Assert.True(cash.AddOrderWaterItem(order));
            order.PayStatus = 1;
            order.PayTime = now + 5;
            order.TradeNo = "T" + order.OrderId;
            Assert.True(cash.UpdateOrderWaterItem(order));

            OrderItem last = cash.GetLastCashOrderItem();
            Assert.Equal(order.OrderId, last.OrderId);
            Assert.Equal(1, last.PayStatus);
            Assert.Equal(8.80f, last.PayMoney);
            Assert.Equal(order.TradeNo, last.TradeNo);
            // ShopName is never set on the order, so it can only come from the ShopConfig placed
            // in the global cache above.
            Assert.Equal("shop-1", last.ShopName);

            string guid = Guid.NewGuid().ToString();
            Assert.True(cash.AddSettlement(new SettlementItem { GuidValue = guid, StartTime = now, mid = 1 }));
            Assert.True(cash.AddSettlement(new SettlementItem { GuidValue = guid + "-closed", StartTime = now, EndTime = now + 60, mid = 1 }));
            // Only the settlement without an EndTime is listed as unsettled. The one ending at now
            // + 60 is left out.
            Assert.Equal(new[] { guid }, cash.GetUnSettlementList().ConvertAll(s => s.GuidValue));
        }
    }
}
