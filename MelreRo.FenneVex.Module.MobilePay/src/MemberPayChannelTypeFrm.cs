/*
 * A borderless dialog in which the cashier picks how a member pays the discounted price: from the
 * member's stored balance or through a mobile payment. The constructors fill the amount and member
 * line, paint the balance panel as highlighted and wire mouse and keyboard handlers, and the main
 * constructor then nudges the highlight with a simulated arrow key according to whatever control
 * lies under the cursor. Choosing balance only sets public flags (payType, noMoney, isesc) and
 * closes the dialog, leaving the owner of the form to act on them. Choosing mobile opens
 * PayTypeFrm modally, books the order and prints a receipt through the member service when that
 * payment succeeds, then closes. Enter picks a channel by reading which panel currently carries
 * the theme's normal color, so the highlight color doubles as the selection state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using System.Runtime.InteropServices;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.PluginApi;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class MemberPayChannelTypeFrm : Form
    {

       #region 本类字段

        #region dll调用
        /// <summary>
        /// Returns the handle of the window under a screen point; InitMouseEnterControl uses it
        /// with the current cursor position.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr WindowFromPoint(Point p);

        /// <summary>
        /// Finds a top-level window by title when the class name is null; Esc uses it to reach
        /// other payment dialogs by their window text.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("User32.dll")]
        public static extern IntPtr FindWindowEx(
          IntPtr hwndParent,            // handle to parent window
          IntPtr hwndChildAfter,       // handle to child window
         string lpClassName,   // window class name
           string lpWindowName   // window name
            );
        #endregion

        /// <summary>
        /// Pre-discount amount exactly as passed to the constructor; it is sent to PayOrder and
        /// printed as the receipt's Amount.
        /// </summary>
        string _money = "";

        /// <summary>
        /// Which channel the mouse last entered; it starts on balance and is read by
        /// InitMouseEnterControl to choose between an up and a down key.
        /// </summary>
        MOUSESELECTINDIO _select = MOUSESELECTINDIO.SELECTBalancePay;


        /// <summary>
        /// Set to 0 when the mouse is released over the balance panel and to 1 over the mobile
        /// panel.
        /// </summary>
        int _activeSetup = 0;
        /// <summary>
        /// Discounted price as text, taken from the coupon's ActualPrice; PayMobileChannel formats
        /// it into the price handed to PayTypeFrm.
        /// </summary>
        public string _discountMoney;
        /// <summary>
        /// Window handle passed through to each PayTypeFrm this form creates.
        /// </summary>
        IntPtr _mainHandle;
        /// <summary>
        /// Supplies ActualPrice and Discountrate for the amounts and the receipt; the main
        /// constructor dereferences it, so it must not be null there.
        /// </summary>
        public CouponInfo _memberInfo;
        /// <summary>
        /// Set to true by Esc and back to false after a mobile payment reports status 1.
        /// </summary>
        public bool isesc = false;

        public IntPtr scanFrmIntPtr = IntPtr.Zero;
        IMemberService _memberService;
        /// <summary>
        /// Member account used for the header line, for PayOrder (Id, CardId) and for the receipt
        /// fields; PayMobileChannel dereferences it after a successful payment.
        /// </summary>
        MemberInfo _memberInfo2;

        /// <summary>
        /// Compared with zero by PayBalanceChannel; a negative value blocks the balance channel.
        /// </summary>
        public decimal mycost;
        /// <summary>
        /// True only when the balance channel was chosen and accepted; PayMobileChannel resets it
        /// to false.
        /// </summary>
        public bool payType = false;
        /// <summary>
        /// Becomes true the first time balance payment is refused for a negative mycost, so the
        /// panel is disabled and the form closed only once.
        /// </summary>
        public bool noMoney = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化新实例。
        /// </summary>
        public MemberPayChannelTypeFrm()
        {
            // Without arguments no amount or member exists, so _discountMoney stays null and
            // InitData shows an empty amount.
            InitializeComponent();
            InitStyle();
            InitEvent();
            InitData();
        }

        /// <summary>
        /// money is the pre-discount amount, memberInfo carries the discounted price and mf the
        /// member account, which may be null.
        /// </summary>
        public MemberPayChannelTypeFrm(string money, IntPtr mainHandle, IMemberService memberService, CouponInfo memberInfo, MemberInfo mf)
        {
            // Controls must exist before any later step touches them, and InitStyle must run
            // before InitEvent so the initial highlight is in place before handlers can change it.
            InitializeComponent();
            _mainHandle = mainHandle;
            _memberService = memberService;
            _memberInfo = memberInfo;
            InitStyle();

            InitEvent();
            // Set before InitData, which copies this value into the amount label.
            _discountMoney = memberInfo.ActualPrice.ToString();//折后金额

            // Replaced by InitData a few lines later, so the label ends up showing the discounted
            // price.
            lblDiscountMoney.Text = money;//折前金额

            // With no member account the member line keeps its designer text of blanks.
            if (mf != null)
            {
                // Shows name, card number and the two balance parts joined by " + " rather than
                // summed, e.g. "... 总余额：100 + 20".
                userinfo.Text = mf.Truename + "  " + mf.true_cardnum + "   总余额：" + mf.Money.ToString() + " + " + mf.Freemoney.ToString();
            }

            userinfo.ForeColor = ColorService.Instance.NormalColor;
            // Fields are assigned before InitData and InitMouseEnterControl run, since the mobile
            // path later reads them.
            _memberInfo2 = mf;
            _money = money;
            InitData();
            // Runs last so the simulated arrow key goes to a fully built form.
            InitMouseEnterControl();
        }
        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        /// <summary>
        /// Looks at the control under the mouse at construction time and sends an arrow key: up
        /// when it is the mobile panel, down otherwise. The KeyUp handlers on the panels turn Up
        /// and Down into a change of highlight.
        /// </summary>
        private void InitMouseEnterControl()
        {
            // The cursor position is in screen coordinates, which is what WindowFromPoint expects.
            IntPtr h = WindowFromPoint(new Point(Control.MousePosition.X, Control.MousePosition.Y));

            Control ctl = null;
            if (h != IntPtr.Zero)
            {
                // Control.FromHandle resolves only handles that belong to this process's controls;
                // for any other window ctl stays null and the else branch sends down.
                ctl = Control.FromHandle(h);
            }

            if (ctl != null)
            {
                // IndexOf greater than zero requires the text to appear after the first character;
                // "panelExMobilePay" has "Mobile" at index 7. label2 and label3 match neither
                // test, so _select keeps its earlier value.
                if (ctl.Name.IndexOf("Mobile") > 0)
                {
                    _select = MOUSESELECTINDIO.SELECTMobilePay;
                }

                if (ctl.Name.IndexOf("Balance") > 0)
                {
                    _select = MOUSESELECTINDIO.SELECTBalancePay;
                }

                if (_select == MOUSESELECTINDIO.SELECTMobilePay)
                {
                    SendKeys.Send("{up}");
                }
                else
                {
                    SendKeys.Send("{down}");
                }
            }
            else
                SendKeys.Send("{down}");

        }

        /// <summary>
        /// Shows the discounted price on the amount label, rounded to two decimals when it has
        /// three or more, after a permission check on the current session.
        /// </summary>
        private void InitData()
        {
            lblDiscountMoney.Text = _discountMoney;
            // The session's job and rule id are checked against the permission code "11"; without
            // it a message is shown and the method returns before the amount is refined or
            // rounded.
            bool canput = StrUtil.IsPower(GlobalCacheService.Instance.Session.Job, GlobalCacheService.Instance.Session.rule_id, "11");
            if (!canput)
            {
                LFMessageBox.Show("提示：您还未拥有该权限功能，请联系客服！", "提示");
                return;
            }

            // A coupon present overrides the label with its ActualPrice, which is the same source
            // the main constructor used for _discountMoney.
            if (_memberInfo != null)
            {
                lblDiscountMoney.Text = _memberInfo.ActualPrice.ToString();
            }
            // Only texts with a dot after the first character are considered; "12.3456" splits
            // into a four-digit fraction and becomes 12.35, while "12.5" and "12" are left as they
            // are.
            if (lblDiscountMoney.Text.IndexOf('.') > 0)
            {
                if (lblDiscountMoney.Text.Split('.')[1].Length >= 3)
                {
                    lblDiscountMoney.Text = Math.Round(double.Parse(lblDiscountMoney.Text), 2, MidpointRounding.AwayFromZero).ToString();
                }
            }
        }


        /// <summary>
        /// Wires every handler of the form: close and drag on the header, hover and press colors on
        /// both channel panels and on the Esc and Enter labels, clicks that start each channel, and
        /// keys that move the highlight or confirm.
        /// </summary>
        private void InitEvent()
        {
            pbClose.Click += (sender, e) => Close();
            pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
            pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
            pbClose.MouseDown += NavigateStyleTool.MouseDown;
            pbClose.MouseUp += NavigateStyleTool.MouseUp;

            // Both the header panel and its title label start and continue a drag, so the whole
            // bar can move the borderless form.
            pnlHeader.MouseDown += DragFormDown;
            lblFormTitle.MouseDown += DragFormDown;
            pnlHeader.MouseMove += DragFormMove;
            lblFormTitle.MouseMove += DragFormMove;
            //panelExBalancePay点击支付
            panelExBalancePay.MouseEnter += (sender, e) =>
            {
                // The three theme branches paint alike: balance panel and its label in the normal
                // color, mobile panel and its label in the disabled color. For any other theme no
                // colors change, but the cursor and _select are still updated.
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                    label2.BackColor = ColorService.Instance.NormalColor;

                    panelExMobilePay.BackColor = ColorService.Instance.DisableColor;
                    label3.BackColor = ColorService.Instance.DisableColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                    label2.BackColor = ColorService.Instance.NormalColor;

                    panelExMobilePay.BackColor = ColorService.Instance.DisableColor;
                    label3.BackColor = ColorService.Instance.DisableColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                    label2.BackColor = ColorService.Instance.NormalColor;

                    panelExMobilePay.BackColor = ColorService.Instance.DisableColor;
                    label3.BackColor = ColorService.Instance.DisableColor;

                }
                panelExBalancePay.Cursor = Cursors.Hand;
                _select = MOUSESELECTINDIO.SELECTBalancePay;
            };
            // For the three known themes the handler first paints the panel and its label in the
            // disabled color, then repaints only the panel in the normal color.
            panelExBalancePay.MouseLeave += (sender, e) =>
            {
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.DisableColor;
                    label2.BackColor = ColorService.Instance.DisableColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.DisableColor;
                    label2.BackColor = ColorService.Instance.DisableColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.DisableColor;
                    label2.BackColor = ColorService.Instance.DisableColor;
                }
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                }
            };

            // Press and release keep the balance panel in the theme's normal color, so the
            // selection shown by the highlight stays on balance.
            panelExBalancePay.MouseDown += (sender, e) =>
            {


                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;

                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;

                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;

                }

            };

            panelExBalancePay.MouseUp += (sender, e) =>
            {
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                }

                _activeSetup = 0;//余额支付选中
            };

            //panelExBalancePay点击支付结束

            //panelExMobilePay点击支付
            panelExMobilePay.MouseEnter += (sender, e) =>
            {
                // Mirrors the balance panel's MouseEnter, moving the highlight and _select to the
                // mobile channel.
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                    label3.BackColor = ColorService.Instance.NormalColor;

                    panelExBalancePay.BackColor = ColorService.Instance.DisableColor;
                    label2.BackColor = ColorService.Instance.DisableColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                    label3.BackColor = ColorService.Instance.NormalColor;

                    panelExBalancePay.BackColor = ColorService.Instance.DisableColor;
                    label2.BackColor = ColorService.Instance.DisableColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                    label3.BackColor = ColorService.Instance.NormalColor;

                    panelExBalancePay.BackColor = ColorService.Instance.DisableColor;
                    label2.BackColor = ColorService.Instance.DisableColor;
                }
                panelExMobilePay.Cursor = Cursors.Hand;
                _select = MOUSESELECTINDIO.SELECTMobilePay;
                // Unlike the balance panel, entering the mobile panel also sends an Up key, which
                // reaches a KeyUp handler only on the control that holds focus.
                SendKeys.Send("{up}");
            };
            // Same two-step painting as the balance panel's MouseLeave, applied to the mobile
            // panel and its label.
            panelExMobilePay.MouseLeave += (sender, e) =>
            {
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.DisableColor;
                    label3.BackColor = ColorService.Instance.DisableColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.DisableColor;
                    label3.BackColor = ColorService.Instance.DisableColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.DisableColor;
                    label3.BackColor = ColorService.Instance.DisableColor;
                }
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                }
            };

            panelExMobilePay.MouseDown += (sender, e) =>
            {
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;

                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;

                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;

                }
            };

            panelExMobilePay.MouseUp += (sender, e) =>
            {
                if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                }

                _activeSetup = 1;
            };
            //panelExMobilePay点击支付结束

            lblEsc.MouseEnter += ((sender, e) => lblEsc.BackColor = Color.FromArgb(234, 234, 234));
            // The Esc and Enter labels act as buttons: grey on hover, white when left, the theme
            // color with white text while pressed and back to black on white when released.
            lblEsc.MouseLeave += ((sender, e) => lblEsc.BackColor = Color.White);
            lblEsc.MouseDown += ((sender, e) =>
            {
                lblEsc.BackColor = ColorService.Instance.NormalColor;
                lblEsc.ForeColor = Color.White;
            });
            lblEsc.MouseUp += ((sender, e) =>
            {
                lblEsc.BackColor = Color.White;
                lblEsc.ForeColor = Color.Black;
            });

            lblEnter.MouseEnter += ((sender, e) => lblEnter.BackColor = Color.FromArgb(234, 234, 234));
            lblEnter.MouseLeave += ((sender, e) => lblEnter.BackColor = Color.White);
            lblEnter.MouseDown += ((sender, e) =>
            {
                lblEnter.BackColor = ColorService.Instance.NormalColor;
                lblEnter.ForeColor = Color.White;
            });
            lblEnter.MouseUp += ((sender, e) =>
            {
                lblEnter.BackColor = Color.White;
                lblEnter.ForeColor = Color.Black;
            });

            // Both the panel and the caption drawn on it start the same channel, since a click on
            // the caption does not reach the panel underneath.
            panelExBalancePay.Click += ((sender, e) =>
            {
                PayBalanceChannel();
            });
            label2.Click += ((sender, e) =>
            {
                PayBalanceChannel();
            });

            panelExMobilePay.Click += ((sender, e) =>
            {
                PayMobileChannel();
            });

            label3.Click += ((sender, e) =>
            {
                PayMobileChannel();
            });

            // The labels give the mouse the same two actions the keyboard has through Escape and
            // Enter.
            lblEsc.Click += ((sender, e) => Esc());

            lblEnter.Click += ((sender, e) => Enter());

            //支持键盘操作
            panelExBalancePay.KeyUp += ((sender, e) =>
            {
                // Each key is tested separately, so one KeyUp can trigger only the action for its
                // own key code.
                if (e.KeyCode == Keys.Escape)
                {
                    Esc();
                }

                if (e.KeyCode == Keys.Enter)
                {
                    Enter();
                }

                // Down moves the highlight to mobile by color alone; because Enter reads the
                // balance panel's color, the next Enter then starts the mobile channel.
                if (e.KeyCode == Keys.Down)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.DisableColor;
                    label2.BackColor = ColorService.Instance.DisableColor;

                    panelExMobilePay.BackColor = ColorService.Instance.NormalColor;
                    label3.BackColor = ColorService.Instance.NormalColor;
                }
            });

            panelExMobilePay.KeyUp += ((sender, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Esc();
                }

                if (e.KeyCode == Keys.Enter)
                {
                    Enter();
                }

                // Up moves the highlight back to balance, making balance the choice for Enter.
                if (e.KeyCode == Keys.Up)
                {
                    panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                    label2.BackColor = ColorService.Instance.NormalColor;

                    panelExMobilePay.BackColor = ColorService.Instance.DisableColor;
                    label3.BackColor = ColorService.Instance.DisableColor;
                }
            });
            this.Disposed += ((sender, e) =>
            {
            });

        }
        /// <summary>
        /// Pays the discounted price through PayTypeFrm, then on success books the order through
        /// the member service and prints a receipt; the form closes in every case, and errors are
        /// logged instead of thrown.
        /// </summary>
        private void PayMobileChannel()
        {

            try
            {
                string _price;
                // Formats the price for PayTypeFrm: "12.3456" becomes "12.35", "12.5" goes through
                // double.Parse to "12.5", and "12" gets ".00" appended to read "12.00".
                if (_discountMoney.IndexOf('.') > 0)
                {
                    if (_discountMoney.Split('.')[1].ToString().Length >= 3)
                    {
                        _price = Math.Round(double.Parse(_discountMoney), 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else
                    {
                        _price = double.Parse(_discountMoney).ToString();
                    }
                }
                else
                {
                    _price = _discountMoney.ToString() + ".00";
                }

                //会员支付的单码单收开关关闭掉
                bool _SingleVoucher = GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher;
                // The flag is switched off only for the time the dialog is shown and restored
                // right after ShowDialog returns.
                GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = false;

                // The boolean and -1 arguments are passed as given; the price is the formatted
                // text built above.
                PayTypeFrm f = new PayTypeFrm(_price, _mainHandle, true, -1,false);

                f.payChannelControl.enterSupp = true;

                // Marks the payment dialog as opened from the member flow before it is shown.
                f._controltype = "Member";
                f.BringToFront();
                f.StartPosition = FormStartPosition.CenterScreen;

                f.TopMost = true;
                
                // Modal with this form as owner, so the code below runs only after the payment
                // dialog closes.
                f.ShowDialog(this);
                //还原单码单收开关
                GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = _SingleVoucher;

                // Success is either a cash result or a result whose PayStatus is 1. PayOrder then
                // receives the pre-discount amount, the discounted price twice, an order number of
                // "xf" plus the current time to the second, and the card id parsed as an int,
                // which throws on non-numeric text and ends in the catch below.
                if (f.iscash || (f.GetResult() != null && f.GetResult().PayStatus == 1))
                {
                    //支付成功，开始进行会员和余额支付
                    _memberService.PayOrder(_memberInfo2.Id, Convert.ToDecimal(_money), 0, Convert.ToDecimal(_memberInfo.ActualPrice), 0, Convert.ToDecimal(_memberInfo.ActualPrice), "xf" + DateTime.Now.ToString("yyyyMMddHHmmss"), int.Parse(_memberInfo2.CardId), "", 0, Domain.Enum.PayTypeEnum.ExService, "");

                    // Receipt fields for PrintVoucher; balance-paid amounts are zero because the
                    // whole discounted price went through the mobile channel.
                    Dictionary<string, string> urlParams = new Dictionary<string, string>();
                    urlParams.Add("Truename", _memberInfo2.Truename);
                    urlParams.Add("Tel", _memberInfo2.Tel);
                    urlParams.Add("OrderId", "");
                    urlParams.Add("AddTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    urlParams.Add("PayStatus", "支付成功");
                    urlParams.Add("CardNum", _memberInfo2.true_cardnum);
                    urlParams.Add("Amount", _money);
                    // Prints the coupon's rate after the 会员折扣 prefix, e.g. a rate of 8.5 gives
                    // "会员折扣8.5折".
                    urlParams.Add("DiscInfo", "会员折扣" + _memberInfo.Discountrate.ToString() + "折");
                    urlParams.Add("YuEAmount", "0");
                    urlParams.Add("Money", "0");
                    // Rounded through double to two decimals away from zero, e.g. an ActualPrice
                    // of 88.4567 prints as 88.46; DiscAmount uses the same value.
                    urlParams.Add("MobileMoney", Math.Round(double.Parse(_memberInfo.ActualPrice.ToString()), 2, MidpointRounding.AwayFromZero).ToString());
                    // The remaining balance is cash plus free balance, which a payment by mobile
                    // leaves untouched. For example, 100 + 20 gives 120.
                    urlParams.Add("BalMoney", (_memberInfo2.Money + _memberInfo2.Freemoney).ToString());
                    urlParams.Add("DiscAmount", Math.Round(double.Parse(_memberInfo.ActualPrice.ToString()), 2, MidpointRounding.AwayFromZero).ToString());
                    urlParams.Add("PayTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    urlParams.Add("Remarks", "");

                    //打印小票
                    _memberService.PrintVoucher(Domain.Enum.MemberTransTypeEnum.PayOrder, urlParams);

                }


                // Cleared whatever the outcome so the owner reads this as a non-balance payment.
                payType = false;
                if (f.GetResult() != null)
                {
                    // Only a result with status 1 triggers the follow-up command; a cash success
                    // without a result skips it.
                    if (f.GetResult().PayStatus == 1)
                    {
                        isesc = false;
                        f.SimulateKeyCmd("Member");
                    }
                }
            }
            catch (Exception se)
            {
                // The message keeps the prefix 会员快捷支付发生错误 followed by the exception text, and the
                // exception is also passed to the logger.
                LogUtil.ErrorLog("会员快捷支付发生错误" + se.Message, se);
            }
            // Outside the try, so the form closes after both success and failure.
            this.Close();
        }
        /// <summary>
        /// Accepts the balance channel unless mycost is negative; acceptance just sets payType and
        /// closes, and the actual balance deduction is left to whoever opened this form.
        /// </summary>
        private void PayBalanceChannel()
        {
            if (mycost < 0)
            {
                // On the first refusal the panel and caption are disabled and the form closes; a
                // second call finds noMoney set and only returns.
                if (!noMoney)
                {
                    panelExBalancePay.Enabled = false;
                    label2.Enabled = false;
                    noMoney = true;
                    Close();
                }

                return;
            }
            payType = true;
            this.Close();
        }
        /// <summary>
        /// Builds a payment dialog with amount "0" only to send it the "Member" key command,
        /// without showing it.
        /// </summary>
        public void SimlateKeys()
        {
            PayTypeFrm f = new PayTypeFrm("0", _mainHandle, true, -1, false);
         
            f.SimulateKeyCmd("Member");
            
        }
        /// <summary>
        /// Closes this form, flags the escape, and cancels a payment dialog that is still open:
        /// first one titled "PayTypeFrm", and only when none is found, one titled
        /// "MemberPayTypeFrm".
        /// </summary>
        private void Esc()
        {
            try
            {

                Close();
                isesc = true;
                IntPtr intPayTypeForm = FindWindow(null, "PayTypeFrm");
                if (intPayTypeForm != IntPtr.Zero)
                {
                    // dynamic defers the lookup of successResult to run time, so the found form
                    // must expose that member; a missing member raises a binder exception that the
                    // empty catch swallows.
                    dynamic f = Control.FromHandle(intPayTypeForm) as Form;

                    if (f.successResult != null && !f.IsDisposed)
                    {

                        // Setting successResult to false before closing lets that dialog's owner
                        // see the payment as not completed.
                        f.successResult = false;
                        f.Close();
                    }
                }
                else
                {
                    IntPtr intMemberTypeForm = FindWindow(null, "MemberPayTypeFrm");
                    if (intMemberTypeForm != IntPtr.Zero)
                    {
                        dynamic f = Control.FromHandle(intMemberTypeForm) as Form;


                        if (f.successResult != null && !f.IsDisposed)
                        {


                            f.successResult = false;
                            f.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// The balance panel's color, not _select, decides: normal color means balance, anything
        /// else means mobile. With a theme outside the three known ones no highlight is painted at
        /// start, so the result depends on whether the panel's color happens to equal NormalColor.
        /// </summary>
        private void Enter()
        {
            switch (panelExBalancePay.BackColor == ColorService.Instance.NormalColor)
            {
                case true:
                    PayBalanceChannel();
                    break;
                case false:
                    PayMobileChannel();
                    break;
                default:
                    PayBalanceChannel();
                    break;
            }
        }
        /// <summary>
        /// Sets form-level look and paint options, colors the header from the current theme and
        /// keeps it in step with later theme changes.
        /// </summary>
        private void InitStyle()
        {
            this.ShowInTaskbar = false;
            this.BackColor = Color.FromArgb(248, 248, 248);
            // Full painting in WM_PAINT with double buffering and user paint reduces flicker on
            // this borderless form; ResizeRedraw repaints it whole on resize.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // Only the header is recolored on theme changes; the panels keep the colors set here
            // until a mouse or key handler repaints them.
            pbClose.BackgroundImage = ImagesContainer.GetImage("icon_close_normal.png");


            InitControlColor();
            // The handler is removed on Disposed so the singleton ColorService does not keep this
            // form alive or call into its disposed controls.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            // The balance panel starts highlighted, which makes balance the default for Enter. For
            // a theme other than orange, blue or green, neither panel is painted here.
            if (ColorService.Instance.ColorType == ColorType.orange)
            {
                panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                panelExMobilePay.BackColor = ColorService.Instance.DisableColor;

                label2.BackColor = ColorService.Instance.NormalColor;
                label3.BackColor = ColorService.Instance.DisableColor;
            }
            else if (ColorService.Instance.ColorType == ColorType.blue)
            {
                panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                panelExMobilePay.BackColor = ColorService.Instance.DisableColor;

                label2.BackColor = ColorService.Instance.NormalColor;
                label3.BackColor = ColorService.Instance.DisableColor;
            }
            else if (ColorService.Instance.ColorType == ColorType.green)
            {
                panelExBalancePay.BackColor = ColorService.Instance.NormalColor;
                panelExMobilePay.BackColor = ColorService.Instance.DisableColor;

                label2.BackColor = ColorService.Instance.NormalColor;
                label3.BackColor = ColorService.Instance.DisableColor;
            }
        }
        /// <summary>
        /// Offset of the press inside the dragged control, kept between DragFormDown and
        /// DragFormMove.
        /// </summary>
        int _formX;
        int _formY;
        /// <summary>
        /// Stores where inside the control the left button went down, less one pixel.
        /// </summary>
        private void DragFormDown(object sender, MouseEventArgs e)
        {
            _formX = e.X - 1;
            _formY = e.Y - 1;
        }

        /// <summary>
        /// While the left button is held the form follows the cursor: a press at (50, 10) stores
        /// offsets 49 and 9, so a cursor at (300, 200) places the form at Left 251, Top 191.
        /// </summary>
        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Left = Cursor.Position.X - _formX;
                this.Top = Cursor.Position.Y - _formY;
            }
        }
        /// <summary>
        /// Paints the header bar in the theme's normal color; called once at start and again on
        /// each theme change.
        /// </summary>
        private void InitControlColor()
        {
            pnlHeader.BackColor = ColorService.Instance.NormalColor;
        }

        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        /// <summary>
        /// Shows a success note with the configured completion seconds, a message box, then closes
        /// the MemberPayTypeFrm window and this form; with the default argument this form is also
        /// disposed.
        /// </summary>
        public void changeMsg(bool IsDispons = true)
        {
            lblMsg.Visible = true;
            lblMsg.Text = "提示：现金消费成功！" + GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond + "/s";
            // The extra arguments are passed as given: true and 1000.
            LFMessageBox.Show("提示：消费成功！", "提示", true, 1000);
            CloseMainPayChannelFrm();
            Close();

            if (IsDispons)
                Dispose();

        }
        /// <summary>
        /// Looks up a window titled "MemberPayTypeFrm" and disposes the control behind its handle.
        /// </summary>
        private static void CloseMainPayChannelFrm()
        {
            IntPtr intPtrMainForm = Win32Api.FindWindow(null, "MemberPayTypeFrm");
            if (intPtrMainForm != IntPtr.Zero)
            {
                Control.FromHandle(intPtrMainForm).Dispose();
            }
        }

        /// <summary>
        /// Runs the action once after the given number of seconds on a Windows Forms timer, so it
        /// runs on the UI thread; 3 gives an interval of 3000 ms. The action runs before Stop in
        /// the same tick.
        /// </summary>
        private void Sleep(int second, Action a)
        {
            Timer t = new Timer();
            t.Interval = second * 1000;
            t.Tick += (sender, e) =>
            {
                a.Invoke();
                t.Stop();
            };
            t.Start();
        }



    }
}
