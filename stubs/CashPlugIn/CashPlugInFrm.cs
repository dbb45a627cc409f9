// Stand-in for the maker's cash module (see CashPlugIn.cs): its screen, with the members the
// program calls on the form registered as "CashPlugInFrm", and the order list, order-list slip,
// refund log and settlement reprint it offers through CashService.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Module.MobilePay;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin.Cash
{
    /// <summary>
    /// 收款界面：金额框和收款按钮启动付款控件（MobilePay 的 PayChannelControl）；本班汇总、退款、交班结算；
    /// 订单流水（同步、筛选、打印、退款记录）和结算记录补打
    /// </summary>
    public class CashPlugInFrm : BaseForm
    {
        /// <summary>
        /// 付款控件：主程序把扫码枪的付款码交给它（changeBarString），添加商品窗口用它的 uc_SkuPayType、enterSupp
        /// </summary>
        public PayChannelControl payChannelControl;

        private readonly IAppContext _appContext;
        private readonly CashService _cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
        private readonly TextBox txtMoney = new TextBox();
        private readonly Button btnSure = new Button { Text = "收款" };
        private readonly Label lblSummary = new Label();
        private readonly Label lblGoodsKey = new Label();
        private readonly DateTimePicker dtpDay = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" };
        private readonly ComboBox cboPayment = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtOrderId = new TextBox();
        private readonly ListView lvOrders = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private readonly Label lblOrders = new Label();
        private readonly ComboBox cboSettlements = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private List<SettlementItem> _settlements = new List<SettlementItem>();

        /// <summary>
        /// 收款记下的支付方式代码；支付方式的选项是 GetPayTypeName 给它们的名称
        /// </summary>
        private static readonly string[] PayCodes = { "alipay", "wxpay", "cash", "unpay", "unipay", "best", "bdpay", "dgpay" };

        /// <summary>
        /// 状态筛选的名称和 GetOrderList 的状态码（4 已支付未退款、1 有退款、0 未支付、3 已撤销）
        /// </summary>
        private static readonly string[] StatusNames = { "全部状态", "已支付", "已退款", "未支付", "已撤销" };
        private static readonly int[] StatusCodes = { -1, 4, 1, 0, 3 };

        public CashPlugInFrm(IAppContext appContext)
        {
            _appContext = appContext;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            BackColor = Color.FromArgb(248, 248, 248);
            KeyPreview = true;
            var btnRefund = new Button { Text = "退款" };
            var btnSettlement = new Button { Text = "交班结算" };
            lblSummary.SetBounds(20, 15, 640, 24);
            txtMoney.SetBounds(20, 50, 160, 24);
            btnSure.SetBounds(190, 48, 100, 28);
            btnRefund.SetBounds(300, 48, 100, 28);
            btnSettlement.SetBounds(410, 48, 100, 28);
            lblGoodsKey.SetBounds(520, 53, 200, 24);
            payChannelControl = new PayChannelControl { Location = new Point(20, 90) };
            Controls.AddRange(new Control[] { lblSummary, txtMoney, btnSure, btnRefund, btnSettlement, lblGoodsKey, payChannelControl });

            // 订单流水：所选日期的本地流水，按支付方式、状态、订单号筛选；结算记录补打
            var btnQuery = new Button { Text = "查询" };
            var btnSync = new Button { Text = "同步订单" };
            var btnPrintList = new Button { Text = "打印流水" };
            var btnRefundLog = new Button { Text = "退款记录" };
            var btnRePrint = new Button { Text = "补打结算单" };
            cboPayment.Items.Add("全部支付方式");
            cboPayment.Items.AddRange(PayCodes.Select(PayName).Distinct().ToArray<object>());
            cboPayment.SelectedIndex = 0;
            cboStatus.Items.AddRange(StatusNames);
            cboStatus.SelectedIndex = 0;
            lvOrders.Columns.Add("订单号", 150);
            lvOrders.Columns.Add("时间", 130);
            lvOrders.Columns.Add("支付方式", 70);
            lvOrders.Columns.Add("金额", 60);
            lvOrders.Columns.Add("状态", 110);
            dtpDay.SetBounds(330, 90, 110, 24);
            cboPayment.SetBounds(445, 90, 100, 24);
            cboStatus.SetBounds(550, 90, 80, 24);
            txtOrderId.SetBounds(635, 90, 140, 24);
            btnQuery.SetBounds(780, 88, 80, 28);
            lvOrders.SetBounds(330, 125, 530, 290);
            lblOrders.SetBounds(330, 420, 530, 24);
            btnSync.SetBounds(330, 448, 100, 28);
            btnPrintList.SetBounds(440, 448, 100, 28);
            btnRefundLog.SetBounds(550, 448, 100, 28);
            cboSettlements.SetBounds(330, 492, 420, 24);
            btnRePrint.SetBounds(760, 490, 100, 28);
            Controls.AddRange(new Control[] { dtpDay, cboPayment, cboStatus, txtOrderId, btnQuery, lvOrders, lblOrders, btnSync, btnPrintList, btnRefundLog, cboSettlements, btnRePrint });
            btnQuery.Click += (sender, e) => QueryOrders();
            btnSync.Click += (sender, e) => SyncOrders();
            btnPrintList.Click += (sender, e) => PrintOrderList();
            btnRefundLog.Click += (sender, e) => ShowRefundLog();
            btnRePrint.Click += (sender, e) => RePrintSettlement();

            btnSure.Click += (sender, e) => Pay();
            btnRefund.Click += (sender, e) => SelectOderInfor();
            btnSettlement.Click += (sender, e) => AutoSettlement(false, null, "您未有未打印结算单的权限");
            KeyUp += CashPlugInFrm_KeyUp;
            // 停在扫码一步（按键或点选扫码）时告诉主窗体，扫码枪的付款码就送到这里
            payChannelControl.uc_ScanCode.VisibleChanged += (sender, e) => SetScanStep(payChannelControl.uc_ScanCode.Visible ? 1 : 0);
            // 付款结果通过插件表里的 "Cash" 窗体送回（masterHandle 为零）；付款控件收起后回到金额框
            payChannelControl.Init(_cashService, new Dictionary<string, Action> { { "resultAction", () => { enableSureBtn(); dyClean(); reloadSummCtrText(); } } },
                appContext.MainHandle, IntPtr.Zero, GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority());
            changeGoodsKeyText(GlobalCacheService.Instance.ProgramConfig.GoodsKey);
            Load += (sender, e) => { reloadSummCtrText(); QueryOrders(); LoadSettlements(); };
        }

        /// <summary>
        /// 主程序按 "CashPlugInFrm" 找这个窗体
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"] = Handle;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (!RecreatingHandle)
                GlobalCacheService.Instance.WindFrmIntPtrs.Remove("CashPlugInFrm");
            base.OnHandleDestroyed(e);
        }

        private void Pay()
        {
            decimal money;
            if (!decimal.TryParse(txtMoney.Text.Trim(), out money) || money <= 0)
            {
                LFMessageBox.Show("请输入收款金额");
                return;
            }
            btnSure.Enabled = false;
            payChannelControl.Active(money.ToString("0.00", CultureInfo.InvariantCulture));
            payChannelControl.Focus();
        }

        /// <summary>
        /// 按键交给付款控件
        /// </summary>
        private void CashPlugInFrm_KeyUp(object sender, KeyEventArgs e)
        {
            if (!payChannelControl.Enabled)
            {
                if (e.KeyCode == Keys.Enter && txtMoney.Focused)
                    Pay();
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Enter: payChannelControl.Enter(); break;
                case Keys.Up: payChannelControl.Up(); break;
                case Keys.Down: payChannelControl.Down(); break;
                case Keys.Delete: payChannelControl.Delete(); break;
                case Keys.Escape:
                    if (payChannelControl.Esc() == 1)
                    {
                        enableSureBtn();
                        dyClean();
                    }
                    break;
            }
        }

        private void SetScanStep(int step)
        {
            ((dynamic)Control.FromHandle(_appContext.MainHandle)).setSetp(step);
        }

        /// <summary>
        /// 付款成功后让收款按钮可用
        /// </summary>
        public void enableSureBtn()
        {
            btnSure.Enabled = true;
        }

        /// <summary>
        /// 收起本次收款：清空金额，回到金额框
        /// </summary>
        public void dyClean()
        {
            txtMoney.Clear();
            txtMoney.Focus();
            SetScanStep(0);
        }

        /// <summary>
        /// 收银员退出：清掉未完成的收款
        /// </summary>
        public void LogOut()
        {
            enableSureBtn();
            dyClean();
        }

        public void changeGoodsKeyText(string goodsKey)
        {
            lblGoodsKey.Text = "添加商品：" + goodsKey;
        }

        /// <summary>
        /// 添加商品窗口扫到的商品码
        /// </summary>
        public void addGood(string goodsCode)
        {
            payChannelControl.uc_SkuPayType.AddGoodItem(goodsCode);
        }

        /// <summary>
        /// 本结算周期里当前收银员的收款汇总
        /// </summary>
        public void reloadSummCtrText()
        {
            var wallets = Wallets(Summary(GlobalCacheService.Instance.Session.Id));
            lblSummary.Text = string.Format("{0}  本班收款 {1} 笔 {2:0.00} 元，退款 {3:0.00} 元", GlobalCacheService.Instance.Session.TrueName,
                wallets.Values.Sum(w => Num(w.succ_count)), wallets.Values.Sum(w => Num(w.succ_money)), wallets.Values.Sum(w => Num(w.ref_money)));
        }

        /// <summary>
        /// 交班结算：汇总本周期、打印汇总单、记入结算记录，开新的结算周期。换班时结算换班前的收银员（session）
        /// </summary>
        public void AutoSettlement(bool isSwitch, UserEntity session, string noRightMsg)
        {
            UserEntity user = isSwitch && session != null ? session : GlobalCacheService.Instance.Session;
            if (user.Is_Cash == -1)
            {
                LFMessageBox.Show(noRightMsg);
                return;
            }
            NewResponseModel summary = Summary(user.Id);
            var wallets = Wallets(summary);
            if (wallets.Count == 0)
            {
                LFMessageBox.Show("无法获取结算数据，请稍后再试");
                return;
            }
            int start = _cashService.GetSettlementTime(), end = UnixTimeUtil.GetUnixTime(DateTime.Now);
            // 还没有结算记录时从当天零点算起，结算单和结算记录记同一个开始时间
            if (start <= 0)
                start = UnixTimeUtil.GetUnixTime(DateTime.Today);
            var item = new SettlementItem { GuidValue = GlobalCacheService.Instance.GuidValue, StartTime = start, EndTime = end, mid = user.Id };
            foreach (var wallet in wallets)
            {
                string prefix = wallet.Key == "best" ? "Bestpay" : char.ToUpper(wallet.Key[0]) + wallet.Key.Substring(1);
                var w = wallet.Value;
                var values = new Dictionary<string, string> { { "_paid_num", w.succ_count }, { "_paid_money", w.succ_money }, { "_refunded_num", w.ref_count }, { "_refunded_money", w.ref_money },
                    { "_canceled_num", w.cancel_count }, { "_canceled_money", w.cancel_money }, { "_total_pri_paymoney", w.pri_money }, { "_finish_num", w.finish_count }, { "_finish_money", w.finish_money } };
                foreach (var value in values)
                {
                    var property = typeof(SettlementItem).GetProperty(prefix + value.Key);
                    if (property != null)
                        property.SetValue(item, Convert.ChangeType(Num(value.Value), property.PropertyType));
                }
            }
            item.Total_paid_count = (int)wallets.Values.Sum(w => Num(w.succ_count));
            item.Total_paymoney = (double)wallets.Values.Sum(w => Num(w.succ_money));
            item.Total_pri_paymoney = (double)wallets.Values.Sum(w => Num(w.pri_money));
            item.Total_refund_money = (double)wallets.Values.Sum(w => Num(w.ref_money));
            item.Total_cancel_money = (double)wallets.Values.Sum(w => Num(w.cancel_money));
            var print = _cashService.SummaryPrint(summary, UnixTimeUtil.UnixTimeToDateTime(start), UnixTimeUtil.UnixTimeToDateTime(end));
            item.PrintStatus = print.Result == ResultCode.Success ? 1 : 0;
            _cashService.AddSettlement(item);
            LoadSettlements();

            // 新结算周期：先记在本地，再告诉服务器
            var config = GlobalCacheService.Instance.ProgramConfig;
            GlobalCacheService.Instance.GuidValue = Guid.NewGuid().ToString();
            GlobalCacheService.Instance.UnSettlementInfo.AddGuidValue(GlobalCacheService.Instance.GuidValue);
            var repository = new CommonResultRepository();
            var parameters = repository.GetParameters(config.Key, config.SecretKey);
            parameters.Add("guid", GlobalCacheService.Instance.GuidValue);
            repository.Request(ServerUrlConfig.PostInitSettlementUrl, parameters, true);

            reloadSummCtrText();
            LFMessageBox.Show(string.Format("{0} 交班结算完成：收款 {1} 笔 {2:0.00} 元{3}", user.TrueName, item.Total_paid_count, item.Total_paymoney,
                print.Result == ResultCode.Success ? "" : "\r\n" + print.Message), "交班结算", true, 3000);
        }

        /// <summary>
        /// 退款：按订单号查订单，店员账号和密码确认后退款
        /// </summary>
        public void SelectOderInfor()
        {
            using (var frm = new RefundFrm(_cashService))
            {
                frm.ShowDialog(this);
            }
            reloadSummCtrText();
        }

        /// <summary>
        /// 本地流水里所选日期的订单，按筛选条件。
        /// 流水里一种支付方式有两种写法（同步的订单记名称，收款记代码），选项和列表都显示名称，按名称筛选时查名称和 GetPayTypeName 给它这个名称的每个代码
        /// </summary>
        private void QueryOrders()
        {
            DateTime day = dtpDay.Value.Date;
            string payment = cboPayment.SelectedIndex > 0 ? (string)cboPayment.SelectedItem : "";
            var info = new WaterOrderInfo();
            var orders = new List<OrderItem>();
            foreach (var spelling in payment == "" || txtOrderId.Text.Trim() != "" ? new[] { payment } : PayCodes.Where(c => PayName(c) == payment).Concat(new[] { payment }))
            {
                var part = new WaterOrderInfo();
                orders.AddRange(_cashService.GetOrderList(txtOrderId.Text.Trim(), spelling, StatusCodes[cboStatus.SelectedIndex], UnixTimeUtil.GetUnixTime(day),
                    UnixTimeUtil.GetUnixTime(day.AddDays(1).AddSeconds(-1)), part, new Page { CurrentPage = 1, PageSize = 100 }));
                info.OrderNum += part.OrderNum;
                info.Amount += part.Amount;
            }
            orders = orders.OrderByDescending(o => o.AddTime).ToList();
            lvOrders.Items.Clear();
            foreach (var o in orders)
            {
                string status = o.PayStatus == 1 ? "已支付" : o.PayStatus == 2 ? "已撤销" : "未支付";
                if (o.RefundMoney > 0)
                    status += string.Format("，已退 {0:0.00}", o.RefundMoney);
                lvOrders.Items.Add(new ListViewItem(new[] { o.OrderId, UnixTimeUtil.UnixTimeToDateTime(o.AddTime ?? 0), PayName(o.Payment), string.Format("{0:0.00}", o.PayMoney), status }) { Tag = o });
            }
            lblOrders.Text = string.Format("共 {0} 笔，有效订单 {1} 笔 {2:0.00} 元", orders.Count, info.OrderNum, info.Amount);
        }

        /// <summary>
        /// 支付方式代码的名称（alipay 为 支付宝）；已是名称或不认识的代码原样
        /// </summary>
        private static string PayName(string payment)
        {
            string name = FixedQRcodePaymentService.GetPayTypeName(payment ?? "");
            return name == "" ? payment : name;
        }

        /// <summary>
        /// 把服务器上所选日期的订单（非现金和现金）同步进本地流水
        /// </summary>
        private void SyncOrders()
        {
            string message;
            DateTime day = dtpDay.Value.Date;
            _cashService.SyncData(out message, 0, 0, day.ToString("yyyy-MM-dd 00:00:00"), day.ToString("yyyy-MM-dd 23:59:59"));
            QueryOrders();
            LFMessageBox.Show(message);
        }

        /// <summary>
        /// 打印所选日期已支付订单的流水单
        /// </summary>
        private void PrintOrderList()
        {
            DateTime day = dtpDay.Value.Date;
            var result = _cashService.CashPlugOrderListPrit(day.ToString("yyyy-MM-dd 00:00:00"), day.ToString("yyyy-MM-dd 23:59:59"));
            LFMessageBox.Show(result.Result == ResultCode.Success ? "订单流水已打印" : result.Message);
        }

        /// <summary>
        /// 选中订单的退款记录：退款日志，再查退款单号（现金订单查现金退款，其它按支付方式，同退款小票）
        /// </summary>
        private void ShowRefundLog()
        {
            var order = lvOrders.SelectedItems.Count > 0 ? (OrderItem)lvOrders.SelectedItems[0].Tag : null;
            if (order == null)
            {
                LFMessageBox.Show("请先在列表中选择订单");
                return;
            }
            var log = _cashService.GetOrderRefundLog(order.OrderId);
            if (log.Result != ResultCode.Success)
            {
                LFMessageBox.Show(log.Message);
                return;
            }
            var config = GlobalCacheService.Instance.ProgramConfig;
            var refunds = order.Payment == "cash"
                ? _cashService.GetNewCashQuery_Refund("query.refund", config.Key, order.OrderId, config.SecretKey, "", "")
                : _cashService.GetNewQuery_Refund(_cashService.service_convent(order.Payment, order.Bank_Type), config.Key, order.OrderId, config.SecretKey, "", "");
            var text = new StringBuilder(string.Format("订单 {0} 退款 {1} 笔", order.OrderId, log.Data.Count));
            foreach (var item in log.Data.List ?? new List<OrderRefundItem>())
                text.AppendFormat("\r\n{0}  {1} 元  {2}  {3}", UnixTimeUtil.UnixTimeToDateTime((int)Num(item.Refundtime)), item.Refundmoney, item.Reason, item.Staff);
            if (refunds.Result == ResultCode.Success)
            {
                foreach (dynamic item in (List<object>)refunds.Data)
                    text.AppendFormat("\r\n退款单号 {0}", item.refund_no);
            }
            LFMessageBox.Show(text.ToString(), "退款记录");
        }

        /// <summary>
        /// 当前收银员的结算记录（新的在前）
        /// </summary>
        private void LoadSettlements()
        {
            _settlements = _cashService.GetSettlementItemList(new Page { CurrentPage = 1, PageSize = 20 }) ?? new List<SettlementItem>();
            cboSettlements.Items.Clear();
            foreach (var s in _settlements)
                cboSettlements.Items.Add(string.Format("{0} 结算  收款 {1} 笔 {2:0.00} 元", UnixTimeUtil.UnixTimeToDateTime(s.EndTime), s.Total_paid_count, s.Total_paymoney));
            if (cboSettlements.Items.Count > 0)
                cboSettlements.SelectedIndex = 0;
        }

        /// <summary>
        /// 补打所选的结算单（标为重打）
        /// </summary>
        private void RePrintSettlement()
        {
            var result = _cashService.PrintSettlementVoucher(cboSettlements.SelectedIndex >= 0 ? _settlements[cboSettlements.SelectedIndex] : null, true);
            LFMessageBox.Show(result.Result == ResultCode.Success ? "结算单已补打" : result.Message);
        }

        private NewResponseModel Summary(int mid)
        {
            var config = GlobalCacheService.Instance.ProgramConfig;
            return JsonHelper.Deserialize<NewResponseModel>(_cashService.Get_MerSummery(config.Key, config.SecretKey, "mer.summary", config.Key, "", "", GlobalCacheService.Instance.GuidValue, mid, 1));
        }

        /// <summary>
        /// 汇总里各钱包（alipay、wxpay、cashpay、best…）的数据
        /// </summary>
        private static Dictionary<string, SummaryItem> Wallets(NewResponseModel summary)
        {
            var wallets = new Dictionary<string, SummaryItem>();
            if (summary == null || summary.Status != "10000")
                return wallets;
            foreach (var property in typeof(NewResponseModel).GetProperties().Where(p => p.PropertyType == typeof(object) && p.Name != "lists"))
            {
                var item = JsonHelper.Deserialize<SummaryItem>(property.GetValue(summary));
                if (item != null)
                    wallets[property.Name] = item;
            }
            return wallets;
        }

        internal static decimal Num(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
