namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 提供给pos接口的数据结构体
    /// </summary>
    public struct DatalParam
    {
        /// <summary>
        /// 消息ID注册表
        /// </summary>
        public int MsgId;

        /// <summary>
        /// 数据源
        /// </summary>
        public object Data;
    }

    /// <summary>
    /// 鼠标选中的标记符
    /// </summary>
    public enum MOUSESELECTINDIO
    {
        /// <summary>
        /// Values start at 1, so default(MOUSESELECTINDIO) is 0 and means that no payment option is
        /// selected.
        /// </summary>
        SELECTBalancePay = 1,
        SELECTMobilePay = 2

    }
}
