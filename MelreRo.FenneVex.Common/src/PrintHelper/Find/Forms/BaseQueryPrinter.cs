using System.Windows.Forms;

namespace MelreRo.FenneVex.Common.PrintHelper.Find.Forms
{
    /// <summary>
    /// 打印机查找、配置窗体的基类
    /// </summary>
    public class BaseQueryPrinter : Form
    {
    }
}
