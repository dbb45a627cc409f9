/*
 * Detects a left mouse button held down for about two seconds, then runs a callback. As an
 * application message filter, it sees each button-down. A button-down unloads the given form's
 * hook, resets the elapsed count and starts a 100 ms timer. A button-up stops the timer, so
 * releasing early cancels the callback.
 */
using System;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App.Common {
    public class GlobalMouseHandler : IMessageFilter {
        private const int WM_LBUTTONDOWN = 0x201;
        private Timer _mouseTimer;  //鼠标定时器
        private int _mouseSpeed; // 记录鼠标按下时间
        private MiniFrm minfrm;
        public GlobalMouseHandler(Action callBack,MiniFrm  _minfrm) {
            _mouseTimer = new Timer();
            _mouseTimer.Interval = 100;  //计时器间隔
            minfrm = _minfrm;
            _mouseTimer.Tick += (s,e) => {
               
                _mouseSpeed += 100;
                // The count restarts at 100 on each press, so it reaches exactly 2000 after 19
                // ticks, roughly 1.9 seconds.
                if (_mouseSpeed == 2000)   //2秒
                {
                    _mouseTimer.Stop();
                    bool isBossKeyActive = !string.IsNullOrEmpty(Application.GlobalCacheService.Instance.ProgramConfig.ScreenBossKey);
                    callBack.Invoke();
                }
            };
        }

        public bool PreFilterMessage(ref Message m) {
            switch (m.Msg) {
                case WM_LBUTTONDOWN:
                    if (minfrm != null)
                        minfrm.m_MHook.UnLoadHook();
                    _mouseSpeed = 100;
                    _mouseTimer.Start();
                    break;
                case WM_LBUTTONDOWN + 1:
                    _mouseTimer.Stop();
                    break;
            }
            return false;
        }
    }
}
