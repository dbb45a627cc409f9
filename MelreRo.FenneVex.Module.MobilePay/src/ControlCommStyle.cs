/*
 * Static mouse-event handlers that restyle a control or image as the pointer enters, leaves,
 * presses and releases it. General controls take their hover, click and normal colors from the
 * shared ColorService instance. Cancel controls use fixed gray shades. PictureBox handlers swap in
 * images from ImagesContainer, with the image name built from the box's Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public static class ControlCommStyle
    {
        public static void ControlMouseEnter(Object sender, EventArgs e)
        {
            // A direct cast, so wiring this handler to a non-Control sender throws
            // InvalidCastException.
            Control control = (Control)sender;
            control.BackColor = ColorService.Instance.HoverColor;
        }

        public static void ControlMouseLeave(Object sender, EventArgs e)
        {
            Control control = (Control)sender;
            control.BackColor = ColorService.Instance.NormalColor;
        }

        public static void ControlMouseDown(Object sender, EventArgs e)
        {
            Control control = (Control)sender;
            control.BackColor = ColorService.Instance.ClickColor;
        }

        public static void ControlMouseUp(Object sender, EventArgs e)
        {
            Control control = (Control)sender;
            // Release restores NormalColor rather than HoverColor, so a control still under the
            // pointer stays at the normal color until the next enter.
            control.BackColor = ColorService.Instance.NormalColor;
        }

        public static void CancelControlMouseUp(Object sender, MouseEventArgs e)
        {
            // Unlike the general handlers, the Cancel handlers use as with a null check and do
            // nothing for senders that are not controls.
            Control control = sender as Control;
            if (control != null)
                control.BackColor = Color.FromArgb(85, 85, 85);
        }

        public static void CancelControlMouseDown(Object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
                control.BackColor = Color.FromArgb(106, 106, 106);
        }

        public static void CancelControlMouseLeave(Object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
                control.BackColor = Color.FromArgb(106, 106, 106);
        }

        public static void CancelControlMouseEnter(Object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
                control.BackColor = Color.FromArgb(133, 133, 133);
        }

        public static void ImageMouseEnter(Object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            // Tag must be a non-null format string with a {0} slot. For example, a Tag of "ok_{0}"
            // requests "ok_hover".
            pictureBox.Image = ImagesContainer.GetImage(string.Format(pictureBox.Tag.ToString(),"hover"));
        }

        public static void ImageMouseLeave(Object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = ImagesContainer.GetImage(string.Format(pictureBox.Tag.ToString(), "normal"));
        }

        public static void ImageMouseDown(Object sender, MouseEventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = ImagesContainer.GetImage(string.Format(pictureBox.Tag.ToString(), "active"));
        }

        public static void ImageMouseUp(Object sender, MouseEventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = ImagesContainer.GetImage(string.Format(pictureBox.Tag.ToString(), "normal"));
        }
    }
}
