namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 导航更新标记，作为消息 1130 的 WParam 发给主窗口（0 排序，1 新增，2 删除，3 更新）
    /// </summary>
    public static class UpdateFrmFlag
    {
        /// <summary>按保存的顺序重排导航，第一项在最上</summary>
        public const int ClickFirst = 0;
        /// <summary>新增模块</summary>
        public const int Load = 1;
        /// <summary>删除模块</summary>
        public const int Close = 2;
    }
}
