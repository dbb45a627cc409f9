/*
 * Wraps an `MqttLink` built from an `MQTTConfigInfor`. The constructor connects and subscribes to
 * the configured topic. Each payload is decoded as UTF-8 JSON; `fixcode` messages raise
 * `FixedQRcoderPaymentEvent` with the order, and everything else is reported through `RunLogEvn`.
 * An unexpected loss logs a warning and raises `AccidentLoseConnectionEvn` with the config that
 * was used. Events are attached after construction, so a `fixcode` message arriving before a
 * handler exists is dropped.
 */
using System;
using System.Text;
using MelreRo.FenneVex.Domain.Model.MQTT;
using MqttClient;
using Newtonsoft.Json;

namespace MelreRo.FenneVex.MQTT
{
    /// <summary>
    /// MQTT运行日志类型
    /// </summary>
    public enum RunLogType
    {
        Error,
        Warning,
        /// <summary>
        /// Used for the log entry of an orderly `CloseConnect`.
        /// </summary>
        Over
    }

    /// <summary>
    /// 固码付款推送接收：按服务端下发的配置连接MQTT服务器，订阅其主题，
    /// 把 fixcode 类型的消息转成订单交给订阅者。
    /// </summary>
    public class AliCloudMQTT
    {
        public delegate void FixedQRcoderPaymentDelt(FixcodeOrderInfor item);
        public delegate void RunLogDelt(string msg, RunLogType type);
        public delegate void AccidentLoseConnectionDelt(MQTTConfigInfor oldConfig);

        /// <summary>
        /// 收到固码付款
        /// </summary>
        public event FixedQRcoderPaymentDelt FixedQRcoderPaymentEvent;
        /// <summary>
        /// 运行日志
        /// </summary>
        public event RunLogDelt RunLogEvn;
        /// <summary>
        /// 连接意外断开，参数为本次连接所用的配置
        /// </summary>
        public event AccidentLoseConnectionDelt AccidentLoseConnectionEvn;

        /// <summary>
        /// Keep-alive interval in seconds, passed to `Connect`.
        /// </summary>
        private const int KeepAliveSeconds = 60;

        private readonly MQTTConfigInfor _config;
        private readonly MqttLink _link;

        /// <summary>
        /// 连接并订阅配置中的主题；连接或订阅失败时抛出异常。
        /// </summary>
        public AliCloudMQTT(MQTTConfigInfor config)
        {
            _config = config;
            // A non-numeric port makes `int.Parse` throw before any connection is attempted.
            _link = new MqttLink(config.server, int.Parse(config.port));
            // `Received` and `Lost` handlers are attached before `Connect`, so callbacks during
            // connect or subscribe are handled.
            _link.Received += OnReceived;
            _link.Lost += OnLost;
            _link.Connect(config.client_id, config.username, config.password, KeepAliveSeconds, true);
            try
            {
                // If subscribing fails, the link is disconnected and the exception rethrown, so no
                // connected but unsubscribed link remains.
                _link.Subscribe(config.Topic, 1);
            }
            catch
            {
                _link.Disconnect();
                throw;
            }
        }

        public bool IsConnected
        {
            get { return _link.IsOpen; }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void CloseConnect()
        {
            _link.Disconnect();
            RunLog("已断开与MQTT服务器的连接。", RunLogType.Over);
        }

        private void OnReceived(string topic, byte[] payload)
        {
            // Declared outside the `try` so the error log can include the raw text. It stays null
            // if decoding failed.
            string text = null;
            try
            {
                text = Encoding.UTF8.GetString(payload);
                var message = JsonConvert.DeserializeObject<MqttPublishMessge<FixcodeOrderInfor>>(text);
                // A JSON "null" payload or any other message type is logged as a warning instead.
                if (message != null && message.type == MqttPublishMessgeTypeEnu.fixcode)
                {
                    // The delegate is copied to a local, so an unsubscribe after the null check
                    // cannot make the call fail.
                    var handler = FixedQRcoderPaymentEvent;
                    if (handler != null)
                    {
                        handler(message.data);
                    }
                }
                else
                {
                    RunLog(string.Format("收到未处理的消息，主题：{0}，内容：{1}", topic, text), RunLogType.Warning);
                }
            }
            catch (Exception ex)
            {
                // This also catches exceptions thrown by subscribers' payment handlers, so they
                // are logged rather than escaping into the link's callback.
                RunLog(string.Format("处理消息异常：{0}，主题：{1}，内容：{2}", ex.Message, topic, text), RunLogType.Error);
            }
        }

        private void OnLost(Exception cause)
        {
            // A null cause is logged with an empty reason.
            RunLog(string.Format("与MQTT服务器的连接意外断开：{0}", cause == null ? "" : cause.Message), RunLogType.Warning);
            var handler = AccidentLoseConnectionEvn;
            if (handler != null)
            {
                handler(_config);
            }
        }

        private void RunLog(string msg, RunLogType type)
        {
            var handler = RunLogEvn;
            if (handler != null)
            {
                handler(msg, type);
            }
        }
    }
}
