using System;
using System.Drawing;
using System.IO;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 公共工具：支付方式 Logo 与图片加载
    /// </summary>
    public static class CommUtil
    {
        /// <summary>
        /// 打印用支付方式 Logo：程序目录 Images\PayLogo\{walletCode}.png，并口打印机用 {walletCode}_lpt.png；无此文件时为 null
        /// </summary>
        public static Image GetPayTypeLogo(string walletCode, bool isLpt)
        {
            // With isLpt, "pay" looks for "pay_lpt.png" and never falls back to "pay.png".
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "PayLogo", walletCode + (isLpt ? "_lpt" : "") + ".png");
            return file.GetImageFromFile();
        }

        /// <summary>
        /// 从文件读取图片（不锁定文件）；文件不存在时为 null
        /// </summary>
        public static Image GetImageFromFile(this string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            // The bytes are read into memory first so the file is not held open while the image is
            // in use.
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            using (var image = Image.FromStream(stream))
            {
                // GDI+ needs the source stream for the image's whole lifetime, so a detached
                // Bitmap copy is returned before both usings dispose.
                return new Bitmap(image);
            }
        }
    }
}
