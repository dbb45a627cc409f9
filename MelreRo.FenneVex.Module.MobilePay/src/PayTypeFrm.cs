/*
 * Shows the amount to collect, hosts a payment channel control and steps it through a payment with
 * a counter in _setup. Enter, whether pressed on the keyboard or clicked on its label, runs the
 * "Pay" action, which activates the channel and then adds whatever the control's Enter returns.
 * Esc runs "CancelPay", which first opens an amount editor, then subtracts what the control's Esc
 * returns and closes once the counter reaches zero. When the form is disposed, it asks the cash
 * service whether the order was paid and, if so, starts key simulation toward the main window
 * through reflection. After loading, a timer and a background thread keep pulling the form to the
 * foreground.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.AssemblyHelper;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class PayTypeFrm : Form
    {
        public bool AutoBar { get; set; }

        public List<GoodsItem> TranScanGoods { get; set; }

        /// <summary>
        /// Set by _resultCheckScusse: true once a cash order is confirmed as paid, false as soon as
        /// a non-cash result is checked.
        /// </summary>
        public bool iscash = false;

        /// <summary>
        /// Amount as text. It starts as the constructor argument and is replaced when the user
        /// edits the amount. Enter is ignored while it is exactly "0", and SimulateType treats ""
        /// as "0.00".
        /// </summary>
        private String _money;
        /// <summary>
        /// Main window handle, passed to the channel control, to the customer-form notification and
        /// to the key simulator.
        /// </summary>
        private IntPtr _mainHandle;
        private delegate void KeyboardStyleAction(int action);
        /// <summary>
        /// Hook run for each key before dispatch. All entries do nothing, but the -1 entry must
        /// exist because unmapped keys resolve to -1, and the lookup would otherwise throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<int, KeyboardStyleAction> _keyboardDic;
        /// <summary>
        /// Holds the "Pay" and "CancelPay" steps. Both call themselves again through this
        /// dictionary, so they must be registered before any key event fires.
        /// </summary>
        private Dictionary<string, Action> _payProcessActionDic;
        private Dictionary<int, Action> _qrCodeWaitKeyAction;
        private int _currentCodePayType;

        private int _currentPayType = 1;
        /// <summary>
        /// Payment step: 0 means the channel is not yet activated and 1 means activated. Higher
        /// values come from the control's Enter results. ClosePay returns Cancel at 0 and OK
        /// otherwise.
        /// </summary>
        private int _setup = 0;

        /// <summary>
        /// Becomes nonzero after the first Esc past step 0 opens the amount editor; later Esc
        /// presses step the channel back instead.
        /// </summary>
        private int escSetup;

        /// <summary>
        /// Selects the simulation target on disposal. "App" gives App, and any other value gives
        /// Member.
        /// </summary>
        public string _controltype = "App";
        /// <summary>
        /// When false, the amount editor textbox is not added to the panel, and hiding the amount
        /// label or the editor triggers a cancel step and closes the form.
        /// </summary>
        public bool _controlEscEnable = false;

        [DllImport("user32.dll", EntryPoint = "SetActiveWindow")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// ORs an extra flag into the window class style. Class styles apply only when the handle
        /// is created, so this must be set here rather than later.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams result = base.CreateParams;
                result.ClassStyle = result.ClassStyle | 0x20000;
                return result;
            }
        }

        /// <summary>
        /// Passes the text straight to the channel control.
        /// </summary>
        public void writeBarText(String str)
        {
            payChannelControl.changeBarString(str);
        }

        ICashService _cashService;

        /// <summary>
        /// Last order captured when a PAY_RESULT message arrives. It stays null until then and is
        /// returned by GetResult.
        /// </summary>
        OrderItem _resultOrder;
        /// <summary>
        /// The three payment-key messages re-enable the channel control and set its enterSupp flag,
        /// and PAY_RESULT stores the control's result. These messages are not passed to the base
        /// class; every other message is, which the form needs in order to work at all.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case app_Message.PAY_RESULT:
                    _resultOrder = payChannelControl.GetResult();
                    break;

                case app_Message.PAY_KEY:
                case app_Message.PAY_KEY_UP:
                case app_Message.PAY_KEY_DOWN:
                    payChannelControl.enterSupp = true;
                    payChannelControl.Enabled = true;
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        private Thread threadDoFocus;
        /// <summary>
        /// Fires once: its tick handler stops it, so the form is raised and focused a single time,
        /// 500 ms after construction.
        /// </summary>
        public System.Windows.Forms.Timer timer;

        /// <summary>
        /// 是否成功支付结果，用于会员模块线程判断会员支付
        /// </summary>
        public bool successResult = false;

        /// <summary>
        /// InitializeComponent must run first because every later step touches designer controls.
        /// The warning label shows only in Intelligent distinguish mode and when type is not 1.
        /// Reading this.Handle here forces the window handle to be created inside the constructor.
        /// </summary>
        public PayTypeFrm(String money, IntPtr mainHandle, bool isReceivePayMsgBySelf = true,int type=-1,bool _isPayOrderFrm = false)
        {
            InitializeComponent();

            _money = money;
            _mainHandle = mainHandle;
            if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.Intelligent&&type!=1)
            {
                lblMsgIfTot.Visible = true;
            }
            else
            {
                lblMsgIfTot.Visible = false;
            }
            lblPayResultRealMoney.Text = money;
            InitStyle();
            InitEvent();
            _cashService = new CashService(new OrderRepository(new CommonResultRepository()),
                new OrderRepository(new CommonResultRepository()), new WinformNotifyService());

            _setup = 0;

            // Named callbacks handed to the channel control: lock and unlock the Enter and Esc
            // labels. "resultAction" closes the form when the order is paid and otherwise
            // reactivates the channel with the current amount.
            Dictionary<string, Action> waitKeyAction = new Dictionary<string, Action>()
            {
                { "lockEnterStyle", () => { lblEnter.Enabled = false; } },
                { "unLockEnterStyle", () => { lblEnter.Enabled = true; } },
                { "lockEscStyle", () => { lblReset.Enabled = false; } },
                { "unLockEscStyle", () => { lblReset.Enabled = true; } },
                { "resultAction", () => { _resultCheckScusse(() => { ClosePay(); },()=> { payChannelControl.Active(_money); }); } }
            };

            payChannelControl.IsPayOrderFrm = _isPayOrderFrm;

            // The close-request event is subscribed only in pay-order mode, where the control
            // itself ends the dialog.
            if (_isPayOrderFrm)
            {
                payChannelControl.DisPrewWinEv += new PayChannelControl.CashOrderCloseForm(uc_CashPayType_DisPrewWinEv);
            }
            // Only when this form receives payment messages itself does the control get this
            // form's handle, so that PAY_RESULT and the key messages reach WndProc; otherwise it
            // gets IntPtr.Zero.
            if (isReceivePayMsgBySelf)
            {
                payChannelControl.Init(_cashService, waitKeyAction, mainHandle, this.Handle,
                    GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority());
            }
            else
            {
                payChannelControl.Init(_cashService, waitKeyAction, mainHandle, System.IntPtr.Zero,
                    GlobalCacheService.Instance.ShopConfig.GetPayChannelAuthority());
            }

            this.TopMost = true;
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 500;
            timer.Tick += this.timer_Tick;

            timer.Start();
            InitControlColor();
            // ColorService is a shared instance, so the handler is removed on Disposed to stop it
            // from reaching into a disposed form.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }
        /// <summary>
        /// true ends the dialog with OK, false with Cancel.
        /// </summary>
        private void uc_CashPayType_DisPrewWinEv(bool b)
        {
            if (b)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Does nothing when there is no result or the order id is empty. Non-cash orders are
        /// looked up by id, and the JSON reply must have status "10000"; then the entry whose
        /// orderid matches is checked, and paystatus 1 runs callback, anything else runs a2. Cash
        /// orders use GetOrderDetail and need PayStatus 1. A failed query runs neither callback.
        /// </summary>
        private void _resultCheckScusse(Action callback,Action a2=null)
        {
            if (payChannelControl.GetResult() != null && !string.IsNullOrEmpty(payChannelControl.GetResult_OrderId()))
            {
                var orderid = payChannelControl.GetResult_OrderId();
                if (payChannelControl.GetResult().Payment != "cash")
                {
                    iscash = false;
                    var json = _cashService.NewGetOrderDetailByOrderId(orderid, PayTypeEnum.None, "", "", "", "");
                    dynamic lo = JsonHelper.Deserialize(json);
                    dynamic status = lo.status;
                    if (status == "10000")
                    {
                        var list = lo.lists;
                        var message = lo.message;
                        List<dynamic> ll = list as List<dynamic>;
                        // FirstOrDefault takes the first list entry with this order id.
                        var obj = ll.Where(t => t.orderid == orderid).FirstOrDefault();

                        //1成功
                        if (int.Parse(obj.paystatus.ToString()) == 1)
                        {
                            callback();
                            return;
                        }
                        else
                        {
                            if (a2 != null)
                                a2();
                        }
                    }
                }
                else
                {
                    var detail = _cashService.GetOrderDetail(orderid, PayTypeEnum.CashPay);
                    if (detail.Result == ResultCode.Success)
                    {
                        if (detail.Data.PayStatus != null && detail.Data.PayStatus.GetValueOrDefault() == 1)
                        {
                            callback();
                            // Set after callback, so the callback still sees the previous value.
                            iscash = true;
                            return;
                        }
                        else
                        {
                            if (a2 != null)
                                a2();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stops the timer first so this runs only once.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            this.BringToFront();
            this.Focus();
        }

        private void SimulateKeys()
        {
            AssemblyHandler.Invoke(MemberService.Instance.SimulateConfigInfo, MemberService.Instance.SimulateConfigInfo, _mainHandle, "MelreRo.FenneVex.App.Simulation.PayCompleteKeySimulate", "");
        }

        /// <summary>
        /// Empty, null and unknown values do nothing; only "App" and "Member" simulate.
        /// </summary>
        public void SimulateKeyCmd(string type)
        {
            if (string.IsNullOrEmpty(type))
            {
                return;
            }
            switch (type)
            {
                case "App":
                    SimulateType(0);
                    break;

                case "Member":
                    SimulateType(1);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 0 selects App and 1 selects Member; any other number stays App. Without simulate
        /// configuration, Intelligent mode only resets SmartMoneyValue to "0.00" and clears the
        /// main window's _isfirst. Otherwise the amount is published, and a simulator built for the
        /// main window runs backaction, gets FormStr set, then runs Simulate, in that order.
        /// </summary>
        public void SimulateType(int type)
        {
            string str = "App";
            if (type == 0)
            {
                str = "App";
            }
            if (type == 1)
            {
                str = "Member";
            }
            if (GlobalCacheService.Instance.SimulateConfigInfo == null || GlobalCacheService.Instance.SimulateConfigInfo.Count <= 0)
            {
                if ((GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.Intelligent))
                {
                    GlobalCacheService.Instance.SmartMoneyValue = "0.00";
                    //打开识别
                    Control ss = Control.FromHandle(_mainHandle);

                    // Late-bound through dynamic, so the control behind the main handle must have
                    // a settable _isfirst member or a runtime binder exception is thrown.
                    dynamic s2 = ss;
                    s2._isfirst = false;
                }
                return;
            }
            GlobalCacheService.Instance.SmartMoneyValue = _money == "" ? "0.00" : _money;
            // The simulator type must exist in the entry assembly; Assembly.CreateInstance returns
            // null when it does not, and the next line then throws.
            Assembly assembly = Assembly.GetEntryAssembly();
            object ob = assembly.CreateInstance("MelreRo.FenneVex.App.Simulation.PayCompleteKeySimulate", true, BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public, null, new object[] { _mainHandle }, null, null);
            Type t = ob.GetType();
            // A second instance is created from the type; backaction, FormStr and Simulate all act
            // on this one.
            object ok = Activator.CreateInstance(t, new object[] { _mainHandle });
            MethodInfo methodbaction = t.GetMethod("backaction");
            object[] parm = new object[] { };
            methodbaction.Invoke(ok, parm);
            switch (str)
            {
                case "App":
                    FieldInfo fieldapp = t.GetField("FormStr");
                    fieldapp.SetValue(ok, "App");
                    break;
                case "Member":
                    FieldInfo fieldmember = t.GetField("FormStr");
                    fieldmember.SetValue(ok, "Member");
                    break;
            }
            MethodInfo method = t.GetMethod("Simulate");
            object[] parm2 = new object[] { };
            method.Invoke(ok, parm2);
        }


        /// <summary>
        /// Null until a PAY_RESULT message has been handled.
        /// </summary>
        public OrderItem GetResult()
        {
            return _resultOrder;
        }

        private void InitStyle()
        {
            pbClose.BackgroundImage = ImagesContainer.GetImage("icon_close_normal.png");
        }

        /// <summary>
        /// Must run after InitializeComponent. It wires closing, dragging, key routing and the step
        /// actions.
        /// </summary>
        private void InitEvent()
        {
            Load += OrderPayFrm_Load;
            FormClosing += PayTypeFrm_FormClosing;
            pnlHeader.MouseDown += DragFormDown;
            pnlHeader.MouseMove += DragFormMove;
            pbClose.Click += (sender, e) =>
            {
                ClosePay();
            };
            pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
            pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
            pbClose.MouseDown += NavigateStyleTool.MouseDown;
            pbClose.MouseUp += NavigateStyleTool.MouseUp;
            // Any failure while checking the result or simulating keys is logged with the control
            // type and is not rethrown.
            Disposed += (param0, param1) =>
            {
                try
                {
                    _resultCheckScusse(() =>
                   {
                       if (_controltype == "App")
                       {
                           SimulateKeyCmd("App");
                       }
                       else
                       {
                           SimulateKeyCmd("Member");
                       }
                   });

                }
                catch (Exception ex)
                {
                    LogUtil.ErrorLog(string.Format("按键模拟异常[type:{0}]", _controltype), ex);
                }
            };
            _payProcessActionDic = new Dictionary<string, Action>();
            // Ignored while the Esc label is disabled. At step 0 it closes with Cancel. The first
            // Esc after that opens an amount editor over the amount label instead of stepping
            // back.
            _payProcessActionDic["CancelPay"] = () =>
            {
                if (!lblReset.Enabled) return;
                if (_setup == 0)
                {
                    ClosePay();
                    return;
                }

                TextBox tempTxt = null;
                if (escSetup == 0)
                {
                    escSetup++;
                    lblPayResultRealMoney.Focus();
                    // Editor placed at the amount label's position, with placeholder text that a
                    // click clears.
                    tempTxt = new TextBox { Location = new Point(lblPayResultRealMoney.Location.X, lblPayResultRealMoney.Location.Y), Text = "请输入修改金额", ForeColor = Color.Red, Size = new Size(120, 70), Font = new Font("微软雅黑", 14F) };
                    if (_controlEscEnable)
                    {
                        pnlContainer.Controls.Add(tempTxt);
                    }
                    tempTxt.BringToFront();
                    tempTxt.Focus();

                    SetForegroundWindow(tempTxt.Handle);
                    lblPayResultRealMoney.Hide();
                    // Return accepts the text only if RegexUtil.IsMoney passes. Then the label,
                    // _money and both control amounts get the new value and the editor is removed.
                    // Otherwise a prompt is shown and selected for retyping.
                    tempTxt.KeyDown += (sender, e) =>
                    {
                        if (e.KeyCode == Keys.Return)
                        {
                            if (RegexUtil.IsMoney(tempTxt.Text))
                            {
                                lblPayResultRealMoney.Text = tempTxt.Text;
                                _money = lblPayResultRealMoney.Text;

                                payChannelControl.changMoney(decimal.Parse(lblPayResultRealMoney.Text.Trim()));
                                //更改订单金额
                                payChannelControl.changeChildMoney(decimal.Parse(lblPayResultRealMoney.Text.Trim()));
                                tempTxt.Hide();
                                tempTxt.Dispose();
                                lblPayResultRealMoney.Show();
                            }
                            else
                            {
                                tempTxt.Text = "请键入金额";
                                tempTxt.Focus();
                                tempTxt.SelectAll();
                            }
                        }
                    };
                    tempTxt.MouseClick += (param0, param1) => tempTxt.Clear();

                    // Hiding the editor, including the Hide on a valid entry above, runs another
                    // cancel step and closes when _controlEscEnable is false.
                    tempTxt.VisibleChanged += (param0, param1) =>
                      {
                          if (tempTxt.Visible) return;
                          if (!_controlEscEnable)
                          {
                              _payProcessActionDic["CancelPay"]();
                              Close();
                          }
                      };
                    return;
                }
                else
                {
                    if (tempTxt != null)
                    {
                        tempTxt.Hide();
                        tempTxt.Dispose();
                    }

                }
                // This form's Text is "PayTypeFrm", so any open instance of this form matches the
                // title lookup.
                if (Win32Api.FindWindow(null, "PayTypeFrm") != IntPtr.Zero)
                {
                    payChannelControl.isUseSingleVoucher = false;
                }
                // Steps back by the control's Esc result. For example, from 2 with Esc returning 1
                // gives 1; returning 2 gives 0, and the recursive call then closes with Cancel.
                _setup -= payChannelControl.Esc();
                lblPayResultRealMoney.BringToFront();
                lblPayResultRealMoney.Show();
                if (_setup == 0)
                {
                    _payProcessActionDic["CancelPay"]();
                }
            };
            // Ignored while the Enter label is disabled. Step 0 activates the channel with the
            // amount and moves to 1. At step 1 the control's Enter result is added; reaching 2
            // recurses into case 2, which deactivates the channel. For example, Enter returning 1
            // gives 1 + 1 = 2, then UnActive; returning 0 leaves step 1.
            _payProcessActionDic["Pay"] = () =>
            {
                if (!lblEnter.Enabled) return;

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
            _keyboardDic[-1] = action => { return; };
            _keyboardDic[KeyboardAction.KeyEnter] = action => { return; };
            _keyboardDic[KeyboardAction.KeyEsc] = action => { return; };
            _keyboardDic[KeyboardAction.KeyUp] = action => { return; };
            _keyboardDic[KeyboardAction.KeyDown] = action => { return; };
            _keyboardDic[KeyboardAction.KeyDel] = action => { return; };
            // Both key-down and key-up are routed here. Dispatch below runs only for actions at or
            // above ActionUp, so the ordering of KeyboardAction values decides which events count.
            KeyDown += (sender, e) => { KeyboardActionImplementation(e.KeyValue, KeyboardAction.ActionDown); };
            KeyUp += (sender, e) => { KeyboardActionImplementation(e.KeyValue, KeyboardAction.ActionUp); };
            // The labels pass the Keys values of Enter (13) and Escape (27), which must equal
            // KeyboardAction.KeyEnter and KeyEsc for the switch to map them.
            lblEnter.Click += (sender, e) => { KeyboardActionImplementation(13, KeyboardAction.ActionClick); };
            lblReset.Click += (sender, e) => { KeyboardActionImplementation(27, KeyboardAction.ActionClick); };
            // The editor step hides this label, so with _controlEscEnable false, opening the
            // editor at once runs another cancel step and closes the form.
            lblPayResultRealMoney.VisibleChanged += (param0, param1) =>
              {
                  if (lblPayResultRealMoney.Visible) return;
                  if (!_controlEscEnable)
                  {
                      _payProcessActionDic["CancelPay"]();
                      Close();
                  }
              };
        }

        /// <summary>
        /// Stops both focus mechanisms so neither touches the form while it closes.
        /// </summary>
        private void PayTypeFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer.Stop();
            StopFocus();
        }

        /// <summary>
        /// Simulates an Enter key-up, so the form opens already at step 1 with the channel
        /// activated, unless the amount is "0".
        /// </summary>
        private void OrderPayFrm_Load(object sender, EventArgs e)
        {
            SelfAction("13");
            StartFocus();
        }

        /// <summary>
        /// Five attempts 300 ms apart, about 1.5 s in total, each marshalled to the UI thread with
        /// Invoke. The thread is a background thread, so it does not keep the process alive.
        /// </summary>
        private void StartFocus()
        {
            threadDoFocus = new Thread(() =>
            {
                for (int i = 5; i > 0; i--)
                {
                    Thread.Sleep(300);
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
            });
            threadDoFocus.IsBackground = true;
            threadDoFocus.Start();
        }

        private void StopFocus()
        {
            if (threadDoFocus != null)
            {
                threadDoFocus.Abort();
                threadDoFocus = null;
            }
        }

        /// <summary>
        /// Public form of StopFocus for callers outside the form.
        /// </summary>
        public void StopFocus_dy()
        {
            if (threadDoFocus != null)
            {
                threadDoFocus.Abort();
                threadDoFocus = null;
            }
        }

        /// <summary>
        /// Notifies the customer-facing form with action 0, then returns Cancel if no step was
        /// taken and OK otherwise.
        /// </summary>
        private void ClosePay()
        {
            _cashService.NotifyCustomerFormAction(_mainHandle, 0);

            this.DialogResult = (_setup == 0) ? DialogResult.Cancel : DialogResult.OK;
            this.Close();
        }

        #region 窗体拖拽事件

        /// <summary>
        /// Cursor offset inside the header at mouse-down, kept so dragging moves the form without a
        /// jump.
        /// </summary>
        private int _formX;
        private int _formY;

        private void DragFormDown(object sender, MouseEventArgs e)
        {
            _formX = e.X - 1;
            _formY = e.Y - 1;
        }

        /// <summary>
        /// For example, pressing at (10,5) stores (9,4); with the cursor then at screen (500,300)
        /// the form moves to left 491, top 296.
        /// </summary>
        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Left = Cursor.Position.X - _formX;
                this.Top = Cursor.Position.Y - _formY;
            }
        }

        #endregion 窗体拖拽事件

        #region 键盘按指定功能实现

        /// <summary>
        /// Maps a key value to a key and sign; unmapped keys become -1 with sign Ohter and trigger
        /// nothing. Up and Down move the channel selection, and Delete goes to the control.
        /// </summary>
        private void KeyboardActionImplementation(int ascii, int action)
        {
            #region KeyHandle

            int key = -1;
            ComputeSignEnum sign = ComputeSignEnum.Ohter;

            switch (ascii)
            {
                case KeyboardAction.KeyEnter:      //Enter
                    key = KeyboardAction.KeyEnter;
                    sign = ComputeSignEnum.Enter;
                    break;

                case KeyboardAction.KeyEsc:     //Esc
                    key = KeyboardAction.KeyEsc;
                    sign = ComputeSignEnum.Reset;
                    break;

                case KeyboardAction.KeyUp:      //箭头 上
                case KeyboardAction.KeyDown:    //箭头 下
                    key = ascii;
                    sign = ComputeSignEnum.Ohter;
                    break;

                case KeyboardAction.KeyDel:    //delete
                    key = ascii;
                    sign = ComputeSignEnum.Delete;
                    break;
            }

            #endregion KeyHandle

            _keyboardDic[key](action);

            if (action >= KeyboardAction.ActionUp && key >= 0)
            {
                switch (sign)
                {
                    case ComputeSignEnum.Ohter:
                        if (key == KeyboardAction.KeyUp)
                        {
                            payChannelControl.Up();
                            break;
                        }
                        if (key == KeyboardAction.KeyDown)
                        {
                            payChannelControl.Down();
                            break;
                        }
                        break;

                    case ComputeSignEnum.Enter:
                        // Only the exact text "0" blocks Enter; "0.00" still proceeds.
                        if (_money != "0" && _setup < 3)
                            _payProcessActionDic["Pay"]();
                            break;

                    case ComputeSignEnum.Reset:
                        // Esc dispatches only above step 0, so pressing Esc on the keyboard at
                        // step 0 does not close the form; the close button does.
                        if (_setup > 0)
                            _payProcessActionDic["CancelPay"]();
                        break;

                    case ComputeSignEnum.Delete:
                        if (key == KeyboardAction.KeyDel)
                        {
                            payChannelControl.Delete();
                        }
                        break;
                }
            }
        }

        #endregion 键盘按指定功能实现

        #region 自定义操作

        /// <summary>
        /// 自定义键盘动作
        /// </summary>
        public void SelfAction(string actionStr)
        {
            // Runs each comma-separated code as a key-up; a non-numeric code makes Convert.ToInt32
            // throw FormatException.
            foreach (string s in actionStr.Split(','))
            {
                KeyboardActionImplementation(Convert.ToInt32(s), KeyboardAction.ActionUp);
            }
        }

        /// <summary>
        /// 自定义按键动作
        /// </summary>
        public void Enter2()
        {
            // Activates the first entry of the control's pay-type selector.
            payChannelControl.uc_CheckPayType.Active(0);
        }

        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            var btn = (Control)sender;
            btn.BackColor = Color.FromArgb(234, 234, 234);   //234, 234, 234
        }

        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            var btn = (Control)sender;
            btn.BackColor = Color.White;
            btn.ForeColor = Color.FromArgb(49, 54, 42);
        }

        /// <summary>
        /// Pressed look uses the shared click color, and MouseUp and MouseLeave restore it.
        /// </summary>
        private void ButtonMouseDown(object sender, MouseEventArgs e)
        {
            var btn = (Control)sender;
            btn.BackColor = ColorService.Instance.ClickColor;
            btn.ForeColor = Color.White;
        }

        private void ButtonMouseUp(object sender, MouseEventArgs e)
        {
            var btn = (Control)sender;
            btn.BackColor = Color.White;
            btn.ForeColor = Color.FromArgb(49, 54, 42);
        }

        #endregion 自定义操作

        #region 样式管理

        private void InitControlColor()
        {
            // Header follows the shared normal color and is refreshed on each color change.
            pnlHeader.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        #endregion 样式管理

        /// <summary>
        /// Re-enables the Esc label, undoing the "lockEscStyle" callback.
        /// </summary>
        public void CanelPayThreadIn()
        {
            lblReset.Enabled = true;
        }
    }
}
