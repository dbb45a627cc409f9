using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace MelreRo.FenneVex.Common.BarCode
{
    /// <summary>
    /// 条码图片（Code 128）
    /// </summary>
    public static class BarcodeUtils
    {
        /// <summary>
        /// 生成条码图片；showNum 为 true 时在条码下方用 font 显示内容
        /// </summary>
        public static Image GenderCode(bool showNum, Font font, string content, int width, int height)
        {
            // Margin 0 leaves no quiet zone around the bars. The text under the bars is drawn only
            // when showNum is true, because PureBarcode is its negation.
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = width, Height = height, Margin = 0, PureBarcode = !showNum },
                Renderer = new BitmapRenderer { TextFont = font }
            };
            return writer.Write(content);
        }
    }
}
