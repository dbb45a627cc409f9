/*
 * Passes straight through to Win32Api.FindWindow; either argument may be null to leave it out of
 * the search.
 */
using System;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 窗口查找
    /// </summary>
    public static class WindowsHelper
    {
        public static IntPtr FindWindow(string className, string windowName)
        {
            return Win32Api.FindWindow(className, windowName);
        }
    }
}
