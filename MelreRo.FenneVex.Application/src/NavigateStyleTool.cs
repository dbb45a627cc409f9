using System;
using System.Windows.Forms;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 按钮的鼠标样式：Mouse* 换背景色（配色取自 ColorService），Image* 按 Tag 的图片名格式（如 "icon_close_{0}.png"）
    /// 换成 hover、normal、active 图片
    /// </summary>
    public static class NavigateStyleTool
    {
        /// <summary>
        /// Each Mouse* handler casts sender to Control, so it must only be attached to controls;
        /// any other sender throws InvalidCastException.
        /// </summary>
        public static void MouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = ColorService.Instance.HoverColor;
        }

        public static void MouseLeave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = ColorService.Instance.NormalColor;
        }

        public static void MouseDown(object sender, MouseEventArgs e)
        {
            ((Control)sender).BackColor = ColorService.Instance.ClickColor;
        }

        /// <summary>
        /// Releasing the button goes back to the normal color, not the hover color, even while the
        /// pointer is still over the control.
        /// </summary>
        public static void MouseUp(object sender, MouseEventArgs e)
        {
            ((Control)sender).BackColor = ColorService.Instance.NormalColor;
        }

        public static void ImageMouseEnter(object sender, EventArgs e)
        {
            SwapImage(sender, "hover");
        }

        public static void ImageMouseLeave(object sender, EventArgs e)
        {
            SwapImage(sender, "normal");
        }

        public static void ImageMouseDown(object sender, MouseEventArgs e)
        {
            SwapImage(sender, "active");
        }

        public static void ImageMouseUp(object sender, MouseEventArgs e)
        {
            SwapImage(sender, "normal");
        }

        private static void SwapImage(object sender, string state)
        {
            // Only PictureBox senders are accepted, and Tag must be non-null and hold one {0}
            // slot: a Tag of "icon_close_{0}.png" with "hover" loads "icon_close_hover.png".
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = ImagesContainer.GetImage(string.Format(pictureBox.Tag.ToString(), state));
        }
    }
}
