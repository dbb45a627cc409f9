/*
 * Label subclass that adds nothing and behaves as a plain WinForms Label.
 */
using System.Windows.Forms;

namespace MelreRo.FenneVex.App.Common
{
    public class LabelEx:Label
    {
        public LabelEx()
        {
        }
    }
}
