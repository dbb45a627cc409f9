namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    /// 概述：识别方式
    /// </summary>
    public enum DistinguishMode
    {
        /// <summary>
        /// 截屏识别
        /// </summary>
        ScreenShot,

        /// <summary>
        /// 扫描枪方式
        /// </summary>
        ScanCom,

        /// <summary>
        /// 智能识别
        /// </summary>
        Intelligent,

        /// <summary>
        /// 窗口句柄
        /// </summary>
        WindowHandle,

        /// <summary>
        /// 不监控自动到账
        /// </summary>
        NotGetMoney,

        /// <summary>
        /// Uid to Uid识别
        /// </summary>
        UtoU,

    }
}
