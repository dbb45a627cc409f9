namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 支付窗体的按键码和按键动作（用作 case 标签，故为常量）
    /// </summary>
    public static class KeyboardAction
    {
        /// <summary>
        /// 回车
        /// </summary>
        public const int KeyEnter = 13;

        /// <summary>
        /// Esc
        /// </summary>
        public const int KeyEsc = 27;

        /// <summary>
        /// 上箭头
        /// </summary>
        public const int KeyUp = 38;

        /// <summary>
        /// 下箭头
        /// </summary>
        public const int KeyDown = 40;

        /// <summary>
        /// Delete
        /// </summary>
        public const int KeyDel = 46;

        /// <summary>
        /// 按下：只改样式
        /// </summary>
        public const int ActionDown = 0;

        /// <summary>
        /// 抬起：执行按键命令（动作值不小于它的都执行）
        /// </summary>
        public const int ActionUp = 1;

        /// <summary>
        /// 点击界面按钮：执行按键命令
        /// </summary>
        public const int ActionClick = 2;
    }
}
