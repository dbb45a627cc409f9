/*
 * Defines MQTT topic and publish-message kinds, numbered from 0, so Non and none are each enum's
 * default values.
 */
namespace MelreRo.FenneVex.Domain.Model.MQTT
{
    public enum TopicTypeEnu
    {
        Non,
        Common,
        Key,
        P2P
    }

    public enum MqttPublishMessgeTypeEnu
    {
        none,
        notice,
        command,
        payupdate,
        fixcode,
        yxorder
    }
}
