namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    /// Window message codes. The values run without gaps from 1124 to 1135, so each code stays
    /// unique.
    /// </summary>
    public class WinformMessageConfig
    {
        #region WinfromMessge配置

        /// <summary>
        /// 支付订单超时
        /// </summary>
        public const int PayTimeout = 1124;

        /// <summary>
        /// 取消订单
        /// </summary>
        public const int PayCancel = 1125;

        /// <summary>
        /// 订单支付成功
        /// </summary>
        public const int PaySuccess = 1126;
        /// <summary>
        /// 收银处发送收银此订单支付成功
        /// </summary>
        public const int CustomerFrmStatus = 1127;
        /// <summary>
        /// 用户查询网络状态
        /// </summary>
        public const int CustomerFrmAction = 1128;
        /// <summary>
        /// 迷你客户端界面通讯
        /// </summary>
        public const int MiniFrmStatus = 1129;
        /// <summary>
        /// 请求客户端导航到远程升级界面
        /// </summary>
        public const int UpdateNavigate = 1130;

        /// <summary>
        /// 插件客户端升级提示关闭
        /// </summary>
        public const int PluginUpdateTipClose = 1131;
        /// <summary>
        /// 线上订单支付成功
        /// </summary>
        public const int OnlineOrderMessage = 1132;
        /// <summary>
        /// 插件客户端遮罩信息
        /// </summary>
        public const int OpaqueLayerMessage = 1133;

        /// <summary>
        /// 预付款结算
        /// </summary>
        public const int PrePaySuccess = 1134;



        /// <summary>
        /// 退款成功
        /// </summary>
        public const int CancelSuccess = 1135;











        #endregion
    }
}
