using System.Windows.Forms;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 支付窗体（主窗体只保留了它的字段）
    /// </summary>
    public class PayFrm : Form
    {
    }
}
