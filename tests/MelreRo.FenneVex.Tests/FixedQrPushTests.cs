/*
 * Runs the fixed-QR-code payment end to end. A mosquitto broker is started on a free loopback port
 * for each test, and the server's mqtt settings are pointed at it. FixedQRcodePaymentService then
 * reads those settings and subscribes through AliCloudMQTT. A payment created through the server's
 * admin endpoint must arrive as a FixcodeOrderInfor and then print a new PDF receipt.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Model.MQTT;
using MelreRo.FenneVex.MQTT;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// 固码支付推送：替身服务器上的固码付款经 mosquitto 到达 FixedQRcodePaymentService 的处理
    /// </summary>
    [Collection("PayServer")]
    public class FixedQrPushTests : IDisposable
    {
        private readonly PayServerFixture _server;
        /// <summary>
        /// Per-test folder for the broker config, removed in Dispose.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Process _broker;

        /// <summary>在空闲端口上起一个 mosquitto，并让替身的 mqtt 配置指向它</summary>
        public FixedQrPushTests(PayServerFixture server)
        {
            _server = server;
            // Binding to port 0 asks the OS for a free port. The listener is stopped at once so
            // mosquitto can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Directory.CreateDirectory(_dir);
            string conf = Path.Combine(_dir, "mosquitto.conf");
            // The broker listens on loopback only, accepts clients without credentials and writes
            // no log.
            File.WriteAllText(conf, "listener " + port + " 127.0.0.1\nallow_anonymous true\nlog_dest none\n");
            _broker = Process.Start(new ProcessStartInfo("/usr/sbin/mosquitto", "-c " + conf) { UseShellExecute = false });
            // The store is locked while the port is written, because the client later reads that
            // value back as its MQTT settings.
            lock (_server.Server.Store)
            {
                _server.Server.Store.Data["mqtt"]["port"] = port.ToString();
            }
            // Retries a connection every 100 ms until the broker accepts one. After 100 failures,
            // or once the broker has exited, the exception filter no longer matches and the
            // SocketException fails the test.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        break;
                }
                catch (SocketException) when (i < 100 && !_broker.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // The broker is killed only if it is still running. Dispose then waits up to 10 s for
            // it to exit before deleting its folder.
            if (!_broker.HasExited)
                _broker.Kill();
            _broker.WaitForExit(10000);
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void FixedQrPaymentOnTheServerReachesTheReceiptThroughTheBroker()
        {
            GlobalCacheService.Instance.ProgramConfig = new ProgramConfig
            {
                Key = PayServerFixture.Key, SecretKey = PayServerFixture.SecretKey, ServerUrl = _server.BaseUrl, NewServerUrl = _server.BaseUrl,
                TimeOut = "20", PaperWidth = "80",
            };
            GlobalCacheService.Instance.ShopConfig = new ShopConfig { DeviceName = "till-1" };
            GlobalCacheService.Instance.Session = new UserEntity { LoginName = "admin" };
            GlobalCacheService.Instance.PrintConfig = new PrintConfig { PrintName = "ReceiptPDF", FixedQRcode_IsShoper = true };
            var service = new FixedQRcodePaymentService();

            // 如 MainFrm.InitMQTT：按服务端下发（DES 解密后）的配置连接并订阅，fixcode 消息转成订单
            MQTTConfigInfor config = service.GetMQTTConfig();
            Assert.Equal("lfiwin/p2p/" + PayServerFixture.Key, config.Topic);
            var pushed = new TaskCompletionSource<FixcodeOrderInfor>();
            var fixcode = new AliCloudMQTT(config);
            // TrySetResult keeps the first pushed order and ignores any later ones.
            fixcode.FixedQRcoderPaymentEvent += item => pushed.TrySetResult(item);
            JObject made;
            try
            {
                using (var client = new WebClient())
                {
                    made = JObject.Parse(client.UploadString(_server.BaseUrl + "/admin/fixedqr?money=12.50&m_paytype=wxpay&buyer=buyer-01&key=" + PayServerFixture.Key, ""));
                }
                // Waits up to 20 s for the push. The finally block closes the MQTT connection
                // whether or not the push arrived.
                Assert.True(pushed.Task.Wait(TimeSpan.FromSeconds(20)), "no push message");
            }
            finally
            {
                fixcode.CloseConnect();
            }

            FixcodeOrderInfor order = pushed.Task.Result;
            Assert.Equal((string)made["orderid"], order.orderid);
            Assert.Equal("12.50", order.paymoney);
            Assert.Equal("wxpay", order.m_paytype);
            Assert.Equal(1, order.fix_qrcode);
            const string spool = "/var/spool/cups-pdf/receipt";
            string[] before = Directory.GetFiles(spool, "*.pdf");
            Assert.Equal(ResultCode.Success, service.PrintFixedQRcodVoucher(order).Result);
            // Polls every 500 ms for up to 120 rounds (60 s) for a PDF in the spool that was not
            // there before printing.
            for (int i = 0; i < 120 && !Directory.GetFiles(spool, "*.pdf").Except(before).Any(); i++)
                Thread.Sleep(500);
            Assert.NotEmpty(Directory.GetFiles(spool, "*.pdf").Except(before));
        }
    }
}
