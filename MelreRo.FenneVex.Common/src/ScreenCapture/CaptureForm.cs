/*
 * Freezes the whole virtual desktop into a bitmap when it is constructed. It shows that image in a
 * borderless topmost window covering every monitor, so the user drags over a still picture. Mouse
 * down records the start point, and mouse move rebuilds the normalised selection and repaints its
 * red frame. Mouse up converts the selection to screen coordinates, closes the window and hands x,
 * y, w, h to the callback. Right click or Esc closes without calling back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Common.ScreenCapture
{
    /// <summary>
    /// 全屏截取窗口：在屏幕截图上按住左键拖出矩形，松开后以屏幕坐标 x, y, w, h 回调；Esc 或右键取消
    /// </summary>
    public class CaptureForm : Form
    {
        public delegate void SaveScreenXywh(int x, int y, int w, int h);

        private readonly SaveScreenXywh _save;
        private readonly Bitmap _screen;
        private Point _start;
        private Rectangle _selection;
        private bool _dragging;

        public CaptureForm(SaveScreenXywh save)
        {
            _save = save;
            // VirtualScreen spans all monitors and can start at negative coordinates, for example
            // (-1920, 0) when a monitor sits on the left. Copying from its Location to (0, 0) puts
            // that corner at the bitmap origin.
            Rectangle bounds = SystemInformation.VirtualScreen;
            _screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(_screen))
            {
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            // With no border, placing the form exactly on the virtual screen keeps client pixels
            // aligned with bitmap pixels, which PointToScreen in OnMouseUp relies on.
            Bounds = bounds;
            TopMost = true;
            ShowInTaskbar = false;
            KeyPreview = true;
            Cursor = Cursors.Cross;
            DoubleBuffered = true;
            BackgroundImage = _screen;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                Close();
                return;
            }
            _start = e.Location;
            _selection = Rectangle.Empty;
            // Only the left button starts a drag. A middle click just clears the selection.
            _dragging = e.Button == MouseButtons.Left;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
            {
                // Min and Max normalise the rectangle, so dragging up or left still gives a
                // positive size. For example, a start at (200,150) and a move to (50,100) gives x
                // 50, y 100, w 150, h 50.
                _selection = Rectangle.FromLTRB(Math.Min(_start.X, e.X), Math.Min(_start.Y, e.Y), Math.Max(_start.X, e.X), Math.Max(_start.Y, e.Y));
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_dragging)
            {
                return;
            }
            _dragging = false;
            // A click without movement leaves a zero-size selection, so nothing is reported and
            // the window stays open for another try.
            if (_selection.Width > 0 && _selection.Height > 0)
            {
                // The location is taken before Close, because Close on a modeless form disposes
                // it.
                Point location = PointToScreen(_selection.Location);
                Close();
                _save(location.X, location.Y, _selection.Width, _selection.Height);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_selection.Width > 0 && _selection.Height > 0)
            {
                using (var pen = new Pen(Color.Red, 2))
                {
                    e.Graphics.DrawRectangle(pen, _selection);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _screen.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
