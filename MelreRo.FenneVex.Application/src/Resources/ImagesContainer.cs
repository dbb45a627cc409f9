using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;

namespace MelreRo.FenneVex.Resources
{
    /// <summary>
    /// 图片容器：按文件名取界面图片。程序的图片素材不在工程中，每个名称给出一张
    /// 按名称规则定尺寸的空白占位图（32 位带 Alpha），同名只生成一次。
    /// </summary>
    public static class ImagesContainer
    {
        private static readonly object locker = new object();
        private static Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>
        /// 占位图的底色
        /// </summary>
        private static readonly Color PlaceholderColor = Color.FromArgb(255, 220, 220, 220);

        /// <summary>
        /// 初始化图片容器（清空已生成的图片）
        /// </summary>
        public static void InitImageContainer()
        {
            lock (locker)
            {
                // The dictionary is replaced rather than cleared. Images already handed out are
                // not disposed here, so callers that still hold them keep using them.
                images = new Dictionary<string, Image>();
            }
        }

        /// <summary>
        /// 按文件名取图片，如 "icon_close_normal.png"、"blue.scan_bg.jpg"
        /// </summary>
        public static Image GetImage(string fileName)
        {
            lock (locker)
            {
                Image image;
                // Keys are case-sensitive but the size rules lowercase the name. So "A.png" and
                // "a.png" become two separate images of the same size. Every caller of one name
                // gets the same shared instance.
                if (!images.TryGetValue(fileName, out image))
                {
                    Size size = GetPlaceholderSize(fileName);
                    Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(PlaceholderColor);
                    }
                    image = bitmap;
                    images[fileName] = image;
                }
                return image;
            }
        }

        /// <summary>
        /// 占位图尺寸，取自使用该图的控件：名称中的 "48x48" 等尺寸优先；
        /// icon_fix 为悬浮窗 65x65；btn_close 为关闭按钮 27x27；其余 btn_ 为支付方式按钮 238x60；
        /// qr_ 为二维码底图 231x264；背景图（含 bg）600x400；支付方式选择块（scan/qrcode/cash）290x115；
        /// paytype_ 小图标 20x20；其它图标 24x24。
        /// </summary>
        private static Size GetPlaceholderSize(string fileName)
        {
            string name = fileName.ToLower();
            // The first "NxM" anywhere in the name wins over every other rule. For example,
            // "btn_48x48.png" gives 48x48, not 238x60.
            Match match = Regex.Match(name, @"(\d+)x(\d+)");
            if (match.Success)
                return new Size(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value));
            // Order matters. "btn_close" must come before "btn_", and "bg" comes before the
            // ".scan" check, so "blue.scan_bg.jpg" gives 600x400, not 290x115.
            if (name.Contains("icon_fix"))
                return new Size(65, 65);
            if (name.Contains("btn_close"))
                return new Size(27, 27);
            if (name.Contains("btn_"))
                return new Size(238, 60);
            if (name.StartsWith("qr_"))
                return new Size(231, 264);
            if (name.Contains("bg"))
                return new Size(600, 400);
            if (name.Contains(".scan") || name.Contains(".qrcode") || name.Contains(".cash"))
                return new Size(290, 115);
            if (name.StartsWith("paytype_"))
                return new Size(20, 20);
            return new Size(24, 24);
        }

        /// <summary>
        /// 在图片的副本上写字（如悬浮窗上的金额），原图不变
        /// </summary>
        /// <param name="bitmap">原图</param>
        /// <param name="text">文字</param>
        /// <param name="position">位置</param>
        /// <param name="fontSize">字号</param>
        /// <returns>写好字的新图（32 位带 Alpha）</returns>
        public static Bitmap AddWord(Bitmap bitmap, string text, ImagePosition position, int fontSize)
        {
            // The copy is always 32-bit ARGB at the source's size, whatever the source pixel
            // format.
            Bitmap result = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            using (Font font = new Font(FontFamily.GenericSansSerif, fontSize, FontStyle.Bold))
            using (StringFormat format = new StringFormat())
            {
                g.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                // Any value other than the first two falls to the default case, which centers the
                // text.
                switch (position)
                {
                    case ImagePosition.Right_Bottom:
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    case ImagePosition.LEFT_TOP:
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    default:
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Center;
                        break;
                }
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.DrawString(text ?? string.Empty, font, Brushes.Black, new RectangleF(0, 0, result.Width, result.Height), format);
            }
            return result;
        }
    }
}
