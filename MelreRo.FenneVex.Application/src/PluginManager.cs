/*
 * Keeps a fixed catalogue of nine known plugins and matches it against the folders under PlugIns
 * to build PlugInModel entries. Each folder whose name matches a catalogue entry, ignoring case,
 * gives one model. The display name, icon path, assembly name and namespace are all derived from
 * the folder name. A model is marked installed when the cached navigation config lists its dll.
 * Each model is added to an internal list and announced through OnPluginModelLoaded. The manager
 * is a lazily created singleton, and LoadPlugins needs GlobalCacheService's navigation config to
 * be loaded first.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Application
{
    public class PluginManager
    {
        private static PluginManager instance = null;
        private static readonly object locker = new object();

        public static PluginManager Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists.
                // The inner test stops two threads that both passed the outer test from building
                // two managers.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                            instance = new PluginManager();
                    }
                }
                return instance;
            }
        }

        //插件目录
        public string PluginRootDierctory
        {
            get
            {
                // Built with Path.Combine, while LoadPlugins builds the same root by formatting
                // with a backslash. Icon paths use this property.
                return Path.Combine(System.Windows.Forms.Application.StartupPath, "PlugIns");
            }
        }

        //已经下载的插件
        public event EventHandler<PluginModelLoadArgs> OnPluginModelLoaded;
        /// <summary>
        /// Holds the models from the latest LoadPlugins run. It is cleared only when at least one
        /// subfolder exists, so an empty or missing PlugIns folder leaves earlier entries in place.
        /// </summary>
        private List<PlugInModel> listPluginModels = new List<PlugInModel>();

        //平台所有的插件
        private List<PluginInfoDes> listPluginInfoDes = new List<PluginInfoDes>();

        /// <summary>
        /// Each entry ties a folder name to a display text and a dll named
        /// PlugIn.&lt;folder&gt;.dll. Adding a plugin means adding an entry here with the same
        /// three fields.
        /// </summary>
        private PluginManager()
        {
            PluginInfoDes pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "CardCoupon";
            pluginInfoDes.PluginFunctionDes = "卡券营销";
            pluginInfoDes.PluginDllFileName = "PlugIn.CardCoupon.dll";
            listPluginInfoDes.Add(pluginInfoDes);

            pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "Cash";
            pluginInfoDes.PluginFunctionDes = "收款助手";
            pluginInfoDes.PluginDllFileName = "PlugIn.Cash.dll";
            listPluginInfoDes.Add(pluginInfoDes);

            pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "CheckIn";
            pluginInfoDes.PluginFunctionDes = "会员签到";
            pluginInfoDes.PluginDllFileName = "PlugIn.CheckIn.dll";
            listPluginInfoDes.Add(pluginInfoDes);

            pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "Member";
            pluginInfoDes.PluginFunctionDes = "会员管理";
            pluginInfoDes.PluginDllFileName = "PlugIn.Member.dll";
            listPluginInfoDes.Add(pluginInfoDes);

            pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "OnlineOrder";
            pluginInfoDes.PluginFunctionDes = "在线订单";
            pluginInfoDes.PluginDllFileName = "PlugIn.OnlineOrder.dll";
            listPluginInfoDes.Add(pluginInfoDes);

            pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "WangCommodity";
            pluginInfoDes.PluginFunctionDes = "旺商商品";
            pluginInfoDes.PluginDllFileName = "PlugIn.WangCommodity.dll";
            listPluginInfoDes.Add(pluginInfoDes);

            pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "WangOrder";
            pluginInfoDes.PluginFunctionDes = "旺商点单";
            pluginInfoDes.PluginDllFileName = "PlugIn.WangOrder.dll";
            listPluginInfoDes.Add(pluginInfoDes);

            pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "WangReserve";
            pluginInfoDes.PluginFunctionDes = "旺商预订";
            pluginInfoDes.PluginDllFileName = "PlugIn.WangReserve.dll";
            listPluginInfoDes.Add(pluginInfoDes);

            pluginInfoDes = new PluginInfoDes();
            pluginInfoDes.PluginDirectory = "PrePay";
            pluginInfoDes.PluginFunctionDes = "押金收款";
            pluginInfoDes.PluginDllFileName = "PlugIn.PrePay.dll";
            listPluginInfoDes.Add(pluginInfoDes);
        }

        public void LoadPlugins()
        {
            string pluginRootDierctory = string.Format("{0}\\PlugIns", System.Windows.Forms.Application.StartupPath);
            if (Directory.Exists(pluginRootDierctory))
            {
                string[] directories = Directory.GetDirectories(pluginRootDierctory);
                if (directories != null && directories.Length > 0)
                {
                    listPluginModels.Clear();
                    foreach (var item in directories)
                    {
                        // Keeps the folder name. For example, "C:\App\PlugIns\Cash" gives
                        // "Cash" (under Mono the path ends in "/Cash").
                        string dir = Path.GetFileName(item);

                        foreach (var pluginInfoItem in listPluginInfoDes)
                        {
                            // The match ignores case: a folder named "cash" matches the "Cash"
                            // entry, and the model keeps the folder's own spelling as Name.
                            if (pluginInfoItem.PluginDirectory.ToLower().CompareTo(dir.ToLower()) == 0)
                            {
                                PlugInModel plugInModel = new PlugInModel();
                                plugInModel.Name = dir;
                                plugInModel.DisplayName = pluginInfoItem.PluginFunctionDes;
                                // For "Cash" this gives "<root>\Cash\Cash_icon.png" (with "/" under
                                // Mono, whose picture box hands the path to libgdiplus as it is).
                                plugInModel.DisplayPicture = Path.Combine(Instance.PluginRootDierctory, dir, dir + "_icon.png");
                                // A format string with one {0} slot; for the Cash folder it is
                                // "Cash_{0}.png".
                                plugInModel.Tag = dir + "_{0}.png";
                                plugInModel.AssemblyName = pluginInfoItem.PluginDllFileName;
                                // The namespace follows the folder's spelling, so a folder named
                                // "cash" gives MelreRo.FenneVex.Plugin.cash.
                                plugInModel.NameSpace = "MelreRo.FenneVex.Plugin." + dir;
                                plugInModel.HasInstall = false;

                                // A plugin counts as installed only when some navigation entry's
                                // Path equals the dll file name exactly, for example
                                // "PlugIn.Cash.dll". The comparison is case-sensitive.
                                var navigates = GlobalCacheService.Instance.NavigateConfig.Navigates;
                                foreach (var navigatesItem in navigates)
                                {
                                    if (navigatesItem.Path == plugInModel.AssemblyName)
                                    {
                                        plugInModel.HasInstall = true;
                                        break;
                                    }
                                }

                                listPluginModels.Add(plugInModel);
                                // The model is stored before this test, so the list still fills
                                // when no handler is attached. In that case break leaves the
                                // catalogue loop, just as it does after the event is raised.
                                if (OnPluginModelLoaded == null)
                                    break;
                                PluginModelLoadArgs pluginModelLoadArgs = new PluginModelLoadArgs();
                                pluginModelLoadArgs.PluginModel = plugInModel;
                                // Raised synchronously on the thread that calls LoadPlugins, once
                                // for each matched folder.
                                OnPluginModelLoaded(this, pluginModelLoadArgs);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 卸载插件
        /// </summary>
        /// <param name="pluginModel"></param>
        public void UninstallPlugin(PlugInModel pluginModel)
        {

        }

        /// <summary>
        /// 安装插件
        /// </summary>
        /// <param name="pluginModel"></param>
        public void InstallPlugin(PlugInModel pluginModel)
        {

        }
    }

    /// <summary>
    /// Carries one loaded model to OnPluginModelLoaded handlers.
    /// </summary>
    public class PluginModelLoadArgs : EventArgs
    {
        private PlugInModel pluginModel;
        /// <summary>
        /// 插件数据
        /// </summary>
        public PlugInModel PluginModel { get => pluginModel; set => pluginModel = value; }
    }
}
