/*
 * Drives the MobilePay keypads, goods list, scan, QR and deposit panels, reaching private handlers
 * and designer fields through reflection and pumping the WinForms message loop by hand so that
 * Invoke, BeginInvoke and timer callbacks run on the test thread. The payment tests first sign in
 * against the fixture's pay server and build the local store. They then scan a code or show a QR,
 * while a background task finds the matching unpaid order on the server's admin endpoint and pays
 * it. Each test then checks the server's answer and the local order record. Every test reads and
 * overwrites fields of the shared GlobalCacheService.Instance singleton, and xUnit runs the tests
 * of one collection one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Module.MobilePay;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// MobilePay 的付款窗口：金额键盘的规则，付款码按前缀走各钱包，条码付款对着支付服务器替身直到本地流水；押金收款到结算
    /// </summary>
    [Collection("PayServer")]
    public class MobilePayTests
    {
        /// <summary>
        /// One PayServerFixture instance is shared by every test in the "PayServer" collection, so
        /// orders created by earlier tests stay on the server.
        /// </summary>
        private readonly PayServerFixture _server;

        public MobilePayTests(PayServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Finds a non-public instance method by name and invokes it; an unknown name makes
        /// GetMethod return null so Invoke throws, and an exception inside the method arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Only fields declared on the runtime type itself are found, because private fields of
        /// base classes are not returned by this lookup.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Polls for up to 20 seconds, calling DoEvents between checks so UI callbacks queued by
        /// worker threads can complete; the final assert evaluates the condition once more, so
        /// success on the last check still passes.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 20000)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public void AmountKeypadTakesDigitsOneDotTwoDecimalsNineIntegerDigitsAndDoubleZero()
        {
            // Keys are Windows virtual-key codes: 96–105 are the number pad digits, 48–57 the main
            // row, 110 and 190 the two dot keys, 27 Escape.
            using (var frm = new KeyboardForPayFrm(IntPtr.Zero, "", false))
            {
                // Each call continues from the label's current text, so the assertions below form
                // one running sequence; an empty array only reads the label.
                Func<int[], string> press = keys =>
                {
                    foreach (int key in keys)
                        Call(frm, "KeyboardActionImplementation", key, 1);
                    return Field<Label>(frm, "lblMoney").Text;
                };
                // Raising the protected OnClick runs the label's Click handlers as a mouse click
                // would.
                Action click00 = () => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Label>(frm, "lblK00"), new object[] { EventArgs.Empty });

                Assert.Equal("1", press(new[] { 97 }));                           // 小键盘 1 替换 0
                // From "1", main-row 2 gives "12", the pad dot gives "12.", and the second dot key
                // is ignored.
                Assert.Equal("12.", press(new[] { 50, 110, 190 }));               // 主键盘 2，小数点只记一次
                // Pad 3 and 4 fill the two decimals and pad 5 is dropped.
                Assert.Equal("12.34", press(new[] { 99, 100, 101 }));             // 小数最多两位
                Assert.Equal("0", press(new[] { 27 }));                           // Esc 清零
                click00();
                Assert.Equal("0", press(new int[0]));                             // 0 上再按 00 还是 0
                // Pad 5 replaces the "0" left by Esc, and "00" then makes "500".
                press(new[] { 101 });
                click00();
                Assert.Equal("500", press(new int[0]));
                // 500 plus six more digits is exactly nine integer digits, so all six are taken.
                Assert.Equal("500123456", press(new[] { 97, 98, 99, 100, 101, 102 })); // 整数最多九位
                Assert.Equal("500123456.7", press(new[] { 110, 103 }));

                // ComputeAmount is called directly with an empty third argument; Backspace removes
                // the last character and Enter drops a trailing dot or a zero fraction.
                Func<string, ComputeSignEnum, string> compute = (amount, sign) => (string)Call(frm, "ComputeAmount", amount, sign, "");
                Assert.Equal("12.", compute("12.3", ComputeSignEnum.Backspace));
                Assert.Equal("", compute("", ComputeSignEnum.Backspace));
                Assert.Equal("12", compute("12.", ComputeSignEnum.Enter));
                Assert.Equal("0", compute("0.00", ComputeSignEnum.Enter));
            }
        }

        [Fact]
        public void AddGoodsWindowClosedByItsCloseButtonShowsNoSuccessAlert()
        {
            // The shared handle dictionary is created only when null, so one left by another test
            // is kept.
            GlobalCacheService.Instance.WindFrmIntPtrs = GlobalCacheService.Instance.WindFrmIntPtrs ?? new Dictionary<string, IntPtr>();
            int alerts = 0;
            var look = new System.Windows.Forms.Timer { Interval = 10 };
            // A Forms timer ticks only while a message loop runs, such as a modal dialog shown
            // during the click, so an alert shown that way is counted.
            look.Tick += (sender, e) => alerts += System.Windows.Forms.Application.OpenForms.OfType<LFAlertFrm>().Count();
            var frm = new AddGoodItem(IntPtr.Zero);
            frm.Show();
            look.Start();
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<PictureBox>(frm, "pbClose"), new object[] { EventArgs.Empty });
            look.Stop();
            Assert.True(frm.IsDisposed);
            Assert.Equal(0, alerts);                                              // “添加单品成功！”只在添加后出现
        }

        [Fact]
        public void MemberAmountKeypadIgnoresTheArrowKeys()
        {
            using (var frm = new MemberKeyboardForPayFrm(IntPtr.Zero, "", false))
            {
                // Each key is sent with both 0 and 1 as the second argument, so the arrows must be
                // ignored whichever value the handler acts on.
                foreach (int key in new[] { 97, 38, 40 })                        // 1、上、下
                {
                    Call(frm, "KeyboardActionImplementation", key, 0);
                    Call(frm, "KeyboardActionImplementation", key, 1);
                }
                Assert.Equal("1", Field<Label>(frm, "lblMoney").Text);
            }
        }

        [Fact]
        public void UpOnAScrolledGoodsListStopsAtTheTopRow()
        {
            SignInWithLocalStore();
            GlobalCacheService.Instance.goodsListObj = new List<GoodsItem> { new GoodsItem { goods_id = "6901", goods_name = "可乐", goods_tag = "1", price = "3.00" } };
            using (var host = new Form())
            {
                var goods = new uc_Goods();
                host.Controls.Add(goods);
                host.Show();
                // Per the test's own note, six additions of the same item leave the list scrolled
                // to its last row; six Up calls must then stop at scroll value 0, not past it.
                for (int i = 0; i < 6; i++)
                    goods.AddGoodItem("6901");                                    // 滚到了最后一行
                for (int i = 0; i < 6; i++)
                    goods.Up();
                Assert.Equal(0, Field<FlowLayoutPanel>(goods, "flpnlList").VerticalScroll.Value);
            }
        }

        /// <summary>像程序一样：配置指向替身，取店铺信息，登录；本地库像程序启动时那样建好；不打印、不等待</summary>
        private void SignInWithLocalStore()
        {
            _server.SignIn();
            // A zero completion wait and the printer name meaning "print off" keep payments from
            // pausing or printing.
            GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond = 0;
            GlobalCacheService.Instance.PrintConfig = new PrintConfig { PrintName = "关闭打印功能" };
            // All four channels are switched on here; individual tests overwrite this list to
            // refuse some of them.
            GlobalCacheService.Instance.CommercialPayList = JObject.Parse("{\"alipay\":\"1\",\"wxpay\":\"1\",\"pay.best\":\"1\",\"ccb_dgpay\":\"1\"}");

            LocalRecordTests.CreateLocalStore();
        }

        /// <summary>替身上顾客用这个付款码付款；返回订单</summary>
        private JObject CustomerPaysWithCode(string code)
        {
            using (var client = new WebClient())
            {
                var watch = Stopwatch.StartNew();
                JObject order = null;
                // Scanning creates the order on the server asynchronously, so the order list is
                // polled every 100 ms for the unpaid order whose dynamic_id is this code.
                while (order == null && watch.ElapsedMilliseconds < 20000)
                {
                    System.Threading.Thread.Sleep(100);
                    order = JObject.Parse(client.UploadString(_server.BaseUrl + "/admin/orders", "")).Value<JArray>("orders").Cast<JObject>()
                        .FirstOrDefault(o => (string)o["dynamic_id"] == code && (string)o["paystatus"] == "0");
                }
                Assert.NotNull(order);
                // UploadString posts an empty body; the server's reply to the pay call, including
                // m_paytype and orderid, is returned.
                return JObject.Parse(client.UploadString(_server.BaseUrl + "/admin/pay?orderid=" + order["orderid"] + "&buyer=buyer@demo", ""));
            }
        }

        /// <summary>扫码界面收到付款码回车（uc_ScanCode.ScanCode）</summary>
        private static uc_ScanCode ScanCodePanel(Form host, Func<int> resultEnter)
        {
            var scan = new uc_ScanCode();
            host.Controls.Add(scan);
            host.Show();
            // The result callback is how the tests learn that the panel finished; Active sets the
            // amount that later assertions expect in the local record.
            scan.Init(new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService()),
                () => resultEnter(), null);
            scan.Active("6.60");
            return scan;
        }

        private static void Scan(uc_ScanCode scan, string code)
        {
            var box = Field<TextBox>(scan, "txtBarCode");
            box.Text = code;
            // The private ScanCode handler is called with Enter, as the scanner's trailing Enter
            // would trigger it.
            Call(scan, "ScanCode", box, new KeyEventArgs(Keys.Enter));
        }

        [Theory]
        [InlineData("25", "alipay")]
        [InlineData("13", "wxpay")]
        [InlineData("31", "bdpay")]
        [InlineData("51", "bestpay")]
        [InlineData("62", "unpay")]
        [InlineData("6240105", "dgpay")]
        public void PayCodeGoesToTheWalletOfItsPrefixIsPaidAndRecordedLocally(string prefix, string wallet)
        {
            SignInWithLocalStore();
            // Appending the current ticks makes each code unique, so the server search by
            // dynamic_id cannot pick an order from an earlier run.
            string code = prefix + DateTime.Now.Ticks;
            using (var host = new Form())
            {
                int entered = 0;
                var scan = ScanCodePanel(host, () => ++entered);
                JObject paid = null;
                // The payer starts before the scan so it is already polling when the order
                // appears.
                Task.Run(() => paid = CustomerPaysWithCode(code));
                Scan(scan, code);
                // Both the panel's callback and the server's pay response must arrive before the
                // assertions.
                WaitFor(() => entered > 0 && paid != null);

                Assert.Equal(wallet, (string)paid["m_paytype"]);
                OrderItem result = scan.GetResult();
                Assert.Equal((string)paid["orderid"], result.OrderId);
                Assert.Equal(1, result.PayStatus);
                var cashWater = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
                OrderItem local = cashWater.GetOrderItemByOrderId(result.OrderId);
                Assert.NotNull(local);
                // The local record must carry the 6.60 passed to Active and the wallet chosen by
                // prefix.
                Assert.Equal(6.60f, local.PayMoney);
                Assert.Equal(wallet, local.Payment);
                Assert.Equal(1, local.PayStatus);
            }
        }

        [Fact]
        public void ReprintOfALastBarcodeSalePrintsItAsABarcodePayment()
        {
            SignInWithLocalStore();
            // Prefix 13 goes to wxpay, so the reprint must name the WeChat barcode payment.
            string code = "13" + DateTime.Now.Ticks;
            using (var host = new Form())
            using (var main = new MelreRo.FenneVex.App.MainFrm())
            {
                int entered = 0;
                var scan = ScanCodePanel(host, () => ++entered);
                Task.Run(() => CustomerPaysWithCode(code));
                Scan(scan, code);
                WaitFor(() => entered > 0);
                GlobalCacheService.Instance.ProgramConfig.PaperWidth = "80";
                GlobalCacheService.Instance.PrintConfig = new PrintConfig { PrintName = PrintTests.Printer + ",驱动", IsShoper = true };
                string[] before = PrintTests.Receipts();

                // The reprint is called directly on a real MainFrm rather than through its hotkey.
                Call(main, "DoPrintLastCash");                                    // 重打上一笔（热键）

                string png = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                // The new PDF receipt is rasterised to a 300 dpi grayscale PNG and read with
                // Chinese OCR; spaces are removed because OCR splits CJK text.
                PrintTests.Run("pdftoppm", string.Format("-r 300 -gray -singlefile -png \"{0}\" \"{1}\"", PrintTests.NewReceipt(before), png));
                string text = PrintTests.Run("tesseract", string.Format("\"{0}.png\" stdout -l chi_sim", png)).Replace(" ", "");
                // With -singlefile pdftoppm appends ".png" to the given path, hence the extension
                // on delete.
                File.Delete(png + ".png");
                Assert.Contains("微信条码支付", text);
            }
        }

        [Fact]
        public void MemberSalePaidByWalletBarcodeIsRecordedAsTheMembersPaymentAtTheServer()
        {
            SignInWithLocalStore();
            GlobalCacheService.Instance.WindFrmIntPtrs = GlobalCacheService.Instance.WindFrmIntPtrs ?? new System.Collections.Generic.Dictionary<string, IntPtr>(); // 如程序启动时的 Init
            var memberService = new MemberService(new MemberRepository(new CommonResultRepository()));
            var member = memberService.GetMemberDetail("100001", 0).Data;
            // The discount for 50 is computed by the server; the expense record asserted below
            // must show it as 47.50.
            var discount = memberService.MemcComputeDiscount(member.Id, 50m).Data;
            var expenses = _server.Server.Store.ByKey(PayServerFixture.Key).Table("memberlog");
            int before = expenses.Count;
            string code = "25" + DateTime.Now.Ticks;
            // 像 Program 一样记下窗体事件里的异常（这里没有程序目录的 Config，单品面板读不到设置）
            System.Threading.ThreadExceptionEventHandler logged = (sender, e) => LogUtil.ErrorLog("ThreadException", e.Exception);
            // Exceptions raised in form event handlers are logged instead of ending the run; the
            // handler is detached afterwards.
            System.Windows.Forms.Application.ThreadException += logged;
            using (var main = new Form())
            {
                main.Show();
                var memberFrm = new MemberPayChannelTypeFrm("50", main.Handle, memberService, discount, member);
                memberFrm.Show();
                // 会员的手机支付打开嵌套的 PayTypeFrm：回车到条码，扫顾客的付款码，顾客在替身上付款
                bool scanned = false;
                var watch = Stopwatch.StartNew();
                var driver = new System.Windows.Forms.Timer { Interval = 100 };
                // The driver only acts while PayMobileChannel runs its own message loop, since
                // that call blocks the test thread until payment ends.
                driver.Tick += (sender, e) =>
                {
                    PayTypeFrm pay = System.Windows.Forms.Application.OpenForms.OfType<PayTypeFrm>().FirstOrDefault();
                    if (pay == null || !pay.Visible)
                        return;
                    // After 30 seconds the nested form is closed so the blocking call returns and
                    // the count assertion fails instead of hanging.
                    if (watch.ElapsedMilliseconds > 30000)
                        pay.Close();
                    else if (!pay.payChannelControl.uc_ScanCode.Visible)
                        pay.SelfAction("13");
                    else if (!scanned)
                    {
                        scanned = true;
                        Scan(pay.payChannelControl.uc_ScanCode, code);
                        Task.Run(() => CustomerPaysWithCode(code));
                    }
                };
                driver.Start();
                Call(memberFrm, "PayMobileChannel");
                driver.Stop();
            }
            System.Windows.Forms.Application.ThreadException -= logged;

            // Exactly one new memberlog row must be added, and it must be an expense for this
            // member.
            JObject expense = (JObject)expenses.Last;
            Assert.Equal(before + 1, expenses.Count);
            Assert.Equal("expense", (string)expense["type"]);
            Assert.Equal(member.Id.ToString(), (string)expense["memberid"]);
            Assert.Equal("47.50", (string)expense["actualexpense"]);
        }

        [Fact]
        public void QrShownOnScreenIsPaidByTheCustomerAndTheLocalRecordTurnsPaid()
        {
            SignInWithLocalStore();
            using (var host = new Form())
            {
                int entered = 0;
                var qr = new uc_QrCode();
                host.Controls.Add(qr);
                host.Show();
                var cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
                qr.Init(cashService, () => ++entered, GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority(), null); // 如 PayTypeFrm
                qr.Active("4.40");
                // Enter creates an order for the default wallet; its result appears before
                // payment, with status 0.
                qr.Enter();                                                       // 默认的钱包，出示二维码
                WaitFor(() => qr.GetResult() != null);
                string orderId = qr.GetResult().OrderId;
                Assert.Equal(0, cashService.GetOrderItemByOrderId(orderId).PayStatus);

                using (var client = new WebClient())
                    client.UploadString(_server.BaseUrl + "/admin/pay?orderid=" + orderId + "&buyer=buyer@demo", "");
                // The panel's callback fires only after the server reports the payment, and the
                // local record then reads status 1.
                WaitFor(() => entered > 0);                                       // 付款成功消息到了本窗口
                Assert.Equal(1, cashService.GetOrderItemByOrderId(orderId).PayStatus);
            }
        }

        [Fact]
        public void QrPanelOffersOnlyTheChannelsTheShopHasEnabled()
        {
            SignInWithLocalStore();
            // With Alipay off, the first enabled wallet, wxpay, is preselected.
            GlobalCacheService.Instance.ShopConfig.Ali_C = 0;                     // 店铺未开通支付宝
            using (var host = new Form())
            {
                var qr = new uc_QrCode();
                host.Controls.Add(qr);
                host.Show();
                var cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
                qr.Init(cashService, () => 0, GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority(), null);
                qr.Active("2.20");
                qr.Enter();                                                       // 默认选中的是第一个开通的钱包
                WaitFor(() => qr.GetResult() != null);
                Assert.Equal("wxpay", qr.GetResult().Payment);
            }
        }

        [Fact]
        public void DepositTakenByPayCodeOnTheDepositScreensIsPaidRecordedAndCompletedWithTheFinalAmount()
        {
            SignInWithLocalStore();
            string code = "13" + DateTime.Now.Ticks;
            using (var host = new Form())
            {
                var cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
                var deposit = new PrePayChannelControl();
                host.Controls.Add(deposit);
                host.Show();
                int closed = 0;
                // The deposit control closes through the "resultAction" entry in the action
                // dictionary, counted here.
                deposit.Init(cashService, new Dictionary<string, Action> { { "resultAction", () => ++closed } }, IntPtr.Zero, IntPtr.Zero, GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority());
                deposit.Active("100.00");
                // Down moves from the note field to the pay-code option and Enter opens the scan
                // panel.
                deposit.Down();                                                   // 备注 → 付款码
                deposit.Enter();                                                  // 扫码界面
                JObject paid = null;
                Task.Run(() => paid = CustomerPaysWithCode(code));
                deposit.changeBarString(code);                                    // 扫码枪的付款码，回车
                Call(deposit.uc_ScanCode, "ScanCode", Field<TextBox>(deposit.uc_ScanCode, "txtBarCode"), new KeyEventArgs(Keys.Enter));
                WaitFor(() => closed > 0 && paid != null);

                OrderItem result = deposit.uc_ScanCode.GetResult();
                Assert.Equal((string)paid["orderid"], result.OrderId);
                // Before finishing, is_pre is "0" and the full 100 is recorded; finishing with 80
                // must answer status "10000" and set is_pre "1" with 80 as the final amount.
                Assert.Equal("0", result.is_pre);                                 // 押金冻结，未结算
                Assert.Equal(100f, cashService.GetOrderItemByOrderId(result.OrderId).PayMoney);
                Assert.Equal("10000", (string)JObject.Parse(cashService.GetPrePayFinish(result.OrderId, "80"))["status"]);
                OrderStatus finished = cashService.GetPreOrderDepositStatus(result.OrderId).Data;
                Assert.Equal("1", finished.is_pre);
                Assert.Equal(80f, finished.Pri_PayMoney);
            }
        }

        [Fact]
        public void DgPayCodeWithNoDgPayEntryInTheMerchantsChannelsIsRefusedAtTheCounter()
        {
            SignInWithLocalStore();
            // ccb_dgpay is absent from the list, which is enough to refuse the dgpay prefix.
            GlobalCacheService.Instance.CommercialPayList = JObject.Parse("{\"alipay\":\"1\",\"wxpay\":\"1\"}");
            using (var host = new Form())
            {
                var scan = ScanCodePanel(host, () => 1);
                Scan(scan, "6240105" + DateTime.Now.Ticks);
                // The refusal happens within the Enter handler, so no waiting is needed: the box
                // stays editable and shows the message at once.
                Assert.False(Field<TextBox>(scan, "txtBarCode").ReadOnly);
                Assert.Equal("商家未开通龙支付通道", Field<Label>(scan, "lblPayTypeResultDescription").Text);
            }
        }

        [Theory]
        [InlineData("99", "无效条码,请重新扫描/输入")]
        [InlineData("51", "商家未开通翼支付通道")]
        public void UnknownPrefixOrAClosedChannelIsRefusedAtTheCounter(string prefix, string message)
        {
            SignInWithLocalStore();
            // pay.best is present but "0", so a bestpay code is refused just like an unknown
            // prefix.
            GlobalCacheService.Instance.CommercialPayList = JObject.Parse("{\"pay.best\":\"0\",\"ccb_dgpay\":\"1\"}");
            string code = prefix + DateTime.Now.Ticks;
            using (var host = new Form())
            {
                var scan = ScanCodePanel(host, () => 1);
                Scan(scan, code);
                var box = Field<TextBox>(scan, "txtBarCode");
                // A refused code clears the box and unlocks it; the message is then checked and no
                // order result may exist.
                WaitFor(() => !box.ReadOnly && box.Text == "");
                Assert.Equal(message, Field<Label>(scan, "lblPayTypeResultDescription").Text);
                Assert.Null(scan.GetResult());
            }
        }
    }
}
