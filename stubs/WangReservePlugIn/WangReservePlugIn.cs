// Stand-in for the maker's store-plug-in reservation module "旺商预订" (PlugIn.WangReserve.dll,
// namespace MelreRo.FenneVex.Plugin.WangReserve), outside code that is not in this repository: the
// main window loads it from PlugIns\WangReserve\ through IPlugIn and shows its screen, which drives
// the program's WangReserveService and lists what its events report.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;

namespace MelreRo.FenneVex.Plugin.WangReserve
{
    /// <summary>
    /// 旺商预订插件入口
    /// </summary>
    public class WangReservePlugIn : StandInPlugIn<WangReservePlugInFrm>
    {
    }

    /// <summary>
    /// 旺商预订：门店、预订记录、新预订打印、预订状态（退款密码）、套餐
    /// </summary>
    public class WangReservePlugInFrm : StoreModuleFrm
    {
        private static WangReserveService Service { get { return WangReserveService.Instance; } }
        private static string Pid { get { return Service.WangReserveConfig.AliPID; } }
        private static string StoreId { get { return Service.WangReserveConfig.Store == null ? "" : Service.WangReserveConfig.Store.Shop_id; } }

        public WangReservePlugInFrm(IAppContext appContext)
            : base(appContext, "WangReservePlugInFrm", Service, Service.WangReserveConfig.AliPID, Service.WangReserveConfig.Store, Service.WangReserveConfig.ShoperPrintName)
        {
            var txtOrderNo = Box(180);
            AddJob("预订", Caption("订单号"), txtOrderNo,
                Act("预订记录", () => Service.LoadOrderRecords(Pid, StoreId, txtOrderNo.Text.Trim())),
                Act("刷新", () => Service.RefreshOrder(Pid, StoreId, txtOrderNo.Text.Trim())),
                Act("打印", () => Print(txtOrderNo.Text.Trim())),
                Act("新预订", () => Service.GetNewOrder(StoreId).ForEach(Print)));
            var txtStatus = Box(60);
            var txtRefundPwd = Box();
            txtRefundPwd.UseSystemPasswordChar = true;
            AddJob("预订状态", Caption("状态"), txtStatus, Caption("退款密码"), txtRefundPwd,
                Act("修改", () => Service.UpdateOrderRecordStatus(Pid, StoreId, txtOrderNo.Text.Trim(), txtStatus.Text.Trim(), txtRefundPwd.Text)));
            var txtProductId = Box(80);
            var txtProductStatus = Box(60);
            AddJob("套餐", Caption("套餐号"), txtProductId, Caption("状态"), txtProductStatus,
                Act("套餐列表", () => Service.LoadPackageList(Pid, StoreId)),
                Act("修改", () => Service.UpdatePackageStatus(Pid, StoreId, txtProductId.Text.Trim(), txtProductStatus.Text.Trim())));

            Listen<WangReserveOrderRecordArg>(Service, nameof(Service.OnOrderRecordLoadCompeleted), "预订记录");
            Listen<WangReserveOrderRecordArg>(Service, nameof(Service.OnOrderRefreshCompeleted), "刷新");
            Listen<WangOrderRecordUpdateArg>(Service, nameof(Service.OnOrderRecordUpdateCompeleted), "预订状态");
            Listen<WangReservePackageListArg>(Service, nameof(Service.OnPackageRecordLoadCompeleted), "套餐列表");
            Listen<WangReservePackageUpdateArg>(Service, nameof(Service.OnPackageRecordUpdateCompeleted), "套餐状态");
        }

        protected override void SaveStore(string pid, WangCommodityStore store, string printer)
        {
            Service.WangReserveConfig.AliPID = pid;
            Service.WangReserveConfig.Store = store;
            Service.WangReserveConfig.ShoperPrintName = printer;
            Service.WangReserveConfig.IsPrintShoper = !string.IsNullOrEmpty(printer);
            Service.SaveConfig();
        }

        /// <summary>
        /// 按订单号取预订并打印小票
        /// </summary>
        private void Print(string outTradeNo)
        {
            var record = Service.GetOrderRecord(Pid, StoreId, outTradeNo);
            if (record == null)
                Show("打印：没有预订 " + outTradeNo);
            else
                Show("打印 " + outTradeNo, Service.PrintVoucher(record));
        }
    }
}
