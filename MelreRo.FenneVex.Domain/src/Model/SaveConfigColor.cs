/*
 * Converts a Color to and from comma-separated text in A,R,G,B order, so "255,0,128,64" from
 * ColorConvertString parses back to the same four channels.
 */
using System;
using System.Drawing;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 锁屏页：保存配置颜色时使用
    /// </summary>
    public static class SaveConfigColor
    {
        /// <summary>
        ///  将字符串转换成颜色
        /// </summary>
        /// <param name="dat">A,R,G,B</param>
        /// <returns></returns>
        public static Color StringConvertColor(string dat)
        {
            string[] strs = dat.Split(',');

            Color c = Color.FromArgb(0, 0, 0, 0);
            // Any part count other than four, such as "0,128,64", returns transparent black. A
            // part outside 0–255, such as "256", makes byte.Parse throw.
            if (strs.Length == 4)
            {
                c = Color.FromArgb(byte.Parse(strs[0]), byte.Parse(strs[1]), byte.Parse(strs[2]), byte.Parse(strs[3]));
            }

            return c;
        }

        /// <summary>
        /// 将颜色转换成字符串
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static string ColorConvertString(Color c)
        {
            return string.Format("{0},{1},{2},{3}", c.A, c.R, c.G, c.B);
        }
    }
}
