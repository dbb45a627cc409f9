namespace MelreRo.FenneVex.Domain.Model.MQTT
{
    /// <summary>
    /// Connection settings for the message broker; the port is text and must be parsed before it is
    /// used as a number.
    /// </summary>
    public class MQTTConfigInfor
    {
        /// <summary>
        /// 主题
        /// </summary>
        public string Topic { get; set; }
        /// <summary>
        /// 服务器
        /// </summary>
        public string server { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public string port { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string client_id { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string username { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }
    }
}
