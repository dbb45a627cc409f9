using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    /// Navigates has no initializer, so it stays null until assigned or deserialized.
    /// </summary>
    public class NavigateConfig
    {
        public List<Navigate> Navigates { get; set; }
    }

    /// <summary>
    /// One menu entry. Sort orders the entries; Active and IsDeamon default to false when not set.
    /// </summary>
    public class Navigate
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 显示名称
        /// </summary>
        public string ShowName { get; set; }
        /// <summary>
        /// 命名空间
        /// </summary>
        public string NameSpace { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// 是否激活
        /// </summary>
        public bool Active { get; set; }
        /// <summary>
        /// 是否服务
        /// </summary>
        public bool IsDeamon { get; set; }
    }
}
