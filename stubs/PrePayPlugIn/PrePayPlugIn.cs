// Stand-in for the maker's deposit business module "押金收款" (PlugIn.PrePay.dll, namespace
// MelreRo.FenneVex.Plugin.PrePay), outside code that is not in this repository: the main window
// loads it from PlugIns\PrePay\ through IPlugIn, hands the scanner's code to the deposit pay control
// of the form registered as "PrePayPlugInFrm" and calls its two deposit hotkey members. Each job
// runs through the deposit screens of MobilePay (PrePayChannelControl) and CashService's deposit jobs.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Module.MobilePay;
using MelreRo.FenneVex.PluginApi;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin.PrePay
{
    /// <summary>
    /// 押金收款插件入口
    /// </summary>
    public class PrePayPlugIn : StandInPlugIn<PrePayPlugInFrm>
    {
    }

    /// <summary>
    /// 押金收款：金额和收款按钮启动押金付款控件（付款码或二维码，带备注）；押金完成、撤销、查询；
    /// 押金汇总、记账；押金流水同步和打印
    /// </summary>
    public class PrePayPlugInFrm : StandInModuleFrm
    {
        /// <summary>
        /// 押金付款控件：主程序把扫码枪的付款码交给它（changeBarString）
        /// </summary>
        public PrePayChannelControl payChannelControl;

        private readonly CashService _cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
        private readonly TextBox txtMoney = Box();
        private readonly TextBox txtOrderId = Box(160);
        private readonly Button btnTake;

        public PrePayPlugInFrm(IAppContext appContext) : base(appContext, "PrePayPlugInFrm")
        {
            KeyPreview = true;
            var txtFinish = Box();
            btnTake = Act("收款", Take);
            AddJob("押金收款", Caption("金额"), txtMoney, btnTake);
            AddJob("押金单", Caption("订单号"), txtOrderId,
                Act("查询", () => ShowReply("查询押金", _cashService.GetPreOrderDetailByOrderId(txtOrderId.Text.Trim()))),
                Act("押金状态", () => Show("押金状态", _cashService.GetPreOrderDepositStatus(txtOrderId.Text.Trim()))),
                Act("撤销", () => ShowReply("撤销押金", _cashService.GetPrePayCancel(txtOrderId.Text.Trim()))));
            AddJob("完成押金", Caption("最终金额"), txtFinish,
                Act("完成", () => ShowReply("完成押金", _cashService.GetPrePayFinish(txtOrderId.Text.Trim(), txtFinish.Text.Trim()))));
            AddJob("汇总", Act("押金汇总", lblSignOut_Click), Act("记账", () => AutoSettlement(false, null, "您未有未打印结算单的权限")),
                Act("同步流水", SyncPreData), Act("打印流水单", () => Show("押金流水单", _cashService.PrePayOrderListPrint("", ""))));

            payChannelControl = new PrePayChannelControl { Dock = DockStyle.Left };
            Controls.Add(payChannelControl);
            // 付款控件收起（付款完成、超时或退出）后列出结果，回到金额框
            payChannelControl.Init(_cashService, new Dictionary<string, Action> { { "resultAction", Done } },
                appContext.MainHandle, IntPtr.Zero, GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority());
            // 停在扫码一步时告诉主窗体，扫码枪的付款码就送到这里
            payChannelControl.uc_ScanCode.VisibleChanged += (sender, e) =>
                ((dynamic)Control.FromHandle(_appContext.MainHandle)).setSetp(payChannelControl.uc_ScanCode.Visible ? 1 : 0);
            KeyUp += PrePayPlugInFrm_KeyUp;
        }

        /// <summary>
        /// 收押金：金额交给押金付款控件，在控件里选备注、付款码或二维码
        /// </summary>
        private void Take()
        {
            decimal money;
            if (!decimal.TryParse(txtMoney.Text.Trim(), out money) || money <= 0)
            {
                LFMessageBox.Show("请输入收款金额");
                return;
            }
            btnTake.Enabled = false;
            payChannelControl.Active(money.ToString("0.00", CultureInfo.InvariantCulture));
            payChannelControl.Focus();
        }

        private void Done()
        {
            var item = payChannelControl.uc_CheckPayType.Enter() == 1 ? payChannelControl.uc_ScanCode.GetResult() : payChannelControl.uc_QrCode.GetResult();
            if (item != null && item.PayStatus == 1)
            {
                txtOrderId.Text = item.OrderId;
                Show(string.Format("押金收款：成功 订单号 {0} 押金 {1:0.00} 元", item.OrderId, item.PayMoney));
            }
            else
            {
                Show("押金收款：未收到押金");
            }
            btnTake.Enabled = true;
            txtMoney.Clear();
            txtMoney.Focus();
        }

        /// <summary>
        /// 按键交给押金付款控件
        /// </summary>
        private void PrePayPlugInFrm_KeyUp(object sender, KeyEventArgs e)
        {
            if (!payChannelControl.Enabled)
            {
                if (e.KeyCode == Keys.Enter && txtMoney.Focused)
                    Take();
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Enter: payChannelControl.Enter(); break;
                case Keys.Up: payChannelControl.Up(); break;
                case Keys.Down: payChannelControl.Down(); break;
                case Keys.Escape:
                    if (payChannelControl.Esc() == 1)
                        Done();
                    break;
            }
        }

        /// <summary>
        /// 押金结算（热键 PrePaySettlementKey）：今天的押金汇总，打印押金汇总单
        /// </summary>
        public void lblSignOut_Click()
        {
            NewResponseModel summary = _cashService.PrePaySummaryList();
            if (summary == null || summary.Status != "10000")
            {
                Show("押金汇总：无法获取汇总数据，请稍后再试");
                return;
            }
            Show("押金汇总：" + Figures(summary));
            Show("押金汇总单", _cashService.PrePaySummaryPrint(summary, DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        /// <summary>
        /// 押金记账（热键 PrePayAccountKey）：收银员本机押金的汇总打印汇总单，记入结算记录（预授权）
        /// </summary>
        public void AutoSettlement(bool isSwitch, UserEntity session, string noRightMsg)
        {
            UserEntity user = isSwitch && session != null ? session : GlobalCacheService.Instance.Session;
            if (user.Is_Cash == -1)
            {
                LFMessageBox.Show(noRightMsg);
                return;
            }
            var config = GlobalCacheService.Instance.ProgramConfig;
            string mac = ComputerUtil.Instance.GetMacAddress();
            string reply = _cashService.Get_PrepayMerSummery(config.Key, config.SecretKey, "mer.summary", config.Key, "", "", mac, user.Id, 1);
            var summary = JsonHelper.Deserialize<NewResponseModel>(reply);
            if (summary == null || summary.Status != "10000")
            {
                Show("押金记账：无法获取结算数据，请稍后再试");
                return;
            }
            var times = JObject.Parse(reply);
            int end = (int?)times["etime"] ?? UnixTimeUtil.GetUnixTime(DateTime.Now), start = (int?)times["stime"] ?? end;
            SummaryItem ali = Wallet(summary.alipay), wx = Wallet(summary.wxpay);
            var item = new SettlementItem
            {
                GuidValue = mac, StartTime = start, EndTime = end, mid = user.Id, is_pre = 1,
                Alipay_paid_num = (int)Num(ali.succ_count), Alipay_paid_money = (float)Num(ali.succ_money),
                Alipay_canceled_num = (int)Num(ali.cancel_count), Alipay_canceled_money = (float)Num(ali.cancel_money),
                Alipay_finish_num = (int)Num(ali.finish_count), Alipay_finish_money = (float)Num(ali.finish_money),
                Wxpay_paid_num = (int)Num(wx.succ_count), Wxpay_paid_money = (float)Num(wx.succ_money),
                Wxpay_canceled_num = (int)Num(wx.cancel_count), Wxpay_canceled_money = (float)Num(wx.cancel_money),
                Wxpay_finish_num = (int)Num(wx.finish_count), Wxpay_finish_money = (float)Num(wx.finish_money),
                Total_paid_count = (int)(Num(ali.succ_count) + Num(wx.succ_count)),
                Total_paymoney = (double)(Num(ali.succ_money) + Num(wx.succ_money)),
                Total_pri_paymoney = (double)(Num(ali.finish_money) + Num(wx.finish_money)),
                Total_cancel_money = (double)(Num(ali.cancel_money) + Num(wx.cancel_money)),
            };
            var print = _cashService.PrePaySummaryPrint(summary, UnixTimeUtil.UnixTimeToDateTime(start), UnixTimeUtil.UnixTimeToDateTime(end));
            item.PrintStatus = print.Result == ResultCode.Success ? 1 : 0;
            Show(string.Format("押金记账：{0} {1}{2}", user.TrueName, Figures(summary), _cashService.AddSettlement(item) ? "，已记入结算记录" : "，结算记录未保存"));
            Show("押金汇总单", print);
        }

        /// <summary>
        /// 今天的押金单同步到本地流水
        /// </summary>
        private void SyncPreData()
        {
            string message;
            _cashService.SyncPreData(out message);
            Show("同步流水：" + message);
        }

        /// <summary>
        /// 列出押金接口的应答：成功时是押金单（一张或一列），失败时是提示
        /// </summary>
        private void ShowReply(string job, string reply)
        {
            var json = JsonHelper.Deserialize<JObject>(reply);
            if (json == null || (string)json["status"] != "10000")
            {
                Show(job + "：" + (json == null ? "无法连接服务器" : (string)json["message"]));
                return;
            }
            var orders = json["lists"] as JArray ?? new JArray(json);
            Show(job + "：成功 " + string.Join("；", orders.Select(o => string.Format("订单号 {0} 押金 {1} 元 {2}", o["orderid"], o["paymoney"],
                (string)o["paystatus"] != "1" ? "未付款" : (string)o["is_pre"] == "1" ? "已结算 " + o["pri_paymoney"] + " 元" : (string)o["is_pre"] == "2" ? "已撤销" : "未结算"))));
        }

        private static SummaryItem Wallet(object wallet)
        {
            return JsonHelper.Deserialize<SummaryItem>(wallet) ?? new SummaryItem();
        }

        /// <summary>
        /// 支付宝、微信合计：收款、结算、撤销的笔数和金额
        /// </summary>
        private static string Figures(NewResponseModel summary)
        {
            SummaryItem ali = Wallet(summary.alipay), wx = Wallet(summary.wxpay);
            return string.Format("收款 {0} 笔 {1:0.00} 元，结算 {2} 笔 {3:0.00} 元，撤销 {4} 笔 {5:0.00} 元",
                Num(ali.succ_count) + Num(wx.succ_count), Num(ali.succ_money) + Num(wx.succ_money),
                Num(ali.finish_count) + Num(wx.finish_count), Num(ali.finish_money) + Num(wx.finish_money),
                Num(ali.cancel_count) + Num(wx.cancel_count), Num(ali.cancel_money) + Num(wx.cancel_money));
        }

        private static decimal Num(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
