// Stand-in for the maker's store-plug-in order module "旺商点单" (PlugIn.WangOrder.dll, namespace
// MelreRo.FenneVex.Plugin.WangOrder), outside code that is not in this repository: the main window
// loads it from PlugIns\WangOrder\ through IPlugIn and shows its screen, which drives the program's
// WangOrderService and lists what its events report.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin.WangOrder
{
    /// <summary>
    /// 旺商点单插件入口
    /// </summary>
    public class WangOrderPlugIn : StandInPlugIn<WangOrderPlugInFrm>
    {
    }

    /// <summary>
    /// 旺商点单：门店、订单记录、新订单打印、订单状态、退款、统计、桌台
    /// </summary>
    public class WangOrderPlugInFrm : StoreModuleFrm
    {
        private static WangOrderService Service { get { return WangOrderService.Instance; } }
        private static string Pid { get { return Service.WangOrderConfig.AliPID; } }
        private static string StoreId { get { return Service.WangOrderConfig.Store == null ? "" : Service.WangOrderConfig.Store.Shop_id; } }

        public WangOrderPlugInFrm(IAppContext appContext)
            : base(appContext, "WangOrderPlugInFrm", Service, Service.WangOrderConfig.AliPID, Service.WangOrderConfig.Store, Service.WangOrderConfig.ShoperPrintName)
        {
            var txtOrderNo = Box(180);
            AddJob("订单", Caption("订单号"), txtOrderNo,
                Act("订单记录", () => Service.LoadOrderRecords(Pid, StoreId, txtOrderNo.Text.Trim())),
                Act("刷新", () => Service.RefreshOrder(Pid, StoreId, txtOrderNo.Text.Trim())),
                Act("打印", () => Print(txtOrderNo.Text.Trim())),
                Act("新订单", () => Service.GetNewOrder(StoreId).ForEach(Print)));
            var txtStatus = Box(60);
            AddJob("订单状态", Caption("状态"), txtStatus, Act("修改", () => Service.UpdateOrderRecordStatus(Pid, StoreId, txtOrderNo.Text.Trim(), txtStatus.Text.Trim())));
            var txtRefundMoney = Box(70);
            var txtReason = Box();
            var txtRefundPwd = Box();
            txtRefundPwd.UseSystemPasswordChar = true;
            AddJob("退款", Caption("金额"), txtRefundMoney, Caption("原因"), txtReason, Caption("退款密码"), txtRefundPwd,
                Act("可退明细", () => Service.LoadEnableRefundRecords(Pid, StoreId, txtOrderNo.Text.Trim())),
                Act("退款", () => Service.SaveRefundRecords(Pid, StoreId, txtOrderNo.Text.Trim(), txtRefundPwd.Text, txtRefundMoney.Text.Trim(), txtReason.Text.Trim())),
                Act("退款记录", () => Service.LoadRefundRecords(Pid, StoreId, txtOrderNo.Text.Trim())));
            var txtStart = Box(90, DateTime.Today.ToString("yyyy-MM-dd"));
            var txtEnd = Box(90, DateTime.Today.ToString("yyyy-MM-dd"));
            Func<TextBox, int, int> day = (box, days) => UnixTimeUtil.GetUnixTime(DateTime.ParseExact(box.Text.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture).AddDays(days));
            AddJob("统计", Caption("从"), txtStart, Caption("到"), txtEnd,
                Act("收款统计", () => Service.LoadTotalMoney(Pid, StoreId, day(txtStart, 0), day(txtEnd, 1))),
                Act("退款统计", () => Service.LoadTotalRefundMoney(Pid, StoreId, day(txtStart, 0), day(txtEnd, 1))));
            var txtTableNum = Box(60);
            var txtTableStatus = Box(60);
            AddJob("桌台", Caption("桌号"), txtTableNum, Caption("状态"), txtTableStatus,
                Act("桌台列表", () => Service.LoadDeskList(Pid, StoreId, txtTableNum.Text.Trim())),
                Act("修改", () => Service.UpdateDeskStatus(Pid, StoreId, txtTableNum.Text.Trim(), txtTableStatus.Text.Trim())));

            Listen<WangOrderRecordArg>(Service, nameof(Service.OnOrderRecordLoadCompeleted), "订单记录");
            Listen<WangOrderRecordArg>(Service, nameof(Service.OnOrderRefreshCompeleted), "刷新");
            Listen<WangOrderRecordUpdateArg>(Service, nameof(Service.OnOrderRecordUpdateCompeleted), "订单状态");
            Listen<WangEnableRefundRecordArg>(Service, nameof(Service.OnEnableRefundLoadCompeleted), "可退明细");
            Listen<WangEnableRefundRecordArg>(Service, nameof(Service.OnRefundCompeleted), "退款");
            Listen<WangRefundRecordArg>(Service, nameof(Service.OnRefundRecordLoadCompeleted), "退款记录");
            Listen<WangOrderTotalMoneyArg>(Service, nameof(Service.OnOrderTotalMoneyLoadCompeleted), "收款统计");
            Listen<WangOrderTotalRefundMoneyArg>(Service, nameof(Service.OnOrderTotalRefundMoneyLoadCompeleted), "退款统计");
            Listen<WangDeskListArg>(Service, nameof(Service.OnDeskListLoadCompeleted), "桌台列表");
            Listen<WangDeskUpdateArg>(Service, nameof(Service.OnDeskUpdateCompeleted), "桌台状态");
        }

        protected override void SaveStore(string pid, MelreRo.FenneVex.Domain.Model.WangCommodityStore store, string printer)
        {
            Service.WangOrderConfig.AliPID = pid;
            Service.WangOrderConfig.Store = store;
            Service.WangOrderConfig.ShoperPrintName = printer;
            Service.WangOrderConfig.IsPrintShoper = !string.IsNullOrEmpty(printer);
            Service.SaveConfig();
        }

        /// <summary>
        /// 按订单号取订单并打印小票
        /// </summary>
        private void Print(string outTradeNo)
        {
            var record = Service.GetOrderRecord(Pid, StoreId, outTradeNo);
            if (record == null)
                Show("打印：没有订单 " + outTradeNo);
            else
                Show("打印 " + outTradeNo, Service.PrintVoucher(record));
        }
    }
}
