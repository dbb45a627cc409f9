/*
 * A borderless modal message dialog with its own title bar, a content label centred in the middle
 * panel, and either one 确定 button or a 是/否 pair. Each static Show overload, and Animation, builds
 * a new instance, may adjust it, runs ShowDialog and returns the form's DialogResult. The
 * constructor wires the form in a fixed order and starts a one-second countdown from five, which
 * acts like the confirm button when it reaches zero. Confirm, cancel, Enter, Escape and the close
 * image all lead to Close. Bar and button colours follow ColorService and are re-applied on each
 * OnAppColorChanged until the form closes.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Module.MobilePay;

namespace MelreRo.FenneVex.App.Controls
{
    public class LFMessageBox : Form
    {


        #region ShowMethods

        /// <summary>
        /// Uses caption 提示 and only the confirm button, passes no explicit owner, and blocks until
        /// the dialog closes.
        /// </summary>
        public static DialogResult Show(string text)
        {
            LFMessageBox msgForm = new LFMessageBox(text, "提示", MessageBoxButtons.OK);
            msgForm.ShowDialog();
            return msgForm.DialogResult;
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            LFMessageBox msgForm = new LFMessageBox(text, "提示", MessageBoxButtons.OK);
            msgForm.ShowDialog(owner);
            return msgForm.DialogResult;
        }

        public static DialogResult Show(string text, string caption)
        {
            LFMessageBox msgForm = new LFMessageBox(text, caption, MessageBoxButtons.OK);
            msgForm.ShowDialog();
            return msgForm.DialogResult;
        }

        /// <summary>
        /// 显示消息提示，可强制置顶显示
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="forward"></param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption, bool forward ,IWin32Window ower)
        {
            // When forward is true the form is raised and marked top-most before ShowDialog, so it
            // stays above other windows while it is open.
            LFMessageBox msgForm = new LFMessageBox(text, caption, MessageBoxButtons.OK);
            if (forward)
            {
                msgForm.BringToFront();
                msgForm.TopMost = true;
                msgForm.TopLevel = true;
            }
            msgForm.ShowDialog(ower);
            return msgForm.DialogResult;
        }


        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            LFMessageBox msgForm = new LFMessageBox(text, caption, MessageBoxButtons.OK);
            msgForm.ShowDialog(owner);
            return msgForm.DialogResult;
        }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            LFMessageBox msgForm = new LFMessageBox(text, caption, buttons);
            msgForm.ShowDialog();
            return msgForm.DialogResult;
        }

        public static DialogResult Animation(string text, string caption, MessageBoxButtons buttons, Action callAction, int speed = 3000)
        {
            // callAction runs synchronously before the dialog is created on screen, so its work
            // has finished by the time the message appears.
            LFMessageBox msgForm = new LFMessageBox(text, caption, buttons);
            Timer t = new Timer();
            t.Interval = 1000;
            callAction();
            msgForm.ShowDialog();
            return msgForm.DialogResult;
        }


        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="owner">父窗口</param>
        /// <param name="text">提示</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮枚举类型</param>
        /// <param name="change">设置按钮显示文字 true 不改变，false 改为确定/取消</param>
        /// <returns></returns>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, bool change = false)
        {
            LFMessageBox msgForm = new LFMessageBox(text, caption, buttons);
            // With change left false, yesText and noText become 确定 and 取消 and are copied onto the
            // button pair; an empty yesText or noText would fall back to 是 or 否.
            if (!change)
            {
                msgForm.yesText = "确定";
                msgForm.noText = "取消";
                //改变按钮显示值，为空则还原
                msgForm.lblYes.Text = msgForm.yesText == "" ? "是" : msgForm.yesText;
                msgForm.lblNo.Text = msgForm.noText == "" ? "否" : msgForm.noText;
            }
            msgForm.ShowDialog(owner);
            return msgForm.DialogResult;
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            LFMessageBox msgForm = new LFMessageBox(text, caption, buttons);
            msgForm.ShowDialog(owner);
            return msgForm.DialogResult;
        }

        /// <summary>
        /// Read only by the Show overload that takes change; they hold the replacement captions for
        /// the pair of buttons.
        /// </summary>
        public string yesText = "";
        public string noText = "";

        #endregion ShowMethods


        /// <summary>
        /// The countdown's Tag holds the remaining seconds as a boxed int, which the Tick handler
        /// reads, decrements and writes back.
        /// </summary>
        private Timer _closeFormTim;
        private int _closeFormTim_TimeLenth = 5;
        /// <summary>
        /// Recorded by InitButtons so that OkClick and NoClick can map a press to the matching
        /// DialogResult.
        /// </summary>
        private MessageBoxButtons m_buttons;
        /// <summary>
        /// Cursor offset inside topPanel at the moment of MouseDown; FormMouseMove subtracts it so
        /// the form moves with the grab point.
        /// </summary>
        private Point _mPoint;

        private IContainer components;
        private Panel topPanel;
        private Panel bottomPanel;
        private Panel midPanel;
        private PictureBox pbClose;
        private Label lblSure;
        private Panel panelRight;
        private Label lblNo;
        private Label lblYes;
        private Label lblTitle;
        private Label lblContent;

        public LFMessageBox(string strContent, string strTitle, MessageBoxButtons buttons)
        {
            // InitializeComponent must run first because every later step touches its controls,
            // and InitTimne comes last because it rewrites the button text; the countdown
            // therefore starts here, before ShowDialog is called.
            InitializeComponent();
            InitTitle(strTitle);
            InitContent(strContent);
            InitButtons(buttons);
            InitStyle();
            InitEvent();
            InitControlColor();
            InitTimne();

            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
        }


        protected override CreateParams CreateParams
        {
            get
            {
                /*  每个Window都还具有一个ClassStyle,这就是当我们调
                 *   用CreateWindows方法时最终传递给它的CreateParams中
                    的Class,当我们定义CS_DROPSHADOW时相当于设置了窗体
                    的Class,关于Window ClassStyle的讨论已经不少,就不
                    再多说了.需要说明的是可以通过P/Invoke实现.*/

                CreateParams MyCp = base.CreateParams;
                // The OR keeps whatever class styles the base Form already requests.
                MyCp.ClassStyle |= 0x00020000;
                return MyCp;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter always acts as confirm, whatever the button mode, and returning true stops
            // further handling of the key.
            if (keyData == Keys.Enter)
            {
                OkClick(lblSure, EventArgs.Empty);
                return true;
            }

            // Escape closes directly without NoClick, so this class sets no DialogResult on that
            // path.
            if (keyData == Keys.Escape)
            {
                this.Close();
            }

            return false;
        }

        private void ChangeButtonsText(string yes, string no)
        {
            lblYes.Text = yes;
            lblNo.Text = no;
        }

        #region 初始化控制
        /// <summary>
        /// 初始化窗体按钮
        /// </summary>
        /// <param name="buttons"></param>
        private void InitButtons(MessageBoxButtons buttons)
        {
            m_buttons = buttons;

            //设置确定或关闭按钮都显示
            if (buttons == MessageBoxButtons.OK)
            {
                lblSure.Visible = true;
                panelRight.Visible = false;
                lblSure.Focus();
            }
            else if (buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.OKCancel)
            {
                this.panelRight.Visible = true;
                this.lblSure.Visible = false;
                this.lblYes.Focus();
            }
        }

        /// <summary>
        /// 初始化窗体信息
        /// </summary>
        /// <param name="strContent"></param>
        private void InitContent(string strContent)
        {
            this.lblContent.Text = strContent;
            // Centring uses the auto-sized label: in the 340x90 panel a 200x19 label gives an
            // offset of 140x71 and a location of (70, 35).
            Size parentSize = this.midPanel.Size;
            Size controlSize = this.lblContent.Size;
            Size relaSize = parentSize - controlSize;
            lblContent.Location = new Point(relaSize.Width / 2, relaSize.Height / 2);
        }

        private void InitTimne()
        {
            this._closeFormTim = new Timer();
            this._closeFormTim.Interval = 1000;
            // Tag starts at 5, so the button text reads (5) straight away and each tick takes one
            // second off.
            this._closeFormTim.Tag = this._closeFormTim_TimeLenth;
            this._closeFormTim.Tick += _closeFormTim_Tick;
            this._closeFormTim.Start();
            SetLabeSureOrOkTimeText(this._closeFormTim_TimeLenth.ToString());
        }

        private void _closeFormTim_Tick(object sender, EventArgs e)
        {
            // Trace: Tag 5 becomes 4, 3, 2, 1, 0 over five ticks, and at 0 the timer stops and the
            // dialog confirms itself.
            int lastTime = Convert.ToInt32(this._closeFormTim.Tag);
            lastTime--;
            this._closeFormTim.Tag = lastTime;
            SetLabeSureOrOkTimeText(lastTime.ToString());
            if (lastTime == 0)
            {
                // Stopping before OkClick keeps a further tick from running while the form closes;
                // OkClick then closes through CloseForm.
                this._closeFormTim.Stop();
                OkClick(null, null);
            }
        }

        private void SetLabeSureOrOkTimeText(string TimeLenth)
        {
            // Both confirm labels are rewritten on every call, so text a Show overload put on
            // lblYes is replaced at the next tick; lblNo is never touched.
            this.lblYes.Text = string.Format("是 ({0})", TimeLenth);
            this.lblSure.Text = string.Format("确定 ({0})", TimeLenth);
            // DoEvents processes pending window messages so the new countdown text is drawn at
            // once.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 初始化窗体标题
        /// </summary>
        /// <param name="strTitle"></param>
        private void InitTitle(string strTitle)
        {
            this.lblTitle.Text = strTitle;
        }

        /// <summary>
        /// 初始化风格
        /// </summary>
        private void InitStyle()
        {
            // The Tag pattern btn_close_{0}.png becomes btn_close_normal.png here; this relies on
            // InitializeComponent having set that Tag.
            this.pbClose.Image = ImagesContainer.GetImage(string.Format(this.pbClose.Tag.ToString(), "normal"));
        }

        /// <summary>
        /// 初始化事件绑定
        /// </summary>
        private void InitEvent()
        {
            // The form unsubscribes from the ColorService singleton on close, so the service no
            // longer holds it or repaints it after closing.
            this.FormClosed += (sender, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            //窗体事件绑定
            this.topPanel.MouseDown += FormMouseDown;
            this.topPanel.MouseMove += FormMouseMove;

            //窗体X关闭相关事件绑定
            this.pbClose.MouseEnter += NavigateStyleTool.ImageMouseEnter;
            // Several handlers stack on each event: NavigateStyleTool swaps the image, and
            // lbl_MouseEnter/lbl_MouseLeave switch the cursor between Hand and Default.
            this.pbClose.MouseEnter += lbl_MouseEnter;
            this.pbClose.MouseLeave += NavigateStyleTool.ImageMouseLeave;
            this.pbClose.MouseLeave += lbl_MouseLeave;
            this.pbClose.MouseDown += NavigateStyleTool.ImageMouseDown;
            this.pbClose.MouseUp += NavigateStyleTool.ImageMouseUp;
            this.pbClose.Click += CloseForm;

            //底部按钮绑定 确定
            this.lblSure.MouseEnter += ControlCommStyle.ControlMouseEnter;
            this.lblSure.MouseLeave += ControlCommStyle.ControlMouseLeave;
            this.lblSure.MouseDown += ControlCommStyle.ControlMouseDown;
            this.lblSure.MouseUp += ControlCommStyle.ControlMouseUp;
            this.lblSure.Click += OkClick;
            this.lblSure.MouseEnter += lbl_MouseEnter;
            this.lblSure.MouseLeave += lbl_MouseLeave;
            //是
            this.lblYes.MouseEnter += ControlCommStyle.ControlMouseEnter;
            this.lblYes.MouseLeave += ControlCommStyle.ControlMouseLeave;
            this.lblYes.MouseDown += ControlCommStyle.ControlMouseDown;
            this.lblYes.MouseUp += ControlCommStyle.ControlMouseUp;
            this.lblYes.Click += OkClick;
            this.lblYes.MouseEnter += lbl_MouseEnter;
            this.lblYes.MouseLeave += lbl_MouseLeave;
            //否
            this.lblNo.MouseEnter += ControlCommStyle.CancelControlMouseEnter;
            this.lblNo.MouseLeave += ControlCommStyle.CancelControlMouseLeave;
            this.lblNo.MouseDown += ControlCommStyle.CancelControlMouseDown;
            this.lblNo.MouseUp += ControlCommStyle.CancelControlMouseUp;
            this.lblNo.Click += NoClick;
            this.lblNo.MouseEnter += lbl_MouseEnter;
            this.lblNo.MouseLeave += lbl_MouseLeave;
        }
        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                control.Cursor = Cursors.Default;
            }
        }
        void lbl_MouseEnter(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                control.Cursor = Cursors.Hand;
            }
        }

        #endregion 

        #region 窗体事件

        private void FormMouseDown(object sender, MouseEventArgs e)
        {
            _mPoint.X = e.X;
            _mPoint.Y = e.Y;
        }

        private void FormMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // MousePosition is in screen coordinates; if the grab was at (10, 5) and the
                // cursor is at (500, 300), the form moves to (490, 295), because topPanel sits at
                // the form's origin.
                Point pos = MousePosition;
                pos.Offset(-_mPoint.X, -_mPoint.Y);
                this.Location = pos;
            }
        }

        private void CloseForm(object sender, EventArgs e)
        {
            // The countdown is stopped first, so it cannot fire OkClick on a form that is already
            // closing.
            if (this._closeFormTim != null)
            {
                if (this._closeFormTim.Enabled)
                {
                    this._closeFormTim.Stop();
                }
            }
            Close();
        }

        /// <summary>
        /// Ok Cancel 都Ok
        /// YesNo 都是Yes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OkClick(object sender, EventArgs e)
        {
            // In OK mode neither branch runs, so OkClick leaves DialogResult as it was and only
            // closes.
            if (m_buttons == MessageBoxButtons.OKCancel)
            {
                DialogResult = DialogResult.OK;
            }
            else if (m_buttons == MessageBoxButtons.YesNo)
            {
                DialogResult = DialogResult.Yes;
            }
            CloseForm(sender, e);
        }

        /// <summary>
        /// Ok Cancel 都Cancel
        /// YesNo 都是No
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NoClick(object sender, EventArgs e)
        {
            if (m_buttons == MessageBoxButtons.OKCancel)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (m_buttons == MessageBoxButtons.YesNo)
            {
                DialogResult = DialogResult.No;
            }
            CloseForm(sender, e);
        }

        #endregion

        private void InitControlColor()
        {
            // lblNo keeps its designer grey; only the confirm buttons and the title bar follow the
            // app colour.
            lblSure.BackColor = ColorService.Instance.NormalColor;
            lblYes.BackColor = ColorService.Instance.NormalColor;
            topPanel.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.topPanel = new Panel();
            this.lblTitle = new Label();
            this.pbClose = new PictureBox();
            this.bottomPanel = new Panel();
            this.panelRight = new Panel();
            this.lblNo = new Label();
            this.lblYes = new Label();
            this.lblSure = new Label();
            this.midPanel = new Panel();
            this.lblContent = new Label();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.pbClose)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.midPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.lblTitle);
            this.topPanel.Controls.Add(this.pbClose);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new Size(340, 40);
            this.topPanel.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("微软雅黑", 9.75F);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(3, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(35, 19);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "提示";
            // 
            // pbClose
            // 
            this.pbClose.BackColor = Color.Transparent;
            this.pbClose.Dock = DockStyle.Right;
            this.pbClose.Location = new Point(300, 0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new Size(40, 40);
            this.pbClose.TabIndex = 0;
            this.pbClose.TabStop = false;
            this.pbClose.Tag = "btn_close_{0}.png";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.panelRight);
            this.bottomPanel.Controls.Add(this.lblSure);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(0, 130);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new Size(340, 50);
            this.bottomPanel.TabIndex = 1;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.lblNo);
            this.panelRight.Controls.Add(this.lblYes);
            this.panelRight.Dock = DockStyle.Right;
            this.panelRight.Location = new Point(148, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new Size(192, 50);
            this.panelRight.TabIndex = 1;
            // 
            // lblNo
            // 
            this.lblNo.BackColor = Color.FromArgb(106, 106, 106);
            this.lblNo.Font = new Font("微软雅黑", 9.75F);
            this.lblNo.ForeColor = Color.White;
            this.lblNo.Location = new Point(95, 9);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new Size(85, 32);
            this.lblNo.TabIndex = 1;
            this.lblNo.Tag = "no";
            this.lblNo.Text = "否";
            this.lblNo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYes
            // 
            this.lblYes.BackColor = Color.FromArgb(52, 162, 32);
            this.lblYes.Font = new Font("微软雅黑", 9.75F);
            this.lblYes.ForeColor = Color.White;
            this.lblYes.Location = new Point(4, 9);
            this.lblYes.Name = "lblYes";
            this.lblYes.Size = new Size(85, 32);
            this.lblYes.TabIndex = 0;
            this.lblYes.Tag = "ok";
            this.lblYes.Text = "是 (0)";
            this.lblYes.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSure
            // 
            this.lblSure.BackColor = Color.FromArgb(52, 162, 32);
            this.lblSure.Font = new Font("微软雅黑", 9.75F);
            this.lblSure.ForeColor = Color.White;
            this.lblSure.Location = new Point(134, 9);
            this.lblSure.Name = "lblSure";
            this.lblSure.Size = new Size(85, 32);
            this.lblSure.TabIndex = 0;
            this.lblSure.Tag = "ok";
            this.lblSure.Text = "确定 (0)";
            this.lblSure.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // midPanel
            // 
            this.midPanel.BackColor = Color.Transparent;
            this.midPanel.Controls.Add(this.lblContent);
            this.midPanel.Dock = DockStyle.Fill;
            this.midPanel.Location = new Point(0, 40);
            this.midPanel.Name = "midPanel";
            this.midPanel.Size = new Size(340, 90);
            this.midPanel.TabIndex = 2;
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.Font = new Font("微软雅黑", 9.75F);
            this.lblContent.Location = new Point(19, 8);
            this.lblContent.MaximumSize = new Size(300, 0);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new Size(0, 19);
            this.lblContent.TabIndex = 0;
            this.lblContent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LFMessageBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(340, 180);
            this.Controls.Add(this.midPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LFMessageBox";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "提示";
            this.TopMost = true;
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((ISupportInitialize)(this.pbClose)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.midPanel.ResumeLayout(false);
            this.midPanel.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
