// Other programs' windows for the user32 stand-in (User32.cs): the windows of the X display that
// Mono's WinForms did not create for the program, read through libX11 on a connection of their
// own. A window's handle is its X window id, its text is its name (_NET_WM_NAME, else WM_NAME).
// Top-level windows are the shown children of the root window (a display without a window
// manager, as Xvfb here).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace NativeStandIns
{
    internal static class X11
    {
        private const string LibX11 = "libX11.so.6";
        private const int IsViewable = 2;

        private delegate int ErrorHandler(IntPtr display, IntPtr errorEvent);

        private static readonly object locker = new object();
        private static readonly MethodInfo handleFromWindow = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd")
            .GetMethod("GetHandleFromWindow", BindingFlags.Public | BindingFlags.Static);
        private static IntPtr display, root;
        private static bool opened;
        private static ErrorHandler errorHandler;
        private static IntPtr previousHandler;

        /// <summary>The handle of the program's own control drawn in the X window; IntPtr.Zero for another program's window.</summary>
        public static IntPtr Own(IntPtr window)
        {
            return (IntPtr)handleFromWindow.Invoke(null, new object[] { window });
        }

        /// <summary>The shown top-level windows containing the screen point, the topmost first, the program's own too.</summary>
        public static IntPtr[] TopLevelsAt(Point point)
        {
            return Shown(a => new Rectangle(a.x, a.y, a.width + 2 * a.border_width, a.height + 2 * a.border_width).Contains(point));
        }

        /// <summary>Other programs' shown top-level windows, the topmost first.</summary>
        public static IntPtr[] TopLevels()
        {
            return Call(() => Shown(a => true).Where(w => Own(w) == IntPtr.Zero).ToArray()) ?? new IntPtr[0];
        }

        private static IntPtr[] Shown(Func<XWindowAttributes, bool> where)
        {
            return Call(() => Children(root).Reverse().Where(w =>
            {
                XWindowAttributes a;
                return XGetWindowAttributes(display, w, out a) != 0 && a.map_state == IsViewable && where(a);
            }).ToArray()) ?? new IntPtr[0];
        }

        /// <summary>The innermost shown window inside <paramref name="window"/> under the screen point.</summary>
        public static IntPtr InnermostAt(IntPtr window, Point point)
        {
            return Call(() =>
            {
                int x, y;
                IntPtr child;
                while (XTranslateCoordinates(display, root, window, point.X, point.Y, out x, out y, out child) != 0 && child != IntPtr.Zero)
                    window = child;
                return window;
            });
        }

        /// <summary>All windows inside the window, depth first; null when it is no window.</summary>
        public static IntPtr[] Descendants(IntPtr window)
        {
            return Call(() => Children(window) == null ? null : All(window).ToArray());
        }

        private static IEnumerable<IntPtr> All(IntPtr window)
        {
            return (Children(window) ?? new IntPtr[0]).SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>The other program's top-level window with the name.</summary>
        public static IntPtr Find(string name)
        {
            return TopLevels().FirstOrDefault(w => Text(w) == name);
        }

        /// <summary>The window's name ("" without one); null when it is no window.</summary>
        public static string Text(IntPtr window)
        {
            return Call(() =>
            {
                foreach (string atom in new[] { "_NET_WM_NAME", "WM_NAME" })
                {
                    IntPtr type, count, after, data;
                    int format;
                    if (XGetWindowProperty(display, window, XInternAtom(display, atom, false), IntPtr.Zero, (IntPtr)1024, false, IntPtr.Zero,
                            out type, out format, out count, out after, out data) != 0)
                        return null;
                    if (data == IntPtr.Zero)
                        continue;
                    byte[] bytes = new byte[format == 8 ? (int)count : 0];
                    Marshal.Copy(data, bytes, 0, bytes.Length);
                    XFree(data);
                    if (bytes.Length > 0)
                        return Encoding.UTF8.GetString(bytes);
                }
                return string.Empty;
            });
        }

        /// <summary>
        /// rcWindow, rcClient (screen coordinates) and dwStyle (WS_VISIBLE, WS_CHILD) of a
        /// WINDOWINFO for the window, as GetWindowInfo fills them; null when it is no window.
        /// </summary>
        public static int[] Info(IntPtr window, int visibleStyle, int childStyle)
        {
            return Call(() =>
            {
                XWindowAttributes a;
                IntPtr rootWindow, parent, children, child;
                int count, x, y;
                if (XGetWindowAttributes(display, window, out a) == 0 || XQueryTree(display, window, out rootWindow, out parent, out children, out count) == 0
                    || XTranslateCoordinates(display, window, root, 0, 0, out x, out y, out child) == 0)
                    return null;
                if (children != IntPtr.Zero)
                    XFree(children);
                int b = a.border_width;
                return new[] { x - b, y - b, x + a.width + b, y + a.height + b, x, y, x + a.width, y + a.height,
                    (a.map_state == IsViewable ? visibleStyle : 0) | (parent != root ? childStyle : 0) };
            });
        }

        /// <summary>The window's children, the lowest in the stacking order first; null when it is no window.</summary>
        private static IntPtr[] Children(IntPtr window)
        {
            IntPtr rootWindow, parent, children;
            int count;
            if (XQueryTree(display, window, out rootWindow, out parent, out children, out count) == 0)
                return null;
            IntPtr[] result = new IntPtr[count];
            if (count > 0)
                Marshal.Copy(children, result, 0, count);
            if (children != IntPtr.Zero)
                XFree(children);
            return result;
        }

        /// <summary>
        /// Runs the calls on the display, one thread at a time, opening it at the first call. An X
        /// error on this connection (a window that is gone) only makes the call fail; the errors
        /// of Mono's own connection go on to Mono's handler. Without a display, or on an
        /// exception (none may reach the native caller), the result is the default.
        /// </summary>
        private static T Call<T>(Func<T> call)
        {
            lock (locker)
            {
                try
                {
                    if (!opened)
                    {
                        opened = true;
                        display = XOpenDisplay(IntPtr.Zero);
                        if (display != IntPtr.Zero)
                        {
                            root = XDefaultRootWindow(display);
                            errorHandler = (d, e) => d == display || previousHandler == IntPtr.Zero ? 0 : standin_xerror_call(previousHandler, d, e);
                            previousHandler = XSetErrorHandler(errorHandler);
                        }
                    }
                    return display == IntPtr.Zero ? default(T) : call();
                }
                catch (Exception)
                {
                    return default(T);
                }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct XWindowAttributes
        {
            public int x, y, width, height, border_width, depth;
            public IntPtr visual, root;
            public int c_class, bit_gravity, win_gravity, backing_store;
            public IntPtr backing_planes, backing_pixel;
            public int save_under;
            public IntPtr colormap;
            public int map_installed, map_state;
            public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
            public int override_redirect;
            public IntPtr screen;
        }

        [DllImport("libuser32.so")]
        private static extern int standin_xerror_call(IntPtr handler, IntPtr display, IntPtr errorEvent);

        [DllImport(LibX11)]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport(LibX11)]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport(LibX11)]
        private static extern IntPtr XSetErrorHandler(ErrorHandler handler);

        [DllImport(LibX11)]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [DllImport(LibX11)]
        private static extern int XGetWindowAttributes(IntPtr display, IntPtr window, out XWindowAttributes attributes);

        [DllImport(LibX11)]
        private static extern int XTranslateCoordinates(IntPtr display, IntPtr source, IntPtr destination, int x, int y, out int destinationX, out int destinationY, out IntPtr child);

        [DllImport(LibX11)]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport(LibX11)]
        private static extern int XGetWindowProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr offset, IntPtr length, bool delete, IntPtr requestedType,
            out IntPtr actualType, out int actualFormat, out IntPtr count, out IntPtr bytesAfter, out IntPtr data);

        [DllImport(LibX11)]
        private static extern int XFree(IntPtr data);
    }
}
