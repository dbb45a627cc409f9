/*
 * Drives the store plug-in services against the payment server that the shared fixture serves.
 * Each test subscribes to a service's completion events, keeps each event argument in a local,
 * calls the service and then asserts on what it kept. Because the local is read right after the
 * call, the test depends on each event being raised before its call returns. Printing goes to the
 * printer named in the constructor. The refund and reservation tests each send a rejected password
 * before an accepted one.
 */
using System.Linq;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Enum;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// 门店插件的服务（旺商点单、预订、商品），像它们的插件那样调用，结果经 On…Compeleted 事件回来
    /// </summary>
    [Collection("PayServer")]
    public class StoreModuleTests
    {
        /// <summary>
        /// Pid and Shop are the ids passed to every call. Printer is the name that both the global
        /// print config and each service's own config point at.
        /// </summary>
        private const string Pid = "2088000000000001", Shop = "S01", Printer = "ReceiptPDF";

        /// <summary>
        /// xUnit builds a new instance for each test, so the sign-in and the print config are
        /// applied again before every test.
        /// </summary>
        public StoreModuleTests(PayServerFixture server)
        {
            server.SignIn();
            GlobalCacheService.Instance.PrintConfig = new MelreRo.FenneVex.Domain.Config.PrintConfig { PrintName = Printer };
        }

        [Fact]
        public void OrderStoreChosenOrdersPrintedAndStatusChanged()
        {
            var service = WangOrderService.Instance;
            WangCommodityStoreListArg stores = null;
            WangOrderRecordArg records = null;
            WangOrderRecordUpdateArg update = null;
            service.OnStoreListLoadCompeleted += (s, e) => stores = e;
            service.OnOrderRecordLoadCompeleted += (s, e) => records = e;
            service.OnOrderRecordUpdateCompeleted += (s, e) => update = e;

            // LoadStores fills stores through OnStoreListLoadCompeleted, and the assertion expects
            // exactly one store, with id S01.
            service.LoadStores(Pid);
            Assert.Equal(Shop, stores.Stores.Single().Shop_id);
            service.LoadOrderRecords(Pid, Shop);
            Assert.Equal("K001", records.ListOrderRecord.Single().Out_trade_no);
            // The order total is price times quantity, summed over each dish, and the server's
            // data makes it 30.
            Assert.Equal(30m, records.ListOrderRecord[0].ListOrders.Sum(d => d.Price * d.Num));

            service.WangOrderConfig.IsPrintShoper = true;
            service.WangOrderConfig.ShoperPrintName = Printer;
            // GetNewOrder hands out each new order number only once: K001 on the first call and
            // nothing on the second.
            Assert.Equal(new[] { "K001" }, service.GetNewOrder(Shop));
            Assert.Empty(service.GetNewOrder(Shop));
            Assert.Equal(ResultCode.Success, service.PrintVoucher(service.GetOrderRecord(Pid, Shop, "K001")).Result);

            // The status is read back through GetOrderRecord, which checks that the stored record
            // changed and not only that update.Result is true.
            service.UpdateOrderRecordStatus(Pid, Shop, "K001", "653");
            Assert.True(update.Result);
            Assert.Equal("653", service.GetOrderRecord(Pid, Shop, "K001").Order_status);
        }

        [Fact]
        public void OrderRefundNeedsTheRefundPasswordAndCountsInTheTotals()
        {
            var service = WangOrderService.Instance;
            WangEnableRefundRecordArg refund = null;
            WangRefundRecordArg refunds = null;
            WangOrderTotalRefundMoneyArg total = null;
            service.OnRefundCompeleted += (s, e) => refund = e;
            service.OnRefundRecordLoadCompeleted += (s, e) => refunds = e;
            service.OnOrderTotalRefundMoneyLoadCompeleted += (s, e) => total = e;

            // The same refund is first sent with a wrong password. That attempt must not count,
            // since afterwards only one refund record and a total of 5.00 are expected.
            service.SaveRefundRecords(Pid, Shop, "K001", "000000", "5.00", "cold");
            Assert.False(refund.Result);
            Assert.Equal("退款密码错误", refund.Info);
            service.SaveRefundRecords(Pid, Shop, "K001", "666666", "5.00", "cold");
            Assert.True(refund.Result);

            service.LoadRefundRecords(Pid, Shop, "K001");
            Assert.Single(refunds.ListRefundRecord);
            service.LoadTotalRefundMoney(Pid, Shop, 0, 0);
            Assert.Equal("5.00", total.TotalRefundMoney.Refund_fee);
        }

        [Fact]
        public void OrderTableStatusChanged()
        {
            var service = WangOrderService.Instance;
            WangDeskListArg desks = null;
            service.OnDeskListLoadCompeleted += (s, e) => desks = e;

            // The desk status is written first and then read back for table A1.
            service.UpdateDeskStatus(Pid, Shop, "A1", "2");
            service.LoadDeskList(Pid, Shop, "A1");
            Assert.Equal("2", desks.ListDesk.Single().Table_status);
        }

        [Fact]
        public void ReservationPrintedAndRefundedWithTheRefundPassword()
        {
            var service = WangReserveService.Instance;
            WangOrderRecordUpdateArg update = null;
            WangReservePackageListArg packages = null;
            service.OnOrderRecordUpdateCompeleted += (s, e) => update = e;
            service.OnPackageRecordLoadCompeleted += (s, e) => packages = e;
            service.WangReserveConfig.IsPrintShoper = true;
            service.WangReserveConfig.ShoperPrintName = Printer;

            Assert.Equal(ResultCode.Success, service.PrintVoucher(service.GetOrderRecord(Pid, Shop, "R001")).Result);
            // With the wrong password the status change is rejected; with the accepted one, the
            // event reports the new status 672.
            service.UpdateOrderRecordStatus(Pid, Shop, "R001", "672", "000000");
            Assert.False(update.Result);
            service.UpdateOrderRecordStatus(Pid, Shop, "R001", "672", "666666");
            Assert.Equal("672", update.Order_status);

            // The status is sent as the string 0 and is expected back as the number 0 in
            // Product_status.
            service.UpdatePackageStatus(Pid, Shop, "P01", "0");
            service.LoadPackageList(Pid, Shop);
            Assert.Equal(0, packages.ListPackage.Single().Product_status);
        }

        [Fact]
        public void VoucherVerifiedOnceAndPrinted()
        {
            var service = WangCommodityService.Instance;
            WangCommodityVerifyGoodArg verify = null;
            WangCommodityVerifyGoodRecordArg records = null;
            service.OnVerifyGoodsCompeleted += (s, e) => verify = e;
            service.OnVerifyGoodsRecordLoadCompeleted += (s, e) => records = e;
            service.WangCommodityConfig.IsShoper = true;
            service.WangCommodityConfig.PrintName = Printer;

            service.VerifyGoods(Pid, Shop, "888800001111");
            Assert.True(verify.Result);
            Assert.Equal(ResultCode.Success, service.PrintVoucher(verify.VerifyGoodRecord).Result);
            // A ticket code is accepted only once: verifying it again fails, and the record list
            // still holds a single entry for it.
            service.VerifyGoods(Pid, Shop, "888800001111");
            Assert.False(verify.Result);
            service.LoadVerifyGoodsRecord(Pid, Shop);
            Assert.Equal("888800001111", records.VerifyGoodInfos.Single().Ticket_code);
        }
    }
}
