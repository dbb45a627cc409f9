// Stand-in for the Windows gdi32.dll under Mono (stubs/native/gdi32.c hands each call on to the
// method of the same name here). A device context is a handle in a table that remembers the object
// selected into it; a bitmap handle is the one Mono's Bitmap.GetHbitmap gives (a GDI+ bitmap of
// its own), which User32.UpdateLayeredWindow shows on the window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NativeStandIns
{
    public static class Gdi32
    {
        // Signatures of the exports (Exports.Entry picks the one that fits each method).
        private delegate IntPtr HandleCall(IntPtr handle);
        private delegate bool HandleBoolCall(IntPtr handle);
        private delegate IntPtr SelectCall(IntPtr dc, IntPtr obj);

        private static readonly MethodInfo disposeImage = typeof(Image).Assembly.GetType("System.Drawing.GDIPlus")
            .GetMethod("GdipDisposeImage", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);

        /// <summary>The 1x1 bitmap a new memory DC holds, as on Windows.</summary>
        private static readonly IntPtr stockBitmap = Marshal.AllocHGlobal(1);

        private static readonly Dictionary<IntPtr, IntPtr> dcs = new Dictionary<IntPtr, IntPtr>();
        private static readonly HashSet<IntPtr> bitmaps = new HashSet<IntPtr>();

        public static IntPtr CreateCompatibleDC(IntPtr dc)
        {
            return NewDC();
        }

        public static bool DeleteDC(IntPtr dc)
        {
            lock (dcs)
            {
                if (!dcs.Remove(dc))
                    return false;
                Marshal.FreeHGlobal(dc);
                return true;
            }
        }

        /// <summary>Selects the object into the DC and gives back the one selected before; 0 for a DC that is none.</summary>
        public static IntPtr SelectObject(IntPtr dc, IntPtr obj)
        {
            lock (dcs)
            {
                IntPtr old;
                if (!dcs.TryGetValue(dc, out old) || obj == IntPtr.Zero)
                    return IntPtr.Zero;
                dcs[dc] = obj;
                if (obj != stockBitmap)
                    bitmaps.Add(obj);
                return old;
            }
        }

        /// <summary>Frees a bitmap that was selected into a DC; anything else is no object known here and fails.</summary>
        public static bool DeleteObject(IntPtr obj)
        {
            lock (dcs)
            {
                if (!bitmaps.Remove(obj))
                    return false;
                disposeImage.Invoke(null, new object[] { obj });
                return true;
            }
        }

        internal static IntPtr NewDC()
        {
            lock (dcs)
            {
                IntPtr dc = Marshal.AllocHGlobal(1);
                dcs.Add(dc, stockBitmap);
                return dc;
            }
        }

        /// <summary>A copy of the bitmap selected into the DC, or null where none is.</summary>
        internal static Bitmap SelectedBitmap(IntPtr dc)
        {
            lock (dcs)
            {
                IntPtr obj;
                return dcs.TryGetValue(dc, out obj) && bitmaps.Contains(obj) ? (Bitmap)Image.FromHbitmap(obj) : null;
            }
        }
    }
}
