using System;
using System.Runtime.InteropServices;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// Windows API 调用
    /// </summary>
    public class Win32Api
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }
    }
}
