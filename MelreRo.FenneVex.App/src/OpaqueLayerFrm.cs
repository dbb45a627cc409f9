using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 遮罩层：弹出对话框时盖在主窗体上的半透明深色无边框窗体
    /// </summary>
    public class OpaqueLayerFrm : Form
    {
        public OpaqueLayerFrm()
        {
            this.BackColor = Color.Black;
            // At 0.4 opacity the main window stays visible under the dark layer.
            this.Opacity = 0.4;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            // Manual start position keeps whatever Location the caller sets instead of centering
            // the layer.
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "OpaqueLayerFrm";
            this.Text = "OpaqueLayerFrm";
        }

        /// <summary>
        /// 显示时不抢焦点
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
