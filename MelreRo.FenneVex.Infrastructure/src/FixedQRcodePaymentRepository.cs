/*
 * Posts the given data with the merchant key to the configured MQTT-info address and returns the
 * raw reply string unparsed.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    public class FixedQRcodePaymentRepository
    {
        public string GetMQTTConfig(string postData,string lfkey) {
            return HttpWebRequestHelper.Instance.HttpPostRequest(ServerUrlConfig.GetMqttInfoURL, lfkey, postData, null);
        }
    }
}
