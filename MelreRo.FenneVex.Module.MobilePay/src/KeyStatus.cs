namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 键盘窗体的按键状态，按 int 比较：不小于 Keyup 的状态才计算金额
    /// </summary>
    public enum KeyStatus
    {
        /// <summary>
        /// 按下
        /// </summary>
        Keydown = 0,

        /// <summary>
        /// 抬起
        /// </summary>
        Keyup = 1,

        /// <summary>
        /// 点击界面按钮
        /// </summary>
        Click = 2
    }
}
