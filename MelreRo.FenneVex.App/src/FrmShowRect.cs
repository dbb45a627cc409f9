/*
 * A red, topmost, non-activating window used as a selection frame. `AnimateSelect` moves it to a
 * screen rectangle and sets a `Region` that keeps only a 3-pixel ring, so the interior is neither
 * painted nor hit-tested.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 选取窗口句柄时，在屏幕上用红框标出鼠标下的窗口区域。
    /// 窗体只留边框一圈（Region 中间镂空），不挡鼠标下的窗口。
    /// </summary>
    public class FrmShowRect : Form
    {
        /// <summary>
        /// 边框宽度
        /// </summary>
        private const int BorderWidth = 3;

        public FrmShowRect()
        {
            this.BackColor = Color.Red;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.Name = "FrmShowRect";
            this.Text = "FrmShowRect";
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// 把红框移到指定的屏幕区域
        /// </summary>
        public void AnimateSelect(Rectangle rect)
        {
            // An unchanged rectangle returns early, so the region is not rebuilt on every mouse
            // move over the same window.
            if (this.Bounds == rect)
                return;
            this.Bounds = rect;
            // Example: for a 100×50 rectangle, the region is (0,0,100,50) minus the inner
            // (3,3,94,44).
            Region region = new Region(new Rectangle(0, 0, rect.Width, rect.Height));
            // A rectangle 6 px or less in either dimension gets no hole and shows as a solid red
            // block.
            if (rect.Width > BorderWidth * 2 && rect.Height > BorderWidth * 2)
                region.Exclude(new Rectangle(BorderWidth, BorderWidth, rect.Width - BorderWidth * 2, rect.Height - BorderWidth * 2));
            // The previous `Region` is disposed only after the new one is assigned.
            Region old = this.Region;
            this.Region = region;
            if (old != null)
                old.Dispose();
        }
    }
}
