using System.Drawing;
using System.IO;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace MelreRo.FenneVex.Common.QrCodeHelper
{
    /// <summary>
    /// 二维码图片
    /// </summary>
    public static class QrCodeImageUtil
    {
        /// <summary>
        /// 生成二维码图片（纠错等级 M）；logo 不为空时画在中央，savePath 不为空时另存到该文件
        /// </summary>
        public static Image CreateQrImage(string content, Image logo, string savePath)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions { Width = 300, Height = 300, Margin = 1, ErrorCorrection = ErrorCorrectionLevel.M, CharacterSet = "UTF-8" }
            };
            Bitmap image = writer.Write(content);
            if (logo != null)
            {
                using (var g = Graphics.FromImage(image))
                {
                    int size = image.Width / 5;
                    g.DrawImage(logo, (image.Width - size) / 2, (image.Height - size) / 2, size, size);
                }
            }
            if (!string.IsNullOrEmpty(savePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(savePath));
                image.Save(savePath);
            }
            return image;
        }
    }
}
