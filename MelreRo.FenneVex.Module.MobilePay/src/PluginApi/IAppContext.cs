using System;

namespace MelreRo.FenneVex.PluginApi
{
    /// <summary>
    /// 宿主程序上下文，由主窗体实现并交给插件
    /// </summary>
    public interface IAppContext
    {
        /// <summary>
        /// 主窗体句柄，插件用它向主窗体发送消息
        /// </summary>
        IntPtr MainHandle { get; }
    }
}
