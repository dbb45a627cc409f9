/*
 * Adds to the main form a delegate type for callbacks that receive a StringBuilder buffer and an
 * int length.
 */
using System.Text;
using System.Windows.Forms;
using MelreRo.FenneVex.PluginApi;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 程序主界面
    /// </summary>
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {
        public delegate void DllcallBack(StringBuilder buf, int len);
    }
}
