/*
 * Shows a borderless, draggable window with the amount due and a goods scan list, then hands the
 * scanned goods on to a payment-type form. The constructor stores the amount before InitStyle so
 * the label can show it, and InitEvent wires the confirm paths: Enter on uc_Goods1, the hidden
 * accept button, the lblSure click and ProcessCmdKey's Return all call uc_Goods1._clickFunc. That
 * callback opens PayTypeFrm with the amount and the scanned items, disposes this form, and 400 ms
 * later writes barstr into the new form and sends Enter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using Model = MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.PluginApi;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class PayGoodsFrm : Form
    {
        /// <summary>
        /// Mirrors uc_Goods1.fail after the last call to addGoodByQuityKey.
        /// </summary>
        public bool fail = false; // 是否merge失败
        /// <summary>
        /// Shown in lblPayMoney with a 元 suffix and passed unchanged to PayTypeFrm.
        /// </summary>
        private string _money = "0";
        public PayGoodsFrm(string money)
        {
            this.InitializeComponent();

            // Must be stored before InitStyle, which writes it into lblPayMoney.
            _money = money;

            this.InitStyle();
            this.InitEvent();
        }

        /// <summary>
        /// Adds an item by barcode through uc_Goods1, then copies its fail flag into fail. The flag
        /// is reset to false on success, so an earlier failure does not stick.
        /// </summary>
        public void addGoodByQuityKey(string bar)
        {
           this.uc_Goods1.AddGoodItem(bar, 30, 45, 15);
            if (uc_Goods1.fail)
            {
                fail = true;
                return;
            }
            else
            {
                fail = false;
            }
        }
        #region 样式与事件-----------------------------------------------------------------------

        /// <summary>
        /// Wires the close box, header dragging and colour tracking, then fits uc_Goods1's inner
        /// controls to this window.
        /// </summary>
        private void InitStyle()
        {
            this.pbClose.Click += (sender, e) => this.Close();
            this.pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
            this.pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
            this.pbClose.MouseDown += NavigateStyleTool.MouseDown;
            this.pbClose.MouseUp += NavigateStyleTool.MouseUp;

            //处理窗体可拖动
            this.pnlHeader.MouseDown += new MouseEventHandler(DragFormDown);
            this.lblFormTitle.MouseDown += new MouseEventHandler(DragFormDown);
            this.pnlHeader.MouseMove += new MouseEventHandler(DragFormMove);
            this.lblFormTitle.MouseMove += new MouseEventHandler(DragFormMove);
            this.ShowInTaskbar = false;
            this.BackColor = Color.FromArgb(248, 248, 248);
            // Double-buffered user painting keeps the borderless form from flickering when redrawn
            // or resized.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            this.pbClose.BackgroundImage = ImagesContainer.GetImage("icon_close_normal.png");
            this.InitControlColor();

            // The handler is removed on Disposed so ColorService.Instance no longer calls into
            // this form once it is gone.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            lblPayMoney.Text = _money + "元";
            uc_Goods1.BackColor = Color.FromArgb(248, 248, 248);

            lblEnter.ForeColor = Color.White;
            lblEnter.BackColor = ColorService.Instance.NormalColor;
            lblEnter.MouseEnter += ControlCommStyle.ControlMouseEnter;
            lblEnter.MouseLeave += ControlCommStyle.ControlMouseLeave;
            lblEnter.MouseDown += ControlCommStyle.ControlMouseDown;
            lblEnter.MouseUp += ControlCommStyle.ControlMouseUp;

            // Shrinks the list, moves the confirm button, drops the tip panel by 40 and raises
            // lblSure by 10. lblEnter is hidden, so lblSure is the visible confirm control.
            this.uc_Goods1.Focus();
            this.uc_Goods1.setHeight(210);
            this.uc_Goods1.moveSureBtn(-60, 45);
            this.uc_Goods1.FocusBar();
            this.uc_Goods1.setMHeight(380);
            this.uc_Goods1.lblAddGood.Location = new Point(uc_Goods1.lblRefreshData.Location.X, uc_Goods1.lblRefreshData.Location.Y);
            this.lblEnter.Visible = false;
            this.uc_Goods1.pnlTip.Location = new Point(uc_Goods1.pnlTip.Location.X, uc_Goods1.pnlTip.Location.Y + 40);
            this.uc_Goods1.lblSure.Location = new Point(uc_Goods1.lblSure.Location.X, uc_Goods1.lblSure.Location.Y - 10);
        }

        /// <summary>
        /// Runs a once on the UI thread through a WinForms timer. The interval is second × 100 ms,
        /// so Sleep(4, …) waits 400 ms.
        /// </summary>
        void Sleep(int second, Action a)
        {
            Timer t = new Timer();
            t.Interval = second * 100;
            t.Tick += (param0, param1) =>
            {
                // Stopping after the first tick makes the action run only once.
                a.Invoke(); t.Stop();

            };
            t.Start();
        }

        private void InitEvent()
        {
            this.Load += (param0, param1) =>
            {
                // Gives lblSure the focus and first tab position, so keyboard confirm starts
                // there.
                this.uc_Goods1.lblSure.Focus();
                this.uc_Goods1.lblSure.TabIndex = 0;

                ToolTip toolTip1 = new ToolTip();
                toolTip1.SetToolTip(this.uc_Goods1.lblSure, "假如enter不行，试试 ctrl + enter");
                toolTip1.Show("", this.uc_Goods1.lblSure);

                Timer t = new Timer();
                t.Interval = 300;
                t.Tick += (e, p) =>
                {
                    System.Windows.Forms.SendKeys.SendWait("{^}");

                };

                // This button is invisible but set as AcceptButton, so an Enter handled as the
                // form's default action clicks it and runs _clickFunc.
                Button button1 = new Button();
                button1.Location = new Point(lblEnter.Location.X + 150, lblEnter.Location.Y);
                button1.Visible = false;
                button1.Click += (w, x) =>
                {
                    if (uc_Goods1._clickFunc != null)
                    {
                        uc_Goods1._clickFunc.Invoke();
                        System.Windows.Forms.SendKeys.SendWait("{enter}");
                        t.Stop();
                    }
                };

                this.Controls.Add(button1);
                this.AcceptButton = button1;
            };

            // Enter pressed inside uc_Goods1 confirms the scan as long as a callback is set.
            this.uc_Goods1.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter && uc_Goods1._clickFunc != null)
                {
                    uc_Goods1._clickFunc.DynamicInvoke();
                    System.Windows.Forms.SendKeys.SendWait("{enter}");
                }
            };

            // Collects the scanned goods and opens the payment-type form with them and the amount;
            // this form is disposed at the end.
            this.uc_Goods1._clickFunc = () =>
            {
                List<Model.GoodsItem> items = uc_Goods1.getScanGoods();
                if (items.Count >= 0)
                {
                    foreach (Model.GoodsItem item in items)
                    {
                    }

                    // Passes this form's handle and false; PayTypeFrm's use of them is not shown
                    // here.
                    PayTypeFrm _payTypeFrm = new PayTypeFrm(_money.ToString(), this.Handle, false);
                    _payTypeFrm.TranScanGoods = items;
                    _payTypeFrm.TopMost = true;
                    _payTypeFrm.StartPosition = FormStartPosition.CenterScreen;
                    // With single-voucher mode enabled, Esc handling is turned on in the payment
                    // form.
                    if (GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher)
                    { _payTypeFrm._controlEscEnable = true; }

                    _payTypeFrm.Show();
                    _payTypeFrm.BringToFront();
                    _payTypeFrm.TopMost = true;
                    _payTypeFrm.payChannelControl.enterSupp = true;
                    _payTypeFrm.StartPosition = FormStartPosition.CenterScreen;
                    // Centres by hand on the form's screen: with a 1920-pixel-wide screen and a
                    // 600-pixel-wide form, the left edge is 960 − 300 = 660.
                    _payTypeFrm.SetBounds(Screen.GetBounds(_payTypeFrm).Width / 2 - _payTypeFrm.Width / 2, Screen.GetBounds(_payTypeFrm).Height / 2 - _payTypeFrm.Height / 2, _payTypeFrm.Width, _payTypeFrm.Height, BoundsSpecified.Location);
                    _payTypeFrm.SelfAction("13");

                    // 因为需要保留用户的详细数据，所以用字符串传支付码
                    Sleep(4, new Action(() => 
                    {
                        // Runs 400 ms after the payment form opens, and only if the caller set
                        // barstr. The code is entered into that form, which is brought to the
                        // front, and Enter is sent to it.
                        if (!string.IsNullOrEmpty(barstr))
                        {
                            _payTypeFrm.writeBarText(barstr);
                            _payTypeFrm.Focus();
                            Win32Api.SetForegroundWindow(_payTypeFrm.Handle);
                            System.Windows.Forms.SendKeys.Send("{enter}");
                        }
                    }));
                    this.Dispose();
                }
            };

            // After confirming, the goods list is hidden so it cannot be confirmed again from this
            // window.
            this.uc_Goods1.lblSure.Click += (param0, param1) =>
            {
                if (uc_Goods1._clickFunc != null)
                {
                    uc_Goods1._clickFunc.DynamicInvoke();
                    System.Windows.Forms.SendKeys.SendWait("{enter}");
                }
                this.uc_Goods1.Visible = false;
            };

            this.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Up)
                {
                    MessageBox.Show("up");
                }
            };

        }

        #region 拖动窗体

        /// <summary>
        /// Offset of the mouse-down point inside the clicked header control, minus one pixel.
        /// </summary>
        private int _formX;
        private int _formY;

        /// <summary>
        /// Records where the header or title was pressed so the drag keeps that point under the
        /// cursor.
        /// </summary>
        private void DragFormDown(object sender, MouseEventArgs e)
        {
            this._formX = e.X - 1;
            this._formY = e.Y - 1;
        }

        /// <summary>
        /// While the left button is held, moves the form so the grip stays under the cursor. A
        /// press at (50,10) with the cursor at screen (500,300) puts the form at Left 451, Top 291.
        /// </summary>
        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Left = Cursor.Position.X - this._formX;
                this.Top = Cursor.Position.Y - this._formY;
            }
        }

        #endregion

        #endregion

        #region 改变颜色-----------------------------------------------------------------------

        /// <summary>
        /// Applies the current theme colour to the header and to the goods list border.
        /// </summary>
        private void InitControlColor()
        {
            pnlHeader.BackColor = ColorService.Instance.NormalColor;
            this.uc_Goods1.BorderColor = ColorService.Instance.NormalColor;
        }

        /// <summary>
        /// Reapplies the theme colours whenever the application colour changes.
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }
        #endregion

        /// <summary>
        /// 因为需要保留用户的详细数据，所以用字符串传支付码
        /// </summary>
        public string barstr { get; set; } 
        /// <summary>
        /// Routes Up, Down and Delete to the goods list and Return to the confirm callback, and
        /// ignores Space. Returning true marks a key handled, so it goes no further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Up)
            {
                this.uc_Goods1.Up();
                return true;
            }
            if (keyData == Keys.Down)
            {
                this.uc_Goods1.Down();
                return true;
            }
            if (keyData == Keys.Delete)
            {
                this.uc_Goods1.Delete2();
                return true;
            }
            if (keyData == Keys.Return)
            {
                this.uc_Goods1._clickFunc();
                return true;
            }
            if (keyData == Keys.Space)
            {
                return true;
            }
            // Escape closes the form but still returns false, so the key also goes on to normal
            // processing.
            if (keyData == Keys.Escape)
            {
                this.Close();
            }
            return false;
        }
    }
}
