/*
 * Drives the program's Application services (cash, member, online order and scale) against the pay
 * server fixture that the "PayServer" collection shares, much as the program's screens call them.
 * xUnit builds a new instance for each test, so the constructor's SignIn runs before every test.
 * The helpers create orders and let the customer pay them through the fixture's admin endpoints.
 * WaitFor pumps WinForms messages while polling, so callbacks and posted window messages can
 * arrive. Tests that read or write the local record log call LocalRecordTests.CreateLocalStore
 * first. Print checks succeed only when a new PDF turns up in the ReceiptPDF printer's spool
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// Application 的服务按程序的接法（PayTypeFrm、LoginFrm、MemberPayTypeFrm …）对着支付服务器替身工作
    /// </summary>
    [Collection("PayServer")]
    public class ApplicationServiceTests
    {
        /// <summary>
        /// WaitingForm records every message from 1124 to 1126 inclusive. The QR test therefore
        /// fails if the timeout message or the one in between arrives, not only when no message
        /// arrives.
        /// </summary>
        private const int WM_PAYTIMEOUT = 1124, WM_PAYSUCCESS = 1126;

        private readonly PayServerFixture _server;

        public ApplicationServiceTests(PayServerFixture server)
        {
            _server = server;
            // A test that signs in some other way, as the wrong-sign test does, is followed by
            // this plain SignIn() in the next test's constructor.
            _server.SignIn();
        }

        private static CashService NewCashService()
        {
            // A fresh service for each call, built from two separate OrderRepository instances,
            // each with its own CommonResultRepository. Shared state between tests lives only on
            // the server and in the GlobalCacheService singleton.
            return new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
        }

        private static Dictionary<string, string> QrParams(string money)
        {
            // These are the parameters of a WeChat QR order. The amount goes as the decimal string
            // itself, for example "8.80", and the tests later compare it as 8.80f.
            return new Dictionary<string, string> { ["paymethod"] = "wxpay.comm.qrcode", ["pttype"] = PayTypeEnum.WeiXinPay.ToString(), ["total_fee"] = money };
        }

        /// <summary>顾客付款：替身的管理请求把订单记为已付</summary>
        private void CustomerPays(string orderId)
        {
            // Posts an empty body, with the order id and buyer in the query. The server's reply
            // must not contain "error", otherwise the order would stay unpaid and later assertions
            // would wait or fail.
            using (var client = new WebClient())
                Assert.DoesNotContain("error", client.UploadString(_server.BaseUrl + "/admin/pay?orderid=" + orderId + "&buyer=buyer@demo", ""));
        }

        /// <summary>顾客出示付款码的条码支付，并付款</summary>
        private string PaidBarcodeOrder(CashService cashService, string money)
        {
            // The fourth argument is the customer's fixed pay code string. The JSON reply carries
            // the new order's "orderid", which is then marked paid and returned.
            var pay = JObject.Parse(cashService.NewPayOrder("pay.order", PayServerFixture.Key, money, "134567890123456789"));
            CustomerPays((string)pay["orderid"]);
            return (string)pay["orderid"];
        }

        /// <summary>现金收款，如 uc_CashPayType</summary>
        private static string PaidCashOrder(CashService cashService, string money)
        {
            // A cash order needs no customer step. The order id comes from the typed result's
            // Data, and the cache's GuidValue and the fixture's secret key are passed along with
            // empty or zero remaining arguments.
            return cashService.NewCashPay("pay.order", PayServerFixture.Key, money, "现金消费", GlobalCacheService.Instance.GuidValue, PayServerFixture.SecretKey, 0, "", "", "").Data.orderid;
        }

        private static string Today(string time)
        {
            // Prefixes today's date and a space, so Today("23:59:59") gives a "yyyy-MM-dd
            // HH:mm:ss" string for the range arguments of sync and list printing.
            return DateTime.Today.ToString("yyyy-MM-dd ") + time;
        }

        /// <summary>打印到替身打印机 ReceiptPDF，等它写出新的 PDF</summary>
        private static void PrintsToTheReceiptPrinter(Func<ResultCode> print)
        {
            // This printer is set globally on GlobalCacheService, so it stays in force for later
            // tests that print through PrintConfig.
            GlobalCacheService.Instance.PrintConfig = new PrintConfig { PrintName = "ReceiptPDF" };
            const string spool = "/var/spool/cups-pdf/receipt";
            // Takes a snapshot of the PDFs already in the spool before printing. Only a file that
            // is not in this snapshot counts, so PDFs from earlier runs cannot satisfy the wait.
            string[] before = Directory.GetFiles(spool, "*.pdf");
            Assert.Equal(ResultCode.Success, print());
            // The PDF may appear after print() has returned, so the test polls for it instead of
            // checking once.
            WaitFor(() => Directory.GetFiles(spool, "*.pdf").Except(before).Any());
        }

        private static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 20 ms for at most 15000 ms. DoEvents lets the form's WndProc and the
            // UI-thread callbacks run in between. When time runs out, the loop ends and the final
            // Assert re-checks done() and fails.
            while (!done() && watch.ElapsedMilliseconds < 15000)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private class WaitingForm : Form
        {
            public readonly List<int> Messages = new List<int>();

            protected override void WndProc(ref Message m)
            {
                if (m.Msg >= WM_PAYTIMEOUT && m.Msg <= WM_PAYSUCCESS)
                    Messages.Add(m.Msg);
                // Every message still goes to the base handler, so the form keeps working normally
                // while its messages are logged.
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void QrOrderIsPolledUntilPaidAndTheWaitingWindowGetsPaySuccess()
        {
            using (var form = new WaitingForm())
            {
                // The form is shown so it has a live handle. CrateOrderItem gets form.Handle, and
                // the service posts its pay result to that handle.
                form.Show();
                OrderItem created = null;
                // The returned dictionary holds "qrimage" at once. The callback with the created
                // order comes later, so the test waits for it and then expects RespCode "00".
                var result = NewCashService().CrateOrderItem(QrParams("8.80"), (order, qrImage, qrCode) => created = order, form.Handle);
                Assert.NotNull(result["qrimage"]);
                WaitFor(() => created != null);
                Assert.Equal("00", created.RespCode);

                // Once the order is paid, the service's polling must see it and post exactly one
                // message, WM_PAYSUCCESS. It leaves the paid OrderStatus, with its order id and
                // money 8.80, in GlobalCacheService.TemporaryObject.
                CustomerPays(created.OrderId);
                WaitFor(() => form.Messages.Count > 0);
                Assert.Equal(new[] { WM_PAYSUCCESS }, form.Messages);
                var status = (OrderStatus)GlobalCacheService.Instance.TemporaryObject;
                Assert.Equal(created.OrderId, status.OrderId);
                Assert.Equal(8.80f, status.PayMoney);
            }
        }
        [Fact]
        public void QrOrderRefusedForAWrongSignIsReportedByItsCodeWithoutPolling()
        {
            // Signs in with a wrong secret, so the server refuses the order. No "qrimage" is
            // returned, and the callback still reports a code that is neither "00" nor "01",
            // together with a non-empty message.
            _server.SignIn("notTheSecret");
            OrderItem created = null;
            var result = NewCashService().CrateOrderItem(QrParams("3.00"), (order, qrImage, qrCode) => created = order);
            Assert.False(result.ContainsKey("qrimage"));
            WaitFor(() => created != null);
            Assert.NotEqual("00", created.RespCode);
            Assert.NotEqual("01", created.RespCode);
            Assert.NotEmpty(created.RespMsg);
        }

        [Fact]
        public void RefundNeedsTheShopPasswordAndIsLoggedOnTheOrder()
        {
            var cashService = NewCashService();
            string orderId = PaidBarcodeOrder(cashService, "20.00");

            // A refund with a wrong shop password is refused, while "123456" is accepted. The log
            // then holds a single 5.00 entry, so the refused attempt leaves nothing in the log.
            Assert.NotEqual(ResultCode.Success, cashService.Refund(orderId, "5.00", "退货", "admin", "654321", PayTypeEnum.WeiXinPay).Result);
            Assert.Equal(ResultCode.Success, cashService.Refund(orderId, "5.00", "退货", "admin", "123456", PayTypeEnum.WeiXinPay).Result);

            var log = cashService.GetOrderRefundLog(orderId);
            Assert.Equal(ResultCode.Success, log.Result);
            Assert.Equal("5.00", Assert.Single(log.Data.List).Refundmoney);
        }

        [Fact]
        public void PaidOrderIsInTheOrderListAndItsDetailSaysPaid()
        {
            var cashService = NewCashService();
            string orderId = PaidBarcodeOrder(cashService, "12.30");

            // Reads page 1 with 100 rows and empty filters. The paid order must appear with
            // PayMoney 12.30f, parsed from the "12.30" that was sent.
            var list = cashService.GetAllOrderList(new Page { CurrentPage = 1, PageSize = 100 }, "", "");
            Assert.Equal(ResultCode.Success, list.Result);
            Assert.Contains(list.Data.List, o => o.OrderId == orderId && o.PayMoney == 12.30f);

            // 如 PayTypeFrm 关闭时的确认
            var detail = JObject.Parse(cashService.NewGetOrderDetailByOrderId(orderId, PayTypeEnum.None, "", "", "", ""));
            // The detail is queried with PayTypeEnum.None. Status "10000" and paystatus "1" on the
            // first entry are what mark the order as paid.
            Assert.Equal("10000", (string)detail["status"]);
            Assert.Equal("1", (string)detail["lists"][0]["paystatus"]);
        }

        [Fact]
        public void SettlementSummaryOfThisPeriodCountsAPaidOrder()
        {
            var cashService = NewCashService();
            // 如 MainFrm 交班时的汇总
            Func<JObject> summary = () => JObject.Parse(cashService.Get_MerSummery(PayServerFixture.Key, PayServerFixture.SecretKey, "mer.summary", PayServerFixture.Key, "", "",
                GlobalCacheService.Instance.GuidValue, GlobalCacheService.Instance.Session.Id, 1));
            // Summaries are taken before and after, and only the differences are checked, because
            // other tests' orders are on the same server. The barcode order must add 1 to wxpay
            // succ_count and 7.25 to succ_money.
            var before = summary();
            PaidBarcodeOrder(cashService, "7.25");
            var after = summary();

            Assert.Equal("SUCCESS", (string)after["message"]);
            Assert.Equal((int)before["wxpay"]["succ_count"] + 1, (int)after["wxpay"]["succ_count"]);
            Assert.Equal((decimal)before["wxpay"]["succ_money"] + 7.25m, (decimal)after["wxpay"]["succ_money"]);
        }

        [Fact]
        public void MemberFoundByCardPaysTheDiscountedPriceFromTheBalance()
        {
            // 如 uc_MemberScanCode：找会员、算折扣、扣款
            var memberService = new MemberService(new MemberRepository(new CommonResultRepository()));
            // Searches by card number "100001" on a page of 14 rows, which must give exactly one
            // member. A discount on 10 gives ActualPrice 9.5.
            var found = memberService.GetMemberList(new Page { CurrentPage = 1, PageSize = 14 }, "", "100001");
            Assert.Equal(ResultCode.Success, found.Result);
            var member = memberService.GetMemberDetail(Assert.Single(found.Data.List).CardNum, 0).Data;
            var discount = memberService.MemcComputeDiscount(member.Id, 10m).Data;
            Assert.Equal(9.5m, discount.ActualPrice);

            // The order number is "xf" plus a millisecond timestamp, and the card id is parsed
            // from the member's CardId string. Afterwards the balance must have dropped by exactly
            // 9.5.
            Assert.True(memberService.PayOrder(member.Id, 10m, 0, discount.ActualPrice.Value, discount.ActualPrice.Value, 0,
                "xf" + DateTime.Now.ToString("yyyyMMddHHmmssfff"), int.Parse(member.CardId), "", 0, PayTypeEnum.ExService, ""));
            Assert.Equal(member.Money - 9.5m, memberService.GetMemberDetail(member.CardNum, 0).Data.Money);
        }

        [Fact]
        public void OnlineOrderIsAcceptedAndItsTicketReachesThePrinter()
        {
            // A millisecond timestamp keeps the id unique for each run. The order is posted as
            // JSON to the fixture's admin endpoint under the shop key, before the service reads it
            // back.
            string orderId = "F" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            var order = new JObject
            {
                ["orderid"] = orderId, ["order_type"] = "food", ["truename"] = "Han Meimei", ["tel"] = "13900000000", ["tableno"] = "A3", ["des"] = "少辣",
                ["time"] = UnixTimeUtil.GetUnixTime(DateTime.Now), ["paytype"] = "wxpay", ["paid"] = "1", ["din_status"] = "0", ["totalprice"] = "36.00", ["actualprice"] = "36.00",
                ["info"] = new JArray(new JObject { ["name"] = "Noodles", ["count"] = 2, ["price"] = "18.00" }),
            };
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.UploadString(_server.BaseUrl + "/admin/onlineorder?key=" + PayServerFixture.Key, order.ToString());
            }
            var repository = new OnlineOrderRepository(new CommonResultRepository());
            var service = new OnlineOrderService(repository, repository);

            // After this status update, the order read back must have Din_Status 1.
            service.UpdateOrderStatus(OnlineOrderTypeEnum.Food, orderId, 0, 1, 1, 0, "", "");
            var accepted = service.GetOrderDetail(OnlineOrderTypeEnum.Food, orderId).Data;
            Assert.Equal(1, accepted.Din_Status);

            // The general PrintConfig is cleared, so ReceiptPDF is named only in the online-order
            // print config (80 paper, shop copy on), and that printer must receive the ticket.
            GlobalCacheService.Instance.PrintConfig = new PrintConfig();
            GlobalCacheService.Instance.OnlineOrderPrintConfig = new OnlineOrderPrintConfig { PaperWidth = "80", IsShoper = true, FoodShopPrintName = "ReceiptPDF" };
            const string spool = "/var/spool/cups-pdf/receipt";
            string[] before = Directory.GetFiles(spool, "*.pdf");
            Assert.Equal(ResultCode.Success, service.PrintVoucher(accepted, OnlineOrderTypeEnum.Food).Result);
            WaitFor(() => Directory.GetFiles(spool, "*.pdf").Except(before).Any());
        }

        [Fact]
        public void SyncBringsTheDaysOrdersWithTheirRefundsIntoTheLocalLog()
        {
            // The local store must exist before SyncData writes the day's orders into it and
            // before GetOrderItemByOrderId reads them back.
            LocalRecordTests.CreateLocalStore();
            var cashService = NewCashService();
            string card = PaidBarcodeOrder(cashService, "9.00"), cash = PaidCashOrder(cashService, "4.00");
            Assert.Equal(ResultCode.Success, cashService.Refund(card, "2.00", "退货", "admin", "123456", PayTypeEnum.WeiXinPay).Result);

            string message;
            // Syncs from 00:00:00 to 23:59:59 today. Afterwards the local card order carries its
            // 2.00 refund, and the cash order's Payment is "cash".
            cashService.SyncData(out message, 0, 0, Today("00:00:00"), Today("23:59:59"));

            Assert.StartsWith("操作记录", message);
            Assert.Equal(2f, cashService.GetOrderItemByOrderId(card).RefundMoney);
            Assert.Equal("cash", cashService.GetOrderItemByOrderId(cash).Payment);
        }

        [Fact]
        public void OrderListOfTheLocalLogIsFilteredByPayTypeStatusAndOrderNumber()
        {
            LocalRecordTests.CreateLocalStore();
            var cashService = NewCashService();
            // These rows are added only to the local log. Listing uses a window of 60 s on each
            // side of now, on page 1 with 500 rows.
            int now = UnixTimeUtil.GetUnixTime(DateTime.Now);
            // 如付款界面记下的流水
            var card = new OrderItem { OrderId = "W" + DateTime.Now.Ticks, AddTime = now, Payment = "wxpay", PayMoney = 7f, PayStatus = 1, Is_Refund = 1, RefundMoney = 2f };
            var cash = new OrderItem { OrderId = "C" + DateTime.Now.Ticks, AddTime = now, Payment = "cash", PayMoney = 3f, PayStatus = 1, Is_Refund = 0 };
            Assert.True(cashService.AddOrderWaterItem(card) && cashService.AddOrderWaterItem(cash));
            Func<string, string, int, List<string>> list = (orderId, payment, status) => cashService.GetOrderList(orderId, payment, status, now - 60, now + 60,
                new WaterOrderInfo(), new Page { CurrentPage = 1, PageSize = 500 }).ConvertAll(o => o.OrderId);

            // Status -1 does not exclude the paid cash order, and payment "cash" leaves out the
            // wxpay order. The wxpay row (PayStatus 1, Is_Refund 1) appears under status 1 but not
            // under status 4.
            Assert.Contains(cash.OrderId, list("", "cash", -1));
            Assert.DoesNotContain(card.OrderId, list("", "cash", -1));
            Assert.Contains(card.OrderId, list("", "", 1));
            Assert.DoesNotContain(card.OrderId, list("", "", 4));
            // An exact order id returns only that order.
            Assert.Equal(new[] { cash.OrderId }, list(cash.OrderId, "", -1));
            Assert.Empty(list("20000101000000000", "", -1)); // 本地和服务器都没有
        }

        [Fact]
        public void OrderListSlipOfTheDayReachesThePrinterAndADayWithoutOrdersIsRefused()
        {
            var cashService = NewCashService();
            PaidBarcodeOrder(cashService, "5.50");
            PaidCashOrder(cashService, "2.00");

            // Today's range prints to ReceiptPDF. A range with no orders is refused with the
            // message "无订单数据！".
            PrintsToTheReceiptPrinter(() => cashService.CashPlugOrderListPrit(Today("00:00:00"), Today("23:59:59")).Result);
            Assert.Equal("无订单数据！", cashService.CashPlugOrderListPrit("2000-01-01 00:00:00", "2000-01-01 23:59:59").Message);
        }

        [Fact]
        public void RefundQueryListsTheRefundOfACardOrderAndOfACashOrder()
        {
            var cashService = NewCashService();
            string card = PaidBarcodeOrder(cashService, "10.00"), cash = PaidCashOrder(cashService, "6.00");
            cashService.Refund(card, "4.00", "退货", "admin", "123456", PayTypeEnum.WeiXinPay);
            cashService.Refund(cash, "1.50", "找零", "admin", "123456", PayTypeEnum.CashPay);

            // 如退款小票：现金订单查现金退款，其它按支付方式
            var cardRefunds = cashService.GetNewQuery_Refund(cashService.service_convent("wxpay", "pay"), PayServerFixture.Key, card, PayServerFixture.SecretKey, "", "");
            var cashRefunds = cashService.GetNewCashQuery_Refund("query.refund", PayServerFixture.Key, cash, PayServerFixture.SecretKey, "", "");
            Assert.Equal("4.00", (string)((dynamic)Assert.Single((List<object>)cardRefunds.Data)).refundmoney);
            Assert.Equal("1.50", (string)((dynamic)Assert.Single((List<object>)cashRefunds.Data)).refundmoney);
        }

        [Fact]
        public void PastSettlementOfThisCashierIsListedAndReprinted()
        {
            LocalRecordTests.CreateLocalStore();
            var cashService = NewCashService();
            int now = UnixTimeUtil.GetUnixTime(DateTime.Now);
            // The settlement is tagged with a new GUID and this session's cashier id. It is then
            // found by that GUID in the first page of 20 and reprinted to ReceiptPDF.
            var settled = new SettlementItem { GuidValue = Guid.NewGuid().ToString(), StartTime = now - 3600, EndTime = now, mid = GlobalCacheService.Instance.Session.Id, Total_paid_count = 2, Total_paymoney = 12.5 };
            Assert.True(cashService.AddSettlement(settled));

            var past = cashService.GetSettlementItemList(new Page { CurrentPage = 1, PageSize = 20 }).Single(s => s.GuidValue == settled.GuidValue);
            PrintsToTheReceiptPrinter(() => cashService.PrintSettlementVoucher(past, true).Result);
        }

        [Fact]
        public void ScaleWeightIsReadFromAFrameThatFollowsTheTailOfThePreviousOne()
        {
            // 电子秤串口一次读到上一帧的尾巴和一整帧
            typeof(SerialPortService).GetMethod("serialPortListenProcessingData", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(SerialPortService.Instance, new object[] { Encoding.ASCII.GetBytes("1.68\rQA+0031.70\r") });
            Assert.Equal(31.70f, SerialPortService.Instance.GetSerialPortValue());
        }

        [Theory]
        [InlineData("wxpay", PayTypeEnum.WeiXinPay)]
        [InlineData("现金支付", PayTypeEnum.CashPay)]
        [InlineData("unpay", PayTypeEnum.YunShanPay)]
        [InlineData("ccpay", PayTypeEnum.DgPay)]
        [InlineData("tenpay", PayTypeEnum.AliPay)]
        public void ServerPayCodesMapToThePayTypes(string payment, PayTypeEnum payType)
        {
            // Each server payment code maps to the enum given in its case. The mapping is checked
            // only for these five codes, including the Chinese label for cash.
            Assert.Equal(payType, NewCashService().GetPayTypeEnum(payment));
        }
    }
}
