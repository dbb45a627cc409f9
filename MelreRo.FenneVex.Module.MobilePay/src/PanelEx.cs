/*
 * A self-painted control that draws a one-pixel solid border around its client area, with a
 * separate color for each side, over the usual BackColor fill. All four sides start as one
 * gray-blue until SetBorderColor replaces them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public class PanelEx : Control
    {
        public PanelEx()
        {
            this.InitStyle();
        }


        /// <summary>
        /// Styles are set only outside design mode. UserPaint with AllPaintingInWmPaint and
        /// OptimizedDoubleBuffer makes the control paint itself in one double-buffered pass, and
        /// SupportsTransparentBackColor lets BackColor carry an alpha below 255.
        /// </summary>
        protected void InitStyle()
        {
            if (!DesignMode)
            {
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }
        }
        Color _topColor = Color.FromArgb(141, 149, 171);
        Color _rightColor = Color.FromArgb(141, 149, 171);
        Color _buttomColor = Color.FromArgb(141, 149, 171);
        Color _leftColor = Color.FromArgb(141, 149, 171);
        /// <summary>
        /// Only stores the colors; nothing calls Invalidate here, so the new border shows on the
        /// next repaint.
        /// </summary>
        public void SetBorderColor(Color topColor, Color rightColor, Color buttomColor, Color leftColor)
        {
            _topColor = topColor;
            _rightColor = rightColor;
            _buttomColor = buttomColor;
            _leftColor = leftColor;
        }

        public void SetBackColor(Color ctrBackColor)
        {
            BackColor = ctrBackColor;
        }

        /// <summary>
        /// Left empty without calling base, so the MouseMove event is not raised to subscribers.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Likewise empty, so MouseLeave is not raised.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void WndProc(ref Message m)
        {
            int param = m.Msg;
            base.WndProc(ref m);
        }

        /// <summary>
        /// Draws the border of the control.
        /// </summary>
        /// <param name="e">A PaintEventArgs that contains the event data.</param>

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!DesignMode)
            {
                // ControlPaint.DrawBorder takes the sides in left, top, right, bottom order, which
                // is why the fields are passed in a different order than SetBorderColor receives
                // them; each side is 1 pixel wide on the client rectangle's edge.
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _leftColor, 1, ButtonBorderStyle.Solid,
                    _topColor, 1, ButtonBorderStyle.Solid,
                    _rightColor, 1, ButtonBorderStyle.Solid,
                    _buttomColor, 1, ButtonBorderStyle.Solid);
            }
        }
    }
}
