/*
 * Sends application-defined Win32 messages to a window handle to report payment timeout,
 * cancellation, success, pre-pay success and cancel success, and to drive customer form, mini
 * form, navigation and plugin update tip windows. Most calls use SendMessage, which waits until
 * the target window has handled the message and returns its result. The three form status and
 * action calls use PostMessage, which only queues the message and returns nonzero when queuing
 * succeeds. The receiving form must match each code with the same value.
 */
using MelreRo.FenneVex.Domain;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 通知本地Windows服务
    /// </summary>
    public class WinformNotifyService : IWinformNotifyService
    {
        /// <summary>
        /// Codes start at 1124, above WM_USER (1024), the range Windows leaves for
        /// application-defined messages.
        /// </summary>
        private const int WM_PAYTIMEOUT = 1124;
        private const int WM_PAYCANCEL = 1125;
        private const int WM_PAYSUCCESS = 1126;
        private const int WM_CUSTOMERFORMSTATUS = 1127;
        private const int WM_CUSTOMERFORMACTION = 1128;
        private const int WM_CUSTOMERMINIFORMSTATUS = 1129;
        private const int WM_UPDATENAVIGATE = 1130;
        private const int WM_PLUGINUPDATETIPCLOSED = 1131;
        private const int WM_PREPAYSUCCESS = 1134;
        private const int WM_CANCELSUCCESS = 1135;

        /// <summary>
        /// Both imports pass wParam and lParam as int, so each value must fit in 32 bits.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        private static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        public int NotifyPayTimeout(IntPtr hWnd, int wParam = 0)
        {
            // The caller blocks until the target window has processed the message, so a busy UI
            // thread stalls the caller too.
            return SendMessage(hWnd, WM_PAYTIMEOUT, wParam, 0);
        }
        public int NotifyPayCancel(IntPtr hWnd, int wParam = 0)
        {
            return SendMessage(hWnd, WM_PAYCANCEL, wParam, 0);
        }

        public int NotifyPaySuccess(IntPtr hWnd, int wParam = 0, int lParam = 0)
        {
            return SendMessage(hWnd, WM_PAYSUCCESS, wParam, lParam);
        }

        public int NotifyPrePaySuccess(IntPtr hWnd, int wParam = 0, int lParam = 0)
        {
            return SendMessage(hWnd, WM_PREPAYSUCCESS, wParam, lParam);
        }

        public int NotifyCancelSuccess(IntPtr hWnd, int wParam = 0, int lParam = 0)
        {
            return SendMessage(hWnd, WM_CANCELSUCCESS, wParam, lParam);
        }

        public int NotifyCustomerFrmStatus(IntPtr hWnd, int wParam = 0)
        {
            // Returns as soon as the message is queued, so the caller does not wait for the
            // customer form; a zero result means queuing failed.
            return PostMessage(hWnd, WM_CUSTOMERFORMSTATUS, wParam, 0);
        }

        public int NotifyCustomerFrmAction(IntPtr hWnd, int wParam = 0, int lParam = 0)
        {
            return PostMessage(hWnd, WM_CUSTOMERFORMACTION, wParam, lParam);
        }

        public int NotifyMiniFrmStatus(IntPtr hWnd, int wParam = 0)
        {
            return PostMessage(hWnd, WM_CUSTOMERMINIFORMSTATUS, wParam, 0);
        }

        public int NotifyUpdateNavigate(IntPtr hWnd, int wParam = 0)
        {
            // Sent rather than posted, so navigation is updated before this call returns.
            return SendMessage(hWnd, WM_UPDATENAVIGATE, wParam, 0);
        }

        public int NotifyPluginUpdateTipClose(IntPtr hWnd, int wParam = 0)
        {
            return SendMessage(hWnd, WM_PLUGINUPDATETIPCLOSED, wParam, 0);
        }

    }
}
