namespace MelreRo.FenneVex.PluginApi
{
    /// <summary>
    /// 插件入口：主窗体在插件程序集中按接口名 "IPlugIn" 查找实现类型并创建它
    /// </summary>
    public interface IPlugIn
    {
        /// <summary>
        /// 宿主上下文，创建插件后由主窗体设置
        /// </summary>
        IAppContext AppContext { get; set; }

        /// <summary>
        /// 创建插件的模块窗体
        /// </summary>
        BaseForm CreatePlugInForm();
    }
}
