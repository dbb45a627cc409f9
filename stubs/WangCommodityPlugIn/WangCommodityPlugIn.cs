// Stand-in for the maker's store-plug-in goods-voucher module "旺商商品" (PlugIn.WangCommodity.dll,
// namespace MelreRo.FenneVex.Plugin.WangCommodity), outside code that is not in this repository:
// the main window loads it from PlugIns\WangCommodity\ through IPlugIn and shows its screen, which
// drives the program's WangCommodityService and lists what its events report.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;

namespace MelreRo.FenneVex.Plugin.WangCommodity
{
    /// <summary>
    /// 旺商商品插件入口
    /// </summary>
    public class WangCommodityPlugIn : StandInPlugIn<WangCommodityPlugInFrm>
    {
    }

    /// <summary>
    /// 旺商商品：门店、核销商品券并打印小票、核销记录
    /// </summary>
    public class WangCommodityPlugInFrm : StoreModuleFrm
    {
        private static WangCommodityService Service { get { return WangCommodityService.Instance; } }
        private static string Pid { get { return Service.WangCommodityConfig.AliPID; } }
        private static string StoreId { get { return Service.WangCommodityConfig.Store == null ? "" : Service.WangCommodityConfig.Store.Shop_id; } }

        public WangCommodityPlugInFrm(IAppContext appContext)
            : base(appContext, "WangCommodityPlugInFrm", Service, Service.WangCommodityConfig.AliPID, Service.WangCommodityConfig.Store, Service.WangCommodityConfig.PrintName)
        {
            var txtTicketCode = Box(180);
            AddJob("核销", Caption("券码"), txtTicketCode,
                Act("核销", () => Service.VerifyGoods(Pid, StoreId, txtTicketCode.Text.Trim())),
                Act("核销记录", () => Service.LoadVerifyGoodsRecord(Pid, StoreId, txtTicketCode.Text.Trim())));

            Listen<WangCommodityVerifyGoodArg>(Service, nameof(Service.OnVerifyGoodsCompeleted), "核销", e =>
            {
                if (e.Result)
                    Show("打印 " + e.VerifyGoodRecord.Ticket_code, Service.PrintVoucher(e.VerifyGoodRecord));
            });
            Listen<WangCommodityVerifyGoodRecordArg>(Service, nameof(Service.OnVerifyGoodsRecordLoadCompeleted), "核销记录");
        }

        protected override void SaveStore(string pid, WangCommodityStore store, string printer)
        {
            Service.WangCommodityConfig.AliPID = pid;
            Service.WangCommodityConfig.Store = store;
            Service.WangCommodityConfig.PrintName = printer;
            Service.WangCommodityConfig.IsShoper = !string.IsNullOrEmpty(printer);
            Service.SaveConfig();
        }
    }
}
