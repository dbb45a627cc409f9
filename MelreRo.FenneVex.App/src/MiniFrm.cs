/*
 * A small, round, always-on-top floating window that stands in for the main form. Double-clicking
 * it shows or hides MainFrm, right-clicking opens a menu, and dragging anywhere moves it because
 * hit-testing reports caption. Its position is read from and saved to GlobalCacheService's
 * ProgramConfig, and is kept inside the first screen's working area. When UserLongTouchYes is on,
 * a MouseHook feeds button events to a 100 ms timer. Holding the left button on the form for about
 * 700 ms calls MainFrm.smartPay and then unloads the hook. The hook is installed when the form
 * gains focus and unloaded when the form is hidden, on WM_QUIT, or when the button is released off
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.ScreenCapture;
using static MelreRo.FenneVex.Common.Win32Api;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Resources;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 程序Mini界面
    /// </summary>
    public class MiniFrm : TransparentWindow
    {
        [DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
        static extern int SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int Width, int Height, int flags);
        const int WM_LBUTTONDOWN = 0x201;
        const int CS_DBLCLKS = 0x8;
        /// <summary>
        /// Ticks every 100 ms while a hooked left button is held. Each tick adds 100 to
        /// _mouseSpeed, so that counter measures the hold in milliseconds.
        /// </summary>
        public Timer _mouseTimer;
        public MouseHook m_MHook;
        /// <summary>
        /// Hold counter in milliseconds. It is reset to 100 on button down and on focus loss, and
        /// the long press fires only when it equals exactly 800.
        /// </summary>
        public int _mouseSpeed;
        /// <summary>
        /// Used with the cursor or release point to test whether that screen point lies on this
        /// form's own window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        public static extern IntPtr WindowFromPoint(POINT pt);
        /// <summary>
        /// The timer, pay, change-user, double-click, open and hide handlers all use this without a
        /// null check, so it must be set before the form receives input.
        /// </summary>
        public MainFrm MainFrm { get; set; }
        protected override void OnLoad(EventArgs e)
        {
            // The timer is created only here, so code that can run before OnLoad, such as the
            // WM_SETFOCUS case, checks it for null.
            _mouseTimer = new Timer();
            _mouseTimer.Interval = 100;
            _mouseTimer.Tick += (sc, ec) => {
                // Trace: button down sets 100, and the ticks give 200, 300 and so on up to 800 on
                // the seventh tick, about 700 ms after the press. The timer then stops, so the
                // action fires at most once per press.
                _mouseSpeed += 100;
                if (_mouseSpeed == 800) {
                    _mouseTimer.Stop();
                    // Asks Windows which window is under the current cursor and compares it with
                    // this form's handle, so the action runs only if the pointer is still on the
                    // floating icon.
                    Func<bool> func = () =>
                    {
                        POINT p = new POINT();
                        Point location = Control.MousePosition;
                        p.X = location.X;
                        p.Y = Control.MousePosition.Y;
                        IntPtr _w = WindowFromPoint(p);
                        IntPtr _myPtr = this.Handle; //获得自身Handle;
                        if (_myPtr == _w)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    };
                    if (func())
                    {
                        // The long press performs the same payment call as the menu item. It then
                        // drops the hook, so later mouse events are ignored until the next
                        // WM_SETFOCUS installs a new one.
                        MainFrm.smartPay(false, "");
                        m_MHook.UnLoadHook();
                    }
                }
            };
            base.OnLoad(e);
        }
        /// <summary>
        /// 鼠标按下与抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_MHook_MHookEvent(object sender, MHookEventArgs e)
        {
            // Every event that is not a button-down stops the timer, so releasing before the
            // counter reaches 800 cancels the long press.
            if (e.MButton == ButtonStatus.Down)
            {
                _mouseSpeed = 100;
                _mouseTimer.Start();
            }
            else
            {
                _mouseTimer.Stop();
            }
            // On release, the hook is unloaded if the window under the release point is not this
            // form. A release on the form keeps the hook installed.
            if ( e.MButton== ButtonStatus.Up)
            {
                _mouseTimer.Stop();
                POINT p = new POINT();
                p.X = e.X;
                p.Y = e.Y;
                IntPtr _w = WindowFromPoint(p);
                IntPtr _myPtr = this.Handle; //获得自身Handle;
                if (_myPtr != _w)
                {
                    m_MHook.UnLoadHook();
                }
            }

        }
        public MiniFrm()
        {
            InitializeComponent();
            this.tsmiOpenMainForm.Click += new EventHandler(OnMenuItemOpenMainFormClick);
            this.tsmiHideMiniForm.Click += new EventHandler(OnMenuItemHideMiniFormClick);
            this.tsmiPay.Click += new EventHandler(tsmiPay_Click);//快捷支付
            this.tsmiChangeUser.Click += new EventHandler(tsmiChangeUser_Click);
            this.tsmiCaptureFocus.Click += new EventHandler(OnMenuItemCaptureFocusClick);
            this.tsmiReStart.Click += new EventHandler(tsmiReStart_Click);
            this.tsmiExit.Click += new EventHandler(OnMenuItemExitClick);
            this.FormClosing += new FormClosingEventHandler(MiniFrm_FormClosing);

            if (!DesignMode)
            {//设计模式不加载此部分
                // Position limits come from the working area of the first entry in AllScreens,
                // whatever screen the form was last on.
                Rectangle rc = System.Windows.Forms.Screen.AllScreens[0].WorkingArea;//WorkingArea为在屏幕上显示windows工作区区域，不包含任务栏
                // Both coordinates being 0 is treated as never saved, so a form left exactly at
                // 0,0 gets the default position on the next start.
                if (GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_X != 0 || GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_Y != 0)
                {
                    //修复bug，副屏幕的缓存会失效
                    int x = GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_X;
                    int y = GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_Y;
                    // Example: with a working area 1920 wide, a saved x of 2500 becomes 1670 (1920
                    // − 250), and a y of -30 becomes 50. Only the axis that is out of range
                    // changes.
                    if (x < 0 || x>= rc.Width)
                    {
                        x = rc.Width - 250;
                    }
                    if (y < 0 || y
                        >= rc.Height)
                    {
                        y = 50;
                    }
                    // The form is forced to 65x65 here, whatever the designer's ClientSize says.
                    this.SetBounds(x, y, 65, 65);
                    // Corrected coordinates are written back and saved, so the config matches
                    // where the form actually appears.
                    if (x != GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_X || y != GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_Y)
                    { 
                        GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_X = x;
                        GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_Y = y;
                        GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);
                    }
                }
                else
                {
                    // Default position is 250 pixels left of the working area's right edge and 50
                    // down, saved at once.
                    GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_X = rc.Width - 250;
                    GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_Y = 50;
                    this.SetBounds(GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_X, GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_Y,
                           65, 65);
                    GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);
                }
                // Intelligent mode draws SmartMoneyValue onto the fix_data1 image at the left top.
                // Other modes show the plain icon_fix.png. Both go through
                // TransparentWindow.SetBitmap, which rejects anything that is not 32bpp ARGB.
                if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == Domain.Config.DistinguishMode.Intelligent)
                {
                    SetBitmap(ImagesContainer.AddWord(
                           App.Properties.Resources.fix_data1, GlobalCacheService.Instance.SmartMoneyValue,
                           ImagePosition.LEFT_TOP, 13), true);
                }
                else
                {
                    SetBitmap(new Bitmap(ImagesContainer.GetImage("icon_fix.png")));
                }
               

            }
             // The hook is only created and subscribed here, not installed. SetHook is called in
             // WndProc when the form receives focus.
             if (GlobalCacheService.Instance.ProgramConfig.UserLongTouchYes && m_MHook == null)
            {
                m_MHook = new MouseHook();
                m_MHook.MHookEvent += new MouseHook.MHookEventHandler(m_MHook_MHookEvent);
            }
        }


        private void MiniFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Location is saved only when it differs from the stored value, so closing an unmoved
            // form writes no config.
            if (Location.X != GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_X || Location.Y != GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_Y)
            {
                GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_X = Location.X;
                GlobalCacheService.Instance.ProgramConfig.MiniFrm_Location_Y = Location.Y;
                GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);
            }


        
        }

        private void tsmiPay_Click(object sender, EventArgs e)
        {
            // Same call as the long-press action.
            MainFrm.smartPay(false, "");
        }

        private void tsmiReStart_Click(object sender, EventArgs e)
        {
            // Closes forms starting from the end of OpenForms. Each closed form leaves the
            // collection, so Count falls until the loop ends.
            FormCollection fc = System.Windows.Forms.Application.OpenForms; while (fc.Count > 0)
            {
                fc[fc.Count - 1].Close();
            }
            // After a 300 ms pause, a new copy of the same executable is started and this process
            // is killed rather than shut down normally.
            System.Threading.Thread.Sleep(300);
            Process.Start(System.Windows.Forms.Application.ExecutablePath);
            Process.GetCurrentProcess().Kill();
        }
        private static void run(object obj)
        {
            // Starts a process whose file name is the string form of obj, with default StartInfo
            // settings.
            Process p = new Process();
            p.StartInfo.FileName = obj.ToString();
            p.Start();
        }

        private void tsmiChangeUser_Click(object sender, EventArgs e)
        {
            // Passes the main form's handle to LogOutFrm, which is shown modeless and centred on
            // the screen.
            LogOutFrm frm = new LogOutFrm(MainFrm.Handle)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            frm.BringToFront();
            frm.Show();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every paint rebuilds Region as an ellipse sized from the form, which clips the 65x65
            // square to a circle.
            GraphicsPath objGp = new GraphicsPath();
            objGp.AddEllipse(0, 0, this.Height, this.Width);
            this.Region = new Region(objGp);
        }
        /// <summary>
        /// 窗体实现
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // In design mode every message goes straight to the base handler.
            if (!DesignMode)
            {
                switch (m.Msg)
                {
                    case 0x0007://获得焦点
                        // Replaces any existing hook with a new one and installs it. If the left
                        // button is already down when focus arrives, the timer starts at once and
                        // continues from the current _mouseSpeed.
                        if (GlobalCacheService.Instance.ProgramConfig.UserLongTouchYes)
                        {
                            if (m_MHook != null)
                            {
                                m_MHook.UnLoadHook();
                            }
                            m_MHook = new MouseHook();
                            m_MHook.MHookEvent += new MouseHook.MHookEventHandler(m_MHook_MHookEvent);
                            m_MHook.SetHook();
                            if (_mouseTimer != null && (Control.MouseButtons & MouseButtons.Left) != 0)
                            {
                                _mouseTimer.Start();
                            }
                        }

                        return;
                    case 0x0008://失去焦点
                        // Resets the counter and stops the timer so a press that loses focus
                        // cannot fire. The hook itself stays installed.
                        _mouseSpeed = 100;
                        if (_mouseTimer != null)
                        {
                            _mouseTimer.Stop();
                        }
                        return;
                    // 0x0012 is WM_QUIT. The hook is unloaded and the message is not passed on.
                    case 0x0012:
                        if (m_MHook != null)
                        {
                            m_MHook.UnLoadHook();
                        }
                        return;
                    // Client left-button down and up messages are swallowed, so the base handler
                    // never sees them.
                    case 0x0201:
                    case 0x0202:
                        return;
                    // WM_NCHITTEST is answered with HTCAPTION (2). Windows then treats the whole
                    // form as a title bar, so dragging anywhere moves it and clicks arrive as the
                    // non-client messages handled below.
                    case 0x0084:
                        m.Result = (IntPtr)2;
                        return;
                    // WM_NCLBUTTONDBLCLK toggles the main window. It is reported because
                    // CreateParams adds CS_DBLCLKS. Mono sends the client WM_LBUTTONDBLCLK instead.
                    case 0x00A3://双击
                    case 0x0203:
                        // Each double-click flips the main form between shown and hidden.
                        if (!MainFrm.Visible)
                        {
                            MainFrm.Show();
                        }
                        else
                        {
                            MainFrm.Hide();
                        }
                        return;
                    // WM_NCRBUTTONDOWN opens the menu at the cursor; Mono sends WM_RBUTTONDOWN.
                    case 0x00A4://右键
                    case 0x0204:
                        // The menu opens at the cursor's screen position, not relative to the
                        // form.
                        cmsRightMenu.Show(Cursor.Position);
                        return;

                }
                // All messages not handled above get default handling.
                base.WndProc(ref m);
            }
            else
            {
                base.WndProc(ref m);
            }
        }


        #region 菜单事件
        private void OnMenuItemOpenMainFormClick(object sender, EventArgs e)
        {
            // This item only shows the main form and never hides it.
            if (MainFrm.Visible == false) MainFrm.Show();
        }
        #region 捕获
        /// <summary>
        /// Static callback handed to CaptureForm. It stores the captured rectangle as text, so x
        /// 10, y 20, w 300, h 40 gives "10,20,300,40". If saving fails, the error is logged and the
        /// in-memory XYWH keeps the new value.
        /// </summary>
        private static MelreRo.FenneVex.Common.ScreenCapture.CaptureForm.SaveScreenXywh lc = (int x, int y, int w, int h) =>
          {
              GlobalCacheService.Instance.ProgramConfig.XYWH =string.Format("{0},{1},{2},{3}",x,y,w,h);
              try
              {
                  GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);
              }
              catch (Exception ex)
              {
                  LogUtil.ErrorLog("捕获屏幕焦点异常", ex);
              }
          };
        #endregion
        private void OnMenuItemCaptureFocusClick(object sender, EventArgs e)
        {
            // The capture form is shown modeless, with lc as its callback for the selected
            // rectangle.
            CaptureForm cf = new CaptureForm(lc);
            cf.Show();
        }

        private void OnMenuItemExitClick(object sender, EventArgs e)
        {
            // Exit needs MainFrm to be set and the confirmation answered with OK. Cancel leaves
            // everything running.
            if (MainFrm != null && LFMessageBox.Show(this, "是否确认退出程序？", "退出", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Failures in StopMonitor or the behaviour report are swallowed so they never stop
                // the exit.
                try
                {
                    var result = ComputerUtil.Instance.StopMonitor();
                    LogUtil.BehaviorLog(string.Format("mini StopMonitor result is {0}", result));
                    MainFrm._otherService.Behavior(ComputerUtil.Instance.GetMacAddress(),
                             GlobalCacheService.Instance.Version, ComputerUtil.Instance.GetOSystem(), "behav.soft.off");
                }
                catch
                { }
                // The main form's notifyIcon is disposed before Environment.Exit(0) ends the
                // process.
                MainFrm.notifyIcon.Dispose();
                Environment.Exit(0);
            }
        }

        private void OnMenuItemHideMiniFormClick(object sender, EventArgs e)
        {
            Hide();
            // Swaps the main form's menu items so that menu now offers to show the floating window
            // again.
            MainFrm.tsmiNHideMiniForm.Visible = false;
            MainFrm.tsmiNShowMiniForm.Visible = true;
        }
        #endregion

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Hiding the form unloads the hook. Showing it does nothing here, and the hook comes
            // back on the next WM_SETFOCUS.
            if (Visible)
            {
                if (m_MHook != null)
                {
                }
            }
            else
            {
                if (m_MHook != null)
                {
                    m_MHook.UnLoadHook();
                }
            }
            base.OnVisibleChanged(e);
        }

        #region 设计器控件

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip cmsRightMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenMainForm;
        private System.Windows.Forms.ToolStripMenuItem tsmiHideMiniForm;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeUser;
        private System.Windows.Forms.ToolStripMenuItem tsmiCaptureFocus;
        private System.Windows.Forms.ToolStripMenuItem tsmiReStart;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiPay;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // CS_DBLCLKS is added on top of the layered style from
                // TransparentWindow.CreateParams, so the window receives the double-click messages
                // handled in WndProc.
                cp.ClassStyle |= CS_DBLCLKS;
                return cp;
            }
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsRightMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpenMainForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHideMiniForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPay = new System.Windows.Forms.ToolStripMenuItem();//快捷支付
            this.tsmiCaptureFocus = new System.Windows.Forms.ToolStripMenuItem();//捕获屏幕焦点
            this.tsmiChangeUser = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReStart = new System.Windows.Forms.ToolStripMenuItem();//重启设备
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsRightMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsRightMenu
            // 
            this.cmsRightMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{  
                this.tsmiOpenMainForm,
                this.tsmiHideMiniForm,
            this.tsmiPay,//快捷支付
            this.tsmiChangeUser,//切换用户
                this.tsmiCaptureFocus,//捕获屏幕焦点
                 this.tsmiReStart,//重启设备
                this.tsmiAbout,
                this.tsmiExit});
            this.cmsRightMenu.Name = "cmsRightMenu";
            this.cmsRightMenu.Size = new System.Drawing.Size(153, 114);
            // 
            // tsmiOpenMainForm
            // 
            this.tsmiOpenMainForm.Name = "tsmiOpenMainForm";
            this.tsmiOpenMainForm.Size = new System.Drawing.Size(152, 22);
            this.tsmiOpenMainForm.Text = "打开主界面";
            // 
            // tsmiHideMiniForm
            // 
            this.tsmiHideMiniForm.Name = "tsmiHideMiniForm";
            this.tsmiHideMiniForm.Size = new System.Drawing.Size(152, 22);
            this.tsmiHideMiniForm.Text = "隐藏悬浮窗";
            // 
            // tsmiPay
            // 
            this.tsmiPay.Name = "tsmiPay";
            this.tsmiPay.Size = new System.Drawing.Size(152, 22);
            this.tsmiPay.Text = "快捷支付";
            // 
            // tsmiCaptureFocus
            // 
            this.tsmiCaptureFocus.Name = "tsmiCaptureFocus";
            this.tsmiCaptureFocus.Size = new System.Drawing.Size(152, 22);
            this.tsmiCaptureFocus.Text = "获取焦点";

            // 
            // tsmiChangeUser
            // 
            this.tsmiChangeUser.Name = "tsmiChangeUser";
            this.tsmiChangeUser.Size = new System.Drawing.Size(152, 22);
            this.tsmiChangeUser.Text = "切换账号";
            // 
            // tsmiReStart
            // 
            this.tsmiReStart.Name = "tsmiReStart";
            this.tsmiReStart.Size = new System.Drawing.Size(152, 22);
            this.tsmiReStart.Text = "重启程序";
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(152, 22);
            this.tsmiAbout.Text = "关于";
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(152, 22);
            this.tsmiExit.Text = "退出";
            // 
            // MiniFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(220, 65);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MiniFrm";
            this.ShowInTaskbar = false;
            this.Text = "悬浮窗";
            this.TopMost = true;
            this.cmsRightMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
