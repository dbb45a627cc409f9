using System.Collections.Generic;

namespace MelreRo.FenneVex.PluginApi
{
    /// <summary>
    /// 持有已加载插件窗体的宿主（主窗体）
    /// </summary>
    public interface IPluginFormHolder
    {
        /// <summary>
        /// 已加载的插件窗体，键为插件名称
        /// </summary>
        Dictionary<string, BaseForm> GetPluginForms();
    }
}
