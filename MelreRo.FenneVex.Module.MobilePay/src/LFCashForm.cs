using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System.Threading;
using System.Resources;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class LFCashForm : Form
    {
        IntPtr _maIntPtr;
        Boolean _isInMainPayControl;//是否是在主窗体的普通付款控件里的显示方式
        /// <summary>
        /// 支付备注
        /// </summary>
        public string Remark { get; private set; }

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetActiveWindow")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public LFCashForm(string money)
        {
            InitializeComponent();

            lblCashNum.Text = money;

            InitStyle();
            InitEvent();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);
        }


        /// <summary>
        /// Late-bound call: the form behind maIntPtr must expose mainUnHook (and mainInstallHook,
        /// called on closing) at run time, or the call throws.
        /// </summary>
        public LFCashForm(string money, IntPtr maIntPtr)
        {
            InitializeComponent();

            lblCashNum.Text = money;

            InitStyle();
            InitEvent();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);

            _maIntPtr = maIntPtr;
            ((dynamic)Control.FromHandle(maIntPtr)).mainUnHook();
        }

        public Boolean IsInMainPayControl
        {
            get { return _isInMainPayControl; }
            set { _isInMainPayControl = value; }
        }

        void InitStyle()
        {
            // The close button's Tag is a format string; "btn_close_{0}.png" gives
            // "btn_close_normal.png".
            this.pbClose.Image = ImagesContainer.GetImage(String.Format(pbClose.Tag.ToString(), "normal"));
        }

        void InitEvent()
        {
            this.Load += (param0, param1) => { StartFocus(); };

            this.topPanel.MouseDown += new MouseEventHandler(this.FormMouseDown);
            this.topPanel.MouseMove += new MouseEventHandler(this.FormMouseMove);


            this.pbClose.MouseEnter += NavigateStyleTool.ImageMouseEnter;
            this.pbClose.MouseLeave += NavigateStyleTool.ImageMouseLeave;
            this.pbClose.MouseDown += NavigateStyleTool.ImageMouseDown;
            this.pbClose.MouseUp += NavigateStyleTool.ImageMouseUp;

            this.pbClose.Click += new EventHandler(pbClose_Click);

            lblSure.MouseEnter += new EventHandler(ControlCommStyle.ControlMouseEnter);
            lblSure.MouseLeave += new EventHandler(ControlCommStyle.ControlMouseLeave);
            lblSure.MouseDown += new MouseEventHandler(ControlCommStyle.ControlMouseDown);
            lblSure.MouseUp += new MouseEventHandler(ControlCommStyle.ControlMouseUp);

            lblSure.Click += new EventHandler(OkClick);

            //图片的在上面初始化事情
            pbClose.MouseEnter += new EventHandler(lbl_MouseEnter);
            lblSure.MouseEnter += new EventHandler(lbl_MouseEnter);
            pbClose.MouseLeave += new EventHandler(lbl_MouseLeave);
            lblSure.MouseLeave += new EventHandler(lbl_MouseLeave);
            this.Disposed += LFCashForm_Disposed;

            this.FormClosing += (object sender, FormClosingEventArgs e) =>
            {
                if (MelreRo.FenneVex.Common.Win32Api.FindWindow(null, "PayTypeFrm") != IntPtr.Zero)
                {
                    StopFocus();
                }
                // 构造时经主窗口卸下的扫码枪钩子，识别支付码开启时装回
                if (_maIntPtr != IntPtr.Zero && GlobalCacheService.Instance.ProgramConfig.AutoIdentifyingPaymentCodes)
                {
                    ((dynamic)Control.FromHandle(_maIntPtr)).mainInstallHook();
                }

                // Forces the close to go ahead whatever earlier FormClosing handlers set.
                e.Cancel = false;
            };
        }

        /// <summary>
        /// Closes the payment-type window, found by its title, once this dialog is gone.
        /// </summary>
        void LFCashForm_Disposed(object sender, EventArgs e)
        {
            ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            if (MelreRo.FenneVex.Common.Win32Api.FindWindow(null, "PayTypeFrm") != IntPtr.Zero)
            {
                StopFocus();

                Form payTypeForm = Control.FromHandle(MelreRo.FenneVex.Common.Win32Api.FindWindow(null, "PayTypeFrm")) as Form;
                payTypeForm.Close();
            }
        }

        void pbClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            CloseForm(sender, e);
        }

        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            Control control = sender as Control;

            if (control != null)
            {
                control.Cursor = Cursors.Default;
            }
        }

        private void lbl_MouseEnter(object sender, EventArgs e)
        {
            Control control = sender as Control;

            if (control != null)
            {
                control.Cursor = Cursors.Hand;
            }
        }


        protected override CreateParams CreateParams
        {
            get
            {
                // OR keeps the base class styles and adds one bit.
                CreateParams param = base.CreateParams;
                param.ClassStyle |= 0x00020000;
                return param;
            }
        }

        /// <summary>
        /// Remark and paySucceed must be set before CloseForm, which replays keys only when
        /// paySucceed is true.
        /// </summary>
        private void OkClick(object sender, EventArgs e)
        {
            Remark = txtCashRemarks.Text;
            DialogResult = DialogResult.OK;
            paySucceed = true;
            StopFocus();
            CloseForm(sender, e);
        }

        bool paySucceed = false;

        Thread threadDoFocus = null;

        /// <summary>
        /// Brings this dialog to the front five times, 200 ms apart (about one second), on a
        /// background thread so the UI stays free; each try is marshalled onto the UI thread with
        /// Invoke.
        /// </summary>
        void StartFocus()
        {
            threadDoFocus = new Thread(new ThreadStart(() =>
            {
                for (int i = 5; i > 0; i--)
                {
                    Thread.Sleep(200);

                    // The form can close between this check and Invoke, so failures from Invoke
                    // are swallowed rather than ending the thread.
                    if (this != null && !this.IsDisposed && this.IsHandleCreated)
                    {
                        try
                        {
                            this.Invoke(new Action(() =>
                            {
                                SetForegroundWindow(this.Handle);
                                SetActiveWindow(this.Handle);
                                this.Focus();
                            }));
                        }
                        catch
                        {
                        }
                    }
                }
            }));

            threadDoFocus.IsBackground = true;
            threadDoFocus.Start();
        }

        /// <summary>
        /// The field is nulled after Abort, so calling this again (OkClick and then CloseForm) does
        /// nothing.
        /// </summary>
        void StopFocus()
        {
            if (threadDoFocus != null)
            {
                threadDoFocus.Abort();
                threadDoFocus = null;
            }
        }

        public void StopFocus_dy()
        {
            if (threadDoFocus != null)
            {
                threadDoFocus.Abort();
                threadDoFocus = null;
            }
        }

        /// <summary>
        /// Enter confirms even while the note box has focus. Escape closes without recording the
        /// note, and paySucceed stays false, so no keys are replayed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                OkClick(this.lblSure, EventArgs.Empty);
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                this.Close();
            }

            return false;
        }

        /// <summary>
        /// The close button reaches here with paySucceed false, so it only closes.
        /// </summary>
        void CloseForm(object sender, EventArgs e)
        {

            StopFocus();
            if (paySucceed)
            {
                SimulateKeys();//模拟输入回车键和关闭会员模式
            }
            this.Close();
        }

        private Point _mPoint;
        void FormMouseDown(object sender, MouseEventArgs e)
        {
            _mPoint.X = e.X;
            _mPoint.Y = e.Y;
        }

        /// <summary>
        /// Keeps the grab point under the cursor: grabbed at (30,10) with the mouse at (500,300),
        /// the form moves to (470,290).
        /// </summary>
        void FormMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point ptMouseLocation = Control.MousePosition;

                ptMouseLocation.Offset(-_mPoint.X, -_mPoint.Y);

                this.Location = ptMouseLocation;
            }
        }


        void InitControlColor()
        {
            this.topPanel.BackColor = ColorService.Instance.NormalColor;
            this.lblSure.BackColor = ColorService.Instance.NormalColor;
        }

        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }
        #region 模拟输入回车键和关闭会员模式

        /// <summary>
        /// Stays IntPtr.Zero unless MainHandle is set before confirming.
        /// </summary>
        private IntPtr _mainHandle;

        /// <summary>
        /// Write-only; this handle goes to the keystroke replay type and is separate from the one
        /// given to the constructor.
        /// </summary>
        public IntPtr MainHandle
        {
            set
            {
                this._mainHandle = value;
            }
        }

        /// <summary>
        /// With simulation entries configured, the keystroke replay type is loaded by name from the
        /// entry assembly and built with the main handle; "backaction" must run before "Simulate".
        /// The first instance only supplies the type, and both methods run on the second.
        /// </summary>
        private void SimulateKeys()
        {
            if (GlobalCacheService.Instance.SimulateConfigInfo != null && GlobalCacheService.Instance.SimulateConfigInfo.Count > 0)
            {
                System.Reflection.Assembly a = System.Reflection.Assembly.GetEntryAssembly();
                object o = a.CreateInstance("MelreRo.FenneVex.App.Simulation.PayCompleteKeySimulate", true,
                    BindingFlags.Public | BindingFlags.Instance |
                    BindingFlags.CreateInstance, null, new object[] { this._mainHandle }, null, null);
                Type t = o.GetType();
                object aa = Activator.CreateInstance(t, new object[] { this._mainHandle });
                MethodInfo gg = t.GetMethod("backaction");
                object[] jj = new object[] { };
                gg.Invoke(aa, jj);
                MethodInfo oo = t.GetMethod("Simulate");
                object[] pp = new object[] { };
                oo.Invoke(aa, pp);
            }
            else
            {
                // Without simulation entries, only custom-weigh mode is touched: the scale value
                // goes back to "0.00" and the main form's _isfirst flag is cleared when the form
                // was given the main form's handle.
                if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.Intelligent)
                {
                    GlobalCacheService.Instance.SmartMoneyValue = "0.00";    //秤数据等于0，且识别模式为自定义称重时，需要给它初始化　2015-1-29
                    if (_maIntPtr != IntPtr.Zero)
                        ((dynamic)Control.FromHandle(_maIntPtr))._isfirst = false;
                }
            }
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The note box holds at most 100 characters and starts with a default text.
        /// </summary>
        private void InitializeComponent()
        {
            this.midPanel = new Panel();
            this.groupBox1 = new GroupBox();
            this.plName = new Panel();
            this.txtCashRemarks = new TextBox();
            this.lblCashNum = new Label();
            this.lblCashTitle = new Label();
            this.topPanel = new Panel();
            this.pbClose = new PictureBox();
            this.lblTitle = new Label();
            this.bottomPanel = new Panel();
            this.lblSure = new Label();
            this.midPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.plName.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.pbClose)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            this.midPanel.BackColor = Color.Transparent;
            this.midPanel.Controls.Add(this.groupBox1);
            this.midPanel.Controls.Add(this.lblCashNum);
            this.midPanel.Controls.Add(this.lblCashTitle);
            this.midPanel.Dock = DockStyle.Fill;
            this.midPanel.Location = new Point(0, 40);
            this.midPanel.Name = "midPanel";
            this.midPanel.Size = new Size(450, 164);
            this.midPanel.TabIndex = 5;
            this.groupBox1.Controls.Add(this.plName);
            this.groupBox1.Font = new Font("微软雅黑", 9.75F);
            this.groupBox1.Location = new Point(37, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(384, 60);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "备注";
            this.plName.BackColor = Color.White;
            this.plName.Controls.Add(this.txtCashRemarks);
            this.plName.Location = new Point(6, 19);
            this.plName.Name = "plName";
            this.plName.Size = new Size(372, 32);
            this.plName.TabIndex = 6;
            this.txtCashRemarks.BorderStyle = BorderStyle.None;
            this.txtCashRemarks.Location = new Point(6, 8);
            this.txtCashRemarks.MaxLength = 100;
            this.txtCashRemarks.Name = "txtCashRemarks";
            this.txtCashRemarks.Size = new Size(363, 18);
            this.txtCashRemarks.TabIndex = 0;
            this.txtCashRemarks.Tag = "name";
            this.txtCashRemarks.Text = "现金消费";
            this.lblCashNum.AutoSize = true;
            this.lblCashNum.Font = new Font("微软雅黑", 9.75F);
            this.lblCashNum.Location = new Point(139, 25);
            this.lblCashNum.MaximumSize = new Size(300, 0);
            this.lblCashNum.Name = "lblCashNum";
            this.lblCashNum.Size = new Size(0, 19);
            this.lblCashNum.TabIndex = 1;
            this.lblCashNum.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCashTitle.AutoSize = true;
            this.lblCashTitle.Font = new Font("微软雅黑", 9.75F);
            this.lblCashTitle.Location = new Point(33, 25);
            this.lblCashTitle.MaximumSize = new Size(300, 0);
            this.lblCashTitle.Name = "lblCashTitle";
            this.lblCashTitle.Size = new Size(100, 19);
            this.lblCashTitle.TabIndex = 0;
            this.lblCashTitle.Text = "当前消费金额：";
            this.lblCashTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.topPanel.BackColor = Color.Transparent;
            this.topPanel.Controls.Add(this.pbClose);
            this.topPanel.Controls.Add(this.lblTitle);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.ForeColor = Color.Transparent;
            this.topPanel.Location = new Point(0, 0);
            this.topPanel.Margin = new Padding(0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new Size(450, 40);
            this.topPanel.TabIndex = 3;
            this.pbClose.BackColor = Color.Transparent;
            this.pbClose.Dock = DockStyle.Right;
            this.pbClose.Location = new Point(410, 0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new Size(40, 40);
            this.pbClose.TabIndex = 3;
            this.pbClose.TabStop = false;
            this.pbClose.Tag = "btn_close_{0}.png";
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("微软雅黑", 9.75F);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(3, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(61, 19);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "现金消费";
            this.bottomPanel.Controls.Add(this.lblSure);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(0, 204);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new Size(450, 50);
            this.bottomPanel.TabIndex = 4;
            this.lblSure.BackColor = Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblSure.Font = new Font("微软雅黑", 9.75F);
            this.lblSure.ForeColor = Color.White;
            this.lblSure.Location = new Point(178, 9);
            this.lblSure.Name = "lblSure";
            this.lblSure.Size = new Size(117, 32);
            this.lblSure.TabIndex = 0;
            this.lblSure.Tag = "ok";
            this.lblSure.Text = "确认收款";
            this.lblSure.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(450, 254);
            this.Controls.Add(this.midPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LFCashForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "LFCashForm";
            this.TopMost = true;
            this.midPanel.ResumeLayout(false);
            this.midPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.plName.ResumeLayout(false);
            this.plName.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((ISupportInitialize)(this.pbClose)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel midPanel;
        private Label lblCashTitle;
        private Panel topPanel;
        private Label lblTitle;
        private Panel bottomPanel;
        private Label lblSure;
        private Label lblCashNum;
        private GroupBox groupBox1;
        private Panel plName;
        private System.Windows.Forms.TextBox txtCashRemarks;
        private PictureBox pbClose;

    }
}
