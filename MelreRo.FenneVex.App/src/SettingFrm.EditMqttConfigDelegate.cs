/*
 * Declares the delegate signature used to pass edited MQTT connection settings.
 */
using System.Windows.Forms;

namespace MelreRo.FenneVex.App
{
    public partial class SettingFrm : Form
    {
        public delegate void EditMqttConfigDelt(bool ReceiveFixedQRcodePaymentPushMessge, bool RestConnetion);
    }
}
