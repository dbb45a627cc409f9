/*
 * An envelope for a published message: topic, message type, sender fields, a time stamp and a
 * payload of type T. FixcodeOrderInfor is an order record that fits as T. Both classes only hold
 * settable properties.
 */
namespace MelreRo.FenneVex.Domain.Model.MQTT
{
    //发布消息
    public class MqttPublishMessge<T> where T : new()
    {
        /// <summary>
        /// 话题
        /// </summary>
        public string topic { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public MqttPublishMessgeTypeEnu type { get; set; }

        /// <summary>
        /// 商家HashCoda
        /// </summary>
        public string from_uid { get; set; }


        /// <summary>
        /// 3为商户
        /// </summary>
        public string from_user_type { get; set; }

        public string addtime { get; set; }

        /// <summary>
        /// The new() constraint requires T to have a public parameterless constructor;
        /// FixcodeOrderInfor meets it through its implicit default constructor.
        /// </summary>
        public T data { get; set; }

    }


    /// <summary>
    /// Every amount and time here is a string except fix_qrcode, a nullable int that stays null
    /// when not set.
    /// </summary>
    public class FixcodeOrderInfor
    {
        public string nickname { get; set; }

        public string shopname { get; set; }

        public string orderid { get; set; }

        public string paymoney { get; set; }

        public string addtime { get; set; }

        public string paytime { get; set; }

        public string paystatus { get; set; }

        public string m_paytype { get; set; }

        public string pri_paymoney { get; set; }

        public int? fix_qrcode { get; set; }

        public string pname { get; set; }

        public string buyer_account { get; set; }

        public string paytype { get; set; }
        /// <summary>
        /// 备注信息（退款原因等等）   拼接法放入remarks做判断
        /// </summary>
        public string remarks { get; set; }
    }
}
