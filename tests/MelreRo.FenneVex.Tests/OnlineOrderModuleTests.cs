/*
 * Drives the online order plug-in against the payment server. Orders and refund requests are
 * created through the server's admin endpoints, then fetched, printed and handled through
 * OnlineOrderService and the plug-in's forms. Each test instance signs in, makes sure the
 * window-handle map exists and recreates the local tables before building the service. Printing is
 * detected as new PDFs in the receipt spool, and WaitFor pumps WinForms messages while waiting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Plugin.OnlineOrder;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// 在线订单模块（stubs/OnlineOrderPlugIn）：定时工作取新订单并打印；退款提醒 NotifyFrm 打开的详情里同意退款
    /// </summary>
    [Collection("PayServer")]
    public class OnlineOrderModuleTests
    {
        private readonly PayServerFixture _server;
        /// <summary>
        /// A single OnlineOrderRepository is passed as both of the service's repository arguments.
        /// </summary>
        private readonly OnlineOrderService _service;

        public OnlineOrderModuleTests(PayServerFixture server)
        {
            _server = server;
            _server.SignIn();
            // Keeps a map an earlier test has already set instead of replacing it.
            GlobalCacheService.Instance.WindFrmIntPtrs = GlobalCacheService.Instance.WindFrmIntPtrs ?? new Dictionary<string, IntPtr>();
            LocalRecordTests.CreateLocalStore();
            var repository = new OnlineOrderRepository(new CommonResultRepository());
            _service = new OnlineOrderService(repository, repository);
        }

        /// <summary>顾客下单（替身的管理请求），返回订单号</summary>
        private string CustomerOrders(DateTime? placed = null)
        {
            DateTime time = placed ?? DateTime.Now;
            // The id is built from the placement time to the millisecond. Yesterday's and today's
            // orders in one test therefore get different ids.
            string orderId = "M" + time.ToString("yyyyMMddHHmmssfff");
            var order = new JObject
            {
                ["orderid"] = orderId, ["order_type"] = "food", ["truename"] = "Han Meimei", ["tel"] = "13900000000", ["tableno"] = "A3",
                ["time"] = UnixTimeUtil.GetUnixTime(time), ["addtime"] = UnixTimeUtil.GetUnixTime(time).ToString(), ["paid"] = "1", ["din_status"] = "0", ["totalprice"] = "36.00", ["actualprice"] = "36.00",
                ["info"] = new JArray(new JObject { ["name"] = "Noodles", ["count"] = 2, ["price"] = "18.00" }),
            };
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.UploadString(_server.BaseUrl + "/admin/onlineorder", order.ToString());
            }
            return orderId;
        }

        /// <summary>
        /// Pumps the message loop every 20 ms for at most 15 s so form timers and callbacks can run
        /// on this thread. It then asserts the condition one last time, so a timeout fails the
        /// test.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 15000)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public void NewOrderIsFetchedIntoTheLocalTablePrintedAndReportedPrinted()
        {
            string orderId = CustomerOrders();
            GlobalCacheService.Instance.PrintConfig = new PrintConfig();
            GlobalCacheService.Instance.OnlineOrderPrintConfig = new OnlineOrderPrintConfig { FoodShopPrintName = "ReceiptPDF" };
            const string spool = "/var/spool/cups-pdf/receipt";
            string[] before = Directory.GetFiles(spool, "*.pdf");

            // Reading Handle forces the window to be created before Poll is called.
            using (var module = new PrintAssistantFrm(null))
            {
                Assert.NotEqual(IntPtr.Zero, module.Handle);
                module.Poll();
                WaitFor(() => Directory.GetFiles(spool, "*.pdf").Except(before).Any());
            }
            Assert.Equal(1, _service.GetOrderList(new List<string> { orderId }).Count);
            // An order that has already been printed is no longer returned by SyncPrintNewOrder.
            Assert.DoesNotContain(orderId, _service.SyncPrintNewOrder("0", "", ""));
        }

        [Fact]
        public void SyncFetchesTodaysOrdersButNotYesterdays()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "data.db3"));   // 本地还没有今天的订单
            LocalRecordTests.CreateLocalStore();
            string yesterdays = CustomerOrders(DateTime.Now.AddDays(-1)), todays = CustomerOrders();
            GlobalCacheService.Instance.OnlineOrderPrintConfig = new OnlineOrderPrintConfig { FoodShopPrintName = "ReceiptPDF" };

            // Both orders exist on the server, but only today's is pulled into the local table by
            // the sync.
            _service.SyncOrderData();

            Assert.Single(_service.GetOrderList(new List<string> { todays }));
            Assert.Empty(_service.GetOrderList(new List<string> { yesterdays }));
        }

        [Fact]
        public void RetailReceiptTotalsTheQuantitiesOfItsItems()
        {
            GlobalCacheService.Instance.PrintConfig = new PrintConfig();
            GlobalCacheService.Instance.OnlineOrderPrintConfig = new OnlineOrderPrintConfig();
            var order = new OnlineOrderItem { OrderId = "R1", Info = new List<OnlineOrderProduct> { new OnlineOrderProduct { Name = "Tea", Count = 2, Price = 3m }, new OnlineOrderProduct { Name = "Cake", Count = 3, Price = 5m } } };
            // CreatePrintRetailSource is private, so it is invoked by reflection with the Shop
            // print type and false as its last argument. The quantity line adds the item counts: 2
            // + 3 = 5.
            var receipt = (List<ContentProperty>)typeof(OnlineOrderService).GetMethod("CreatePrintRetailSource", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_service, new object[] { order, PrintTypeEnum.Shop, GlobalCacheService.Instance.OnlineOrderPrintConfig, false });
            Assert.Contains(receipt, c => (string)c.Content == "合计数量：5");
        }

        [Fact]
        public void RefundRequestIsAgreedInTheDetailFormNotifyFrmOpensAndThenClosed()
        {
            string orderId = CustomerOrders();
            using (var client = new WebClient())
                client.UploadString(_server.BaseUrl + "/admin/orderrefund?orderid=" + orderId + "&refundmoney=36.00&refundreason=cold", "");
            // The refund request for this food order is listed with DiningType 1.
            Assert.Equal(1, _service.GetOrderRefund().Data.Single(r => r.OrderID == orderId).DiningType);

            // 如退款提醒 NotifyFrm 的“去处理”：按名字建堂食详情窗体，关掉透明层，同意退款，关闭后关闭退款申请
            var type = typeof(PrintAssistantFrm).Assembly.GetType("MelreRo.FenneVex.Plugin.OnlineOrder.OnlineOrderDetailFrm");
            // The form type is looked up by its full name and built with Activator. Its arguments
            // are null, the service, null, the food order type and the order id.
            using (var detail = (Form)Activator.CreateInstance(type, null, _service, null, OnlineOrderTypeEnum.Food, orderId))
            {
                // The field is set before Show so the form does not open its overlay layer.
                type.InvokeMember("_isSetOpaqueLayerFrmShow", BindingFlags.SetField, null, detail, new object[] { false });
                detail.Show();
                // The button is searched for one level below the form's direct controls.
                var agree = detail.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == "同意退款");
                agree.PerformClick();
            }
            Assert.Equal(ResultCode.Success, _service.ClosOrderRefund(GlobalCacheService.Instance.CurrentRefundOrderID).Result);

            // After the refund, the server reports the handle status as 1 and the order's
            // rfdstatus as "1", and the request drops out of the refund list.
            Assert.Equal(1, _service.GetRefundlog(orderId).Data.handle.status);
            Assert.Equal("1", _service.GetOrderDetail(OnlineOrderTypeEnum.Food, orderId).Data.rfdstatus);
            Assert.DoesNotContain(_service.GetOrderRefund().Data, r => r.OrderID == orderId);
        }
    }
}
