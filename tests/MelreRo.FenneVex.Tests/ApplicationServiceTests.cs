using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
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
    /// 003 的服务按程序的接法（PayTypeFrm、LoginFrm、MemberPayTypeFrm …）对着支付服务器替身工作
    /// </summary>
    [Collection("PayServer")]
    public class ApplicationServiceTests
    {
        private const int WM_PAYTIMEOUT = 1124, WM_PAYSUCCESS = 1126;

        private readonly PayServerFixture _server;

        public ApplicationServiceTests(PayServerFixture server)
        {
            _server = server;
            SignIn(PayServerFixture.SecretKey);
        }

        /// <summary>程序配置指向替身，像 WelcomFrm 一样取店铺信息，再像 LoginFrm 一样经 UserService 登录（它设置 Session）</summary>
        private void SignIn(string secretKey)
        {
            GlobalCacheService.Instance.ProgramConfig = new ProgramConfig
            {
                Key = PayServerFixture.Key, SecretKey = secretKey, LfKey = PayServerFixture.LfKey, LfSecretKey = PayServerFixture.LfSecretKey,
                ServerUrl = _server.BaseUrl, NewServerUrl = _server.BaseUrl, TimeOut = "20",
            };
            if (secretKey != PayServerFixture.SecretKey)
                return;
            var cm = new CommonResultRepository();
            GlobalCacheService.Instance.ShopConfig = JsonHelper.Deserialize<ShopConfig>(cm.Request(ServerUrlConfig.GetShopInfoUrl, cm.GetParameters(PayServerFixture.Key, secretKey), true).Data);
            Assert.Equal(ResultCode.Success, new UserService(new UserRepository(cm)).StaffLogin3("admin", "123456").Result);
        }

        private static CashService NewCashService()
        {
            return new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
        }

        private static Dictionary<string, string> QrParams(string money)
        {
            return new Dictionary<string, string> { ["paymethod"] = "wxpay.comm.qrcode", ["pttype"] = PayTypeEnum.WeiXinPay.ToString(), ["total_fee"] = money };
        }

        /// <summary>顾客付款：替身的管理请求把订单记为已付</summary>
        private void CustomerPays(string orderId)
        {
            using (var client = new WebClient())
                Assert.DoesNotContain("error", client.UploadString(_server.BaseUrl + "/admin/pay?orderid=" + orderId + "&buyer=buyer@demo", ""));
        }

        /// <summary>顾客出示付款码的条码支付，并付款</summary>
        private string PaidBarcodeOrder(CashService cashService, string money)
        {
            var pay = JObject.Parse(cashService.NewPayOrder("pay.order", PayServerFixture.Key, money, "280000000000000001"));
            CustomerPays((string)pay["orderid"]);
            return (string)pay["orderid"];
        }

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

        private class WaitingForm : Form
        {
            public readonly List<int> Messages = new List<int>();

            protected override void WndProc(ref Message m)
            {
                if (m.Msg >= WM_PAYTIMEOUT && m.Msg <= WM_PAYSUCCESS)
                    Messages.Add(m.Msg);
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void QrOrderIsPolledUntilPaidAndTheWaitingWindowGetsPaySuccess()
        {
            using (var form = new WaitingForm())
            {
                form.Show();
                OrderItem created = null;
                var result = NewCashService().CrateOrderItem(QrParams("8.80"), (order, qrImage, qrCode) => created = order, form.Handle);
                Assert.NotNull(result["qrimage"]);
                WaitFor(() => created != null);
                Assert.Equal("00", created.RespCode);

                CustomerPays(created.OrderId);
                WaitFor(() => form.Messages.Count > 0);
                Assert.Equal(new[] { WM_PAYSUCCESS }, form.Messages);
                var status = (OrderStatus)GlobalCacheService.Instance.TemporaryObject;
                Assert.Equal(created.OrderId, status.OrderId);
                Assert.Equal(8.80f, status.PayMoney);
            }
        }
    }
}
