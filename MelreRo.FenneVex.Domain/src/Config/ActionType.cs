namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    /// 概述：操作方式枚举
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// 光标模拟输入
        /// </summary>
        Cursor,

        /// <summary>
        /// 键盘按键输入
        /// </summary>
        Key,

        /// <summary>
        /// 键盘操作
        /// </summary>
        Input,
    }
}
