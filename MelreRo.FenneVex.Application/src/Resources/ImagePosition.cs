namespace MelreRo.FenneVex.Resources
{
    /// <summary>
    /// ImagesContainer.AddWord 写字的位置
    /// </summary>
    public enum ImagePosition
    {
        /// <summary>
        /// 右下角
        /// </summary>
        Right_Bottom,

        /// <summary>
        /// 左上角
        /// </summary>
        LEFT_TOP,

        /// <summary>
        /// 居中
        /// </summary>
        OnCenter
    }
}
