// Shared by the stand-ins for the maker's store-plug-in modules (WangOrder, WangReserve,
// WangCommodity; see StandInModuleFrm.cs): the store choice their services keep in their own
// settings file, and the services' On...Compeleted events listed as results.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin
{
    /// <summary>
    /// 门店插件界面：第一行选门店（支付宝 PID → 门店列表 → 门店和小票打印机存进插件配置）
    /// </summary>
    public abstract class StoreModuleFrm : StandInModuleFrm
    {
        private readonly ComboBox cmbStore = new ComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Main_shop_name" };

        /// <summary>
        /// service：门店插件的服务单例（它们都有 LoadStores 和 OnStoreListLoadCompeleted）
        /// </summary>
        protected StoreModuleFrm(IAppContext appContext, string registeredName, object service, string pid, WangCommodityStore store, string printer) : base(appContext, registeredName)
        {
            var txtPid = Box(140, pid);
            // 没设过打印机时用程序的小票打印机
            var txtPrinter = Box(160, string.IsNullOrEmpty(printer) ? GlobalCacheService.Instance.PrintConfig.PrintName : printer);
            if (store != null)
            {
                cmbStore.Items.Add(store);
                cmbStore.SelectedIndex = 0;
            }
            AddJob("门店", Caption("PID"), txtPid, Act("门店列表", () => ((dynamic)service).LoadStores(txtPid.Text.Trim())), cmbStore, Caption("打印机"), txtPrinter,
                Act("保存", () =>
                {
                    SaveStore(txtPid.Text.Trim(), cmbStore.SelectedItem as WangCommodityStore, txtPrinter.Text.Trim());
                    Show("门店已保存");
                }));
            Listen<WangCommodityStoreListArg>(service, "OnStoreListLoadCompeleted", "门店列表", e =>
            {
                cmbStore.Items.Clear();
                if (e.Stores != null)
                    cmbStore.Items.AddRange(e.Stores.ToArray());
                if (cmbStore.Items.Count > 0)
                    cmbStore.SelectedIndex = 0;
            });
        }

        /// <summary>
        /// 把 PID、门店和打印机写进服务的配置并保存（SaveConfig）
        /// </summary>
        protected abstract void SaveStore(string pid, WangCommodityStore store, string printer);

        /// <summary>
        /// 订阅单例服务的事件（把结果列出来，再做 then），窗体释放时退订
        /// </summary>
        protected void Listen<T>(object service, string eventName, string title, Action<T> then = null) where T : EventArgs
        {
            var eventInfo = service.GetType().GetEvent(eventName);
            EventHandler<T> handler = (sender, e) =>
            {
                Show(title + "：" + JsonHelper.Serialize(e));
                if (then != null)
                    then(e);
            };
            eventInfo.AddEventHandler(service, handler);
            Disposed += (sender, e) => eventInfo.RemoveEventHandler(service, handler);
        }
    }
}
