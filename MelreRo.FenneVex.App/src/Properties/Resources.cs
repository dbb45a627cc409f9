using System.Drawing;
using System.Drawing.Imaging;

namespace MelreRo.FenneVex.App.Properties
{
    /// <summary>
    /// 程序图片资源。图片素材不在工程中，每次取用返回一张按使用处尺寸生成的空白占位图（32 位带 Alpha）。
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// 悬浮窗底图（悬浮窗 65x65，在它上面写金额）
        /// </summary>
        internal static Bitmap fix_data1
        {
            get { return Placeholder(65, 65); }
        }

        /// <summary>
        /// 升级窗体标题栏背景（401x27）
        /// </summary>
        internal static Bitmap box_tbg
        {
            get { return Placeholder(401, 27); }
        }

        /// <summary>
        /// 关闭按钮悬停（27x27）
        /// </summary>
        internal static Bitmap btn_close_hover
        {
            get { return Placeholder(27, 27); }
        }

        /// <summary>
        /// 关闭按钮按下（27x27）
        /// </summary>
        internal static Bitmap btn_close_active
        {
            get { return Placeholder(27, 27); }
        }

        /// <summary>
        /// Every property read calls this, so each read returns a new bitmap that the caller owns
        /// and should dispose.
        /// </summary>
        private static Bitmap Placeholder(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Alpha 255 makes the fill an opaque light gray, so a placeholder never shows
                // through despite the ARGB format.
                g.Clear(Color.FromArgb(255, 220, 220, 220));
            }
            return bitmap;
        }
    }
}
