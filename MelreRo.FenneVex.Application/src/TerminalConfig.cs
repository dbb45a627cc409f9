namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 扫码下单的终端参数
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// 建行龙支付 AppId
        /// </summary>
        public string CCBCodePayAppId { get; set; } = string.Empty;

        /// <summary>
        /// 终端设备号
        /// </summary>
        public string YHXEquipmentNo { get; set; } = string.Empty;

        /// <summary>
        /// 门店ID
        /// </summary>
        public string Machine { get; set; } = string.Empty;

        public string AppToken { get; set; } = string.Empty;
    }

    /// <summary>
    /// 收银机信息
    /// </summary>
    public class PosConfig
    {
        public string Password { get; set; } = string.Empty;

        public string PosName { get; set; } = string.Empty;

        /// <summary>
        /// 机号
        /// </summary>
        public string PostNo { get; set; } = string.Empty;

        /// <summary>
        /// 商户号
        /// </summary>
        public string BShopId { get; set; } = string.Empty;

        /// <summary>
        /// 门店号
        /// </summary>
        public string BStoresNo { get; set; } = string.Empty;
    }

    /// <summary>
    /// 当前操作员
    /// </summary>
    public class WorkInfo
    {
        /// <summary>
        /// 工号
        /// </summary>
        public string WorkNo { get; set; } = string.Empty;
    }
}
