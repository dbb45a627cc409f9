/*
 * Shows a borderless, topmost dialog that takes a member payment for a given amount through the
 * embedded channel control, driven by Enter and Esc. Key codes, from real input or SelfAction, go
 * through KeyboardActionImplementation. It runs a style entry and then the Pay or CancelPay action
 * from a keyed dictionary. Pay moves the _setup counter from activation to confirmation. The
 * channel control calls back through a second dictionary to lock the Enter and Esc labels, or to
 * close or hide the form. A one-shot timer and a short background loop pull focus to the form
 * after it appears.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using MelreRo.FenneVex.Infrastructure.Repository;
using System.Runtime.InteropServices;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public class MemberPayTypeFrm : Form
    {
        private IMemberService _memberService;
        /// <summary>
        /// Pay stage: 0 before the channel is activated, 1 after Active, and 2 once the channel's
        /// Enter returns 1. ClosePay reads it to choose Cancel or OK.
        /// </summary>
        private int _setup;

        private string _money;
        private IntPtr _mainHandle;

        private Thread threadDoFocus;

        private System.Windows.Forms.Timer timer;

        public bool successResult;

        private Dictionary<int, KeyboardStyleAction> _keyboardDic;
        private Dictionary<string, System.Action> _payProcessActionDic;

        private System.ComponentModel.IContainer components;
        private Panel pnlContainer;
        private PictureBox pbClose;
        private Label lblFormTitle;
        private Panel pnlHeader;
        private Label lblPayResultMoney;
        private Label lblEnter;
        private Label lblReset;
        private MemberPayChannelControl payChannelControl;

        /// <summary>
        /// Runs once, because the tick stops the timer before raising and focusing the form.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            this.BringToFront();
            this.Focus();
        }

        [DllImport("user32.dll", EntryPoint = "SetActiveWindow")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        protected override CreateParams CreateParams 
        {   
            get{   
                CreateParams   cp   =   base.CreateParams;   
                // Adds an extra class style bit to the window class; the rest of the base
                // parameters are kept.
                cp.ClassStyle   |=   0x20000;
                return   cp;   }   
       }
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// 键盘实现处理（私有函数）
        /// 键盘实现-带按键音、快捷键等实现前的逻辑
        /// </summary>
        /// <returns>void</returns>
        /// <param name="ascii">输入的ascii</param>
        /// <param name="action">处理逻辑的运行动作：-1-不做处理，0-展示，1-实现</param>
        private void KeyboardActionImplementation(int ascii, int action)
        {
            // A code other than Enter or Esc keeps styleKey at -1. That still finds the empty
            // style entry registered under -1, but it skips the logic step.
            int styleKey = -1;
            int realAscii = ascii;
            ComputeSignEnum comSignE = ComputeSignEnum.Ohter;
            switch (realAscii)
            {
                case KeyboardAction.KeyEnter:
                    styleKey = ascii;
                    comSignE = ComputeSignEnum.Enter;
                    break;
                case KeyboardAction.KeyEsc:
                    styleKey = ascii;
                    comSignE = ComputeSignEnum.Reset;
                    break;
                default:
                    break;
            }
            // 调用键盘样式
            _keyboardDic[styleKey](action);


            // Only actions of 1 or more on a recognised key reach the logic. Mode 0 stops after
            // the style call.
            if (action >= 1 && styleKey >= 0)
            {
                // 调用相关逻辑
                switch (comSignE)
                {
                    case ComputeSignEnum.Enter:
                        // Pay is skipped when the amount is the literal "0" or the stage has
                        // reached 3. CancelPay needs a started payment.
                        if (_money  != "0" && _setup < 3)
                        {
                            _payProcessActionDic["Pay"].Invoke();
                        }
                        break;
                    case ComputeSignEnum.Reset:
                        if (_setup > 0)
                        {
                            _payProcessActionDic["CancelPay"].Invoke();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Takes comma-separated decimal key codes, such as "13,27", and runs each in order with
        /// action 1. A non-numeric part makes Convert.ToInt32 throw, and the codes before it have
        /// already run.
        /// </summary>
        public void SelfAction(string actionStr)
        {
            foreach (string readyAscii in actionStr.Split(','))
            {
                KeyboardActionImplementation(Convert.ToInt32(readyAscii), 1);
            }
        }


        /// <summary>
        /// ButtonMouseEnter
        /// </summary>
        /// <returns>void</returns>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            Control ctr = (Control)sender;
            ctr.BackColor = Color.FromArgb(234, 234, 234);
        }
        /// <summary>
        /// ButtonMouseLeave
        /// </summary>
        /// <returns>void</returns>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            Control ctr = (Control)sender;
            ctr.BackColor = Color.White;
            ctr.ForeColor = Color.FromArgb(49, 54, 42);
        }
        /// <summary>
        /// ButtonMouseDown
        /// </summary>
        /// <returns>void</returns>
        /// <param name="sender">object</param>
        /// <param name="e">MouseEventArgs</param>
        private void ButtonMouseDown(object sender, MouseEventArgs e)
        {
            Control ctr = (Control)sender;
            ctr.BackColor = ColorService.Instance.ClickColor;
            ctr.ForeColor = Color.White;
        }
        /// <summary>
        /// ButtonMouseUp
        /// </summary>
        /// <returns>void</returns>
        /// <param name="sender">object</param>
        /// <param name="e">MouseEventArgs</param>
        private void ButtonMouseUp(object sender, MouseEventArgs e)
        {
            Control ctr = (Control)sender;
            ctr.BackColor = Color.White;
            ctr.ForeColor = Color.FromArgb(49, 54, 42);
        }

        public MemberPayTypeFrm(string money, IntPtr mainHandle, bool isReceivePayMsgBySelf = true)
        {
            InitializeComponent();

            _money = money;
            _mainHandle = mainHandle;

            // Fills the {0} placeholder of the designer text with the amount string as given.
            lblPayResultMoney.Text = string.Format(lblPayResultMoney.Text, money);
            InitStyle();
            InitEvent();
            _memberService = new MemberService(new MelreRo.FenneVex.Infrastructure.Repository.MemberRepository(new CommonResultRepository()));
            _setup = 0;
            // These keys are the contract with the channel control. The lock and unlock entries
            // toggle the labels' Enabled flags, which the Pay and CancelPay actions check before
            // doing anything.
            Dictionary<string, System.Action> actionDic = new Dictionary<string, System.Action>()
            {
                { "lockEnterStyle",()=>{lblEnter.Enabled=false;}},
                { "unLockEnterStyle",()=>{lblEnter.Enabled=true;}},
                { "lockEscStyle",()=>{lblReset.Enabled=false;}},
                { "unLockEscStyle",()=>{lblReset.Enabled=true;}},
                { "resultAction",ClosePay},
                { "hideAction",Hide},
            };

            // Reading this.Handle creates the window handle here. The other branch passes
            // IntPtr.Zero as the master handle instead.
            if (isReceivePayMsgBySelf)
            {
                payChannelControl.Init(_memberService, actionDic
                , mainHandle
                , this.Handle
                , GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority());
            }
            else
            {
                payChannelControl.Init(_memberService, actionDic
                , mainHandle
                , System.IntPtr.Zero
                , GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority());
            }
            


            TopMost = true;
            // After 500 ms the tick brings the form to the front and focuses it.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 500;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= new EventHandler(Instance_OnAppColorChanged);
        }

        public void ChangeMoneyLabelAddAfterFolding(string addText)
        {
            // IndexOf must be above 0, so a marker at position 0 does not count. Example: with
            // text "A折后B |C", the "|" is at index 5, so Substring(0, 4) keeps "A折后B". This drops
            // the character just before "|" and everything after it, and then appends addText.
            if (lblPayResultMoney.Text != ""
                && lblPayResultMoney.Text.IndexOf("折后") > 0
                && lblPayResultMoney.Text.IndexOf("|") > 0
               )
            {
                lblPayResultMoney.Text = lblPayResultMoney.Text.Substring(0, lblPayResultMoney.Text.IndexOf("|") - 1)
                                            + addText;
            }
            else
            {
                lblPayResultMoney.Text = lblPayResultMoney.Text + addText;
            }
        }
        /// <summary>
        /// InitStyle
        /// </summary>
        /// <returns>void</returns>
        private void InitStyle()
        {
            pbClose.BackgroundImage = ImagesContainer.GetImage("icon_close_normal.png");
        }
        /// <summary>
        /// InitEvent
        /// </summary>
        /// <returns>void</returns>
        private void InitEvent()
        {
            this.Load += new EventHandler(OrderPayFrm_Load);
            this.FormClosing += new FormClosingEventHandler(PayTypeFrm_FormClosing);
            pnlHeader.MouseDown += new MouseEventHandler(DragFormDown);
            pnlHeader.MouseMove += new MouseEventHandler(DragFormMove);
            // Closing by the icon goes through ClosePay, so the dialog result follows the stage.
            pbClose.Click += (sender, e) => ClosePay();
            pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
            pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
            pbClose.MouseDown += NavigateStyleTool.MouseDown;
            pbClose.MouseUp += NavigateStyleTool.MouseUp;


            _payProcessActionDic = new Dictionary<string, System.Action>();
            _payProcessActionDic["CancelPay"] = () =>
            {
                if (!lblReset.Enabled)
                {
                    return;
                }
                ClosePay();
            };
            // Example: _setup 1 and the channel's Enter returns 1. The channel has already run
            // UnActive and ClosePay. _setup then becomes 2, so Pay calls itself and takes case 2,
            // which calls UnActive again. An arming press returns 0 and leaves the stage at 1.
            _payProcessActionDic["Pay"] = () =>
            {
                if (!lblEnter.Enabled)
                {
                    return;
                }
                switch (_setup)
                {
                    case 0:
                        payChannelControl.Active(_money);
                        _setup++;
                        break;
                    case 1:
                        _setup += payChannelControl.Enter();
                        if (_setup > 1)
                        {
                            _payProcessActionDic["Pay"]();
                        }
                        break;
                    case 2:
                        payChannelControl.UnActive();
                        break;
                }
            };

            _keyboardDic = new Dictionary<int, KeyboardStyleAction>();
            // Every style entry, including the -1 fallback, has an empty body, so the style call
            // has no visible effect. KeyUp and KeyDown are never chosen by the switch above.
            _keyboardDic[-1] = (action) =>
            {
            };
            _keyboardDic[KeyboardAction.KeyEnter] = (action) =>
            {
            };
            _keyboardDic[KeyboardAction.KeyEsc] = (action) =>
            {
            };
            _keyboardDic[KeyboardAction.KeyUp] = (action) =>
            {
            };
            _keyboardDic[KeyboardAction.KeyDown] = (action) =>
            {
            };
            // The Enter label calls paycode on the channel directly. It does not go through the
            // keyboard path, unlike the Esc label.
            this.lblEnter.Click += (sender, e) =>
            {
                this.lblEnter_Click();
            };
            this.lblReset.Click += (sender, e) =>
            {
                // Action 2 passes the action >= 1 check, so Esc from the label runs CancelPay when
                // the stage is above 0.
                this.KeyboardActionImplementation(27, 2);
            };
            this.Disposed += (param0, param1) =>
            {
            };
        }

        private void lblEnter_Click()
        {
            this.payChannelControl.paycode();
        }

        private void PayTypeFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops both focus mechanisms so neither acts on a closing form.
            timer.Stop();
            this.StopFocus();            
        }

        private void OrderPayFrm_Load(object sender, EventArgs e)
        {
            // Feeds code 13 through the keyboard path at load. When that is the Enter code, Pay's
            // first stage activates the channel at once.
            this.SelfAction("13");
            this.StartFocus();
            
        }
        
        private void StartFocus()
        {
            // Five passes 200 ms apart, about one second in total. Each one marshals to the UI
            // thread with Invoke to make the form foreground, active and focused. The IsDisposed
            // check skips passes after disposal.
            this.threadDoFocus = new Thread(new ThreadStart(() =>
            {
                for (int i = 5; i > 0; i--)
                {
                    Thread.Sleep(200);
                    if (this != null && !this.IsDisposed)
                    {
                        this.Invoke(new System.Action(() =>
                        {
                            SetForegroundWindow(this.Handle);
                            SetActiveWindow(this.Handle);
                            this.Focus();
                        }));
                    }
                }
            }));
            // As a background thread it does not keep the process alive.
            this.threadDoFocus.IsBackground = true;
            this.threadDoFocus.Start();
        }
        
        private void StopFocus()
        {
            if (threadDoFocus != null)
            {
                this.threadDoFocus.Abort();
                this.threadDoFocus = null;
            }
        }

        private void ClosePay()
        {
            // Any started payment, with a stage of 1 or more, reports OK, and one that never
            // started reports Cancel.
            this.DialogResult = (_setup == 0) ? DialogResult.Cancel : DialogResult.OK;
            this.Close();
        }

        //全局变量
        private int _formX;
        private int _formY;

        /// <summary>
        /// DragFormDown
        /// </summary>
        /// <returns>void</returns>
        /// <param name="sender">object</param>
        /// <param name="e">MouseEventArgs</param>
        private void DragFormDown(object sender, MouseEventArgs e)
        {
            // Stores the press point inside the header, less 1 pixel. The header sits at the
            // form's top-left and the form has no border, so this is the offset from the form's
            // corner.
            _formX = e.X - 1;
            _formY = e.Y - 1;
        }
        /// <summary>
        /// DragFormMove
        /// </summary>
        /// <returns>void</returns>
        /// <param name="sender">object</param>
        /// <param name="e">MouseEventArgs</param>
        private void DragFormMove(object sender, MouseEventArgs e)
        {
            // Example: a press at header X 100 stores 99. With the cursor at screen X 600, the
            // form's Left becomes 501, so the grab point follows the cursor.
            if (e.Button == MouseButtons.Left)
            {
                this.Left = System.Windows.Forms.Cursor.Position.X - _formX;
                this.Top = System.Windows.Forms.Cursor.Position.Y - _formY;
            }
        }

        private void InitControlColor()
        {
            this.pnlHeader.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header is docked on top at 38 px above the container that fills the rest. The Enter
        /// and Esc labels carry the tags "13" and "27".
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.payChannelControl = new MemberPayChannelControl();
            this.lblEnter = new System.Windows.Forms.Label();
            this.lblReset = new System.Windows.Forms.Label();
            this.lblPayResultMoney = new System.Windows.Forms.Label();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblFormTitle = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.payChannelControl);
            this.pnlContainer.Controls.Add(this.lblEnter);
            this.pnlContainer.Controls.Add(this.lblReset);
            this.pnlContainer.Controls.Add(this.lblPayResultMoney);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 38);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(450, 411);
            this.pnlContainer.TabIndex = 7;
            // 
            // payChannelControl
            // 
            this.payChannelControl.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.payChannelControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.payChannelControl.Location = new System.Drawing.Point(80, 61);
            this.payChannelControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.payChannelControl.Name = "payChannelControl";
            this.payChannelControl.Size = new System.Drawing.Size(290, 340);
            this.payChannelControl.TabIndex = 24;
            // 
            // lblEnter
            // 
            this.lblEnter.BackColor = System.Drawing.Color.White;
            this.lblEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEnter.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnter.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblEnter.Location = new System.Drawing.Point(387, 356);
            this.lblEnter.Name = "lblEnter";
            this.lblEnter.Size = new System.Drawing.Size(48, 48);
            this.lblEnter.TabIndex = 22;
            this.lblEnter.Tag = "13";
            this.lblEnter.Text = "Enter";
            this.lblEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblEnter.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblEnter.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblReset
            // 
            this.lblReset.BackColor = System.Drawing.Color.White;
            this.lblReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReset.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReset.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblReset.Location = new System.Drawing.Point(387, 294);
            this.lblReset.Name = "lblReset";
            this.lblReset.Size = new System.Drawing.Size(48, 48);
            this.lblReset.TabIndex = 23;
            this.lblReset.Tag = "27";
            this.lblReset.Text = "Esc";
            this.lblReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblReset.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblReset.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblReset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblPayResultMoney
            // 
            this.lblPayResultMoney.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayResultMoney.Location = new System.Drawing.Point(80, 4);
            this.lblPayResultMoney.Name = "lblPayResultMoney";
            this.lblPayResultMoney.Size = new System.Drawing.Size(290, 54);
            this.lblPayResultMoney.TabIndex = 21;
            this.lblPayResultMoney.Text = "当前付款金额：{0} 元";
            this.lblPayResultMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(420, 0);
            this.pbClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(30, 38);
            this.pbClose.TabIndex = 6;
            this.pbClose.TabStop = false;
            this.pbClose.Tag = "icon_close_{0}.png";
            // 
            // lblFormTitle
            // 
            this.lblFormTitle.AutoSize = true;
            this.lblFormTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblFormTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFormTitle.ForeColor = System.Drawing.Color.White;
            this.lblFormTitle.Location = new System.Drawing.Point(12, 9);
            this.lblFormTitle.Name = "lblFormTitle";
            this.lblFormTitle.Size = new System.Drawing.Size(209, 21);
            this.lblFormTitle.TabIndex = 1;
            this.lblFormTitle.Text = "会员快捷消费-输入会员卡号";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.pbClose);
            this.pnlHeader.Controls.Add(this.lblFormTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(450, 38);
            this.pnlHeader.TabIndex = 6;
            // 
            // MemberPayTypeFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.ClientSize = new System.Drawing.Size(450, 449);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlHeader);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MemberPayTypeFrm";
            this.ShowInTaskbar = false;
            this.Text = "MemberPayTypeFrm";
            this.TopMost = true;
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// The int is the action mode passed from KeyboardActionImplementation: 0 to show, 1 or
        /// more to carry out.
        /// </summary>
        private delegate void KeyboardStyleAction(int action);
    }
}
