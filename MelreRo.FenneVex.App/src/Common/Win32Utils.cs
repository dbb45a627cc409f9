/*
 * Declares the user32 SendMessage and PostMessage functions. Each comes with a plain integer
 * lParam or with a DatalParam struct passed by reference.
 */
using System;
using System.Runtime.InteropServices; //导入命名空间
using MelreRo.FenneVex.Module.MobilePay;

namespace MelreRo.FenneVex.App.Common {
    public class Win32Utils {

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref DatalParam lParam);


        /// <summary>
        /// PostMessage queues the message and returns without waiting, unlike SendMessage, which
        /// blocks until the target window has handled it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, int wParam, ref DatalParam lParam);
    }
}
