using System.Drawing;

namespace MelreRo.FenneVex.Common.PrintHelper
{
    /// <summary>
    /// 小票的一行：文字、分割线或图片
    /// </summary>
    public class ContentProperty
    {
        /// <summary>
        /// 行的种类
        /// </summary>
        public ContentTypeEnum ContentType { get; set; }

        /// <summary>
        /// 文字；分割线时为铺满纸宽的字符
        /// </summary>
        public string Content { get; set; }

        public Font Font { get; set; }

        public Brush Brush { get; set; }

        /// <summary>
        /// 图片（logo、二维码、条码）
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// 图片打印大小，单位 1/100 英寸
        /// </summary>
        public Size ImageSize { get; set; }

        /// <summary>
        /// 左边距，单位 1/100 英寸
        /// </summary>
        public int Left { get; set; }
    }
}
