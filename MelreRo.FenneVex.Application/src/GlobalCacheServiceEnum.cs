namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 调色板
    /// </summary>
    public enum ColorType
    {
        /// <summary>
        /// The numeric values may be persisted, so keep them stable.
        /// </summary>
        blue = 0,
        orange = 1,
        green = 2
    }

    /// <summary>
    /// 全局缓存服务Xml对象
    /// </summary>
    public enum GlobalServiceXmlType
    {
        /// <summary>
        /// 程序配置
        /// </summary>
        _PROGRAM_CONFIG = 0,
        /// <summary>
        /// 打印配置
        /// </summary>
        _PRINT_CONFIG = 1
    }
}
