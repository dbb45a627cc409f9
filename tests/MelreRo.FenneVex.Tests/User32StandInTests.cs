/*
 * Exercises the window-message and hook helpers on real WinForms windows: hotkey registration, the
 * mouse hook, payment notices sent to a window found by its caption, and the search for a
 * displayed amount in another process's window. Input is injected with Post, which queues a
 * message through WinForms' internal XplatUI layer and then pumps the message loop, so each
 * assertion after it sees what the window and the hooks did with that message. The test forms
 * override WndProc to record only the messages under test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Threading.Tasks;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    public class User32StandInTests
    {
        /// <summary>
        /// These are the message codes the tests post or watch for: key down, hotkey, and left
        /// button down and up.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100, WM_HOTKEY = 0x0312, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202;

        private class HotKeyForm : Form
        {
            public readonly List<int> HotKeyIds = new List<int>();

            /// <summary>
            /// Records the id carried in wParam of each hotkey message, then passes every message
            /// on to the default handling.
            /// </summary>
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
                // Registers F9 under id 2. The hotkey message is then expected to carry
                // HotKeysModifiers.HotkeyId plus 2, not the bare 2.
                Assert.True(HotKeysUtil.RegHotKey(form.Handle, 0, (uint)Keys.F9, 2));

                Post(form, WM_KEYDOWN, (IntPtr)Keys.F9, IntPtr.Zero);
                Assert.Equal(new[] { HotKeysModifiers.HotkeyId + 2 }, form.HotKeyIds);

                Assert.True(HotKeysUtil.UnregHotKey(form.Handle, 2));
                // After unregistering, the same key press must produce no further hotkey message,
                // so the list keeps its single entry.
                Post(form, WM_KEYDOWN, (IntPtr)Keys.F9, IntPtr.Zero);
                Assert.Single(form.HotKeyIds);
            }
        }

        [Fact]
        public void MouseHookSeesALeftClickOnAFormOfTheProgramWithItsScreenPoint()
        {
            using (Form form = new Form())
            {
                form.Show();
                MouseHook hook = new MouseHook();
                List<string> events = new List<string>();
                hook.MHookEvent += (sender, e) => events.Add(e.MButton + " " + e.X + "," + e.Y);
                hook.SetHook();
                try
                {
                    // lParam packs the client point with y in the high word and x in the low word,
                    // so (20 << 16) | 10 gives x 10 and y 20. wParam 1 marks the left button as
                    // held.
                    Post(form, WM_LBUTTONDOWN, (IntPtr)1, (IntPtr)((20 << 16) | 10));
                    Post(form, WM_LBUTTONUP, IntPtr.Zero, (IntPtr)((20 << 16) | 10));
                }
                finally
                {
                    // The hook is removed in finally, so a failed post cannot leave it installed
                    // for later tests.
                    hook.UnLoadHook();
                }
                // The hook reports screen coordinates, so the expected point is the client point
                // (10, 20) mapped through the form's position.
                Point point = form.PointToScreen(new Point(10, 20));
                Assert.Equal(new[] { "Down " + point.X + "," + point.Y, "Up " + point.X + "," + point.Y }, events);
            }
        }

        private class ResultForm : Form
        {
            public readonly List<string> Messages = new List<string>();

            protected override void WndProc(ref Message m)
            {
                // Only messages 1124 to 1135 are logged, together with their wParam and lParam, so
                // other window traffic does not disturb the assertion.
                if (m.Msg >= 1124 && m.Msg <= 1135)
                    Messages.Add(m.Msg + " " + m.WParam + " " + m.LParam);
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void PaymentResultFromAWorkerThreadRunsTheWaitingFormsWndProcFoundByCaption()
        {
            using (ResultForm form = new ResultForm { Text = "PayTypeFrm" })
            {
                form.Show();
                // FindWindow locates the form by its caption alone and returns a zero handle when
                // no window has that caption.
                IntPtr handle = Win32Api.FindWindow(null, "PayTypeFrm");
                Assert.Equal(form.Handle, handle);
                Assert.Equal(IntPtr.Zero, Win32Api.FindWindow(null, "NoSuchWindow"));

                // The notice is sent from a pool thread while this thread keeps handling the
                // form's messages until the task finishes. A notice that waits for the form to
                // handle it therefore cannot hang the test.
                Task<int> send = Task.Run(() => new WinformNotifyService().NotifyPaySuccess(handle, 2, 77));
                while (!send.IsCompleted)
                    System.Windows.Forms.Application.DoEvents();
                new WinformNotifyService().NotifyCustomerFrmAction(handle, 3);
                // Posting message 0 only serves to pump the loop, so the customer-form notice is
                // handled before the check. Message 0 lies outside the logged range.
                Post(form, 0, IntPtr.Zero, IntPtr.Zero);

                // Each expected entry holds the message code, wParam and lParam of one notice, in
                // the order the notices were sent.
                Assert.Equal(new[] { "1126 2 77", "1128 3 0" }, form.Messages);
            }
        }

        /// <summary>
        /// The settings' amount search (唯一金额, 识别) looks through the windows of the display: it
        /// reports the till's window showing the amount, with the text before it, and not the
        /// program's own box the amount was typed into.
        /// </summary>
        [Fact]
        public void AmountSearchFindsTheTillsWindowAndNotTheBoxTheAmountWasTypedIn()
        {
            // The till program is found four directory levels above the test output directory. It
            // is started with the amount and is expected to show a window captioned Till 88.66.
            string till = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/native/out/till"));
            using (Form form = new Form())
            using (Process process = Process.Start(new ProcessStartInfo(till, "88.66") { UseShellExecute = false, RedirectStandardInput = true }))
            {
                try
                {
                    // The form's text box holds the same amount, which gives the search a window
                    // of this program that it must skip.
                    form.Controls.Add(new TextBox { Text = "88.66" });
                    form.Show();
                    Stopwatch watch = Stopwatch.StartNew();
                    // Waits up to 5 s for the till's window to appear, pumping messages in the
                    // meantime.
                    while (Win32Api.FindWindow(null, "Till 88.66") == IntPtr.Zero && watch.ElapsedMilliseconds < 5000)
                        System.Windows.Forms.Application.DoEvents();

                    Win32Api win32 = new Win32Api();
                    win32.Transform();
                    List<string> found = new List<string>();
                    // For each match, the callback gets the control showing the amount, its top
                    // window, a rectangle and the text found before the amount. The entry records
                    // the window caption, that preceding text and the control's text.
                    win32.GetAllFormHandleByMoneyText("88.66", (control, window, rect, previous) =>
                        found.Add(win32.GetWindowTextByHandle(window) + " / " + previous + " / " + win32.GetWindowTextBySendMessage(control)));
                    // Exactly one match is expected: the till's, with Total before the amount. The
                    // text box on this form must not appear.
                    Assert.Equal(new[] { "Till 88.66 / Total / 88.66" }, found);
                }
                finally
                {
                    // The till process is killed in finally, so it does not outlive a failed test.
                    process.Kill();
                }
            }
        }

        /// <summary>Puts the message into the window's message queue, as Mono's WinForms does for input, and runs the loop a while.</summary>
        private static void Post(Control window, int message, IntPtr wParam, IntPtr lParam)
        {
            // XplatUI and Msg are internal, so both types and the non-public static PostMessage
            // are found by reflection, and the int message is converted to the Msg enum.
            Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { window.Handle, Enum.ToObject(msg, message), wParam, lParam });
            Stopwatch watch = Stopwatch.StartNew();
            // Pumps the loop for 300 ms, so the posted message and anything it triggers are
            // handled before the caller asserts.
            while (watch.ElapsedMilliseconds < 300)
                System.Windows.Forms.Application.DoEvents();
        }
    }
}
