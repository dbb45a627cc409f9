// Stand-in for the maker's cash business module "收款助手" (PlugIn.Cash.dll, namespace
// MelreRo.FenneVex.Plugin.Cash), outside code that is not in this repository. The program's main
// window loads it from PlugIns\Cash\ through IPlugIn and shows its form; the program then reaches
// the form through the handle registered as "CashPlugInFrm" and calls its members dynamically.
// This stand-in has just those members, each doing its work through the program's own services
// and pay control.
using MelreRo.FenneVex.PluginApi;

namespace MelreRo.FenneVex.Plugin.Cash
{
    /// <summary>
    /// 收款插件入口
    /// </summary>
    public class CashPlugIn : IPlugIn
    {
        public IAppContext AppContext { get; set; }

        public BaseForm CreatePlugInForm()
        {
            return new CashPlugInFrm(AppContext);
        }
    }
}
