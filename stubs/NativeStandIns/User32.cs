// Stand-in for the Windows user32.dll under Mono (stubs/native/user32.c hands each call on to the
// method of the same name here). Messages reach the window's WndProc through Mono's own WinForms
// message functions, windows are looked for among the program's own forms and controls, and
// hotkeys are watched for in the program's message loop. Other programs' windows are the X
// display's (X11.cs): they are found under a point, by enumeration and by caption, and give
// their name as their text and their place; other calls on them fail as Windows does for a
// handle that is no window. The low-level mouse hook sees the button messages of the program's
// own windows, and a layered window shows the bitmap it is given (Gdi32.cs keeps the device
// contexts).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace NativeStandIns
{
    public static class User32
    {
        // Signatures of the exports (Exports.Entry picks the one that fits each method).
        private delegate IntPtr MessageCall(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        private delegate bool PostCall(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        private delegate IntPtr FindCall(string className, string windowName);
        private delegate bool WindowCall(IntPtr hWnd);
        private delegate IntPtr WindowHandleCall(IntPtr hWnd);
        private delegate int WindowIntCall(IntPtr hWnd);
        private delegate bool WindowFlagCall(IntPtr hWnd, bool flag);
        private delegate bool WindowValueCall(IntPtr hWnd, int value);
        private delegate int WindowIndexCall(IntPtr hWnd, int index);
        private delegate bool WindowTwoValuesCall(IntPtr hWnd, int first, int second);
        private delegate int WindowIndexValueCall(IntPtr hWnd, int index, int value);
        private delegate int WindowBufferCall(IntPtr hWnd, IntPtr buffer, int size);
        private delegate bool HotKeyCall(IntPtr hWnd, int id, int modifiers, int key);
        private delegate IntPtr PointCall(Point point);
        private delegate bool HandleParamCall(IntPtr handle, IntPtr lParam);
        private delegate bool EnumChildCall(IntPtr parent, IntPtr proc, IntPtr lParam);
        private delegate IntPtr HookSetCall(int idHook, IntPtr proc, IntPtr module, int threadId);
        private delegate int WindowDCCall(IntPtr hWnd, IntPtr dc);
        private delegate bool LayeredCall(IntPtr hWnd, IntPtr dcDst, IntPtr pointDst, IntPtr size, IntPtr dcSrc, IntPtr pointSrc, int key, IntPtr blend, int flags);
        private delegate bool PositionCall(int x, int y);
        private delegate void MouseEventCall(int flags, int dx, int dy, int data, IntPtr extraInfo);

        private const int WM_GETTEXT = 0x000D, WM_GETTEXTLENGTH = 0x000E, WM_KEYDOWN = 0x0100,
            WM_SYSKEYDOWN = 0x0104, WM_HOTKEY = 0x0312, AW_HIDE = 0x10000, AW_ACTIVATE = 0x20000,
            WS_VISIBLE = 0x10000000, WS_CHILD = 0x40000000, WS_EX_LAYERED = 0x80000, WH_MOUSE_LL = 14,
            WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_MBUTTONDBLCLK = 0x0209, MK_LBUTTON = 1,
            MOUSEEVENTF_LEFTDOWN = 2, MOUSEEVENTF_LEFTUP = 4;

        private static readonly Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
        private static readonly Type msgType = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
        private static readonly Type[] messageParameters = { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) };
        private static readonly MethodInfo xplatSend = xplatUI.GetMethod("SendMessage", BindingFlags.NonPublic | BindingFlags.Static, null, messageParameters, null);
        private static readonly MethodInfo xplatPost = xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, messageParameters, null);

        private static readonly List<HotKey> hotKeys = new List<HotKey>();
        private static readonly Dictionary<string, int> classLongs = new Dictionary<string, int>();
        private static readonly List<KeyValuePair<IntPtr, IntPtr>> mouseHooks = new List<KeyValuePair<IntPtr, IntPtr>>();
        private static int lastHook;
        [ThreadStatic]
        private static Queue<IntPtr> hookChain;

        /// <summary>Delivers the message to the window's WndProc on its thread and waits for its result.</summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (msg == WM_GETTEXT)
                return (IntPtr)GetWindowText(hWnd, lParam, wParam.ToInt32());
            if (msg == WM_GETTEXTLENGTH)
                return (IntPtr)GetWindowTextLength(hWnd);
            return OnWindowThread(hWnd, control => (IntPtr)xplatSend.Invoke(null, new object[] { hWnd, Enum.ToObject(msgType, msg), wParam, lParam }));
        }

        /// <summary>Queues the message for the window's message loop.</summary>
        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return Guarded(() => Control.FromHandle(hWnd) != null
                && (bool)xplatPost.Invoke(null, new object[] { hWnd, Enum.ToObject(msgType, msg), wParam, lParam }));
        }

        /// <summary>
        /// The open top-level form with the caption, else another program's top-level window with
        /// it; window classes are not kept, so a class name finds nothing.
        /// </summary>
        public static IntPtr FindWindow(string className, string windowName)
        {
            IntPtr found = Guarded(() => className != null ? IntPtr.Zero : TopLevelForms()
                .Where(f => windowName == null || f.Text == windowName).Select(f => f.Handle).FirstOrDefault());
            return found != IntPtr.Zero || className != null || windowName == null ? found : X11.Find(windowName);
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            return OnWindowThread(hWnd, control => Activate(control));
        }

        /// <summary>Activates the window and gives back the form that was active before.</summary>
        public static IntPtr SetActiveWindow(IntPtr hWnd)
        {
            return OnWindowThread(hWnd, control =>
            {
                Form active = Form.ActiveForm;
                return Activate(control) && active != null ? active.Handle : IntPtr.Zero;
            });
        }

        public static bool ShowWindowAsync(IntPtr hWnd, int cmdShow)
        {
            return Guarded(() =>
            {
                Control control = Control.FromHandle(hWnd);
                if (control == null)
                    return false;
                control.BeginInvoke(new Action(() =>
                {
                    Form form = control as Form;
                    if (form != null && cmdShow >= 1 && cmdShow != 5 && cmdShow != 8)
                        form.WindowState = cmdShow == 3 ? FormWindowState.Maximized
                            : cmdShow == 2 || cmdShow == 6 || cmdShow == 7 || cmdShow == 11 ? FormWindowState.Minimized : FormWindowState.Normal;
                    control.Visible = cmdShow != 0;
                }));
                return true;
            });
        }

        /// <summary>Shows or hides the window at once (Mono has no window animation).</summary>
        public static bool AnimateWindow(IntPtr hWnd, int time, int flags)
        {
            return OnWindowThread(hWnd, control =>
            {
                bool show = (flags & AW_HIDE) == 0;
                if (control.Visible != show)
                    control.Visible = show;
                if (show && (flags & AW_ACTIVATE) != 0)
                    Activate(control);
                return true;
            });
        }

        /// <summary>No taskbar to flash; tells, as Windows does, whether the window was active.</summary>
        public static bool FlashWindow(IntPtr hWnd, bool invert)
        {
            return OnWindowThread(hWnd, control => Form.ActiveForm != null && Form.ActiveForm == control.TopLevelControl);
        }

        /// <summary>Mono has no window classes: the value is kept per window and given back by GetClassLong.</summary>
        public static int SetClassLong(IntPtr hWnd, int index, int value)
        {
            lock (classLongs)
            {
                int old = GetClassLong(hWnd, index);
                if (Control.FromHandle(hWnd) != null)
                    classLongs[hWnd + ":" + index] = value;
                return old;
            }
        }

        public static int GetClassLong(IntPtr hWnd, int index)
        {
            lock (classLongs)
            {
                int value;
                return classLongs.TryGetValue(hWnd + ":" + index, out value) ? value : 0;
            }
        }

        /// <summary>
        /// The innermost shown window under the screen point of the topmost top-level window there:
        /// a control of the program's form (where the form's region holds the point), or another
        /// program's window.
        /// </summary>
        public static IntPtr WindowFromPoint(Point point)
        {
            foreach (IntPtr window in X11.TopLevelsAt(point))
            {
                IntPtr own = Guarded(() => X11.Own(window));
                if (own == IntPtr.Zero)
                    return X11.InnermostAt(window, point);
                IntPtr found = OnWindowThread(own, control =>
                {
                    if (!control.Bounds.Contains(point) || (control.Region != null && !control.Region.IsVisible(control.PointToClient(point))))
                        return IntPtr.Zero;
                    Control child;
                    while ((child = control.GetChildAtPoint(control.PointToClient(point), GetChildAtPointSkip.Invisible)) != null)
                        control = child;
                    return control.Handle;
                });
                if (found != IntPtr.Zero)
                    return found;
            }
            return IntPtr.Zero;
        }

        public static int GetWindowText(IntPtr hWnd, IntPtr buffer, int size)
        {
            string text = TextOf(hWnd);
            return text == null ? 0 : CopyText(text, buffer, size);
        }

        public static int GetWindowTextLength(IntPtr hWnd)
        {
            string text = TextOf(hWnd);
            return text == null ? 0 : Encoding.UTF8.GetByteCount(text);
        }

        /// <summary>A control's text, or the name of another program's window; null for a handle that is no window.</summary>
        private static string TextOf(IntPtr hWnd)
        {
            return Guarded(() => Control.FromHandle(hWnd) == null) ? X11.Text(hWnd) : OnWindowThread(hWnd, control => control.Text);
        }

        /// <summary>Fills rcWindow, rcClient and dwStyle of the WINDOWINFO at <paramref name="info"/>.</summary>
        public static bool GetWindowInfo(IntPtr hWnd, IntPtr info)
        {
            int[] other = Guarded(() => Control.FromHandle(hWnd) == null) ? X11.Info(hWnd, WS_VISIBLE, WS_CHILD) : null;
            if (other != null)
                Marshal.Copy(other, 0, info + 4, other.Length);
            return other != null || OnWindowThread(hWnd, control =>
            {
                Rectangle window = control.Parent == null ? control.Bounds : control.Parent.RectangleToScreen(control.Bounds);
                Rectangle client = control.RectangleToScreen(control.ClientRectangle);
                int[] values = { window.Left, window.Top, window.Right, window.Bottom, client.Left, client.Top, client.Right, client.Bottom,
                    (control.Visible ? WS_VISIBLE : 0) | (control.Parent != null ? WS_CHILD : 0) };
                Marshal.Copy(values, 0, info + 4, values.Length);
                return true;
            });
        }

        /// <summary>Calls <paramref name="proc"/> for each top-level form, then each other program's top-level window, until it returns false.</summary>
        public static bool EnumWindows(IntPtr proc, IntPtr lParam)
        {
            return Enumerate(Guarded(() => TopLevelForms().Select(f => f.Handle).Concat(X11.TopLevels()).ToArray()), proc, lParam);
        }

        /// <summary>Calls <paramref name="proc"/> for each control, or other program's window, inside the window, depth first.</summary>
        public static bool EnumChildWindows(IntPtr parent, IntPtr proc, IntPtr lParam)
        {
            if (parent == IntPtr.Zero)
                return EnumWindows(proc, lParam);
            if (Guarded(() => Control.FromHandle(parent) == null))
                return Enumerate(X11.Descendants(parent), proc, lParam);
            return Enumerate(OnWindowThread(parent, control => Descendants(control).Select(c => c.Handle).ToArray()), proc, lParam);
        }

        /// <summary>
        /// The key is watched for in the program's own windows, where WM_HOTKEY with the id is then
        /// posted to <paramref name="hWnd"/>. A combination taken already fails, as on Windows.
        /// </summary>
        public static bool RegisterHotKey(IntPtr hWnd, int id, int modifiers, int key)
        {
            lock (hotKeys)
            {
                modifiers &= 0xF;
                if (Control.FromHandle(hWnd) == null || hotKeys.Any(h => h.Key == key && h.Modifiers == modifiers))
                    return false;
                if (hotKeys.Count == 0)
                    Application.AddMessageFilter(HotKey.Filter);
                hotKeys.Add(new HotKey { Window = hWnd, Id = id, Modifiers = modifiers, Key = key });
                return true;
            }
        }

        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            lock (hotKeys)
                return hotKeys.RemoveAll(h => h.Window == hWnd && h.Id == id) > 0;
        }

        /// <summary>
        /// Only the low-level mouse hook: its procedure gets the button messages of the program's own
        /// windows (other programs' input can't be seen), with a MSLLHOOKSTRUCT in screen coordinates.
        /// </summary>
        public static IntPtr SetWindowsHookEx(int idHook, IntPtr proc, IntPtr module, int threadId)
        {
            if (idHook != WH_MOUSE_LL || proc == IntPtr.Zero)
                return IntPtr.Zero;
            lock (mouseHooks)
            {
                if (lastHook == 0)
                    Application.AddMessageFilter(new MouseHookFilter());
                IntPtr hook = (IntPtr)(++lastHook);
                mouseHooks.Add(new KeyValuePair<IntPtr, IntPtr>(hook, proc));
                return hook;
            }
        }

        public static bool UnhookWindowsHookEx(IntPtr hook)
        {
            lock (mouseHooks)
                return mouseHooks.RemoveAll(h => h.Key == hook) > 0;
        }

        /// <summary>Calls the next procedure of the chain the message is going through (newest first), or gives 0 at its end.</summary>
        public static IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam)
        {
            return hookChain == null || hookChain.Count == 0 ? IntPtr.Zero : standin_hook_call(hookChain.Dequeue(), code, wParam, lParam);
        }

        private class MouseHookFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg < WM_LBUTTONDOWN || m.Msg > WM_MBUTTONDBLCLK)
                    return false;
                Queue<IntPtr> outer = hookChain;
                lock (mouseHooks)
                    hookChain = new Queue<IntPtr>(mouseHooks.Select(h => h.Value).Reverse());
                if (hookChain.Count == 0)
                {
                    hookChain = outer;
                    return false;
                }
                // The hook sees no double clicks, only the button going down again.
                int msg = (m.Msg - WM_LBUTTONDOWN) % 3 == 2 ? m.Msg - 2 : m.Msg;
                Control control = Control.FromHandle(m.HWnd);
                Point point = new Point((short)m.LParam.ToInt64(), (short)(m.LParam.ToInt64() >> 16));
                point = control != null ? control.PointToScreen(point) : Cursor.Position;
                // MSLLHOOKSTRUCT: pt, mouseData, flags, time, dwExtraInfo.
                IntPtr info = Marshal.AllocHGlobal(16 + 2 * IntPtr.Size);
                try
                {
                    Marshal.Copy(new[] { point.X, point.Y, 0, 0, Environment.TickCount, 0 }, 0, info, 6);
                    Marshal.WriteIntPtr(info, 16 + IntPtr.Size, IntPtr.Zero);
                    return CallNextHookEx(IntPtr.Zero, 0, (IntPtr)msg, info) != IntPtr.Zero;
                }
                finally
                {
                    hookChain = outer;
                    Marshal.FreeHGlobal(info);
                }
            }
        }

        /// <summary>A device context of the screen or of a window of the program (Gdi32's table).</summary>
        public static IntPtr GetDC(IntPtr hWnd)
        {
            return hWnd == IntPtr.Zero || Guarded(() => Control.FromHandle(hWnd) != null) ? Gdi32.NewDC() : IntPtr.Zero;
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr dc)
        {
            return Gdi32.DeleteDC(dc) ? 1 : 0;
        }

        /// <summary>
        /// Moves and sizes the layered window and shows the bitmap selected into the source DC as its
        /// background. Without a compositor there is no per-pixel alpha: the fully transparent pixels
        /// are cut away by the window's region, the others are drawn over its back colour.
        /// </summary>
        public static bool UpdateLayeredWindow(IntPtr hWnd, IntPtr dcDst, IntPtr pointDst, IntPtr size, IntPtr dcSrc, IntPtr pointSrc, int key, IntPtr blend, int flags)
        {
            Bitmap image = Guarded(() =>
            {
                Bitmap selected = Gdi32.SelectedBitmap(dcSrc);
                using (selected)
                    return selected == null ? null : selected.Clone(new Rectangle(ReadPoint(pointSrc), (Size)ReadPoint(size)), PixelFormat.Format32bppArgb);
            });
            if (dcSrc != IntPtr.Zero && image == null)
                return false;
            return OnWindowThread(hWnd, control =>
            {
                Form form = control as Form;
                CreateParams created = (CreateParams)typeof(Control).GetProperty("CreateParams", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control, null);
                if (form == null || (created.ExStyle & WS_EX_LAYERED) == 0)
                    return false;
                form.Location = ReadPoint(pointDst);
                form.Size = (Size)ReadPoint(size);
                if (image != null)
                {
                    form.BackgroundImage = image;
                    form.Region = OpaqueRegion(image);
                }
                return true;
            });
        }

        /// <summary>The pixels of the image whose alpha is not 0, row by row.</summary>
        private static Region OpaqueRegion(Bitmap image)
        {
            Region region = new Region(Rectangle.Empty);
            for (int y = 0; y < image.Height; y++)
                for (int x = 0, start = -1; x <= image.Width; x++)
                {
                    bool opaque = x < image.Width && image.GetPixel(x, y).A != 0;
                    if (opaque && start < 0)
                        start = x;
                    else if (!opaque && start >= 0)
                    {
                        region.Union(new Rectangle(start, y, x - start, 1));
                        start = -1;
                    }
                }
            return region;
        }

        private static Point ReadPoint(IntPtr point)
        {
            return new Point(Marshal.ReadInt32(point), Marshal.ReadInt32(point, 4));
        }

        /// <summary>Moves the pointer (on the whole display, as Windows does).</summary>
        public static bool SetCursorPos(int x, int y)
        {
            return Guarded(() =>
            {
                Cursor.Position = new Point(x, y);
                return true;
            });
        }

        /// <summary>
        /// A left press or release where the pointer is goes to the program's control under it, as
        /// a button message with its client coordinates; over other programs' windows nothing happens.
        /// </summary>
        public static void mouse_event(int flags, int dx, int dy, int data, IntPtr extraInfo)
        {
            Point point = Guarded(() => Cursor.Position);
            IntPtr hWnd = WindowFromPoint(point);
            IntPtr lParam = OnWindowThread(hWnd, control =>
            {
                Point client = control.PointToClient(point);
                return (IntPtr)((client.Y << 16) | (client.X & 0xFFFF));
            });
            if ((flags & MOUSEEVENTF_LEFTDOWN) != 0)
                PostMessage(hWnd, WM_LBUTTONDOWN, (IntPtr)MK_LBUTTON, lParam);
            if ((flags & MOUSEEVENTF_LEFTUP) != 0)
                PostMessage(hWnd, WM_LBUTTONUP, IntPtr.Zero, lParam);
        }

        private class HotKey : IMessageFilter
        {
            public static readonly HotKey Filter = new HotKey();
            public IntPtr Window;
            public int Id, Modifiers, Key;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                    return false;
                Keys pressed = Control.ModifierKeys;
                int key = m.WParam.ToInt32() & 0xFFFF;
                // MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4; MOD_WIN (8) can't be seen here, so such keys never fire.
                int modifiers = ((pressed & Keys.Alt) != 0 ? 1 : 0) | ((pressed & Keys.Control) != 0 ? 2 : 0) | ((pressed & Keys.Shift) != 0 ? 4 : 0);
                HotKey hotKey;
                lock (hotKeys)
                    hotKey = hotKeys.FirstOrDefault(h => h.Key == key && h.Modifiers == modifiers);
                return hotKey != null && PostMessage(hotKey.Window, WM_HOTKEY, (IntPtr)hotKey.Id, (IntPtr)((key << 16) | modifiers));
            }
        }

        private static IEnumerable<Form> TopLevelForms()
        {
            return Application.OpenForms.Cast<Form>().ToArray().Where(f => f.TopLevel && f.IsHandleCreated);
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().Where(c => c.IsHandleCreated).SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static bool Activate(Control control)
        {
            Form form = control.TopLevelControl as Form;
            if (form == null)
                return false;
            form.Activate();
            return true;
        }

        [DllImport("libuser32.so")]
        private static extern bool standin_enum_call(IntPtr proc, IntPtr hWnd, IntPtr lParam);

        [DllImport("libuser32.so")]
        private static extern IntPtr standin_hook_call(IntPtr proc, int code, IntPtr wParam, IntPtr lParam);

        private static bool Enumerate(IntPtr[] handles, IntPtr proc, IntPtr lParam)
        {
            if (handles == null)
                return false;
            foreach (IntPtr handle in handles)
                if (!standin_enum_call(proc, handle, lParam))
                    break;
            return true;
        }

        /// <summary>Writes the text as a NUL-ended UTF-8 string (Mono's ANSI) of at most size bytes.</summary>
        private static int CopyText(string text, IntPtr buffer, int size)
        {
            if (size <= 0)
                return 0;
            while (Encoding.UTF8.GetByteCount(text) > size - 1)
                text = text.Substring(0, text.Length - 1);
            byte[] bytes = Encoding.UTF8.GetBytes(text + "\0");
            Marshal.Copy(bytes, 0, buffer, bytes.Length);
            return bytes.Length - 1;
        }

        /// <summary>
        /// Runs the call on the thread of the window's control and waits for it. A handle that is no
        /// window of this program gives the default, as Windows gives 0; no exception may reach the
        /// native caller.
        /// </summary>
        private static T OnWindowThread<T>(IntPtr hWnd, Func<Control, T> call)
        {
            return Guarded(() =>
            {
                Control control = Control.FromHandle(hWnd);
                if (control == null)
                    return default(T);
                return control.InvokeRequired ? (T)control.Invoke(new Func<T>(() => call(control))) : call(control);
            });
        }

        private static T Guarded<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
