/*
 * Shows a borderless modal message box with a draggable title bar, a centered message, and a
 * confirm label or a Yes/No label pair chosen by the buttons argument. It also has an off-screen
 * button that can carry a caller's action. The static Show overloads build an instance, optionally
 * wire that action, the owner and the start position, then call ShowDialog and return the form's
 * DialogResult; Show2 also reports through closeType whether the confirm path closed it. The first
 * constructor starts a one-second countdown that relabels the buttons and calls the confirm
 * handler at zero, while the second instead closes the form after a caller-given delay. Both
 * constructors subscribe to ColorService colour changes, and a FormClosed handler removes that
 * subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Common;

namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// Labels act as buttons: lblSure and lblYes route to OkClick and lblNo to NoClick, and OkClick
    /// sets DialogResult only for OKCancel and YesNo, so for an OK-only box this class sets no
    /// result unless a caller's btnSure handler does.
    /// </summary>
    public class LFMessageBox : Form
    {
        #region PROPERTYS
        /// <summary>
        /// Countdown length in seconds for the first constructor; InitTimne copies it into the
        /// countdown timer's Tag, which from then on holds the seconds remaining.
        /// </summary>
        private int _closeFormTim_TimeLenth = 5;
        public int speed0=2000;
        #endregion

        /// <summary>
        /// Plain OK box with the default caption, no owner passed to ShowDialog and the designer's
        /// CenterParent start position.
        /// </summary>
        public static DialogResult Show(string text)
        {
            LFMessageBox dlg = new LFMessageBox(text, "提示", MessageBoxButtons.OK);
            dlg.ShowDialog();
            return dlg.DialogResult;
        }
        /// <summary>
        /// owner is used only when it is a Form; otherwise Owner becomes null. point 2 centers on
        /// screen, point 1 is placed manually, and any other value keeps the designer's
        /// CenterParent.
        /// </summary>
        public static DialogResult Show(string text, bool func, IWin32Window owner, int point = 2, Action action = null)
        {
            LFMessageBox dlg = new LFMessageBox(text, "提示", MessageBoxButtons.OK);
            if (func)
            {
                dlg.BringToFront();
                dlg.TopMost = true;
                // btnSure sits outside the visible area at x = -80, so the action runs only
                // through its Click. lblSure and Enter forward to that Click; the countdown goes
                // through OkClick, which never invokes the action.
                dlg.btnSure.Click += (sender, e) =>
                {
                    if (action != null)
                    {
                        // DynamicInvoke calls the parameterless Action; an exception from it
                        // leaves the Click handler before DialogResult is set.
                        action.DynamicInvoke();
                    }
                    // Setting DialogResult on a modal form ends ShowDialog, so this is what closes
                    // the box on the confirm path.
                    dlg.DialogResult = DialogResult.OK;
                };
                // With btnSure as AcceptButton, OkClick forwards confirm-label clicks and Enter to
                // btnSure instead of handling them itself.
                dlg.AcceptButton = dlg.btnSure;
                // Reading dlg.Handle creates the native window before ShowDialog, so these Win32
                // calls have a window to act on.
                Win32Api.SetActiveWindow(dlg.Handle);
                Win32Api.SetForegroundWindow(dlg.Handle);
            }
            dlg.Owner = owner as Form;
            if (point == 1)
            {
                // Moves the box by (+265, +400) from its current Location, since -100+350-100+115
                // = 265 and 500-100 = 400; StartPosition must be Manual for this Location to be
                // kept.
                dlg.Location = new Point(dlg.Location.X - 100 + 350 - 100 + 115, dlg.Location.Y + 500 - 100);
                dlg.StartPosition = FormStartPosition.Manual;
            }
            if (point == 2)
            {
                dlg.StartPosition = FormStartPosition.CenterScreen;
            }
            dlg.ShowDialog();
            Win32Api.SetForegroundWindow(dlg.Handle);
            return dlg.DialogResult;
        }
        /// <summary>
        /// Same as the func overload of Show, but adds CloseType: 1 when the box closed through
        /// btnSure or OkClick (confirm label, Enter, or the countdown reaching zero), and 0 for the
        /// close picture, Escape or lblNo.
        /// </summary>
        public static DialogResult Show2(out int CloseType, string text, bool func, IWin32Window owner, int point = 2, Action action = null)
        {
            LFMessageBox dlg = new LFMessageBox(text, "提示", MessageBoxButtons.OK);
            if (func)
            {
                dlg.BringToFront();
                dlg.TopMost = true;
                dlg.btnSure.Click += (sender, e) =>
                {
                    dlg.closeType = 1;
                    if (action != null)
                    {
                        action.DynamicInvoke();
                    }
                    dlg.DialogResult = DialogResult.OK;
                };
                dlg.AcceptButton = dlg.btnSure;
                Win32Api.SetActiveWindow(dlg.Handle);
                Win32Api.SetForegroundWindow(dlg.Handle);
            }
            dlg.Owner = owner as Form;
            if (point == 1)
            {
                // InitializeComponent sets TopMost to true, and func sets it again, so with point
                // 1 this takes the CenterScreen branch unless TopMost was cleared before this
                // check.
                if (!dlg.TopMost)
                {
                    dlg.Location = new Point(dlg.Location.X - 100 + 350 - 100 + 115, dlg.Location.Y + 500 - 100);
                    dlg.StartPosition = FormStartPosition.Manual;
                }
                else
                {
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                }
            }
            if (point == 2)
            {
                dlg.StartPosition = FormStartPosition.CenterScreen;
            }
            dlg.ShowDialog();
            Win32Api.SetForegroundWindow(dlg.Handle);
            CloseType = dlg.closeType;
            return dlg.DialogResult;
        }
        /// <summary>
        /// ShowDialog(owner) makes owner the dialog's owner, so the designer's CenterParent start
        /// position centers the box on it.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            LFMessageBox dlg = new LFMessageBox(text, "提示", MessageBoxButtons.OK);
            dlg.ShowDialog(owner);
            return dlg.DialogResult;
        }
        public static DialogResult Show(string text, string caption)
        {
            LFMessageBox dlg = new LFMessageBox(text, caption, MessageBoxButtons.OK);
            dlg.ShowDialog();
            return dlg.DialogResult;
        }
        /// <summary>
        /// 出现是否自动关闭窗口
        /// </summary>
        /// <param name="text">内容</param>
        /// <param name="caption">标题</param>
        /// <param name="autoclose">自动关闭窗口为TRUE</param>
        /// <param name="speed">自动关闭窗口的时间 (ms)</param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption, bool autoclose, int speed)
        {
            // Uses the second constructor, so there is no five-second countdown; with autoclose
            // the box closes after speed milliseconds, and speed must be at least 1 or the
            // Timer.Interval setter throws.
            LFMessageBox dlg = new LFMessageBox(text, caption, MessageBoxButtons.OK, autoclose, speed);
            dlg.KeyDown+=new KeyEventHandler((sender, e) => {
                if (e.KeyCode == Keys.Return)
                {
                    dlg.Dispose(true);
                }
            });
            dlg.ShowDialog();
            return dlg.DialogResult;
        }
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            LFMessageBox dlg = new LFMessageBox(text, caption, MessageBoxButtons.OK);
            dlg.ShowDialog(owner);
            return dlg.DialogResult;
        }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            LFMessageBox dlg = new LFMessageBox(text, caption, buttons);
            dlg.ShowDialog();
            return dlg.DialogResult;
        }
        public static DialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons)
        {
            LFMessageBox dlg = new LFMessageBox(text, caption, buttons);
            dlg.ShowDialog(owner);
            return dlg.DialogResult;
        }
        /// <summary>
        /// Countdown timer created by InitTimne in the first constructor only; it is not added to
        /// components, and CloseForm stops it before closing so a pending tick cannot call OkClick
        /// afterwards.
        /// </summary>
        private Timer _closeFormTim;
        #region Constructors

        /// <summary>
        /// Written by OkClick alongside DialogResult for OKCancel and YesNo.
        /// </summary>
        private DialogResult _dialogResult = DialogResult.Cancel;
        /// <summary>
        /// InitializeComponent must create the controls before the Init helpers touch them, and
        /// InitButtons sets m_buttons, which OkClick and NoClick later read.
        /// </summary>
        public LFMessageBox(string strContent, string strTitle, MessageBoxButtons buttons)
        {
            InitializeComponent();
            InitTitle(strTitle);
            InitContent(strContent);
            InitButtons(buttons);
            InitStyle();
            InitEvent();

            InitControlColor();

            InitTimne();

            ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);
        }
        /// <summary>
        /// Same setup without InitTimne: the labels keep their design text, and only the optional
        /// speed-based timer closes the form.
        /// </summary>
        public LFMessageBox(string strContent, string strTitle, MessageBoxButtons buttons, bool autoclose, int speed)
        {
            InitializeComponent();
            InitTitle(strTitle);
            InitContent(strContent);
            InitButtons(buttons);
            InitStyle();
            InitEvent();

            InitControlColor();
            ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);
            if (autoclose)
            {
                timer = new System.Windows.Forms.Timer();
                timer.Interval = speed;
                timer.Tick += new EventHandler(timer_Tick);
                timer.Start();
            }
        }
        /// <summary>
        /// Stops first so this one-shot delay cannot fire again while Close runs.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            Close();
        }
        #endregion


        #region WINFORM IMPLEMENT

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x20000; //Add drop shadow
                return cp;
            }
        }

        /// <summary>
        /// m_buttons is what OkClick and NoClick branch on; OK shows only lblSure, YesNo and
        /// OKCancel show only the Yes/No pair, and other values leave both visible as designed.
        /// </summary>
        private void InitButtons(MessageBoxButtons buttons)
        {
            m_buttons = buttons;
            if (buttons == MessageBoxButtons.OK)
            {
                this.lblSure.Visible = true;
                this.panelRight.Visible = false;
                lblSure.Focus();
            }
            else if (buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.OKCancel)
            {
                this.panelRight.Visible = true;
                this.lblSure.Visible = false;
                lblYes.Focus();
            }
        }

        /// <summary>
        /// Centers the auto-sized label using half the leftover space: with midPanel 340x90 and a
        /// 200x19 label the location is (70, 35); text wider than the 300-pixel MaximumSize wraps,
        /// and a label taller than 90 gets a negative Y.
        /// </summary>
        private void InitContent(string strContent)
        {
            this.lblContent.Text = strContent;
            Size sizeCopy = this.midPanel.Size - this.lblContent.Size;
            this.lblContent.Location = new Point(sizeCopy.Width / 2, sizeCopy.Height / 2);
        }

        private void InitTitle(string strTitle)
        {
            this.lblTitle.Text = strTitle;
        }

        private void InitStyle()
        {
            // Tag holds the pattern "btn_close_{0}.png", so this loads "btn_close_normal.png".
            this.pbClose.Image = ImagesContainer.GetImage(string.Format(this.pbClose.Tag.ToString(), "normal"));
        }

        private void InitEvent()
        {
            // Delegates compare by target and method, so removing a new delegate for the same
            // handler undoes the constructor's subscription.
            this.FormClosed += (sender, e) => ColorService.Instance.OnAppColorChanged -= new EventHandler(Instance_OnAppColorChanged);
            this.topPanel.MouseDown += new MouseEventHandler(this.FormMouseDown);
            this.topPanel.MouseMove += new MouseEventHandler(this.FormMouseMove);

            this.pbClose.MouseEnter += new EventHandler(NavigateStyleTool.ImageMouseEnter);
            this.pbClose.MouseLeave += new EventHandler(NavigateStyleTool.ImageMouseLeave);
            this.pbClose.MouseDown += new MouseEventHandler(NavigateStyleTool.ImageMouseDown);
            this.pbClose.MouseUp += new MouseEventHandler(NavigateStyleTool.ImageMouseUp);
            this.pbClose.Click += new EventHandler(this.CloseForm);
            #region 按钮事件绑定
            //确定
            this.lblSure.MouseEnter += new EventHandler(ControlCommStyle.ControlMouseEnter);
            this.lblSure.MouseLeave += new EventHandler(ControlCommStyle.ControlMouseLeave);
            this.lblSure.MouseDown += new MouseEventHandler(ControlCommStyle.ControlMouseDown);
            this.lblSure.MouseUp += new MouseEventHandler(ControlCommStyle.ControlMouseUp);
            this.lblSure.Click += new EventHandler(this.OkClick);

            //是
            this.lblYes.MouseEnter += new EventHandler(ControlCommStyle.ControlMouseEnter);
            this.lblYes.MouseLeave += new EventHandler(ControlCommStyle.ControlMouseLeave);
            this.lblYes.MouseDown += new MouseEventHandler(ControlCommStyle.ControlMouseDown);
            this.lblYes.MouseUp += new MouseEventHandler(ControlCommStyle.ControlMouseUp);
            this.lblYes.Click += new EventHandler(this.OkClick);

            //否
            this.lblNo.MouseEnter += new EventHandler(ControlCommStyle.CancelControlMouseEnter);
            this.lblNo.MouseLeave += new EventHandler(ControlCommStyle.CancelControlMouseLeave);
            this.lblNo.MouseDown += new MouseEventHandler(ControlCommStyle.CancelControlMouseDown);
            this.lblNo.MouseUp += new MouseEventHandler(ControlCommStyle.CancelControlMouseUp);
            this.lblNo.Click += new EventHandler(this.NoClick);
            #endregion

            // These handlers stack with the style handlers above and only switch the cursor
            // between hand and default.
            this.lblNo.MouseEnter += new EventHandler(lbl_MouseEnter);
            this.lblNo.MouseLeave += new EventHandler(lbl_MouseLeave);
            this.lblYes.MouseEnter += new EventHandler(lbl_MouseEnter);
            this.lblYes.MouseLeave += new EventHandler(lbl_MouseLeave);
            this.lblSure.MouseEnter += new EventHandler(lbl_MouseEnter);
            this.lblSure.MouseLeave += new EventHandler(lbl_MouseLeave);
            this.pbClose.MouseLeave += new EventHandler(lbl_MouseLeave);
            this.pbClose.MouseEnter += new EventHandler(lbl_MouseEnter);
        }

        void lbl_MouseLeave(object sender, EventArgs e)
        {
            Control ctlCopy = sender as Control;
            if (ctlCopy != null)
            {
                ctlCopy.Cursor = Cursors.Default;
            }
        }

        void lbl_MouseEnter(object sender, EventArgs e)
        {
            Control ctlCopy = sender as Control;
            if (ctlCopy != null)
            {
                ctlCopy.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// 窗体拖动支持
        /// </summary>
        private Point _mPoint;
        /// <summary>
        /// Stores the press point in topPanel coordinates; topPanel is docked at the top-left of a
        /// borderless form, so this equals the offset from the form's corner.
        /// </summary>
        private void FormMouseDown(object sender, MouseEventArgs e)
        {
            this._mPoint.X = e.X;
            this._mPoint.Y = e.Y;
        }
        /// <summary>
        /// Keeps the grab point under the cursor: pressing at (50, 10) and moving the mouse to
        /// screen (500, 300) puts the form at (450, 290).
        /// </summary>
        private void FormMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point pCopy = Control.MousePosition;
                pCopy.Offset(-this._mPoint.X, -this._mPoint.Y);
                this.Location = pCopy;
            }
        }

        /// <summary>
        /// Tag starts at 5 and the labels show "(5)" at once; each one-second tick lowers it, so
        /// OkClick fires on the fifth tick, about five seconds after construction rather than after
        /// the form is shown.
        /// </summary>
        private void InitTimne()
        {
            //实例化定时器
            _closeFormTim = new Timer();
            //设置定时器执行的时间间隔 以毫秒为单位（1=1/1000秒） 1000为1秒
            _closeFormTim.Interval = 1000;
            //存储以秒为单位的临时变量
            _closeFormTim.Tag = _closeFormTim_TimeLenth;
            //设置定时器事件挂载
            _closeFormTim.Tick += new EventHandler(_closeFormTim_Tick);
            //开始执行
            _closeFormTim.Start();
            SetLabeSureOrOkTimeText(_closeFormTim_TimeLenth.ToString());
        }
        //定时自动关闭窗体方法
        private void _closeFormTim_Tick(object sender, EventArgs e)
        {
            int timeLenth = Convert.ToInt32(_closeFormTim.Tag);
            timeLenth--;
            _closeFormTim.Tag = timeLenth;
            //显示工具提示文本
            SetLabeSureOrOkTimeText(timeLenth.ToString());
            if (timeLenth == 0)
            {
                //关闭计时器
                _closeFormTim.Stop();
                // A null sender skips the btnSure forwarding in OkClick, so a caller's action does
                // not run here; for YesNo the result becomes Yes, and closeType becomes 1.
                OkClick(null, null);
            }
        }

        //设置确定按钮的倒计时窗体关闭
        private void SetLabeSureOrOkTimeText(string TimeLenth)
        {
            lblYes.Text = string.Format("是 ({0})", TimeLenth);
            lblSure.Text = string.Format("确定 ({0})", TimeLenth);
            // DoEvents processes pending window messages so the new label text can be painted.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Shared by the close picture, OkClick and NoClick; the countdown is stopped first so a
        /// later tick cannot call OkClick on a closed form.
        /// </summary>
        private void CloseForm(object sender, EventArgs e)
        {
            if (_closeFormTim != null && _closeFormTim.Enabled)
            {
                _closeFormTim.Stop();
            }
            this.Close();
        }

        /// <summary>
        /// 确定/是 按钮点击
        /// </summary>
        private void OkClick(object sender, EventArgs e)
        {
            // Only a confirm-label click or Enter, which passes lblSure, is forwarded, and only
            // when a func overload made btnSure the AcceptButton; btnSure's handler then closes
            // the form.
            if (sender == this.lblSure && this.AcceptButton == this.btnSure)
            {
                this.btnSure.PerformClick();
                return;
            }
            // MessageBoxButtons.OK matches neither branch, so no DialogResult is set here.
            if (m_buttons == MessageBoxButtons.OKCancel)
            {
                this.DialogResult = DialogResult.OK;
                this._dialogResult = DialogResult.OK;
            }
            else if (m_buttons == MessageBoxButtons.YesNo)
            {
                this.DialogResult = DialogResult.Yes;
                this._dialogResult = DialogResult.Yes;
            }
            closeType = 1;
            CloseForm(sender, e);
        }
        /// <summary>
        /// Stays 0 until OkClick or a Show2 btnSure handler sets it to 1; Show2 copies it out after
        /// ShowDialog returns.
        /// </summary>
        private int closeType;
        /// <summary>
        /// OK-only boxes match neither branch; panelRight holding lblNo is hidden for them anyway.
        /// </summary>
        private void NoClick(object sender, EventArgs e)
        {
            if (m_buttons == MessageBoxButtons.OKCancel)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (m_buttons == MessageBoxButtons.YesNo)
            {
                this.DialogResult = DialogResult.No;
            }
            CloseForm(sender, e);
        }

        /// <summary>
        /// 初始化控件的颜色
        /// </summary>
        private void InitControlColor()
        {
            // Rerun by Instance_OnAppColorChanged while subscribed; lblNo keeps its fixed grey
            // from the designer.
            this.topPanel.BackColor = ColorService.Instance.NormalColor;
            this.lblSure.BackColor = ColorService.Instance.NormalColor;
            this.lblYes.BackColor = ColorService.Instance.NormalColor;
        }

        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }
        #region 快捷键操作
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData.Equals matches only a bare Enter or Escape, so keys with modifiers fall
            // through to the base. Enter acts as a confirm-label click, while Escape closes
            // directly without setting closeType, so Show2 reports 0.
            if (keyData.Equals(Keys.Enter))
            {
                //快捷键的功能代理
                this.OkClick(this.lblSure, EventArgs.Empty);
                return true;
            }
            else if (keyData.Equals(Keys.Escape))
            {
                //快捷键的功能代理
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
        #endregion

        #region WINFORM DESIGNER ATTRIBUTE

        /// <summary>
        /// 按钮的样式
        /// </summary>
        private MessageBoxButtons m_buttons;

        private IContainer components = null;
        private Panel topPanel;
        private Panel bottomPanel;
        private Panel midPanel;
        private Label lblTitle;
        private PictureBox pbClose;
        private Label lblSure;
        private Panel panelRight;
        private Label lblNo;
        private Label lblYes;
        private Label lblContent;
        /// <summary>
        /// Created only by the autoclose constructor; null otherwise.
        /// </summary>
        private Timer timer;
        private Button btnSure;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a 340x180 client area: a 40-pixel title bar docked top, a 50-pixel button bar
        /// docked bottom and the 90-pixel message panel filling the rest. The designer sets TopMost
        /// and CenterParent, which the Show overloads may override, and lblContent's MaximumSize
        /// height of 0 leaves its height unlimited.
        /// </summary>
        private void InitializeComponent()
        {
            topPanel = new System.Windows.Forms.Panel();
            lblTitle = new System.Windows.Forms.Label();
            pbClose = new System.Windows.Forms.PictureBox();
            bottomPanel = new System.Windows.Forms.Panel();
            panelRight = new System.Windows.Forms.Panel();
            lblNo = new System.Windows.Forms.Label();
            lblYes = new System.Windows.Forms.Label();
            lblSure = new System.Windows.Forms.Label();
            midPanel = new System.Windows.Forms.Panel();
            lblContent = new System.Windows.Forms.Label();
            btnSure = new System.Windows.Forms.Button();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbClose).BeginInit();
            bottomPanel.SuspendLayout();
            panelRight.SuspendLayout();
            midPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(lblTitle);
            topPanel.Controls.Add(pbClose);
            topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            topPanel.Location = new System.Drawing.Point(0, 0);
            topPanel.Name = "topPanel";
            topPanel.Size = new System.Drawing.Size(340, 40);
            topPanel.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            lblTitle.ForeColor = System.Drawing.Color.White;
            lblTitle.Location = new System.Drawing.Point(3, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(35, 19);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "提示";
            // 
            // pbClose
            // 
            pbClose.BackColor = System.Drawing.Color.Transparent;
            pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            pbClose.Location = new System.Drawing.Point(300, 0);
            pbClose.Name = "pbClose";
            pbClose.Size = new System.Drawing.Size(40, 40);
            pbClose.TabIndex = 0;
            pbClose.TabStop = false;
            pbClose.Tag = "btn_close_{0}.png";
            // 
            // bottomPanel
            // 
            bottomPanel.Controls.Add(btnSure);
            bottomPanel.Controls.Add(panelRight);
            bottomPanel.Controls.Add(lblSure);
            bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            bottomPanel.Location = new System.Drawing.Point(0, 130);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new System.Drawing.Size(340, 50);
            bottomPanel.TabIndex = 1;
            // 
            // panelRight
            // 
            panelRight.Controls.Add(lblNo);
            panelRight.Controls.Add(lblYes);
            panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            panelRight.Location = new System.Drawing.Point(148, 0);
            panelRight.Name = "panelRight";
            panelRight.Size = new System.Drawing.Size(192, 50);
            panelRight.TabIndex = 1;
            // 
            // lblNo
            // 
            lblNo.BackColor = System.Drawing.Color.FromArgb(106, 106, 106);
            lblNo.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            lblNo.ForeColor = System.Drawing.Color.White;
            lblNo.Location = new System.Drawing.Point(95, 9);
            lblNo.Name = "lblNo";
            lblNo.Size = new System.Drawing.Size(85, 32);
            lblNo.TabIndex = 1;
            lblNo.Tag = "no";
            lblNo.Text = "否";
            lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblYes
            // 
            lblYes.BackColor = System.Drawing.Color.FromArgb(52, 162, 32);
            lblYes.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            lblYes.ForeColor = System.Drawing.Color.White;
            lblYes.Location = new System.Drawing.Point(4, 9);
            lblYes.Name = "lblYes";
            lblYes.Size = new System.Drawing.Size(85, 32);
            lblYes.TabIndex = 0;
            lblYes.Tag = "ok";
            lblYes.Text = "是";
            lblYes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSure
            // 
            lblSure.BackColor = System.Drawing.Color.FromArgb(52, 162, 32);
            lblSure.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            lblSure.ForeColor = System.Drawing.Color.White;
            lblSure.Location = new System.Drawing.Point(134, 9);
            lblSure.Name = "lblSure";
            lblSure.Size = new System.Drawing.Size(85, 32);
            lblSure.TabIndex = 0;
            lblSure.Tag = "ok";
            lblSure.Text = "确 定";
            lblSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // midPanel
            // 
            midPanel.BackColor = System.Drawing.Color.Transparent;
            midPanel.Controls.Add(lblContent);
            midPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            midPanel.Location = new System.Drawing.Point(0, 40);
            midPanel.Name = "midPanel";
            midPanel.Size = new System.Drawing.Size(340, 90);
            midPanel.TabIndex = 2;
            // 
            // lblContent
            // 
            lblContent.AutoSize = true;
            lblContent.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            lblContent.Location = new System.Drawing.Point(19, 8);
            lblContent.MaximumSize = new System.Drawing.Size(300, 0);
            lblContent.Name = "lblContent";
            lblContent.Size = new System.Drawing.Size(0, 19);
            lblContent.TabIndex = 0;
            lblContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSure
            // 
            btnSure.Location = new System.Drawing.Point(-80, 16);
            btnSure.Name = "btnSure";
            btnSure.Size = new System.Drawing.Size(75, 23);
            btnSure.TabIndex = 1;
            btnSure.Text = "ok";
            btnSure.UseVisualStyleBackColor = true;
            // 
            // LFMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(340, 180);
            this.Controls.Add(midPanel);
            this.Controls.Add(bottomPanel);
            this.Controls.Add(topPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LFMessageBox";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示";
            TopMost = true;
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbClose).EndInit();
            bottomPanel.ResumeLayout(false);
            panelRight.ResumeLayout(false);
            midPanel.ResumeLayout(false);
            midPanel.PerformLayout();
            this.ResumeLayout(false);
    }
    #endregion
    }
}
