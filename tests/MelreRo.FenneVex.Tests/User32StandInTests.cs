using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using MelreRo.FenneVex.Common;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    public class User32StandInTests
    {
        private const int WM_KEYDOWN = 0x0100, WM_HOTKEY = 0x0312;

        private class HotKeyForm : Form
        {
            public readonly List<int> HotKeyIds = new List<int>();

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_HOTKEY)
                    HotKeyIds.Add(m.WParam.ToInt32());
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void HotkeyRegisteredForAWindowReachesItsWndProcWithTheOffsetIdUntilUnregistered()
        {
            using (HotKeyForm form = new HotKeyForm())
            {
                form.Show();
                Assert.True(HotKeysUtil.RegHotKey(form.Handle, 0, (uint)Keys.F9, 2));

                PressKey(form, Keys.F9);
                Assert.Equal(new[] { HotKeysModifiers.HotkeyId + 2 }, form.HotKeyIds);

                Assert.True(HotKeysUtil.UnregHotKey(form.Handle, 2));
                PressKey(form, Keys.F9);
                Assert.Single(form.HotKeyIds);
            }
        }

        /// <summary>Puts the key into the window's message queue, as Mono's WinForms does for a key press, and runs the loop a while.</summary>
        private static void PressKey(Control window, Keys key)
        {
            Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { window.Handle, Enum.ToObject(msg, WM_KEYDOWN), (IntPtr)key, IntPtr.Zero });
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 300)
                System.Windows.Forms.Application.DoEvents();
        }
    }
}
