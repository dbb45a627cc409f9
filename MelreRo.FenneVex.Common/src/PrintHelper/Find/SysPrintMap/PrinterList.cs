using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace MelreRo.FenneVex.Common.PrintHelper.Find.SysPrintMap
{
    /// <summary>
    /// 本机已安装的打印机
    /// </summary>
    public class PrinterList
    {
        public static readonly PrinterList Instance = new PrinterList();

        private PrinterList()
        {
        }

        /// <summary>
        /// 打印机名称，每次读取时重新查询
        /// </summary>
        public List<object> Data
        {
            // Each item is a printer name string. The list is rebuilt on every read, so newly
            // installed printers show up.
            get { return PrinterSettings.InstalledPrinters.Cast<object>().ToList(); }
        }

        /// <summary>
        /// 打印机名称 → 类型（名称含 \ 的为网络打印机，其余为本地打印机）
        /// </summary>
        public Dictionary<string, string> getPrintDoc()
        {
            // Distinct keeps ToDictionary from throwing on a duplicate name.
            return PrinterSettings.InstalledPrinters.Cast<string>().Distinct()
                .ToDictionary(name => name, name => name.Contains("\\") ? "网络打印机" : "本地打印机");
        }
    }
}
