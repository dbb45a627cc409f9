namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 发给支付窗体（PayTypeFrm）的自定义窗口消息；付款结果即 WinformNotifyService 的付款成功消息
    /// </summary>
    public static class app_Message
    {
        /// <summary>
        /// 支付结果：付款控件成功后经 ICashService.NotifyCashResult 发给支付窗体，支付窗体取回当前结果
        /// </summary>
        public const int PAY_RESULT = 1126;

        /// <summary>
        /// 按键：恢复支付通道的回车
        /// </summary>
        public const int PAY_KEY = 1137;

        /// <summary>
        /// 按键抬起
        /// </summary>
        public const int PAY_KEY_UP = 1138;

        /// <summary>
        /// 按键按下
        /// </summary>
        public const int PAY_KEY_DOWN = 1139;
    }
}
