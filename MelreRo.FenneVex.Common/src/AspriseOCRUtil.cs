using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using ImageProcessHandler;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 说明：AspriseOCR工具，无法使用外部数字训练集
    /// 但是此工具训练比较简单，可参考官方文档：http://asprise.com/developers/asprise-ocr/AspriseOCR_doc_zh_CN.pdf
    /// </summary>
    public class AspriseOCRUtil
    {

        #region 声明 ActiveXOcr.DLL 导出的方法

        /// <summary>
        /// OCR 一个文件
        /// </summary>
        /// <param name="file">图片文件的路径</param>
        /// <param name="type">图片类型</param>
        /// <returns>返回识别出来的文本字符串。
        /// 换行默认为 \r\n ，可以使用 SetNewline 函数在 OCR() 调用之前改变此行为。
        /// </returns>
        [DllImport("AspriseOCR.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr OCR(string file, int type);

        /// <summary>
        /// OCR 一个已知大小的文件
        /// </summary>
        /// <param name="file">图片文件的路径</param>
        /// <param name="type">图片类型</param>
        /// <param name="startX">对图片的起始 X 坐标（最左侧坐标为0）</param>
        /// <param name="startY">对图片的起始 Y 坐标（最顶部坐标为0）</param>
        /// <param name="width">矩形宽度</param>
        /// <param name="height">矩形高度</param>
        /// <returns>返回识别出来的文本字符串。
        /// 换行默认为 \r\n ，可以使用 SetNewline 函数在 OCR() 调用之前改变此行为。
        /// </returns>
        [DllImport("AspriseOCR.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr OCRpart(string file, int type, int startX, int startY, int width, int height);

        /// <summary>
        /// OCR 一个图片文件，并识别出条码区域。
        /// 条码是图像中的矩形区域。
        /// </summary>
        /// <param name="file">图片文件的路径</param>
        /// <param name="type">图片类型</param>
        /// <returns>返回识别出来的条码字符串，换行符分割。</returns>
        [DllImport("AspriseOCR.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr OCRBarCodes(string file, int type);

        /// <summary>
        /// OCR 一个文件的一部分，并识别出条码区域。
        /// 条码是图像中的矩形区域。
        /// </summary>
        /// <param name="file">图片文件的路径</param>
        /// <param name="type">图片类型</param>
        /// <param name="startX">对图片的起始 X 坐标（最左侧坐标为0）</param>
        /// <param name="startY">对图片的起始 Y 坐标（最顶部坐标为0）</param>
        /// <param name="width">矩形宽度</param>
        /// <param name="height">矩形高度</param>
        /// <returns>返回识别出来的条码字符串，换行符分割。</returns>
        [DllImport("AspriseOCR.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr OCRpartBarCodes(string file, int type, int startX, int startY, int width, int height);

        #endregion

        /// <summary>
        /// 识别图片文字
        /// </summary>
        /// <param name="picPath"></param>
        /// <returns></returns>
        public static string PictureToString(string picPath)
        {
            int startX = 0;
            int startY = 0;
            int width = -1;
            int height = -1;

            if (string.IsNullOrEmpty(picPath))
                return string.Empty;

            // The image is opened only to read its size, and the using block closes it before the
            // native call opens the same path.
            using (Image images = Image.FromFile(picPath))
            {
                width = images.Width;
                height = images.Height;
            }

            // The rectangle starts at the top-left corner and spans the whole image.
            IntPtr ptr = OCRpart(picPath, -1, startX, startY, width, height);
            // The result is read as ANSI text; a null pointer gives a null string.
            string result = Marshal.PtrToStringAnsi(ptr);
            return result;
        }

        #region OCR处理

        /// <summary>
        /// OCR，文字识别
        /// </summary>
        /// <param name="picPath"></param>
        /// <param name="zmPath"></param>
        /// <returns></returns>
        public static string GetPictureStr(string picPath = "", string zmPath = "")
        {
            string msg = string.Empty;
            // Both paths are required and the zm file must exist, but picPath is not checked, so a
            // missing image makes Image.FromFile throw.
            if (string.IsNullOrEmpty(picPath) || string.IsNullOrEmpty(zmPath) || !File.Exists(zmPath)) return string.Empty;
            using (Image curImage = Image.FromFile(picPath))
            {
                // Pixels are edited on this copy, which is separate from the source image.
                Bitmap curBitmap = new Bitmap(curImage);
                PixelFun(curBitmap); //像素处理
                msg = ImageProcessHandler.ImageProcess.G001(curBitmap, zmPath, 1, 20, 30, 2, false, 1);//对二值化的图片进行识别
            }
            return msg;
        }

        #endregion 

        #region 像素处理
        /// <summary>
        /// 像素处理
        /// </summary>
        /// <param name="curBitmap"></param>
        private static void PixelFun(Bitmap curBitmap)
        {
            int width = curBitmap.Width; //图片的宽度
            int height = curBitmap.Height; //图片的高度
            for (int x = 0; x < width; x++) // 宽度循环
            {
                for (int y = 0; y < height; y++) //高度循环
                {
                    Color curPixleColor = curBitmap.GetPixel(x, y);
                    byte gray = curPixleColor.R;//RGB颜色值
                    // Red 100 or more becomes pure red and anything lower becomes white, whatever
                    // the green and blue are. For example (120, 0, 0) turns red and (99, 255, 255)
                    // turns white.
                    if (gray >= 100)
                    {
                        curBitmap.SetPixel(x, y, Color.Red);
                    }
                    else
                    {
                        curBitmap.SetPixel(x, y, Color.FromArgb(255, 255, 255));
                    }
                }
            }
        }
        #endregion 
    }
}
