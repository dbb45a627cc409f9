/*
 * Builds a QR code bitmap for a text at a fixed pixel size per module, can stamp a logo in the
 * middle, and can save a copy to disk. The content is encoded twice: once to learn how many
 * modules wide the code is, then again at that width times ModuleSize. The caller owns the
 * returned Bitmap.
 */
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
        /// 每个模块的像素数；小票按图片像素数（1/100 英寸）打印时，二维码宽约 1.2～1.8 英寸，58 mm 纸也放得下
        /// </summary>
        private const int ModuleSize = 4;

        /// <summary>
        /// 生成二维码图片（纠错等级 M，模块大小固定）；logo 不为空时画在中央，savePath 不为空时另存到该文件
        /// </summary>
        public static Image CreateQrImage(string content, Image logo, string savePath)
        {
            var options = new QrCodeEncodingOptions { ErrorCorrection = ErrorCorrectionLevel.M, CharacterSet = "UTF-8", DisableECI = true };
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = options };
            // Encode with no size set gives the matrix at one pixel per module. Its width times
            // ModuleSize becomes the output size, so each module is a whole 4 px. For example, 33
            // modules gives 33 × 4 = 132 px.
            options.Width = options.Height = writer.Encode(content).Width * ModuleSize;
            Bitmap image = writer.Write(content);
            if (logo != null)
            {
                using (var g = Graphics.FromImage(image))
                {
                    // The logo takes one fifth of the side, centred. For example, on a 132 px code
                    // it is 26 px square, drawn at (53, 53).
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
