/*
 * A borderless, topmost numeric keypad form for typing a payment amount by hand, with an optional
 * picture of the amount above the keypad. On-screen label clicks and physical key presses both go
 * through KeyboardActionImplementation. It turns a key code into a slot in _keyboardDic to colour
 * the pressed key, and on key-up or click it runs the text through ComputeAmount and the Input
 * helpers to rewrite lblMoney. Confirming a non-zero amount opens either a goods form or a
 * pay-type form with that amount, depending on the UseSingleVoucher setting, and then closes this
 * form. After Load, a background thread pulls the window to the foreground a few times, and
 * FormClosing aborts that thread.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using PublicApi = MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;

namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 外观界面类
    /// </summary>
    public class KeyboardForPayFrm : Form
    {
        #region 窗口函数
        /// <summary>
        /// Native calls used by the focus thread to raise and activate this window; the Enter path
        /// uses the Win32Api wrappers for the next form instead.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion
        // 定义键盘样式方法委托
        private delegate void KeyboardStyleAction(int action);
        /// <summary>
        /// 定义键盘操作事件
        /// </summary>
        public delegate void ResultAction();

        /// <summary>
        /// Maps a normalized key flag to the action that colours the matching on-screen key: 0–9
        /// for digits, 110 for the dot, the Enter and Esc codes, and -1 as an empty slot for
        /// anything unmatched.
        /// </summary>
        private Dictionary<int, KeyboardStyleAction> _keyboardDic;
        /// <summary>
        /// Gate for amount editing: a key-up changes lblMoney only while this is 0, and Enter
        /// proceeds only while it is below 3. Within this file it is only ever set to 0.
        /// </summary>
        private int _setup;
        /// <summary>
        /// Window handle of the caller, passed on to the pay-type form when the amount is
        /// confirmed.
        /// </summary>
        private IntPtr _mainHandle;
        /// <summary>
        /// Thread started on Load that re-focuses the form; kept so StopFocus can abort it on
        /// closing.
        /// </summary>
        private Thread threadDoFocus;
        /// <summary>
        /// When true and Bar is set, the confirm path sends an Enter keystroke after writing the
        /// barcode into the pay-type form.
        /// </summary>
        public bool canPay;
        /// <summary>
        /// When true, the pay-type form opened on confirm gets its _controlEscEnable flag set.
        /// </summary>
        public bool canEscVisEdit;
        
        /// <summary>
        /// mainHandle is forwarded to the pay-type form, imgPath is loaded into the amount picture,
        /// isshow decides whether the picture panel appears, and title replaces the header text.
        /// </summary>
        public KeyboardForPayFrm(IntPtr mainHandle, string imgPath, bool isshow = true, string title = "金额获取失败－手动输入")
        {
            // The designer controls must exist first, because InitStyle reads pbCalc.Tag and
            // InitEvent wires handlers onto the labels.
            InitializeComponent();

            InitStyle();
            InitEvent();
            this.pbAmount.ImageLocation = imgPath;

            this.panel1.Visible = isshow;
            // Without the picture panel, the input box and keypad each move up 70 pixels and the
            // form shrinks by 70, closing the gap the hidden panel leaves.
            if (!isshow)
            {
                this.plKeyborderContainer.Location = new Point(this.plKeyborderContainer.Location.X, this.plKeyborderContainer.Location.Y - 70);
                this.plInputContainer.Location = new Point(this.plInputContainer.Location.X, this.plInputContainer.Location.Y - 70);
                this.Height -= 70;
            }
            this._mainHandle = mainHandle;
            this.lblFormTitle.Text = title;
            InitControlColor();
            // ColorService is a shared instance, so the handler is removed on Disposed to keep it
            // from calling into a disposed form.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }


        #region 属性
        /// <summary>
        /// 条码
        /// </summary>
        public string Bar { get; set; }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化控件及对象
        /// </summary>
        private void InitStyle()
        {
            // Double-buffered user painting cuts flicker when key labels change colour on each
            // press.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            this.pbClose.BackgroundImage = ImagesContainer.GetImage("icon_close_normal.png");
            // The designer Tag is a file-name pattern, so "calculator_{0}.png" becomes
            // "calculator_normal.png".
            this.pbCalc.Image = ImagesContainer.GetImage(string.Format(pbCalc.Tag.ToString(), "normal"));
            this.plKeyborderContainer.BackgroundImage = ImagesContainer.GetImage("keyborder_bg.jpg");
            InitCashFormStatus();

            
        }

        /// <summary>
        /// 初始化form的状态
        /// </summary>
        private void InitCashFormStatus()
        {
            // Every session starts at amount "0" with editing open and all digit keys enabled.
            this.lblMoney.Text = "0";
            _setup = 0;

            KeyboardStatus(true);
        }
        #endregion

        /// <summary>
        /// 缓存金额和数据
        /// </summary>
        public virtual void ActionToPay()
        {
        }
        /// <summary>
        /// 绑定事件
        /// </summary>
        private void InitEvent()
        {
            // 画form事件绑定
            this.Load += new EventHandler(KeyboardForPayFrm_Load);
            // Closing stops the focus thread so it no longer invokes onto the form.
            this.FormClosing += new FormClosingEventHandler(KeyboardForPayFrm_FormClosing);
            // Both the header panel and its title label drag the borderless form.
            this.pnlHeader.MouseDown += new MouseEventHandler(DragFormDown);
            this.lblFormTitle.MouseDown += new MouseEventHandler(DragFormDown);
            this.pnlHeader.MouseMove += new MouseEventHandler(DragFormMove);
            this.lblFormTitle.MouseMove += new MouseEventHandler(DragFormMove);
            this.pbClose.Click += (sender, e) => { Close(); };
            this.pbClose.MouseEnter += new EventHandler(NavigateStyleTool.MouseEnter);
            this.pbClose.MouseLeave += new EventHandler(NavigateStyleTool.MouseLeave);
            this.pbClose.MouseDown += new MouseEventHandler(NavigateStyleTool.MouseDown);
            this.pbClose.MouseUp += new MouseEventHandler(NavigateStyleTool.MouseUp);


            // 键盘事件绑定
            _keyboardDic = new Dictionary<int, KeyboardStyleAction>();
            // 空事件
            _keyboardDic[-1] = (action) => { };
            // 数字键盘绑定
            Label[] numberControls = new Label[] { lblK0, lblK1, lblK2, lblK3, lblK4, lblK5, lblK6, lblK7, lblK8, lblK9 };
            // Each digit label's Tag holds the numpad key code, 96 for 0 up to 105 for 9. A click
            // therefore takes the same path as a numpad press, and the dictionary slot is the
            // digit itself.
            for (int i = 0; i < numberControls.Length; i++)
            {
                // 在匿名方法中累加变量，需在方法外定义
                int index = i;
                // index is a per-iteration copy, so each lambda colours its own label and not the
                // last one.
                Label label = numberControls[index];

                label.Click += (sender, e) =>
                {
                    // Action 2 marks a click. It edits the amount like a key-up, but
                    // KeyboardStyleImplementation gives it no colour change, because the
                    // designer's mouse handlers colour clicked labels.
                    KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), 2);
                };

                _keyboardDic[i] = (action) =>
                {
                    KeyboardStyleImplementation(numberControls[index], action);
                };
            }

            // 确认或计算绑定事件
            lblEnter.Click += (sender, e) => { KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), 2); };
            // The Enter and Reset labels send their Tag values down the same path as a key press;
            // their colour slots are keyed by the KeyEnter and KeyEsc constants.
            _keyboardDic[KeyboardAction.KeyEnter] = (action) => { KeyboardStyleImplementation(lblEnter, action); };

            //重置事件绑定
            lblReset.Click += (sender, e) => { KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), 2); };
            _keyboardDic[KeyboardAction.KeyEsc] = (action) => { KeyboardStyleImplementation(lblReset, action); };

            // 小数点绑定
            lblKDot.Click += (sender, e) => { KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), 2); };
            // Both the numpad decimal key (110) and the main period key (190) fold into flag 110,
            // which this slot colours.
            _keyboardDic[110] = (action) => { KeyboardStyleImplementation(lblKDot, action); };

            // 双0绑定
            lblK00.Click += (sender, e) =>
            {
                // "00" is two numpad-0 presses. From "0" both leave it "0"; from "12" it becomes
                // "1200". InputNumber's limits apply to each press separately.
                KeyboardActionImplementation(96, 2);
                KeyboardActionImplementation(96, 2);
            };

            // keydown keyup 事件绑定
            this.KeyDown += (sender, e) => { KeyboardActionImplementation(e.KeyValue, 0); };
            // Key-down (action 0) only colours the on-screen key, and the amount changes on key-up
            // (action 1). Holding a key down therefore adds one digit, not a repeat.
            this.KeyUp += (sender, e) => { KeyboardActionImplementation(e.KeyValue, 1); };
            // 计算器事件
            this.pbCalc.Click += (sender, e) => { Process.Start(new ProcessStartInfo { FileName = "calc.exe" }); };
        }

        #region 键盘样式与业务
        /// <summary>
        /// 键盘样式实现方式
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="action">操作</param>
        private void KeyboardStyleImplementation(Control control, int action)
        {
            // Action 0 shows the pressed colour and 1 restores the designer colours. Clicks
            // (action 2) match no case and change nothing. Disabled keys keep their look.
            switch (action)
            {
                // 鼠标按下
                case 0:
                    if (control.Enabled)
                    {
                        control.BackColor = ColorService.Instance.ClickColor;
                        control.ForeColor = Color.White;
                    }
                    break;
                // 鼠标放开
                case 1:
                    if (control.Enabled)
                    {
                        control.BackColor = Color.Transparent;
                        control.ForeColor = Color.FromArgb(49, 54, 42);
                    }
                    break;
            }
        }

        /// <summary>
        /// 键盘动作实现方式
        /// </summary>
        /// <param name="ascii">ascii</param>
        /// <param name="action">操作</param>
        private void KeyboardActionImplementation(int ascii, int action)
        {
            // 匹配ascii标记
            int flag = -1;
            // Digits keep the Number tag. The flag stays -1 for any code not matched below, which
            // skips both colouring and editing.
            ComputeSignEnum saveTag = ComputeSignEnum.Number;

            // Numpad digits 96–105 and top-row digits 48–57 both reduce to 0–9; for example, 101
            // or 53 gives flag 5.
            if (ascii >= 96 && ascii <= 105)
            {
                flag = ascii - 96;
            }

            if (ascii >= 48 && ascii <= 57)
            {
                flag = ascii - 48;
            }

            switch (ascii)
            {
                case 110:
                case 190:
                    flag = 110;
                    saveTag = ComputeSignEnum.Dot;
                    break;
                case KeyboardAction.KeyEnter:
                    flag = ascii;
                    saveTag = ComputeSignEnum.Enter;
                    break;
                case KeyboardAction.KeyEsc:
                    flag = ascii;
                    saveTag = ComputeSignEnum.Reset;
                    break;
                // The KeyUp and KeyDown codes get a flag and the Ohter tag, so they pass the edit
                // check, but ComputeAmount returns the amount unchanged.
                case KeyboardAction.KeyUp:
                case KeyboardAction.KeyDown:
                    flag = ascii;
                    saveTag = ComputeSignEnum.Ohter;
                    break;
            }

            // 执行方法
            KeyboardStyleAction styleAction;
            // Codes with no slot do nothing here; flag -1 hits the empty slot.
            if (this._keyboardDic.TryGetValue(flag, out styleAction))
            {
                styleAction(action);
            }

            // 按键抬起
            if (action >= 1 && flag >= 0)
            {
                // Reached on key-up or click of any recognized key. amount starts as the current
                // text, so Enter still has a value when the gate blocks editing.
                string amount = this.lblMoney.Text;

                // 设置标志位，则不处理任何操作
                if (this._setup == 0)
                {
                    // 计算输入金额
                    amount = this.ComputeAmount(this.lblMoney.Text, saveTag, flag.ToString());
                    // For example, "12" followed by a numpad-3 key-up gives "123". Enter on "12."
                    // writes "12" before the switch below reads it.
                    this.lblMoney.Text = amount;
                }
                switch (saveTag)
                {
                    case ComputeSignEnum.Reset:
                        // Reset re-runs KeyboardStatus only when the gate is set; with the gate
                        // open, the text was already reset to "0" above.
                        if (this._setup > 0)
                        {
                            this.KeyboardStatus(true, this._setup);
                        }
                        break;
                    case ComputeSignEnum.Enter:
                        // Comparing with "0" covers every zero form, because InputEnter has
                        // already collapsed "0.", "0.0" and "0.00" to "0".
                        if (amount != "0" && this._setup < 3)
                        {
                            // Opens the goods form with the confirmed amount, sets its item height
                            // and spacing, forces it to the front, then closes this keypad.
                            Action resultAction=() =>
                            {
                                PayGoodsFrm payGoodsFrm = new PayGoodsFrm(amount);
                                payGoodsFrm.Show();
                                payGoodsFrm.BringToFront();
                                payGoodsFrm.TopMost = true;
                                payGoodsFrm.uc_Goods1.ItremHeight = 50;
                                payGoodsFrm.uc_Goods1.ItemSpiltY = -5;
                                PublicApi.Win32Api.SetForegroundWindow(payGoodsFrm.Handle);
                                PublicApi.Win32Api.SetActiveWindow(payGoodsFrm.Handle);
                                Close();
                            };
                            // The choice reads a clone of the program config, while the temporary
                            // override below writes the live ProgramConfig.
                            if ((GlobalCacheService.Instance.Clone(GlobalServiceXmlType._PROGRAM_CONFIG) as ProgramConfig).UseSingleVoucher)
                            {
                                resultAction();
                                this.Close();
                                break;
                            }
                            else
                            {
                                // 设置单张界面为false
                                var bakUseSingleVoucher = GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher;
                                // The live flag is false only while PayTypeFrm is built and shown,
                                // then restored. The pay-type form is therefore created with
                                // single-voucher off, and the setting is not left changed.
                                GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = false;

                                PayTypeFrm payselectformTest = new PayTypeFrm(amount, this._mainHandle, false, -1, false)
                                {
                                    TopMost = true,
                                     StartPosition= FormStartPosition.CenterScreen
                                };
                                payselectformTest.SelfAction("13");
                                if (this.canEscVisEdit)
                                {
                                    payselectformTest._controlEscEnable = true;
                                }
                                payselectformTest.Show();
                                // A preset barcode is written into the pay-type form. With canPay,
                                // the thread waits 300 ms and then sends an Enter keystroke to the
                                // active window.
                                if (!string.IsNullOrEmpty(Bar))
                                {
                                    payselectformTest.writeBarText(Bar);
                                    if (this.canPay)
                                    {
                                        Thread.Sleep(300);
                                        System.Windows.Forms.SendKeys.Send("{enter}");
                                    }
                                }
                                // 恢复单张界面
                                GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = bakUseSingleVoucher;
                                // The keypad closes after the hand-off, and FormClosing then
                                // aborts the focus thread.
                                this.Close();
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 计算键盘输入的金额
        /// </summary>
        /// <param name="currentAmount">当前金额</param>
        /// <param name="tag">标记</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        private string ComputeAmount(string currentAmount, ComputeSignEnum tag, string value)
        {
            string amount;
            // Dispatches on the tag; any tag without a case, such as Ohter, returns currentAmount
            // unchanged.
            switch (tag)
            {
                case ComputeSignEnum.Number:
                    amount = InputNumber(currentAmount, value);
                    break;
                case ComputeSignEnum.Dot:
                    amount = InputDot(currentAmount);
                    break;
                case ComputeSignEnum.Reset:
                    amount = InputReset();
                    break;
                case ComputeSignEnum.Enter:
                    amount = InputEnter(currentAmount);
                    break;
                case ComputeSignEnum.Backspace:
                    amount = InputBackspace(currentAmount);
                    break;
                default:
                    amount = currentAmount;
                    break;
            }

            return amount;
        }
        #endregion

        #region 窗口Handle事件
        /// <summary>
        /// Form Load 事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void KeyboardForPayFrm_Load(object sender, EventArgs e)
        {
            StartFocus();
        }

        /// <summary>
        /// Form 关闭 事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void KeyboardForPayFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopFocus();
        }
        #endregion

        /// <summary>
        /// 出现后开始焦点事件
        /// </summary>
        private void StartFocus()
        {
            // Five passes 200 ms apart, about one second in all. Each pass is marshalled onto the
            // UI thread with Invoke, because the handle and focus calls must run on the thread
            // that owns the window.
            threadDoFocus = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                for (int i = 5; i > 0; i--)
                {
                    System.Threading.Thread.Sleep(200);

                    // The IsDisposed check skips Invoke on a form that has already been torn down.
                    if (this != null && !this.IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            SetForegroundWindow(this.Handle);
                            SetActiveWindow(this.Handle);
                            this.Focus();
                        }));
                    }
                }
            }));
            // A background thread, so it cannot keep the process alive.
            threadDoFocus.IsBackground = true;
            threadDoFocus.Start();
        }

        /// <summary>
        /// 出现后停止焦点方法
        /// </summary>
        private void StopFocus()
        {
            if (threadDoFocus != null)
            {
                // Abort ends the loop early when the form closes within the first second.
                threadDoFocus.Abort();
                threadDoFocus = null;
            }
        }
        /// <summary>
        /// 输入数字
        /// </summary>
        /// <param name="currentAmount">当前金额</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        private string InputNumber(string currentAmount, string value)
        {
            // 输入的是为0，则直接赋值
            if (currentAmount == "0")
            {
                // An amount of "0" is replaced by the digit, so "0" plus "7" gives "7" and "0"
                // plus "0" stays "0". "0." is not "0", so decimals after zero still append.
                return value;
            }
            // 最多只能输入9位数，小数点后为2位
            int index = currentAmount.IndexOf('.');

            // Without a dot, at most 9 digits are kept, so "123456789" ignores further digits.
            // With a dot, at most two decimals are kept: in "12.34" the dot is at index 2 and 5 −
            // 2 = 3, so more digits are ignored, while "12.3" gives 2 and takes one more. The
            // 9-digit cap is not checked once a dot is present.
            if (index == -1 && currentAmount.Length >= 9)
            {
                return currentAmount;
            }
            if (index != -1 && currentAmount.Length - index >= 3)
            {
                return currentAmount;
            }

            return string.Format("{0}{1}", currentAmount, value);
        }

        /// <summary>
        /// 输入小数点
        /// </summary>
        /// <param name="currentAmount">当前金额</param>
        /// <returns></returns>
        private string InputDot(string currentAmount)
        {
            // Only one dot is allowed: "0" becomes "0." and "12.5" stays "12.5".
            if (currentAmount.IndexOf('.') == -1)
            {
                return string.Format("{0}.", currentAmount);
            }
            else
            {
                return currentAmount;
            }
        }

        /// <summary>
        /// 输入退格
        /// </summary>
        /// <param name="currentAmount">当前金额</param>
        /// <returns></returns>
        private string InputBackspace(string currentAmount)
        {
            // Empty text is returned as is rather than passing -1 to Substring.
            if (currentAmount.Length > 0)
            {
                return currentAmount.Substring(0, currentAmount.Length - 1);
            }
            else
            {
                return currentAmount;
            }
        }

        /// <summary>
        /// 输入重置
        /// </summary>
        /// <returns></returns>
        private string InputReset()
        {
            return "0";
        }

        /// <summary>
        /// 输入确认
        /// </summary>
        /// <param name="currentAmount">当前金额</param>
        /// <returns></returns>
        private string InputEnter(string currentAmount)
        {
            // Normalizes the text before Enter's checks. Zero forms collapse to "0", a trailing
            // dot is dropped ("12." becomes "12"), and anything else, like "12.5", is kept.
            if (currentAmount == "0" || currentAmount == "0.0" || currentAmount == "0.00")
            {
                return "0";
            }

            int index = currentAmount.IndexOf('.');

            if (index == -1)
            {
                return currentAmount;
            }

            if ((index + 1) == currentAmount.Length)
            {
                return currentAmount.Substring(0, index);
            }
            else
            {
                return currentAmount;
            }
        }

        /// <summary>
        /// 数字键盘状态
        /// </summary>
        /// <param name="status">状态</param>
        /// <param name="setup">设置</param>
        private void KeyboardStatus(bool status, int setup = 0)
        {
            // A true status with a non-zero setup returns at once, so keys are enabled only with
            // setup 0. Enter and Reset are never toggled here.
            if (status && setup != 0)
            {
                return;
            }

            this.lblK1.Enabled = status;
            this.lblK2.Enabled = status;
            this.lblK3.Enabled = status;
            this.lblK4.Enabled = status;
            this.lblK5.Enabled = status;
            this.lblK6.Enabled = status;
            this.lblK7.Enabled = status;
            this.lblK8.Enabled = status;
            this.lblK9.Enabled = status;
            this.lblK0.Enabled = status;
            this.lblK00.Enabled = status;
            this.lblKDot.Enabled = status;
        }

        #region 设置样式相关
        /// <summary>
        /// 按钮鼠标指针进入事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            // Hover colour for the keypad labels, wired in the designer. The mouse down and up
            // handlers below use the same colours as KeyboardStyleImplementation, so clicked keys
            // look like pressed keys.
            Control control = (Control)sender;
            control.BackColor = Color.FromArgb(234, 234, 234);
        }

        /// <summary>
        /// 按钮鼠标指针离开事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            control.BackColor = Color.Transparent;
            control.ForeColor = Color.FromArgb(49, 54, 42);
        }

        /// <summary>
        /// 按钮鼠标指针按下事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void ButtonMouseDown(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            control.BackColor = ColorService.Instance.ClickColor;
            control.ForeColor = Color.White;
        }

        /// <summary>
        /// 按钮鼠标指针放开事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void ButtonMouseUp(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            control.BackColor = Color.Transparent;
            control.ForeColor = Color.FromArgb(49, 54, 42);
        }
        #endregion

        #region 拖动窗体事件
        /// <summary>
        /// 鼠标按下窗体事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void DragFormDown(object sender, MouseEventArgs e)
        {
            // Stores the cursor offset within the pressed control, less one pixel. DragFormMove
            // subtracts it from the screen cursor position, so the form follows the cursor while
            // the left button is held.
            _formX = e.X - 1;
            _formY = e.Y - 1;
        }

        /// <summary>
        /// 移动窗体事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Left = Cursor.Position.X - _formX;
                this.Top = Cursor.Position.Y - _formY;
            }
        }
        #endregion

        #region 初始化控件颜色
        /// <summary>
        /// 初始化控件颜色
        /// </summary>
        private void InitControlColor()
        {
            // The header and input panel take the shared NormalColor; this re-runs whenever the
            // app colour changes.
            this.plInputContainer.BackColor = ColorService.Instance.NormalColor;
            this.pnlHeader.BackColor = ColorService.Instance.NormalColor;
        }
        /// <summary>
        /// 初始化控件颜色
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }
        #endregion

        /// <summary>
        /// Escape is consumed here whatever the amount, so it never reaches the form's key-down
        /// handler, and it closes the keypad only while the amount reads "0". Every other key
        /// returns false and goes on to the KeyDown and KeyUp handlers.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                var moeny = this.lblMoney.Text.Trim();
                if (moeny == "0")
                {
                    this.Close();
                }
                return true;
            }

            return false;
        }
        #region private members
        private int _formX;
        private int _formY;
        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposing also raises Disposed, which runs the colour-change unsubscription set up in
        /// the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. Digit and dot labels get key codes in Tag, which the
        /// click handlers read with Convert.ToInt32; lblK00 has no Tag and uses its own handler.
        /// The form is borderless, topmost and hidden from the taskbar, and KeyPreview lets key
        /// presses on child controls reach the form's KeyDown and KeyUp.
        /// </summary>
        private void InitializeComponent()
        {
            this.plInputContainer = new System.Windows.Forms.Panel();
            this.lblMoney = new System.Windows.Forms.Label();
            this.pbCalc = new System.Windows.Forms.PictureBox();
            this.lblK2 = new System.Windows.Forms.Label();
            this.lblK1 = new System.Windows.Forms.Label();
            this.lblKDot = new System.Windows.Forms.Label();
            this.lblK00 = new System.Windows.Forms.Label();
            this.lblK9 = new System.Windows.Forms.Label();
            this.lblK6 = new System.Windows.Forms.Label();
            this.lblK8 = new System.Windows.Forms.Label();
            this.lblK3 = new System.Windows.Forms.Label();
            this.lblK0 = new System.Windows.Forms.Label();
            this.lblK5 = new System.Windows.Forms.Label();
            this.lblK7 = new System.Windows.Forms.Label();
            this.lblK4 = new System.Windows.Forms.Label();
            this.lblEnter = new System.Windows.Forms.Label();
            this.lblReset = new System.Windows.Forms.Label();
            this.plKeyborderContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbAmount = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblFormTitle = new System.Windows.Forms.Label();
            this.plInputContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCalc)).BeginInit();
            this.plKeyborderContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAmount)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // plInputContainer
            // 
            this.plInputContainer.Controls.Add(this.lblMoney);
            this.plInputContainer.Controls.Add(this.pbCalc);
            this.plInputContainer.Location = new System.Drawing.Point(20, 125);
            this.plInputContainer.Name = "plInputContainer";
            this.plInputContainer.Size = new System.Drawing.Size(330, 56);
            this.plInputContainer.TabIndex = 11;
            // 
            // lblMoney
            // 
            this.lblMoney.BackColor = System.Drawing.Color.Transparent;
            this.lblMoney.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMoney.ForeColor = System.Drawing.Color.White;
            this.lblMoney.Location = new System.Drawing.Point(77, 13);
            this.lblMoney.Name = "lblMoney";
            this.lblMoney.Size = new System.Drawing.Size(239, 33);
            this.lblMoney.TabIndex = 1;
            this.lblMoney.Text = "0";
            this.lblMoney.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbCalc
            // 
            this.pbCalc.BackColor = System.Drawing.Color.Transparent;
            this.pbCalc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCalc.Location = new System.Drawing.Point(22, 15);
            this.pbCalc.Name = "pbCalc";
            this.pbCalc.Size = new System.Drawing.Size(22, 28);
            this.pbCalc.TabIndex = 0;
            this.pbCalc.TabStop = false;
            this.pbCalc.Tag = "calculator_{0}.png";
            // 
            // lblK2
            // 
            this.lblK2.BackColor = System.Drawing.Color.Transparent;
            this.lblK2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK2.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK2.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK2.Location = new System.Drawing.Point(88, 142);
            this.lblK2.Name = "lblK2";
            this.lblK2.Size = new System.Drawing.Size(82, 66);
            this.lblK2.TabIndex = 0;
            this.lblK2.Tag = "98";
            this.lblK2.Text = "2";
            this.lblK2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK2.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK2.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK1
            // 
            this.lblK1.BackColor = System.Drawing.Color.Transparent;
            this.lblK1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK1.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK1.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK1.Location = new System.Drawing.Point(5, 142);
            this.lblK1.Name = "lblK1";
            this.lblK1.Size = new System.Drawing.Size(82, 66);
            this.lblK1.TabIndex = 0;
            this.lblK1.Tag = "97";
            this.lblK1.Text = "1";
            this.lblK1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK1.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK1.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblKDot
            // 
            this.lblKDot.BackColor = System.Drawing.Color.Transparent;
            this.lblKDot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblKDot.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblKDot.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblKDot.Location = new System.Drawing.Point(88, 211);
            this.lblKDot.Name = "lblKDot";
            this.lblKDot.Size = new System.Drawing.Size(81, 67);
            this.lblKDot.TabIndex = 0;
            this.lblKDot.Tag = "110";
            this.lblKDot.Text = ".";
            this.lblKDot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblKDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblKDot.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblKDot.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblKDot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK00
            // 
            this.lblK00.BackColor = System.Drawing.Color.Transparent;
            this.lblK00.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK00.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK00.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK00.Location = new System.Drawing.Point(171, 211);
            this.lblK00.Name = "lblK00";
            this.lblK00.Size = new System.Drawing.Size(82, 67);
            this.lblK00.TabIndex = 0;
            this.lblK00.Text = "00";
            this.lblK00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK00.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK00.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK00.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK00.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK9
            // 
            this.lblK9.BackColor = System.Drawing.Color.Transparent;
            this.lblK9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK9.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK9.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK9.Location = new System.Drawing.Point(171, 6);
            this.lblK9.Name = "lblK9";
            this.lblK9.Size = new System.Drawing.Size(81, 68);
            this.lblK9.TabIndex = 0;
            this.lblK9.Tag = "105";
            this.lblK9.Text = "9";
            this.lblK9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK9.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK9.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK6
            // 
            this.lblK6.BackColor = System.Drawing.Color.Transparent;
            this.lblK6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK6.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK6.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK6.Location = new System.Drawing.Point(171, 73);
            this.lblK6.Name = "lblK6";
            this.lblK6.Size = new System.Drawing.Size(81, 68);
            this.lblK6.TabIndex = 0;
            this.lblK6.Tag = "102";
            this.lblK6.Text = "6";
            this.lblK6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK6.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK6.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK8
            // 
            this.lblK8.BackColor = System.Drawing.Color.Transparent;
            this.lblK8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK8.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK8.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK8.Location = new System.Drawing.Point(88, 6);
            this.lblK8.Name = "lblK8";
            this.lblK8.Size = new System.Drawing.Size(82, 68);
            this.lblK8.TabIndex = 0;
            this.lblK8.Tag = "104";
            this.lblK8.Text = "8";
            this.lblK8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK8.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK8.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK3
            // 
            this.lblK3.BackColor = System.Drawing.Color.Transparent;
            this.lblK3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK3.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK3.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK3.Location = new System.Drawing.Point(171, 142);
            this.lblK3.Name = "lblK3";
            this.lblK3.Size = new System.Drawing.Size(81, 66);
            this.lblK3.TabIndex = 0;
            this.lblK3.Tag = "99";
            this.lblK3.Text = "3";
            this.lblK3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK3.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK3.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK0
            // 
            this.lblK0.BackColor = System.Drawing.Color.Transparent;
            this.lblK0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK0.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK0.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK0.Location = new System.Drawing.Point(5, 211);
            this.lblK0.Name = "lblK0";
            this.lblK0.Size = new System.Drawing.Size(82, 67);
            this.lblK0.TabIndex = 0;
            this.lblK0.Tag = "96";
            this.lblK0.Text = "0";
            this.lblK0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK0.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK0.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK5
            // 
            this.lblK5.BackColor = System.Drawing.Color.Transparent;
            this.lblK5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK5.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK5.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK5.Location = new System.Drawing.Point(88, 73);
            this.lblK5.Name = "lblK5";
            this.lblK5.Size = new System.Drawing.Size(82, 68);
            this.lblK5.TabIndex = 0;
            this.lblK5.Tag = "101";
            this.lblK5.Text = "5";
            this.lblK5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK5.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK5.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK7
            // 
            this.lblK7.BackColor = System.Drawing.Color.Transparent;
            this.lblK7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK7.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK7.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK7.Location = new System.Drawing.Point(5, 6);
            this.lblK7.Name = "lblK7";
            this.lblK7.Size = new System.Drawing.Size(82, 68);
            this.lblK7.TabIndex = 0;
            this.lblK7.Tag = "103";
            this.lblK7.Text = "7";
            this.lblK7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK7.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK7.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK4
            // 
            this.lblK4.BackColor = System.Drawing.Color.Transparent;
            this.lblK4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK4.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK4.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblK4.Location = new System.Drawing.Point(5, 73);
            this.lblK4.Name = "lblK4";
            this.lblK4.Size = new System.Drawing.Size(82, 68);
            this.lblK4.TabIndex = 0;
            this.lblK4.Tag = "100";
            this.lblK4.Text = "4";
            this.lblK4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK4.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK4.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblEnter
            // 
            this.lblEnter.BackColor = System.Drawing.Color.Transparent;
            this.lblEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEnter.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnter.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblEnter.Location = new System.Drawing.Point(253, 142);
            this.lblEnter.Name = "lblEnter";
            this.lblEnter.Size = new System.Drawing.Size(82, 135);
            this.lblEnter.TabIndex = 0;
            this.lblEnter.Tag = "13";
            this.lblEnter.Text = "确认Enter";
            this.lblEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblEnter.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblEnter.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblReset
            // 
            this.lblReset.BackColor = System.Drawing.Color.Transparent;
            this.lblReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReset.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReset.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblReset.Location = new System.Drawing.Point(253, 6);
            this.lblReset.Name = "lblReset";
            this.lblReset.Size = new System.Drawing.Size(82, 135);
            this.lblReset.TabIndex = 0;
            this.lblReset.Tag = "27";
            this.lblReset.Text = "重置Esc";
            this.lblReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblReset.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblReset.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblReset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // plKeyborderContainer
            // 
            this.plKeyborderContainer.BackColor = System.Drawing.Color.Transparent;
            this.plKeyborderContainer.Controls.Add(this.lblK2);
            this.plKeyborderContainer.Controls.Add(this.lblK1);
            this.plKeyborderContainer.Controls.Add(this.lblKDot);
            this.plKeyborderContainer.Controls.Add(this.lblK9);
            this.plKeyborderContainer.Controls.Add(this.lblK00);
            this.plKeyborderContainer.Controls.Add(this.lblK6);
            this.plKeyborderContainer.Controls.Add(this.lblK8);
            this.plKeyborderContainer.Controls.Add(this.lblK3);
            this.plKeyborderContainer.Controls.Add(this.lblK0);
            this.plKeyborderContainer.Controls.Add(this.lblK5);
            this.plKeyborderContainer.Controls.Add(this.lblK7);
            this.plKeyborderContainer.Controls.Add(this.lblK4);
            this.plKeyborderContainer.Controls.Add(this.lblEnter);
            this.plKeyborderContainer.Controls.Add(this.lblReset);
            this.plKeyborderContainer.Location = new System.Drawing.Point(15, 188);
            this.plKeyborderContainer.Name = "plKeyborderContainer";
            this.plKeyborderContainer.Size = new System.Drawing.Size(340, 280);
            this.plKeyborderContainer.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbAmount);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(15, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 66);
            this.panel1.TabIndex = 13;
            // 
            // pbAmount
            // 
            this.pbAmount.Location = new System.Drawing.Point(70, 11);
            this.pbAmount.Name = "pbAmount";
            this.pbAmount.Size = new System.Drawing.Size(252, 45);
            this.pbAmount.TabIndex = 1;
            this.pbAmount.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "金额图片：";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.pbClose);
            this.pnlHeader.Controls.Add(this.lblFormTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(370, 38);
            this.pnlHeader.TabIndex = 14;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(340, 0);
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
            this.lblFormTitle.Size = new System.Drawing.Size(186, 21);
            this.lblFormTitle.TabIndex = 1;
            this.lblFormTitle.Text = "金额获取失败－手动输入";
            // 
            // KeyboardForPayFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.ClientSize = new System.Drawing.Size(370, 487);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.plInputContainer);
            this.Controls.Add(this.plKeyborderContainer);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "KeyboardForPayFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KeyboardForPayFrm";
            this.TopMost = true;
            this.plInputContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCalc)).EndInit();
            this.plKeyborderContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAmount)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls; lblMoney holds the amount text that every edit reads and
        /// rewrites.
        /// </summary>
        private System.Windows.Forms.Panel plInputContainer;
        private System.Windows.Forms.Label lblMoney;
        private System.Windows.Forms.PictureBox pbCalc;
        private System.Windows.Forms.Label lblK2;
        private System.Windows.Forms.Label lblK1;
        private System.Windows.Forms.Label lblKDot;
        private System.Windows.Forms.Label lblK00;
        private System.Windows.Forms.Label lblK9;
        private System.Windows.Forms.Label lblK6;
        private System.Windows.Forms.Label lblK8;
        private System.Windows.Forms.Label lblK3;
        private System.Windows.Forms.Label lblK0;
        private System.Windows.Forms.Label lblK5;
        private System.Windows.Forms.Label lblK7;
        private System.Windows.Forms.Label lblK4;
        private System.Windows.Forms.Label lblEnter;
        private System.Windows.Forms.Label lblReset;
        private System.Windows.Forms.Panel plKeyborderContainer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbAmount;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblFormTitle;
        #endregion
    }
}
