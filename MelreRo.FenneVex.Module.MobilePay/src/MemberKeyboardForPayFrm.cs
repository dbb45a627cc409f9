/*
 * Runs a borderless, always-on-top numeric keypad where the user types a payment amount, which is
 * then handed to a MemberPayTypeFrm. Physical keys (KeyDown/KeyUp) and clicks on the keypad labels
 * all go through KeyboardActionImplementation. It maps each key code to a slot in _keyboardDic for
 * highlighting and, on release or click, edits lblMoney's text through ComputeAmount and its Input
 * helpers. That label text is the only place the amount is kept. Enter normalizes the amount and,
 * if it is nonzero, opens the pay form and closes this one. A short background thread pulls the
 * window to the front after Load and is stopped on FormClosing.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class MemberKeyboardForPayFrm : Form
    {
        /// <summary>
        /// Win32 calls that StartFocus uses to bring this window to the front and activate it by
        /// its handle.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern Boolean SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Maps a normalized key code to the highlighter for its label: 0–9 for the digits, '\r'
        /// (13) for Enter, KeyboardAction.KeyEsc for reset, 110 for the dot, and -1 as a no-op for
        /// keys with no label. Every k that KeyboardActionImplementation can produce has an entry,
        /// so the indexer lookup never misses.
        /// </summary>
        private Dictionary<Int32, KeyboardStyleAction> _keyboardDic;
        private delegate void KeyboardStyleAction(Int32 action);
        public delegate void ResultAction();
        /// <summary>
        /// Step counter read by the amount, Enter and reset logic. InitCashFormStatus sets it to 0,
        /// and key presses change the amount only while it is 0.
        /// </summary>
        private Int32 _setup;
        /// <summary>
        /// Window handle from the caller, passed on to MemberPayTypeFrm when Enter confirms an
        /// amount.
        /// </summary>
        private IntPtr _mainHandle;
        /// <summary>
        /// title replaces the header text and imgPath is loaded into pbAmount. Passing isshow as
        /// false hides the amount image panel and moves the layout up.
        /// </summary>
        public MemberKeyboardForPayFrm(IntPtr mainHandle, String imgPath, bool isshow = true, String title = "会员快捷消费-抓取金额失败－手动输入金额")
        {
            InitializeComponent();
            InitStyle();
            InitEvent();

            panel1.Visible = isshow;
            if(!isshow)
            {
                // With the image panel hidden, the keypad, the input box and the form height all
                // move up by the same 70 pixels so no gap is left. For example, the keypad moves
                // from Y 188 to 118.
                this.plKeyborderContainer.Location = new Point(this.plKeyborderContainer.Location.X, this.plKeyborderContainer.Location.Y - 70);
                this.plInputContainer.Location = new Point(this.plInputContainer.Location.X, this.plInputContainer.Location.Y - 70);
                this.Height = this.Height - 70;
            }
            lblFormTitle.Text = title;

            pbAmount.ImageLocation = imgPath;
            _mainHandle = mainHandle;
            InitControlColor();
            // ColorService is a shared singleton, so the handler is removed again on Disposed. The
            // removal works because a new delegate for the same method on the same instance
            // compares equal to the one that was added.
            ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= new EventHandler(Instance_OnAppColorChanged);
        }

        private void InitStyle()
        {
            // Turns on double-buffered, fully custom painting to reduce flicker of the keypad
            // background image on redraw or resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw, true);

            this.pbClose.BackgroundImage = ImagesContainer.GetImage("icon_close_normal.png");
            // pbCalc.Tag holds a file-name template, and "normal" fills its {0} slot to pick the
            // idle image.
            this.pbCalc.Image = ImagesContainer.GetImage(string.Format(pbCalc.Tag.ToString(), "normal"));
            this.plKeyborderContainer.BackgroundImage = ImagesContainer.GetImage("keyborder_bg.jpg");

            InitCashFormStatus();
        }

        /// <summary>
        /// Puts the amount back to "0" and the step to 0, and enables every digit, dot and 00
        /// label. InitStyle calls it during construction.
        /// </summary>
        private void InitCashFormStatus()
        {
            lblMoney.Text = "0";
            _setup = 0;
            KeyboardStatus(true);
        }

        private void InitEvent()
        {

            Load += KeyboardForPayFrm_Load;
            FormClosing += KeyboardForPayFrm_FormClosing;

            // Dragging is wired to both the header panel and its title label, because mouse events
            // over the label go to the label rather than to the panel.
            pnlHeader.MouseDown += DragFormDown;
            lblFormTitle.MouseDown += DragFormDown;
            pnlHeader.MouseMove += DragFormMove;
            lblFormTitle.MouseMove += DragFormMove;

            pbClose.Click += (object sender, EventArgs e) => { Close(); };
            pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
            pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
            pbClose.MouseDown += NavigateStyleTool.MouseDown;
            pbClose.MouseUp += NavigateStyleTool.MouseUp;

            _keyboardDic = new Dictionary<int, KeyboardStyleAction>();
            // Fallback slot for key codes that have no keypad label, such as letters or arrow
            // keys.
            _keyboardDic[-1] = (action) => { };
            Label[] numberControls = new Label[] { lblK0, lblK1, lblK2, lblK3, lblK4, lblK5, lblK6, lblK7, lblK8, lblK9 };
            for (int i = 0; i < 10; i++)
            {
                // Copies the loop variable so each lambda keeps its own index instead of sharing
                // i.
                int index = i;
                numberControls[index].Click += (object sender, EventArgs e) =>
                {
                    // Clicks pass action 2, which KeyboardStyleImplementation ignores because the
                    // designer's mouse handlers already colour the label. So a click only updates
                    // the amount. The Tag holds the numeric-keypad key code, e.g. "97" for the 1
                    // label, which maps back to digit 1.
                    KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), 2);
                };
                _keyboardDic[i] = (action) => { KeyboardStyleImplementation(numberControls[index], action); };
            }
            lblEnter.Click += (object sender, EventArgs e) =>
            {
                KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), 2);
            };
            _keyboardDic[(Int32)'\r'] = (action) => { KeyboardStyleImplementation(lblEnter, action); };
            lblReset.Click += (object sender, EventArgs e) =>
            {
                KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), 2);
            };
            _keyboardDic[KeyboardAction.KeyEsc] = (action) => { KeyboardStyleImplementation(lblReset, action); };
            lblKDot.Click += (object sender, EventArgs e) =>
            {
                KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), 2);
            };
            _keyboardDic[110] = (action) => { KeyboardStyleImplementation(lblKDot, action); };
            lblK00.Click += (object sender, EventArgs e) =>
            {
                // The 00 label has no Tag and instead replays the numeric-keypad 0 code twice.
                // From "12" this gives "1200", and from "0" the amount stays "0".
                KeyboardActionImplementation(96, 2);
                KeyboardActionImplementation(96, 2);
            };
            KeyDown += (object sender, KeyEventArgs e) =>
            {
                // A physical key press only highlights its label (action 0). The amount changes on
                // release (action 1), so a held key adds one digit per release, not one per
                // auto-repeat.
                KeyboardActionImplementation(e.KeyValue, 0);
            };
            KeyUp += (object sender, KeyEventArgs e) =>
            {
                KeyboardActionImplementation(e.KeyValue, 1);
            };

            pbCalc.Click += (object sender, EventArgs e) =>
            {
                // The calculator icon starts the system calculator as a separate process, and
                // nothing is read back from it.
                ProcessStartInfo start = new ProcessStartInfo();
                start.FileName = "calc.exe";
                Process.Start(start);
            };
        }

        /// <summary>
        /// Highlights a keypad label (action 0) or restores it (action 1). Any other action, such
        /// as 2 from clicks, leaves the label alone, and disabled labels are never recoloured.
        /// </summary>
        private void KeyboardStyleImplementation(Control control, Int32 action)
        {
            switch (action)
            {
                case 0:
                    if (control.Enabled)
                    {
                        control.BackColor = ColorService.Instance.ClickColor;
                        control.ForeColor = Color.White;
                    }
                    break;
                case 1:
                    if (control.Enabled)
                    {
                        control.BackColor = Color.Transparent;
                        control.ForeColor = Color.FromArgb(0x31, 0x36, 0x2A);
                    }
                    break;
            }
        }

        private void KeyboardActionImplementation(Int32 ascii, Int32 action)
        {
            // 96–105 are the numeric-keypad digit codes and 48–57 the top-row digit codes; both
            // become 0–9, so "7" on either row yields k = 7.
            Int32 k = -1;
            MelreRo.FenneVex.Domain.Enum.ComputeSignEnum tag = Domain.Enum.ComputeSignEnum.Number;
            if (ascii >= 96 && ascii <= 105)
            {
                k = ascii - 96;
            }
            if (ascii >= 48 && ascii <= 57)
            {
                k = ascii - 48;
            }
            // The dot arrives as 110 from the keypad or 190 from the main-row period, and both
            // become 110 so they share one highlighter. The Up and Down arrows are forced to -1.
            // Any other unmatched key keeps k = -1 unless it was a digit.
            switch(ascii)
            {

                case '\r':
                    k = ascii;
                    tag = Domain.Enum.ComputeSignEnum.Enter;
                    break;
                case KeyboardAction.KeyEsc:
                    k = ascii;
                    tag = Domain.Enum.ComputeSignEnum.Reset;
                    break;
                case 110:
                case 190:
                    k = 110;
                    tag = Domain.Enum.ComputeSignEnum.Dot;
                    break;
                case KeyboardAction.KeyUp:
                case KeyboardAction.KeyDown:
                    k = -1;
                    tag = Domain.Enum.ComputeSignEnum.Ohter;
                    break;
            }
            _keyboardDic[k].Invoke(action);
            // Only the release or click (action ≥ 1) of a recognized key edits the amount. A k of
            // -1 stops here after the no-op highlight.
            if (action >= 1 && k >= 0)
            {
                String amount = lblMoney.Text;
                if (_setup == 0)
                {
                    // k.ToString() is only used as the digit for Number; the Enter, reset and dot
                    // helpers ignore it.
                    amount = ComputeAmount(lblMoney.Text, tag, k.ToString());
                    lblMoney.Text = amount;
                }
                switch (tag)
                {
                    case Domain.Enum.ComputeSignEnum.Enter:
                        // amount here is the Enter-normalized text, so "0", "0." and "0.00" all
                        // become "0" and open nothing, while "12." becomes "12" and is passed on.
                        // The pay form is shown before this form closes.
                        if (amount != "0" && _setup < 3)
                        {
                            MemberPayTypeFrm pay = new MemberPayTypeFrm(amount,_mainHandle,false);
                            pay.TopMost = true;
                            pay.StartPosition = FormStartPosition.CenterScreen;
                            pay.SelfAction("13");
                            pay.Show();
                            this.Close();
                        }
                        break;
                    case Domain.Enum.ComputeSignEnum.Reset:
                        // When the step is 0, ComputeAmount has already set the amount to "0". The
                        // keypad is re-enabled only for a nonzero step.
                        if (_setup > 0)
                        {
                            KeyboardStatus(true, _setup);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sends one key to the matching Input helper and returns the new amount text. Tags without
        /// a helper return the text unchanged.
        /// </summary>
        private String ComputeAmount(String currentAmount, MelreRo.FenneVex.Domain.Enum.ComputeSignEnum tag, String value)
        {
            String resultValue;
            switch (tag)
            {
                case Domain.Enum.ComputeSignEnum.Number:
                    resultValue = InputNumber(currentAmount, value);
                    break;
                case Domain.Enum.ComputeSignEnum.Dot:
                    resultValue = InputDot(currentAmount);
                    break;
                case Domain.Enum.ComputeSignEnum.Reset:
                    resultValue = InputReset();
                    break;
                case Domain.Enum.ComputeSignEnum.Enter:
                    resultValue = InputEnter(currentAmount);
                    break;
                case Domain.Enum.ComputeSignEnum.Backspace:
                    resultValue = InputBackspace(currentAmount);
                    break;
                default:
                    resultValue = currentAmount;
                    break;
            }
            return resultValue;
        }

        private void KeyboardForPayFrm_Load(object sender, EventArgs e)
        {
            StartFocus();
        }

        private void KeyboardForPayFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopFocus();
        }

        /// <summary>
        /// 线程控制窗体的焦点
        /// </summary>
        private Thread threadDoFocus;
        private void StartFocus()
        {
            threadDoFocus = new Thread(() =>
            {
                // Makes five tries 200 ms apart, about one second in total. Each try is marshalled
                // to the UI thread with Invoke, because the form's handle and focus belong to the
                // thread that created it.
                for (Int32 i = 5; i > 0; i--)
                {
                    Thread.Sleep(200);
                    if (this != null && this.IsDisposed == false)
                    {
                        this.Invoke(new Action(() =>
                        {
                            SetForegroundWindow(this.Handle);
                            SetActiveWindow(this.Handle);
                            this.Focus();
                        }));
                    }
                }
            });
            // A background thread does not keep the process alive if the application exits while
            // it is still retrying.
            threadDoFocus.IsBackground = true;
            threadDoFocus.Start();
        }

        private void StopFocus()
        {
            if (threadDoFocus != null)
            {
                // Ends the retry loop when the form closes, even if the second of retries has not
                // run out.
                threadDoFocus.Abort();
                threadDoFocus = null;
            }
        }

        private String InputNumber(String currentAmount, String value)
        {
            // A lone "0" is replaced rather than extended, so typing 5 gives "5", not "05".
            if (currentAmount == "0")
                return value;

            Int32 index = currentAmount.IndexOf('.');
            // Whole numbers are capped at 9 characters, so "123456789" ignores further digits.
            // Once a dot is present at most two decimals are kept: "12.3" takes one more digit to
            // "12.34", then stops.
            if (index == -1)
            {
                if (currentAmount.Length >= 9)
                {
                    return currentAmount;
                }
            }
            else
            {
                if (currentAmount.Length - 1 - index >= 2)
                {
                    return currentAmount;
                }
            }

            //小数点 1234.56
            return string.Format("{0}{1}", currentAmount, value);
        }

        private String InputDot(String currentAmount)
        {
            // A second dot is ignored. "0" becomes "0.", and the next digit then appends because
            // the text is no longer exactly "0".
            return currentAmount.IndexOf('.') != -1 ? currentAmount : string.Format("{0}.", currentAmount);
        }

        private String InputBackspace(String currentAmount)
        {
            // Empty text is returned unchanged, so Substring is never called with a negative
            // length.
            if (currentAmount.Length > 0)
                return currentAmount.Substring(0, currentAmount.Length - 1);
            else
                return currentAmount;
        }

        private String InputReset()
        {
            return "0";
        }

        private String InputEnter(String currentAmount)
        {
            // Zero forms collapse to "0" so the Enter check sees no amount. A trailing dot is
            // dropped: "12." becomes "12" and "0." becomes "0", while "12.5" is kept as it is.
            if (currentAmount == "0" || currentAmount == "0.0" || currentAmount == "0.00")
                return "0";
            Int32 index = currentAmount.IndexOf('.');
            if (index == -1) return currentAmount;
            if (index + 1 == currentAmount.Length)
                return currentAmount.Substring(0, index);
            return currentAmount;
        }

        private void KeyboardStatus(bool status, Int32 setup = 0)
        {
            // Enabling with a nonzero step returns without changes. Disabling, or enabling with
            // step 0, sets all twelve entry labels, while Enter and reset are left as they are.
            if (status && setup != 0)
                return;

            lblK1.Enabled = status;
            lblK2.Enabled = status;
            lblK3.Enabled = status;
            lblK4.Enabled = status;
            lblK5.Enabled = status;
            lblK6.Enabled = status;
            lblK7.Enabled = status;
            lblK8.Enabled = status;
            lblK9.Enabled = status;
            lblK0.Enabled = status;
            lblK00.Enabled = status;
            lblKDot.Enabled = status;
        }

        #region 组件按钮事件

        /// <summary>
        /// The designer wires these four handlers to every keypad label, so hover and press
        /// colouring for the mouse works on its own. _keyboardDic colours labels only for physical
        /// keys.
        /// </summary>
        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            Control control = (Control)sender;

            control.BackColor = Color.FromArgb(0xEA, 0xEA, 0xEA);
        }

        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            control.BackColor = Color.Transparent;
            control.ForeColor = Color.FromArgb(0x31, 0x36, 0x2A);
        }

        private void ButtonMouseDown(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            // The pressed colour comes from the shared ColorService, so it follows the application
            // theme.
            control.BackColor = ColorService.Instance.ClickColor;
            control.ForeColor = Color.White;
        }

        private void ButtonMouseUp(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            control.BackColor = Color.Transparent;
            control.ForeColor = Color.FromArgb(0x31, 0x36, 0x2A);
        }
        #endregion

        #region 拖动窗体
        private Int32 _formX;
        private Int32 _formY;
        private void DragFormDown(object sender, MouseEventArgs e)
        {
            // Stores the press point inside the pressed control, shifted by one pixel.
            // DragFormMove subtracts it from the screen cursor position so the form follows the
            // mouse.
            _formX = e.X - 1;
            _formY = e.Y - 1;
        }

        private void DragFormMove(object sender, MouseEventArgs e)
        {
            // Moves the form only while the left button is held.
            if (e.Button == MouseButtons.Left)
            {
                this.Left = Cursor.Position.X - _formX;
                this.Top = Cursor.Position.Y - _formY;
            }
        }
        #endregion

        private void InitControlColor()
        {
            // The header and the amount box take the theme's normal colour, and this runs again on
            // every application colour change.
            this.plInputContainer.BackColor = ColorService.Instance.NormalColor;
            this.pnlHeader.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // WinForms calls ProcessCmdKey before KeyDown, and returning true consumes Escape, so
            // it never reaches KeyboardActionImplementation. Escape closes the form only when the
            // amount is still "0"; otherwise the key has no effect.
            if (keyData == Keys.Escape)
            {
                String amount = lblMoney.Text.Trim();
                if (amount == "0")
                {
                    this.Close();
                }
                return true;
            }
            // Returning false lets every other key go on to the normal KeyDown/KeyUp handling.
            return false;
        }
    }
}
