/*
 * Base Form whose window is created with the layered extended style and drawn from a bitmap
 * instead of by normal painting. SetBitmap copies a 32bpp ARGB bitmap into a memory device context
 * and passes it to UpdateLayeredWindow with per-pixel alpha, at the form's current Left and Top.
 * The overloads without an opacity use 255, and the bool overload also invalidates and refreshes
 * the form afterwards. Subclasses such as MiniFrm extend CreateParams by calling the base first,
 * which keeps the layered style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 半透明窗口
    /// </summary>
    public class TransparentWindow : Form
    {
        /// <summary>
        /// 根据背景图片设置窗口形状, 支持透明区域
        /// 调用SetBitmap()和SetFormLocation()两个方法,可实现透明的窗口效果.
        /// 要实现透明的效果,需要将图片处理成32位png格式,使用alpha通道去除不要的区域.
        /// 如果想实现如下的效果:
        ///   1.背景图部分区域透明
        ///   2.背景图部分区域半透明
        ///   3.窗口可以接受鼠标消息
        ///   4.窗口内可摆放控件,比如按钮,文本等
        ///   
        /// 实现的基本原理是: 使用LayeredWindow层支持的UpdateLayeredWindow() API.
        /// 在该API中op参数(BLENDFUNCTION)的AlphaFormat值设置为AC_SRC_ALPHA(1), 可以使窗口有透明的效果.
        /// </summary>
        #region 重载方法

        /// <summary>
        /// 根据背景bitmap更新窗口, bitmap必须为32位且包含alpha通道,
        /// </summary>
        /// <param name="bitmap">窗口背景位图</param>
        public void SetBitmap(Bitmap bitmap)
        {
            // 255 leaves each pixel's own alpha unchanged.
            SetBitmap(bitmap, 255);
        }
        public void SetBitmap(Bitmap bitmap, bool clear)
        {
            SetBitmap(bitmap, 255);
            if (clear)
            {
                // When clear is set, the form and its children are invalidated and repainted after
                // the layered update.
                this.Invalidate(true);
                Win32.DeleteObject(this.Handle);
                this.Refresh();
            }
        }
        /// <summary>
        /// 根据背景bitmap更新窗口, bitmap必须为32位且包含alpha通道,
        /// opacity为背景的不透明度, 0为全透明, 255为不透明.
        /// </summary>
        /// <param name="bitmap">窗口背景位图</param>
        /// <param name="opacity">背景图的不透明度(0~255)</param>
        public void SetBitmap(Bitmap bitmap, byte opacity)
        {
            // This check runs before any GDI handle is taken, so a rejected bitmap leaves nothing
            // to release.
            if (bitmap.PixelFormat != PixelFormat.Format32bppArgb)
            {
                throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");
            }

            IntPtr screenDc = Win32.GetDC(IntPtr.Zero);
            IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOldBitmap = IntPtr.Zero;

            try
            {
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                // The GDI bitmap is selected into the memory DC so UpdateLayeredWindow can read
                // it. The previous selection is kept so it can be restored.
                hOldBitmap = Win32.SelectObject(memDc, hBitmap);

                // Taking the size from the bitmap resizes the window to the image, and taking the
                // position from Left and Top keeps the window where it is.
                Win32.Size size = new Win32.Size(bitmap.Width, bitmap.Height);
                Win32.Point pointSource = new Win32.Point(0, 0);
                Win32.Point topPos = new Win32.Point(Left, Top);
                Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();  //GDI+使用的结构
                blend.BlendOp = Win32.AC_SRC_OVER;
                blend.BlendFlags = 0;
                // opacity multiplies every pixel's alpha, so 128 makes a fully opaque pixel about
                // half transparent.
                blend.SourceConstantAlpha = opacity;
                blend.AlphaFormat = Win32.AC_SRC_ALPHA;

                Win32.UpdateLayeredWindow(Handle, screenDc, ref topPos, ref size, memDc,
                        ref pointSource, 0, ref blend, Win32.ULW_ALPHA);
            }
            finally
            {
                // The old bitmap is restored into the memory DC before hBitmap is deleted, because
                // a bitmap still selected into a DC cannot be deleted, and the DC is deleted last.
                // If GetHbitmap threw, hBitmap is still zero and only the DCs are freed.
                Win32.ReleaseDC(IntPtr.Zero, screenDc);
                if (hBitmap != IntPtr.Zero)
                {
                    Win32.SelectObject(memDc, hOldBitmap);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.DeleteDC(memDc);
            }
        }
        #endregion
        #region Windows Form 设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // UpdateLayeredWindow works only on windows that have this extended style.
                cp.ExStyle |= 0x00080000; // WS_EX_LAYERED
                return cp;
            }
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "TransparentWindow";
        }


        #endregion
        #endregion
    }
}
