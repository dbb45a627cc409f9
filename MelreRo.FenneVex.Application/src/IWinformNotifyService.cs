/*
 * Declares notifications for payment and form events sent to a window identified by its handle.
 * Each method takes the handle plus a wParam value, and some also take an lParam, matching the two
 * value slots of a Windows message. Each returns an int.
 */
using System;
using MelreRo.FenneVex.Domain;

namespace MelreRo.FenneVex.Application
{
    public interface IWinformNotifyService : IService
    {
        int NotifyPayTimeout(IntPtr hWnd, int wParam = 0);

        int NotifyPayCancel(IntPtr hWnd, int wParam = 0);

        /// <summary>
        /// The success-type notifications carry an lParam as well, while the timeout, cancel and
        /// status calls carry only a wParam.
        /// </summary>
        int NotifyPaySuccess(IntPtr hWnd, int wParam = 0, int lParam = 0);

        int NotifyPrePaySuccess(IntPtr hWnd, int wParam = 0, int lParam = 0);

        int NotifyCancelSuccess(IntPtr hWnd, int wParam = 0, int lParam = 0);

        int NotifyCustomerFrmStatus(IntPtr hWnd, int wParam = 0);

        int NotifyCustomerFrmAction(IntPtr hWnd, int wParam = 0, int lParam = 0);

        int NotifyMiniFrmStatus(IntPtr hWnd, int wParam = 0);

        int NotifyUpdateNavigate(IntPtr hWnd, int wParam = 0);
        /// <summary>
        /// 插件自动更新后,关闭更新提示
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="wParam"></param>
        /// <returns></returns>
        int NotifyPluginUpdateTipClose(IntPtr hWnd, int wParam = 0);
    }
}
