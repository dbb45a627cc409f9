/*
 * A borderless popup with one color swatch per entry in `Themes`. Clicking a swatch passes that
 * theme's three colors to `ColorService.SetColor` and closes the popup. The swatch matching the
 * current normal color shows a check mark. Losing activation also closes the popup. `CloseOnce`
 * lets `Close` run only once when both paths fire.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 主题颜色选择：主窗体换肤按钮下方弹出的色块，点击后经 ColorService 设置主题色并关闭
    /// </summary>
    public class FrmColorSet : Form
    {
        /// <summary>
        /// 可选主题：正常、悬停、按下三色。蓝、橙的正常色与 ColorService.ColorType 的判断一致，绿色为 ColorService 的默认色。
        /// </summary>
        private static readonly Color[][] Themes =
        {
            new[] { Color.FromArgb(15, 125, 212), Color.FromArgb(39, 141, 217), Color.FromArgb(13, 112, 191) },
            new[] { Color.FromArgb(253, 125, 41), Color.FromArgb(253, 141, 64), Color.FromArgb(228, 112, 37) },
            new[] { Color.FromArgb(58, 170, 36), Color.FromArgb(77, 178, 57), Color.FromArgb(69, 161, 51) },
        };

        public FrmColorSet()
        {
            this.SuspendLayout();
            for (int i = 0; i < Themes.Length; i++)
            {
                // A per-iteration local is captured, because the loop variable `i` is shared by
                // all lambdas. Without it, every click would see the final `i`.
                Color[] theme = Themes[i];
                Label swatch = new Label();
                swatch.BackColor = theme[0];
                swatch.Cursor = Cursors.Hand;
                // Swatches are 34 px wide at a 40 px step: x = 6, 46 and 86. The client width 6 +
                // 3 × 40 = 126 leaves a 6 px right margin after 86 + 34.
                swatch.Location = new Point(6 + i * 40, 6);
                swatch.Size = new Size(34, 34);
                swatch.Text = ColorService.Instance.NormalColor == theme[0] ? "√" : string.Empty;
                swatch.ForeColor = Color.White;
                swatch.TextAlign = ContentAlignment.MiddleCenter;
                swatch.Click += (sender, e) =>
                {
                    ColorService.Instance.SetColor(theme[0], theme[1], theme[2]);
                    // Closing deactivates the form, which triggers the `Deactivate` handler. The
                    // flag turns that second `CloseOnce` call into a no-op.
                    CloseOnce();
                };
                this.Controls.Add(swatch);
            }
            this.BackColor = Color.White;
            this.ClientSize = new Size(6 + Themes.Length * 40, 46);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmColorSet";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "FrmColorSet";
            this.TopMost = true;
            // 点到别处即关闭
            this.Deactivate += (sender, e) => CloseOnce();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set by the first close request and never cleared.
        /// </summary>
        private bool _closing;

        private void CloseOnce()
        {
            if (_closing) return;
            _closing = true;
            this.Close();
        }
    }
}
