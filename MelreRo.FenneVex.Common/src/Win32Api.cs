/*
 * Wraps user32 calls that find windows and controls of other programs and read their text.
 * Transform fills windowsPtrs with every top-level window; GetAllFormHandleByMoneyText walks that
 * list, so Transform must run first, while GetControlIntPtrEumnAllWindowsIntPtr refreshes the list
 * itself. Child controls come from EnumChildWindows and are read with WM_GETTEXT, which reaches
 * edit boxes in other processes. Results reach callers as handles, as text, or as a WINDOWINFO
 * whose rcWindow is a control's screen rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// Windows API 调用
    /// </summary>
    public class Win32Api
    {
        public const int WM_HOTKEY = 0x0312;
        private const int WM_GETTEXT = 0x000D;
        private const int WM_GETTEXTLENGTH = 0x000E;

        /// <summary>
        /// Callback shared by both enumerations. Returning true continues the enumeration; false
        /// stops it.
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        /// <summary>
        /// POINT is passed by value, because the native function takes the point itself, not a
        /// pointer.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(POINT pt);

        [DllImport("user32.dll")]
        private static extern bool GetWindowInfo(IntPtr hWnd, ref WINDOWINFO pwi);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// The StringBuilder overload lets the native side write text into the builder's buffer.
        /// The int overload serves WM_GETTEXTLENGTH, where both parameters are 0.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, StringBuilder lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Transform 取得的所有顶层窗口句柄
        /// </summary>
        public List<IntPtr> windowsPtrs;

        /// <summary>
        /// 取所有顶层窗口句柄到 windowsPtrs
        /// </summary>
        public void Transform()
        {
            // A new list is built on each call, so windows closed since the last call drop out.
            // Until the first call the field is null and GetAllFormHandleByMoneyText cannot run.
            windowsPtrs = new List<IntPtr>();
            EnumWindows((h, l) => { windowsPtrs.Add(h); return true; }, IntPtr.Zero);
        }

        /// <summary>
        /// 在各顶层窗口的子控件中找文本含 text 的控件，每个回调一次：(控件句柄, 顶层窗口句柄, 控件区域, 前一个控件的文本)；一个也没有时以 IntPtr.Zero 回调一次
        /// </summary>
        public void GetAllFormHandleByMoneyText(string text, Action<IntPtr, IntPtr, RECT, string> action)
        {
            // Records whether any control matched, so the empty callback runs only when none did.
            bool found = false;
            // The program's own windows are left out: the amount is read from another program,
            // and the box it was typed into would be found too.
            foreach (IntPtr top in windowsPtrs.Where(h => Control.FromHandle(h) == null))
            {
                // prevText resets for each top-level window, so a match on the first child gets an
                // empty string rather than text from the previous window.
                string prevText = string.Empty;
                foreach (IntPtr child in GetChildWindows(top))
                {
                    string childText = GetWindowTextBySendMessage(child);
                    // The test is Contains, not equality, so every control containing the text
                    // matches. For example, searching "5" also hits "15.00".
                    if (!string.IsNullOrEmpty(childText) && childText.Contains(text))
                    {
                        found = true;
                        // rcWindow is in screen coordinates. prevText is the text of the child
                        // enumerated just before this one.
                        action(child, top, GetWindowInfo(child).rcWindow, prevText);
                    }
                    // prevText is updated for every child, matching or not, including ones with
                    // empty text.
                    prevText = childText;
                }
            }
            if (!found)
            {
                // One call with zero handles and an empty RECT tells the caller that nothing
                // matched.
                action(IntPtr.Zero, IntPtr.Zero, new RECT(), string.Empty);
            }
        }

        /// <summary>
        /// 遍历所有窗口的子控件，找句柄为 hWnd 的控件，找不到时找文本为 text 的控件；都没有时为 null
        /// </summary>
        public WindowIntPtr GetControlIntPtrEumnAllWindowsIntPtr(IntPtr hWnd, string text)
        {
            Transform();
            IntPtr byText = IntPtr.Zero;
            foreach (IntPtr top in windowsPtrs)
            {
                foreach (IntPtr child in GetChildWindows(top))
                {
                    // A handle match returns at once, even after an earlier text match. The first
                    // text match is kept only as a fallback, and an empty text turns the fallback
                    // off.
                    if (child == hWnd)
                    {
                        return new WindowIntPtr { _IntPtr = child };
                    }
                    if (byText == IntPtr.Zero && !string.IsNullOrEmpty(text) && GetWindowTextBySendMessage(child) == text)
                    {
                        byText = child;
                    }
                }
            }
            // Null, rather than a wrapper around IntPtr.Zero, means nothing matched.
            return byText == IntPtr.Zero ? null : new WindowIntPtr { _IntPtr = byText };
        }

        /// <summary>
        /// 按标题找窗口，在其子控件中取文本为 prevControlText 的控件之后的那个控件；找不到为 IntPtr.Zero
        /// </summary>
        public IntPtr GetSaveConfigIntPtrByWindowTitleAndPrewControlText(string windowTitle, string prevControlText)
        {
            // A null class name makes FindWindow match on the title alone, and the title must
            // match exactly.
            IntPtr window = FindWindow(null, windowTitle);
            if (window == IntPtr.Zero)
            {
                return IntPtr.Zero;
            }
            bool next = false;
            foreach (IntPtr child in GetChildWindows(window))
            {
                if (next)
                {
                    return child;
                }
                // next is set from each child's text, so the child right after the first child
                // whose text equals prevControlText is returned. For example, children "Amount:",
                // an edit box and "OK" with "Amount:" give the edit box. If the match is the last
                // child, the loop ends and Zero is returned.
                next = GetWindowTextBySendMessage(child) == prevControlText;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// 以 GetWindowText 取窗口文本
        /// </summary>
        public string GetWindowTextByHandle(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
            {
                return string.Empty;
            }
            // The +1 leaves room for the terminating null, which nMaxCount counts. Without it the
            // last character would be cut.
            var sb = new StringBuilder(GetWindowTextLength(hWnd) + 1);
            GetWindowText(hWnd, sb, sb.Capacity);
            return sb.ToString();
        }

        /// <summary>
        /// 以 WM_GETTEXT 消息取窗口文本（可取其他进程的编辑框内容）
        /// </summary>
        public string GetWindowTextBySendMessage(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
            {
                return string.Empty;
            }
            // The same +1 applies here: WM_GETTEXT's wParam is the buffer size including the
            // terminating null.
            var sb = new StringBuilder(SendMessage(hWnd, WM_GETTEXTLENGTH, 0, 0) + 1);
            SendMessage(hWnd, WM_GETTEXT, sb.Capacity, sb);
            return sb.ToString();
        }

        /// <summary>
        /// 取窗口文本（buffer 的长度为最大字符数）与窗口信息
        /// </summary>
        public static WindowInfo GetWindowInfo(IntPtr hWnd, byte[] buffer)
        {
            // For example, a buffer of length 256 reads at most 255 characters, and longer text is
            // cut.
            var sb = new StringBuilder(buffer.Length);
            SendMessage(hWnd, WM_GETTEXT, sb.Capacity, sb);
            return new WindowInfo { WindowText = sb.ToString(), WndInfo = GetWindowInfo(hWnd) };
        }

        private static WINDOWINFO GetWindowInfo(IntPtr hWnd)
        {
            var info = new WINDOWINFO();
            // GetWindowInfo requires cbSize to be set to the struct size before the call.
            info.cbSize = (uint)Marshal.SizeOf(typeof(WINDOWINFO));
            GetWindowInfo(hWnd, ref info);
            return info;
        }

        private static List<IntPtr> GetChildWindows(IntPtr parent)
        {
            var children = new List<IntPtr>();
            // EnumChildWindows visits all descendants, not only direct children, so nested
            // controls appear in this list too.
            EnumChildWindows(parent, (h, l) => { children.Add(h); return true; }, IntPtr.Zero);
            return children;
        }

        /// <summary>
        /// 控件句柄
        /// </summary>
        public class WindowIntPtr
        {
            public IntPtr _IntPtr;
        }

        /// <summary>
        /// Sequential layout keeps the native field order so the struct marshals directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public Rectangle ToRectangle()
            {
                // FromLTRB turns the edges into a size. For example, (10, 20, 110, 70) becomes 100
                // × 50 at (10, 20).
                return Rectangle.FromLTRB(Left, Top, Right, Bottom);
            }
        }

        /// <summary>
        /// Field order and types mirror the native WINDOWINFO, and cbSize is computed from this
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWINFO
        {
            public uint cbSize;
            public RECT rcWindow;
            public RECT rcClient;
            public uint dwStyle;
            public uint dwExStyle;
            public uint dwWindowStatus;
            public uint cxWindowBorders;
            public uint cyWindowBorders;
            public ushort atomWindowType;
            public ushort wCreatorVersion;
        }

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

    /// <summary>
    /// 窗口文本与窗口信息
    /// </summary>
    public class WindowInfo
    {
        public string WindowText { get; set; }

        public Win32Api.WINDOWINFO WndInfo { get; set; }
    }
}
