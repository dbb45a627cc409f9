namespace MelreRo.FenneVex.Common.PrintHelper
{
    /// <summary>
    /// 小票纸宽；值为 PrintUtil 的打印宽度（1/100 英寸）
    /// </summary>
    public enum PrinterSize
    {
        /// <summary>
        /// 58 mm
        /// </summary>
        Width58mm = 252,
        /// <summary>
        /// 80 mm
        /// </summary>
        Width80mm = 348
    }
}
