using System;
using System.Runtime.InteropServices;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 鼠标按键状态
    /// </summary>
    public enum ButtonStatus
    {
        Down,
        Up
    }

    /// <summary>
    /// 鼠标钩子事件参数：左键状态与屏幕坐标
    /// </summary>
    public class MHookEventArgs : EventArgs
    {
        public MHookEventArgs(ButtonStatus button, int x, int y)
        {
            MButton = button;
            X = x;
            Y = y;
        }

        public ButtonStatus MButton { get; private set; }

        public int X { get; private set; }

        public int Y { get; private set; }
    }

    /// <summary>
    /// 全局鼠标钩子（WH_MOUSE_LL），左键按下、抬起时触发 MHookEvent
    /// </summary>
    public class MouseHook
    {
        private const int WH_MOUSE_LL = 14;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;

        public delegate void MHookEventHandler(object sender, MHookEventArgs e);

        public event MHookEventHandler MHookEvent;

        private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The layout must match the Win32 MSLLHOOKSTRUCT field for field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MSLLHOOKSTRUCT
        {
            public Win32Api.POINT pt;
            public uint mouseData;
            public uint flags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        private IntPtr _hook = IntPtr.Zero;
        /// <summary>
        /// Keeping the delegate in a field stops it being collected while unmanaged code still
        /// calls it.
        /// </summary>
        private readonly HookProc _proc;

        public MouseHook()
        {
            _proc = HookCallback;
        }

        /// <summary>
        /// Installs only once; a second call while hooked does nothing. Thread id 0 hooks all
        /// desktop threads, and the installing thread needs a message loop for callbacks to arrive.
        /// </summary>
        public void SetHook()
        {
            if (_hook == IntPtr.Zero)
            {
                _hook = SetWindowsHookEx(WH_MOUSE_LL, _proc, Marshal.GetHINSTANCE(typeof(MouseHook).Module), 0);
            }
        }

        public void UnLoadHook()
        {
            if (_hook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(_hook);
                _hook = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Runs on the installing thread for every mouse event. Handlers should return quickly
        /// because mouse input waits on them.
        /// </summary>
        private IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            int msg = wParam.ToInt32();
            // When nCode is below zero, the event must be passed on untouched.
            if (nCode >= 0 && (msg == WM_LBUTTONDOWN || msg == WM_LBUTTONUP) && MHookEvent != null)
            {
                var data = (MSLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(MSLLHOOKSTRUCT));
                MHookEvent(this, new MHookEventArgs(msg == WM_LBUTTONDOWN ? ButtonStatus.Down : ButtonStatus.Up, data.pt.X, data.pt.Y));
            }
            // Always passes the event on, so other hooks and the target window still receive it.
            return CallNextHookEx(_hook, nCode, wParam, lParam);
        }
    }
}
