using System.Windows.Forms;

namespace MelreRo.FenneVex.PluginApi
{
    /// <summary>
    /// 插件窗体基类：主窗体、插件管理窗体和各插件的模块窗体都由它派生
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// 插件名称（导航配置中的模块名），主窗体按它登记和切换模块窗体
        /// </summary>
        public string PlugInName { get; set; }
    }
}
