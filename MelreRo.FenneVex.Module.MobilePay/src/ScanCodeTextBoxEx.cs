/*
 * A text box for scanned codes that reports Tab as an input key, so a Tab sent after a scanned
 * code stays in this box instead of moving focus to the next control.
 */
using System.Windows.Forms;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Enum;
namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>  
    /// 扫码输入框   
    /// </summary>  
    public class ScanCodeTextBoxEx : TextBox
    {
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }
    }
}
