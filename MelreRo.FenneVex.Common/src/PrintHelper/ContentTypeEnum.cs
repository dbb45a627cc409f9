namespace MelreRo.FenneVex.Common.PrintHelper
{
    /// <summary>
    /// 小票行的种类
    /// </summary>
    public enum ContentTypeEnum
    {
        /// <summary>
        /// 文字：按 Font、Brush 打印，超出纸宽时折行
        /// </summary>
        Text,
        /// <summary>
        /// 分割线：Content 的字符重复铺满纸宽
        /// </summary>
        Line,
        /// <summary>
        /// 图片（logo、二维码、条码）：按 ImageSize 打印
        /// </summary>
        Image
    }
}
