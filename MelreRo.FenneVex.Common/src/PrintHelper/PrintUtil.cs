using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;

namespace MelreRo.FenneVex.Common.PrintHelper
{
    /// <summary>
    /// 小票打印：按纸宽自上而下排版各行，整张小票打印为一页
    /// </summary>
    public class PrintUtil
    {
        /// <summary>
        /// 1/100 英寸折合的 96 dpi 像素
        /// </summary>
        private const float Px = 0.96f;

        /// <summary>
        /// 小票按 96 dpi 排版，放大 2 倍成图（近于热敏打印机的 203 dpi），再整张印到纸上；
        /// Mono 的 libgdiplus 在打印页上写字时不按页面单位换算坐标，成图后在 .NET 与 Mono 上印出的一样
        /// </summary>
        private const int Zoom = 2;

        private readonly int _width;

        /// <summary>
        /// width：打印宽度，单位 1/100 英寸（80 mm 纸 348，58 mm 纸 252）
        /// </summary>
        public PrintUtil(int width)
        {
            _width = width;
        }

        public PrintUtil(PrinterSize size) : this((int)size)
        {
            PaperSizeEnum = size;
        }

        /// <summary>
        /// 纸宽
        /// </summary>
        public PrinterSize PaperSizeEnum { get; set; }

        /// <summary>
        /// 在指定打印机上打印；打印机不存在时抛出异常。设置里的打印机写作"名称,类型"，逗号前是打印机名
        /// </summary>
        public void Print(string printerName, ContentProperty[] contents)
        {
            float height;
            // The first pass lays out on a 1x1 bitmap only to measure the total height, which then
            // sizes the real bitmap and the page.
            using (var bmp = NewBitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            {
                g.ScaleTransform(Zoom, Zoom);
                height = Layout(g, contents, false);
            }
            // Pixels = hundredths × 0.96 × 2, plus 1 against truncation. For example, width 348
            // gives 669 px.
            using (var receipt = NewBitmap(_width * Px * Zoom + 1, height * Px * Zoom + 1))
            using (var doc = new PrintDocument())
            {
                using (var g = Graphics.FromImage(receipt))
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(Zoom, Zoom);
                    Layout(g, contents, true);
                }
                // Only the part before the first comma is the printer name.
                doc.PrinterSettings.PrinterName = printerName.Split(',')[0];
                // StandardPrintController prints without showing a progress dialog.
                doc.PrintController = new StandardPrintController();
                // The page height is the measured content rounded up, so the receipt prints as one
                // page of exactly that length.
                doc.DefaultPageSettings.PaperSize = new PaperSize(PaperSizeEnum.ToString(), _width, (int)Math.Ceiling(height));
                doc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                // Drawn in the print Graphics' default unit of 1/100 inch, which scales the bitmap
                // back to the paper width.
                doc.PrintPage += (s, e) => e.Graphics.DrawImage(receipt, 0, 0, _width, height);
                doc.Print();
            }
        }

        private static Bitmap NewBitmap(float width, float height)
        {
            var bmp = new Bitmap((int)width, (int)height);
            bmp.SetResolution(96, 96);
            return bmp;
        }

        /// <summary>
        /// 按 96 dpi 像素排版（draw 为 false 时只量高度），返回总高度，单位 1/100 英寸
        /// </summary>
        private float Layout(Graphics g, ContentProperty[] contents, bool draw)
        {
            float y = 0;
            foreach (var item in contents)
            {
                // Left narrows the row from the left; width is the rest of the paper.
                float left = item.Left * Px;
                float width = (_width - item.Left) * Px;
                switch (item.ContentType)
                {
                    case ContentTypeEnum.Text:
                        // Wrapping at the available width gives the row's height. A null Content
                        // measures as empty.
                        SizeF size = g.MeasureString(item.Content ?? string.Empty, item.Font, (int)width);
                        if (draw)
                        {
                            g.DrawString(item.Content, item.Font, item.Brush, new RectangleF(left, y, width, size.Height));
                        }
                        y += size.Height;
                        break;
                    case ContentTypeEnum.Line:
                        using (var format = new StringFormat(StringFormat.GenericTypographic))
                        {
                            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                            // 量 100 个字符取平均，单个字符的宽度取整误差大
                            float width100 = g.MeasureString(new StringBuilder().Insert(0, item.Content, 100).ToString(), item.Font, PointF.Empty, format).Width;
                            if (draw && width100 > 0)
                            {
                                // The repeat count is truncated, so the rule never overruns. For
                                // example, 334 px available and 100 characters measuring 700 px
                                // gives 47.
                                string rule = new StringBuilder().Insert(0, item.Content, (int)(width * 100 / width100)).ToString();
                                g.DrawString(rule, item.Font, item.Brush, left, y, format);
                            }
                        }
                        // A Line row always takes one font height, even when nothing is drawn.
                        y += item.Font.GetHeight(g);
                        break;
                    case ContentTypeEnum.Image:
                        // A row without an image takes no space.
                        if (item.Image != null)
                        {
                            if (draw)
                            {
                                g.DrawImage(item.Image, left, y, item.ImageSize.Width * Px, item.ImageSize.Height * Px);
                            }
                            y += item.ImageSize.Height * Px;
                        }
                        break;
                }
            }
            // Converts back from pixels to 1/100 inch.
            return y / Px;
        }
    }
}
