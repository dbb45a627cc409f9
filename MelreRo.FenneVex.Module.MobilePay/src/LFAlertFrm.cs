/*
 * Shows a borderless, draggable prompt window with a colored title bar, a content label centered
 * in the middle panel, and confirm or yes/no buttons at the bottom. The full constructor fills in
 * the title, text and buttons, applies the current ColorService color, and subscribes to color
 * changes; the Disposed handler removes that subscription. If autoclose is set, a one-shot timer
 * closes the form after the given number of milliseconds. A second 100 ms timer counts up
 * speedinit until the form starts closing. The confirm label, the Enter key and the close image
 * set DialogResult before calling Close.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// <remarks>
    /// 客户端提示信息弹窗
    /// </remarks>
    /// </summary>
    public partial class LFAlertFrm : Form
    {
        /// <summary>
        /// Starts at 1, and timer2 adds one every 100 ms, so about two seconds after construction
        /// it is near 21.
        /// </summary>
        public int speedinit = 1;
        public int speed0 = 2000;
        /// <summary>
        /// Only created when autoclose is true, otherwise it stays null.
        /// </summary>
        private Timer timer;
        private Timer timer2;
        private MessageBoxButtons m_buttons;

        #region 初始化

        public LFAlertFrm()
        {
            InitializeComponent();
            this.InitStyle();
            this.InitEvent();
        }

        /// <summary>
        /// speed is a Windows Forms Timer interval in milliseconds, so with autoclose true it must
        /// be at least 1 or setting Interval throws.
        /// </summary>
        public LFAlertFrm(string strContent, string strTitle, MessageBoxButtons buttons, bool autoclose, int speed)
        {
            InitializeComponent();
            this.InitStyle();
            this.InitEvent();
            this.InitTitle(strTitle);
            this.InitContent(strContent);
            this.InitButtons(buttons);
            this.InitControlColor();
            // ColorService is a shared singleton, so this handler keeps a reference to the form
            // until LFCashForm_Disposed removes it.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;

            //指定时间后自动关闭窗口。
            if (autoclose)
            {
                timer = new Timer();
                timer.Interval = speed;
                timer.Tick += timer_Tick;
                timer.Start();
            }

            // Runs whether or not autoclose is set, and is only stopped in the FormClosing
            // handler.
            timer2 = new Timer();
            timer2.Interval = 100;
            timer2.Tick += timer2_Tick;
            timer2.Start();
        }

        /// <summary>
        /// 初始化显示信息
        /// </summary>
        /// <param name="strContent"></param>
        private void InitContent(string strContent)
        {
            this.lblContent.Text = strContent;

            //调整新的坐标。
            Size panelSize = this.midPanel.Size;
            // AutoSize has already resized the label for the new text, wrapping at the 300 px
            // MaximumSize; e.g. a 340x90 panel and a 200x19 label give a difference of 140x71, so
            // the label is placed at (70, 35).
            Size labelSize = this.lblContent.Size;
            Size xSize = panelSize - labelSize;
            this.lblContent.Location = new Point(xSize.Width / 2, xSize.Height / 2);
        }

        /// <summary>
        /// 初始化按钮。
        /// </summary>
        /// <param name="buttons"></param>
        private void InitButtons(MessageBoxButtons buttons)
        {
            m_buttons = buttons;
            // OK shows only lblSure; YesNo and OKCancel show only the right-hand pair. Any other
            // value returns without changing visibility, so the designer defaults stay.
            if (buttons == MessageBoxButtons.OK)
            {
                this.lblSure.Visible = true;
                this.panelRight.Visible = false;
                this.lblSure.Focus();
                return;
            }

            if (buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.OKCancel)
            {
                this.panelRight.Visible = true;
                this.lblSure.Visible = false;
                this.lblYes.Focus();
                return;
            }
        }

        /// <summary>
        /// 显示标题。
        /// </summary>
        /// <param name="strTitle"></param>
        private void InitTitle(string strTitle)
        {
            this.lblTitle.Text = strTitle;
        }

        /// <summary>
        /// 定时关闭。
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the timer fires only once even if closing is delayed.
            this.timer.Stop();
            Close();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            speedinit += 1;
        }

        #endregion 初始化

        #region 界面样式

        private void InitStyle()
        {
            // The Tag holds a file name pattern, and "normal" is put into its placeholder to pick
            // the resting image.
            this.pbClose.Image = ImagesContainer.GetImage(string.Format(this.pbClose.Tag.ToString(), "normal"));
            //界面基础色。
            this.bottomPanel.BackColor = this.midPanel.BackColor = Color.White;
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            topPanel.MouseDown += FormMouseDown;
            topPanel.MouseMove += FormMouseMove;

            //按键图片切换
            pbClose.MouseEnter += new EventHandler(NavigateStyleTool.ImageMouseEnter);
            pbClose.MouseLeave += new EventHandler(NavigateStyleTool.ImageMouseLeave);
            pbClose.MouseDown += new MouseEventHandler(NavigateStyleTool.ImageMouseDown);
            pbClose.MouseUp += new MouseEventHandler(NavigateStyleTool.ImageMouseUp);

            pbClose.Click += pbClose_Click;
            lblSure.MouseEnter += new EventHandler(ControlCommStyle.ControlMouseEnter);
            lblSure.MouseLeave += new EventHandler(ControlCommStyle.ControlMouseLeave);
            lblSure.MouseDown += new MouseEventHandler(ControlCommStyle.ControlMouseDown);
            lblSure.MouseUp += new MouseEventHandler(ControlCommStyle.ControlMouseUp);
            lblSure.Click += OkClick;

            //不可三态
            pbClose.MouseEnter += new EventHandler(lbl_MouseEnter);
            // The hand cursor is added to pbClose and lblSure, and lbl_MouseLeave restores the
            // default cursor.
            lblSure.MouseEnter += new EventHandler(lbl_MouseEnter);
            pbClose.MouseLeave += new EventHandler(lbl_MouseLeave);
            lblSure.MouseLeave += new EventHandler(lbl_MouseLeave);

            // Only timer2 is stopped here, so speedinit stops counting once closing begins.
            this.FormClosing += (_, _e) =>
            {
                timer2.Stop();
            };
            this.Disposed += LFCashForm_Disposed;
        }

        private Point _mPoint;

        /// <summary>
        /// 按下鼠标左键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMouseDown(object sender, MouseEventArgs e)
        {
            // Stores where the cursor was pressed inside topPanel, which sits at the form's
            // top-left, so this is also the offset inside the form.
            this._mPoint.X = e.X;
            this._mPoint.Y = e.Y;
        }

        /// <summary>
        /// 按住鼠标左键移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Subtracting the stored offset keeps the grabbed point under the cursor; pressed
                // at (50, 10) with the cursor at (600, 400) on screen, the form moves to (550,
                // 390).
                Point point = Control.MousePosition;
                point.Offset(-this._mPoint.X, -this._mPoint.Y);
                this.Location = point;
            }
        }

        private void LFCashForm_Disposed(object sender, EventArgs e)
        {
            ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        /// <summary>
        /// Set to true only by OkClick.
        /// </summary>
        private bool paySucceed = false;

        private void pbClose_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close, so a modal caller of ShowDialog receives Cancel.
            this.DialogResult = DialogResult.Cancel;
            CloseForm(sender, e);
        }

        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl != null)
            {
                ctrl.Cursor = Cursors.Default;
            }
        }

        private void lbl_MouseEnter(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl != null)
            {
                ctrl.Cursor = Cursors.Hand;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x00020000; //防止窗体阴影
                return cp;
            }
        }

        private void OkClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            paySucceed = true;
            this.CloseForm(sender, e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                // Enter confirms whatever buttons are shown, and lblSure is passed as the sender.
                // Other keys return false, so this override does not handle them.
                OkClick(this.lblSure, EventArgs.Empty);//按下Enter执行“确定”按钮
                return true;
            }
            return false;
        }

        /// <summary>
        /// 关闭窗口。
        /// </summary>
        private void CloseForm(object sender, EventArgs e)
        {
            // Every close path goes through here after DialogResult has been set, except the
            // auto-close timer, which calls Close directly.
            Close();
        }

        #endregion 界面样式

        #region 设置界面皮肤

        /// <summary>
        /// 初始化界面控件颜色。
        /// </summary>
        private void InitControlColor()
        {
            // lblNo is left out and keeps its gray designer color.
            this.topPanel.BackColor = ColorService.Instance.NormalColor;
            this.lblSure.BackColor = ColorService.Instance.NormalColor;
            this.lblYes.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            // Reapplies the new color to the same three controls when the application color
            // changes.
            InitControlColor();
        }

        #endregion 设置界面皮肤
    }
}
