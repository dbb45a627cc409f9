/*
 * Drives a WinForms panel where the cashier picks one of four QR-code pay channels, requests a
 * payment QR code for an amount through ICashService, shows the code and then reacts to the
 * outcome. Control moves through a small state machine held in _paySetup. Phase 0 is for choosing
 * a channel with Up, Down, Enter or a mouse click. Phase 1 covers requesting and showing the QR
 * code. Phase 2 shows a success, timeout, cancel or failure result before _resultEnter is called.
 * Outcome notices arrive as window messages in WndProc and are dispatched on a worker task to the
 * handlers stored in _qrCodeWaitKeyAction, which also holds the Enter and Esc behaviour for the
 * waiting phase.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_QrCode : UserControl
    {
        /// <summary>
        /// Created directly in the constructor from a concrete repository chain instead of being
        /// passed in.
        /// </summary>
        readonly IMemberService _memberService;

        IntPtr _mainHandle = IntPtr.Zero;
        public IntPtr MainHandle { set { this._mainHandle = value; } }

        /// <summary>
        /// When left at IntPtr.Zero, the success handler searches the open forms for the cash
        /// plugin window. When set, success notices go straight to this handle with a zero payload.
        /// </summary>
        IntPtr _masterHandle = IntPtr.Zero;
        public IntPtr MasterHandle { set { this._masterHandle = value; } }

        /// <summary>
        /// Amount text given to Active. It is sent unchanged as total_fee, and the success handler
        /// reuses it to build the spoken message's file name.
        /// </summary>
        string _money;
        /// <summary>
        /// Phase of the flow: 0 while choosing a channel, 1 while the QR code is requested or
        /// shown, 2 while a result is shown. It is a public field, so outside code can change it
        /// directly. Up and Down only act while it is 0.
        /// </summary>
        public int _paySetup;
        /// <summary>
        /// Selected channel slot, in the buttons' top-to-bottom order: 0 pbAlipay (y=22), 1 pbWX
        /// (y=102), 2 pbUnipay (y=181), 3 pbBD (y=260). ActiveControl sets it to -1 when no channel
        /// is enabled.
        /// </summary>
        int _activeSetup = 0;

        /// <summary>
        /// Callback run through Invoke on the UI thread after each result screen has waited out its
        /// delay. Both failure paths and all three outcome handlers end with it.
        /// </summary>
        PayChannelControl.ResultEnter _resultEnter;

        bool _isLockEnter = false;
        Dictionary<string, Action> _enterStyleAction;
        /// <summary>
        /// The setter runs the matching entry of _enterStyleAction, which stays null until
        /// InitEvent creates it. Init must therefore run before this property, UnAction or Enter()
        /// is used. While the lock is true, Enter() returns 0 and does nothing.
        /// </summary>
        public bool IsLockEnter
        {
            set
            {
                _isLockEnter = value;
                if (value)
                {
                    _enterStyleAction["lock"]();
                }
                else
                {
                    _enterStyleAction["unlock"]();
                }
            }
        }
        /// <summary>
        /// Puts the control back into channel selection on slot 0 and reopens Enter. It leaves the
        /// Esc lock and any pending wait actions unchanged.
        /// </summary>
        public void UnAction()
        {
            _activeSetup = 0;
            _paySetup = 0;
            IsLockEnter = false;
        }

        bool _isLockEsc = false;
        Dictionary<string, Action> _escStyleAction;
        /// <summary>
        /// Works like IsLockEnter but for Esc(): the setter runs the lock or unlock style action,
        /// and while the lock is true Esc() returns 0.
        /// </summary>
        public bool IsLockEsc
        {
            set
            {
                _isLockEsc = value;
                if (value)
                {
                    _escStyleAction["lock"]();
                }
                else
                {
                    _escStyleAction["unlock"]();
                }
            }
        }

        /// <summary>
        /// _isSleepWaitLock is true while StartSleepWait counts down, and Enter() in phase 2 clears
        /// it to end the wait early. _isWaitKeyActionStatus is true from the moment the QR code is
        /// shown until a result message or an Esc cancel arrives. It controls whether Enter and Esc
        /// run the wait actions.
        /// </summary>
        bool _isSleepWaitLock = false;
        bool _isWaitKeyActionStatus = false;

        ICashService _cashService;

        /// <summary>
        /// The channel keys are alipay, wx, uni and bd. InitEvent wires a button only when its key
        /// is present and true. InitChannelStyle only checks that the key is present, so a key
        /// mapped to false still gets a normal image but has no handlers.
        /// </summary>
        Dictionary<string, bool> _payChannel;

        /// <summary>
        /// Actions for the waiting phase, stored by number. Enter() runs 13, Esc() runs 27, and
        /// QrCodePayResult runs 14, 15 and 16 for the three outcome messages. Active replaces the
        /// whole dictionary for each new amount.
        /// </summary>
        Dictionary<int, Action> _qrCodeWaitKeyAction;

        /// <summary>
        /// Order passed to the QR request callback. It is null from Active until that callback
        /// runs, and the success handler later updates the same object in place.
        /// </summary>
        OrderItem _resultOrderItem;

        public OrderItem GetResult()
        {
            return _resultOrderItem;
        }
        public uc_QrCode()
        {
            InitializeComponent();
            // Starts with an empty map, so InitChannelStyle, which runs on Load, sets no images
            // until Init supplies the real channel map.
            _payChannel = new Dictionary<string, bool>();

            _memberService = new MemberService(new Infrastructure.Repository.MemberRepository(new Infrastructure.Repository.CommonResultRepository()));

            this.Load += uc_QrCode_Load;
        }

        void uc_QrCode_Load(object sender, EventArgs e)
        {
            InitControlColor();

            // ColorService is a shared static instance, so the handler is removed on Dispose.
            // Otherwise the shared instance would keep calling into a disposed control.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        protected override void WndProc(ref Message m)
        {
            // Three custom messages carry the payment outcome, and each one is handed to
            // QrCodePayResult on a worker task. The outcome handlers block in StartSleepWait for
            // the configured seconds, so running them on the UI thread would freeze the window for
            // that time.
            switch (m.Msg)
            {
                case 0x464: //钱箱返回消息
                case 0x465:
                case 0x466:
                    {
                        // m is a ref parameter and a lambda cannot capture it, so the message
                        // number is copied to a local first.
                        int message = m.Msg;
                        Task.Factory.StartNew(() => { this.QrCodePayResult(message); });
                    }
                    break;
                default:
                    {
                        // All other messages keep the default UserControl handling.
                        base.WndProc(ref m);
                    }
                    break;
            }
        }

        void InitStyle()
        {
            // Both panels share one background image. InitChannelStyle then restyles the channel
            // buttons for the current colour theme.
            plPayTypeContainer.BackgroundImage = ImagesContainer.GetImage("result_bg.jpg");
            plPayTypeResultContainer.BackgroundImage = ImagesContainer.GetImage("result_bg.jpg");

            InitChannelStyle();
        }
        void InitChannelStyle()
        {
            // Sets each channel button whose key is present back to its normal image for the
            // current theme. A theme other than blue, orange or green leaves the image unchanged,
            // and only pbUnipay also gets a solid back colour. ActiveControl calls this first so
            // that the previously active button loses its active image.
            if (_payChannel.ContainsKey("alipay"))
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    pbAlipay.Image = ImagesContainer.GetImage("blue.btn_alipay_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    pbAlipay.Image = ImagesContainer.GetImage("orange.btn_alipay_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    pbAlipay.Image = ImagesContainer.GetImage("green.btn_alipay_normal.png");
                }
            }
            if (_payChannel.ContainsKey("wx"))
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    pbWX.Image = ImagesContainer.GetImage("blue.btn_wxpay_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    pbWX.Image = ImagesContainer.GetImage("orange.btn_wxpay_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    pbWX.Image = ImagesContainer.GetImage("green.btn_wxpay_normal.png");
                }
            }
            if (_payChannel.ContainsKey("bd"))
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    pbBD.Image = ImagesContainer.GetImage("blue.btn_ccpay_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    pbBD.Image = ImagesContainer.GetImage("orange.btn_ccpay_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    pbBD.Image = ImagesContainer.GetImage("green.btn_ccpay_normal.png");
                }
            }
            if (_payChannel.ContainsKey("uni"))
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    pbUnipay.Image = ImagesContainer.GetImage("blue.btn_unipay_normal.png");
                    pbUnipay.BackColor = Color.Blue;
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    pbUnipay.Image = ImagesContainer.GetImage("orange.btn_unipay_normal.png");
                    pbUnipay.BackColor = Color.Orange;
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    pbUnipay.Image = ImagesContainer.GetImage("green.btn_unipay_normal.png");
                    pbUnipay.BackColor = Color.Green;
                }
            }
        }

        void InitEvent()
        {
            // Creates lock and unlock style actions that do nothing, which Init may replace. It
            // then wires mouse handlers only for channels mapped to true. For each button,
            // MouseEnter and MouseLeave swap between hover and normal images unless that button is
            // the active slot, and MouseDown shows the active image. Click clears the previous
            // selection's style, makes this slot active and calls Enter(), which in phase 0
            // requests the QR code at once.
            _enterStyleAction = new Dictionary<string, Action>()
            {
                {"lock",()=>
                        {
                        }
                },
                {"unlock",()=>
                        {
                        }
                }
            };
            _escStyleAction = new Dictionary<string, Action>()
            {
                {"lock",()=>
                        {
                        }
                },
                {"unlock",()=>
                        {
                        }
                }
            };

            // pbAlipay is slot 0, so its hover and leave handlers skip when _activeSetup is 0 and
            // the active image stays visible.
            if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
            {
                pbAlipay.MouseEnter += (sender, e) =>
                {
                    if (_activeSetup == 0)
                    {
                        return;
                    }
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("blue.btn_alipay_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("orange.btn_alipay_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("green.btn_alipay_hover.png");
                    }
                };
                pbAlipay.MouseLeave += (sender, e) =>
                {
                    if (_activeSetup == 0)
                    {
                        return;
                    }
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("blue.btn_alipay_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("orange.btn_alipay_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("green.btn_alipay_normal.png");
                    }
                };
                pbAlipay.MouseDown += (sender, e) =>
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("blue.btn_alipay_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("orange.btn_alipay_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbAlipay.Image = ImagesContainer.GetImage("green.btn_alipay_active.png");
                    }
                };
                pbAlipay.Click += (sender, e) =>
                {
                    // The previously selected button is reset through
                    // NavigateStyleTool.ImageMouseUp with a made-up left-button event before this
                    // button becomes slot 0 and Enter() starts the request.
                    if (_activeSetup != 0)
                    {
                        // GetSetupControl walks forward to the next enabled slot. preSelect can
                        // therefore be a different button from the one at _activeSetup, or null
                        // when no enabled slot follows.
                        PictureBox preSelect = GetSetupControl(_activeSetup);
                        if (preSelect != null)
                        {
                            NavigateStyleTool.ImageMouseUp(preSelect, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                    }
                    _activeSetup = 0;
                    this.Enter();
                };
            }
            // pbWX is slot 1. Its handlers follow the pbAlipay pattern, with the active check on
            // 1.
            if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
            {
                pbWX.MouseEnter += (sender, e) =>
                {
                    if (_activeSetup == 1)
                    {
                        return;
                    }
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbWX.Image = ImagesContainer.GetImage("blue.btn_wxpay_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbWX.Image = ImagesContainer.GetImage("orange.btn_wxpay_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbWX.Image = ImagesContainer.GetImage("green.btn_wxpay_hover.png");
                    }
                };
                pbWX.MouseLeave += (sender, e) =>
                {
                    if (_activeSetup == 1)
                    {
                        return;
                    }
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbWX.Image = ImagesContainer.GetImage("blue.btn_wxpay_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbWX.Image = ImagesContainer.GetImage("orange.btn_wxpay_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbWX.Image = ImagesContainer.GetImage("green.btn_wxpay_normal.png");
                    }
                };
                pbWX.MouseDown += (sender, e) =>
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbWX.Image = ImagesContainer.GetImage("blue.btn_wxpay_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbWX.Image = ImagesContainer.GetImage("orange.btn_wxpay_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbWX.Image = ImagesContainer.GetImage("green.btn_wxpay_active.png");
                    }
                };
                pbWX.Click += (sender, e) =>
                {
                    if (_activeSetup != 1)
                    {
                        PictureBox preSelect = GetSetupControl(_activeSetup);
                        if (preSelect != null)
                        {
                            NavigateStyleTool.ImageMouseUp(preSelect, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                    }
                    if (true)
                    {
                        _activeSetup = 1;
                        this.Enter();
                    }
                };
            }
            // pbBD is slot 3, the bottom button, even though it is wired before pbUnipay.
            // Navigation depends only on the slot numbers, not on the order in which the handlers
            // are wired.
            if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
            {
                pbBD.MouseEnter += (sender, e) =>
                {
                    if (_activeSetup == 3)
                    {
                        return;
                    }
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbBD.Image = ImagesContainer.GetImage("blue.btn_ccpay_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbBD.Image = ImagesContainer.GetImage("orange.btn_ccpay_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbBD.Image = ImagesContainer.GetImage("green.btn_ccpay_hover.png");
                    }
                };
                pbBD.MouseLeave += (sender, e) =>
                {
                    if (_activeSetup == 3)
                    {
                        return;
                    }
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbBD.Image = ImagesContainer.GetImage("blue.btn_ccpay_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbBD.Image = ImagesContainer.GetImage("orange.btn_ccpay_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbBD.Image = ImagesContainer.GetImage("green.btn_ccpay_normal.png");
                    }
                };
                pbBD.MouseDown += (sender, e) =>
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbBD.Image = ImagesContainer.GetImage("blue.btn_ccpay_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbBD.Image = ImagesContainer.GetImage("orange.btn_ccpay_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbBD.Image = ImagesContainer.GetImage("green.btn_ccpay_active.png");
                    }
                };
                pbBD.Click += (sender, e) =>
                {
                    if (_activeSetup != 3)
                    {
                        PictureBox preSelect = GetSetupControl(_activeSetup);
                        if (preSelect != null)
                        {
                            NavigateStyleTool.ImageMouseUp(preSelect, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                    }
                    if (true)
                    {
                        _activeSetup = 3;
                        this.Enter();
                    }
                };
            }
            // pbUnipay is slot 2, between pbWX and pbBD, so Up and Down pass through it.
            if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
            {
                pbUnipay.MouseEnter += (sender, e) =>
                {
                    if (_activeSetup == 2)
                    {
                        return;
                    }
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("blue.btn_unipay_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("orange.btn_unipay_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("green.btn_unipay_hover.png");
                    }
                };
                pbUnipay.MouseLeave += (sender, e) =>
                {
                    if (_activeSetup == 2)
                    {
                        return;
                    }
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("blue.btn_unipay_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("orange.btn_unipay_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("green.btn_unipay_normal.png");
                    }
                };
                pbUnipay.MouseDown += (sender, e) =>
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("blue.btn_unipay_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("orange.btn_unipay_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pbUnipay.Image = ImagesContainer.GetImage("green.btn_unipay_active.png");
                    }
                };
                pbUnipay.Click += (sender, e) =>
                {
                    if (_activeSetup != 2)
                    {
                        PictureBox preSelect = GetSetupControl(_activeSetup);
                        if (preSelect != null)
                        {
                            NavigateStyleTool.ImageMouseUp(preSelect, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                    }
                    if (true)
                    {
                        _activeSetup = 2;
                        this.Enter();
                    }
                };
            }
        }

        public void Init(
            ICashService cashService,
            PayChannelControl.ResultEnter resultEnter,
            Dictionary<string, bool> payChannel,
            Dictionary<string, Action> styleAction)
        {
            // Resets the selection to slot 0 and takes the cash service, the result callback and
            // the channel map. The caller's map is stored as given, not copied.
            _activeSetup = 0;

            this._resultEnter = resultEnter;

            // The caller's channel map (the shop's pay channel authority) decides which buttons
            // are wired and can be selected.
            this._payChannel = payChannel;

            this._cashService = cashService;

            // InitStyle and InitEvent both read _payChannel, so it has to be assigned first.
            // InitEvent also has to run before the overrides below, because it creates the lock
            // dictionaries with no-op defaults.
            InitStyle();
            InitEvent();
            // A null styleAction, or one missing any of the four keys, leaves the matching no-op
            // actions in place.
            if (styleAction != null)
            {
                if (styleAction.ContainsKey("lockEnterStyle")) { _enterStyleAction["lock"] = styleAction["lockEnterStyle"]; }
                if (styleAction.ContainsKey("unLockEnterStyle")) { _enterStyleAction["unlock"] = styleAction["unLockEnterStyle"]; }
                if (styleAction.ContainsKey("lockEscStyle")) { _escStyleAction["lock"] = styleAction["lockEscStyle"]; }
                if (styleAction.ContainsKey("unLockEscStyle")) { _escStyleAction["unlock"] = styleAction["unLockEscStyle"]; }
            }
        }

        /// <summary>
        /// 加载支付通道
        /// </summary>       
        void ReLoadGetPayRoles()
        {
            // Splits the shop's pay list into comma-separated parts. A flag below is true when any
            // part contains the channel key and also contains the digit 1 anywhere. For example, a
            // part that holds both wxpay and 1 enables wx.
            string[] strAPPPayRoles = GlobalCacheService.Instance.CommercialPayList.ToString().Split(new char[] { ',' });   //依次获取微信、支付宝、百度的使用状态

            bool isWxPay = strAPPPayRoles.Where(w => w.Contains("wxpay")).Where(t => t.Contains("1")).Count() > 0;  //是否启用微信支付
            bool isZfbPay = strAPPPayRoles.Where(w => w.Contains("alipay")).Where(t => t.Contains("1")).Count() > 0;
            int iBdPay = strAPPPayRoles.Where(w => w.Contains("bdpay")).Where(t => t.Contains("1")).Count();
            int iBest = strAPPPayRoles.Where(w => w.Contains("best")).Where(t => t.Contains("1")).Count();
            bool isUnionPay = strAPPPayRoles.Where(w => w.Contains("unpay")).Where(t => t.Contains("1")).Count() > 0;
            // The ccb_dgpay flag is read differently. The part is split on ':' and its trimmed
            // second piece is compared with a quoted zero, so any value other than exactly "0" in
            // quotes counts as enabled.
            bool isDongGuang = strAPPPayRoles.Where(w => w.Contains("ccb_dgpay")).FirstOrDefault().Trim().Split(':')[1].Trim() != "\"0\"";

            // Every key is added, true or false, and both bd and dg follow the ccb_dgpay flag. The
            // new map replaces _payChannel but does not rewire button handlers, which InitEvent
            // set up from the map it saw.
            Dictionary<string, bool> dictRoles = new Dictionary<string, bool>();

            if (isWxPay)
            {
                dictRoles.Add("wx", true);
            }
            else
            {
                dictRoles.Add("wx", false);
            }
            if (isZfbPay)
            {
                dictRoles.Add("alipay", true);
            }
            else
            {
                dictRoles.Add("alipay", false);
            }
            if (isDongGuang)
            {
                dictRoles.Add("bd", true);
            }
            else
            {
                dictRoles.Add("bd", false);
            }
            if (isUnionPay)
            {
                dictRoles.Add("uni", true);
            }
            else
            {
                dictRoles.Add("uni", false);
            }
            if (isDongGuang)
            {
                dictRoles.Add("dg", true);
            }
            else
            {
                dictRoles.Add("dg", false);
            }

            _payChannel = dictRoles;
        }

        #region Setup
        /// <summary>
        /// Returns the button for the slot. When that slot's channel is off, it recurses to the
        /// next slot, and slot 3 has no next slot, so it ends with null. Example: slot 0 with
        /// alipay off and wx on returns pbWX. Values outside 0 to 3, including -1, match no case
        /// and give null.
        /// </summary>
        PictureBox GetSetupControl(int activeSetup)
        {
            PictureBox preSelect = null;
            switch (activeSetup)
            {
                case 0: //alipay
                    if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
                    {
                        preSelect = pbAlipay;
                    }
                    else
                    {
                        return GetSetupControl(++activeSetup);
                    }
                    break;
                case 1: //wx
                    if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
                    {
                        preSelect = pbWX;
                    }
                    else
                    {
                        return GetSetupControl(++activeSetup);
                    }
                    break;
                case 2: //unipay
                    if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
                    {
                        preSelect = pbUnipay;
                    }
                    else
                    {
                        return GetSetupControl(++activeSetup);
                    }
                    break;
                case 3: //bd
                    if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
                    {
                        preSelect = pbBD;
                    }
                    break;
            }
            return preSelect;
        }

        void ActiveControl(int activeSetup)
        {
            // With no channel mapped to true, the slot becomes -1 so that Enter() ignores the key.
            // A requested slot outside 0 to 3 changes nothing.
            bool hasAnyPayType = _payChannel.Any(b => b.Value);
            if (!hasAnyPayType)
            {
                _activeSetup = -1;
                return;
            }

            if (activeSetup >= 0 && activeSetup <= 3)
            {
                // The requested slot is resolved forward through GetSetupControl. Every button is
                // redrawn normal, and then only the resolved one gets its active image for the
                // current theme.
                PictureBox activeControl = GetSetupControl(activeSetup);
                if (activeControl != null)
                {
                    InitChannelStyle();
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        if (activeControl == pbAlipay)
                        {
                            pbAlipay.Image = ImagesContainer.GetImage("blue.btn_alipay_active.png");
                        }
                        else if (activeControl == pbWX)
                        {
                            pbWX.Image = ImagesContainer.GetImage("blue.btn_wxpay_active.png");
                        }
                        else if (activeControl == pbBD)
                        {
                            pbBD.Image = ImagesContainer.GetImage("blue.btn_ccpay_active.png");
                        }
                        else if (activeControl == pbUnipay)
                        {
                            pbUnipay.Image = ImagesContainer.GetImage("blue.btn_unipay_active.png");
                        }
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        if (activeControl == pbAlipay)
                        {
                            pbAlipay.Image = ImagesContainer.GetImage("orange.btn_alipay_active.png");
                        }
                        else if (activeControl == pbWX)
                        {
                            pbWX.Image = ImagesContainer.GetImage("orange.btn_wxpay_active.png");
                        }
                        else if (activeControl == pbBD)
                        {
                            pbBD.Image = ImagesContainer.GetImage("orange.btn_ccpay_active.png");
                        }
                        else if (activeControl == pbUnipay)
                        {
                            pbUnipay.Image = ImagesContainer.GetImage("orange.btn_unipay_active.png");
                        }
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        if (activeControl == pbAlipay)
                        {
                            pbAlipay.Image = ImagesContainer.GetImage("green.btn_alipay_active.png");
                        }
                        else if (activeControl == pbWX)
                        {
                            pbWX.Image = ImagesContainer.GetImage("green.btn_wxpay_active.png");
                        }
                        else if (activeControl == pbBD)
                        {
                            pbBD.Image = ImagesContainer.GetImage("green.btn_ccpay_active.png");
                        }
                        else if (activeControl == pbUnipay)
                        {
                            pbUnipay.Image = ImagesContainer.GetImage("green.btn_unipay_active.png");
                        }
                    }
                    // The stored slot comes from the resolved button, so it can be higher than the
                    // one asked for. Example: asking for slot 2 with uni off and bd on stores 3.
                    if (activeControl == pbAlipay)
                    {
                        _activeSetup = 0;
                    }
                    else if (activeControl == pbWX)
                    {
                        _activeSetup = 1;
                    }
                    else if (activeControl == pbBD)
                    {
                        _activeSetup = 3;
                    }
                    else if (activeControl == pbUnipay)
                    {
                        _activeSetup = 2;
                    }
                }
            }
        }

        #endregion

        #region IPluginForm
        /// <summary>
        /// Starts a new payment for the given amount. It clears the previous result, replaces the
        /// wait-action dictionary so no action from an earlier order remains, shows the channel
        /// panel and highlights the current slot again. It does not reset _paySetup; UnAction or
        /// the phase 2 Enter() does that.
        /// </summary>
        public void Active(string money)
        {
            this._money = money;
            _resultOrderItem = null;
            _qrCodeWaitKeyAction = new Dictionary<int, Action>();

            InitStyle();
            plPayTypeContainer.Visible = true;
            plPayTypeResultContainer.Visible = false;

            ActiveControl(_activeSetup);
        }
        public void Up()
        {
            // Only moves in phase 0. dec is the distance to the nearest enabled slot above; if
            // there is none it stays 0 and the current slot is selected again. Example: at slot 3
            // with uni off and wx on, dec is 2, so ActiveControl(1) selects pbWX. Slot 0 has no
            // branch and never moves up.
            if (_paySetup == 0)
            {
                int dec = 0;
                if (_activeSetup == 3) //bd
                {
                    if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
                    {
                        dec = 1;
                    }
                    else if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
                    {
                        dec = 2;
                    }
                    else if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
                    {
                        dec = 3;
                    }
                }
                else if (_activeSetup == 2) //unipay
                {
                    if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
                    {
                        dec = 1;
                    }
                    else if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
                    {
                        dec = 2;
                    }
                }
                else if (_activeSetup == 1) //wx
                {
                    if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
                    {
                        dec = 1;
                    }
                }
                ActiveControl(_activeSetup - dec);
            }
        }
        public void Down()
        {
            // Mirror of Up, moving toward slot 3. Example: at slot 0 with wx off and uni on, add
            // is 2 and ActiveControl(2) selects pbUnipay. From slot 3, add stays 0.
            if (_paySetup == 0)
            {
                int add = 0;
                if (_activeSetup == 0) //alipay
                {
                    if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
                    {
                        add = 1;
                    }
                    else if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
                    {
                        add = 2;
                    }
                    else if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
                    {
                        add = 3;
                    }
                }
                else if (_activeSetup == 1) //wx
                {
                    if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
                    {
                        add = 1;
                    }
                    else if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
                    {
                        add = 2;
                    }
                }
                else if (_activeSetup == 2) //unipay
                {
                    if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
                    {
                        add = 1;
                    }
                }
                ActiveControl(_activeSetup + add);
            }
        }
        /// <summary>
        /// Moves the phase machine forward. It returns 2 only when a finished result is dismissed
        /// in phase 2, and 0 on every other path.
        /// </summary>
        public int Enter()
        {
            if (_isLockEnter)
            {
                return 0;
            }
            int hidden = 0;
            switch (_paySetup)
            {
                case 0:
                    {
                        // -1 comes from ActiveControl when no channel is enabled, so there is
                        // nothing to request.
                        if (_activeSetup == -1)
                        {
                            return 0;
                        }
                        // These defaults keep PayTypeEnum.AliPay for any slot that the switch
                        // below does not match.
                        string payTypeChinese = "支付宝";
                        PayTypeEnum payTypeEnum = PayTypeEnum.AliPay;
                        // Slot numbers match GetSetupControl: 0 alipay, 1 wx, 2 uni, 3 bd.
                        switch (_activeSetup)
                        {
                            case 0:
                                {
                                    payTypeChinese = "支付宝";
                                    payTypeEnum = PayTypeEnum.AliPay;
                                }
                                break;
                            case 1:
                                {
                                    payTypeEnum = PayTypeEnum.WeiXinPay;
                                    payTypeChinese = "微信";
                                }
                                break;
                            case 3:
                                {
                                    payTypeEnum = PayTypeEnum.DgPay;
                                    payTypeChinese = "龙支付";
                                }
                                break;
                            case 2:
                                {
                                    payTypeEnum = PayTypeEnum.YunShanPay;
                                    payTypeChinese = "云闪付";
                                }
                                break;
                        }
                        // The result panel replaces the channel panel and shows the pending text
                        // before the request starts. _paySetup becomes 1, and both keys stay
                        // locked until the request callback either shows the code or reports a
                        // failure.
                        pbPayTypeResult.Image = null;
                        lblPayTypeResultDescription.Text = string.Format("正在获取{0}支付二维码...", payTypeChinese);

                        plPayTypeContainer.Visible = false;
                        plPayTypeResultContainer.Visible = true;
                        _paySetup++;

                        IsLockEnter = true;
                        IsLockEsc = true;
                        this.SubmitQrCodePayNew(_money, payTypeEnum);
                    }
                    break;
                case 1:
                    {
                        // In phase 1, Enter only runs action 13. That action prints the pay-code
                        // slip when QR printing is configured and does nothing otherwise.
                        if (_isWaitKeyActionStatus && _qrCodeWaitKeyAction.Count() > 0)
                        {
                            _qrCodeWaitKeyAction[13]();
                        }
                    }
                    break;
                case 2:
                    {
                        // While a result countdown is running, Enter only stops it. The background
                        // flow then finishes and calls _resultEnter itself.
                        if (_isSleepWaitLock)
                        {
                            _isSleepWaitLock = false;
                            return 0;
                        }
                        // With no countdown running, Enter resets to phase 0 on slot 0, unlocks
                        // both keys and returns 2.
                        _activeSetup = 0;
                        _paySetup = 0;
                        IsLockEnter = false;
                        IsLockEsc = false;
                        hidden = 2;
                    }
                    break;
            }
            return hidden;
        }
        public int Esc()
        {
            // Returns 0 when Esc is locked, or when it starts cancelling the shown QR order
            // through action 27. Otherwise it returns 2, for example in phase 0.
            if (_isLockEsc)
            {
                return 0;
            }
            if (_isWaitKeyActionStatus)
            {
                _qrCodeWaitKeyAction[27]();
                return 0;
            }

            return 2;
        }

        /// <summary>
        /// 获取支付类别接口
        /// </summary>
        /// <param name="_payTypeEnum"></param>
        /// <param name="auto"></param>
        /// <returns></returns>
        string GetPayTypeApiStr(PayTypeEnum _payTypeEnum, bool auto = false)
        {
            // Maps the pay type to the paymethod value sent with the request. Any other type, such
            // as BaiDuPay or BestPay, gets an empty string.
            string payAPI = string.Empty;
            if (_payTypeEnum == PayTypeEnum.AliPay)
            {
                return "alipay.comm.qrcode";
            }
            else if (_payTypeEnum == PayTypeEnum.WeiXinPay)
            {
                return "wxpay.comm.qrcode";
            }
            else if (_payTypeEnum == PayTypeEnum.YunShanPay)
            {
                return "unpay.comm.qrcode";
            }
            else if (_payTypeEnum == PayTypeEnum.DgPay)
            {
                return "ccb.dgpay.qrcode";
            }           
            return payAPI;
        }

        /// <summary>
        /// 线上支付方式
        /// </summary>
        /// <param name="money"></param>
        /// <param name="payType"></param>
        void SubmitQrCodePayNew(string money, PayTypeEnum payType)
        {

            // Handle is read here on the UI thread before the task starts. It is passed to
            // CrateOrderItem and later to StartQrCodeWaitKeyAction, whose customer-form notices
            // use it as mainHandle.
            IntPtr handle = this.Handle;
            string strGoodDetail = string.Empty;

            // The request runs on a worker task, and the callback below reaches the controls only
            // through Invoke.
            Task.Factory.StartNew(() =>
            {
                Dictionary<string, string> payParams = new Dictionary<string, string>();
                // Only PayTypeEnum.DgPay sends spname 34 and CCBCodePayAppId. Every other type
                // sends 32 and YHXEquipmentNo.
                payParams.Add("spname", (payType == PayTypeEnum.DgPay ? "34" : "32")); // 官方填 32      建行官方填 34
                payParams.Add("appid", (payType == PayTypeEnum.DgPay ? GlobalCacheService.Instance.AppConfig.CCBCodePayAppId : GlobalCacheService.Instance.AppConfig.YHXEquipmentNo));           //APP ID   建设银行
                payParams.Add("storeid", GlobalCacheService.Instance.AppConfig.Machine);           //门店ID
                payParams.Add("reqid", GlobalCacheService.Instance.AppConfig.AppToken);     //订单号[系统自动生产]
                payParams.Add("paymethod", GetPayTypeApiStr(payType));      //支付方式
                payParams.Add("pttype", payType.ToString());
                payParams.Add("total_fee", money);

                Dictionary<string, object> payResult = null;
                // The callback receives the order (x), the QR image (y) and a third value that is
                // not read here. RespCode 01 and any code other than 00 both end on the failure
                // screen; 00 shows the code.
                payResult = _cashService.CrateOrderItem(payParams, (x, y, z) =>
                {
                    GoodsItem[] items = x.ItemList as GoodsItem[];
                    string goodids = string.Empty, goodnames = string.Empty, goodcounts = string.Empty, goodprices = string.Empty, goodtags = string.Empty;
                    foreach (GoodsItem good in items)
                    {
                        goodids += good.goods_id + ",";
                        goodnames += good.goods_name + ",";
                        goodcounts += good.goods_count + ",";
                        goodprices += good.price + ",";
                        goodtags += good.goods_tag + ",";
                    }

                    ProgramConfig programConfig = GlobalCacheService.Instance.ProgramConfig;
                    PrintConfig printConfig = GlobalCacheService.Instance.PrintConfig;
                    this.Invoke(new Action(() =>
                    {
                    }));
                    // The order is stored before the response is checked, so GetResult returns it
                    // even for a failed request.
                    _resultOrderItem = x;
                    string RespCode = x.RespCode.ToString();  //生成订单的返回状态码
                    string RespMsg = x.RespMsg.ToString();      //生成订单的返回信息
                    // Code 01 also notifies the cash plugin form. The form is found by scanning
                    // the open forms for the first IPluginFormHolder and taking its plugin keyed
                    // cash in any letter case. Only that first holder is searched, and result 0 is
                    // sent.
                    if (RespCode == "01")
                    {
                        this.Invoke(new Action(() =>
                        {
                            IntPtr cashHandle = IntPtr.Zero;
                            foreach (var frm in System.Windows.Forms.Application.OpenForms)
                            {
                                if (frm is IPluginFormHolder)
                                {
                                    Dictionary<string, BaseForm> plugins = (frm as IPluginFormHolder).GetPluginForms();
                                    if (plugins != null && plugins.Count > 0)
                                    {
                                        foreach (string frmId in plugins.Keys)
                                        {
                                            if (frmId.ToLower() == "cash")
                                            {
                                                BaseForm cashFrm = plugins[frmId];
                                                cashHandle = cashFrm.Handle;
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                            if (cashHandle != IntPtr.Zero)
                            {
                                // The order id is copied to unmanaged ANSI memory, and its address
                                // is passed as a 32-bit number.
                                IntPtr orderid = Marshal.StringToHGlobalAnsi(_resultOrderItem.OrderId);
                                _cashService.NotifyCashResult(cashHandle, 0, orderid.ToInt32());
                            }
                        }));

                        // The phase goes from 1 to 2 so that Enter() can end the countdown. The
                        // flow then waits PayCompleteSecond seconds and hands control back through
                        // _resultEnter.
                        _paySetup++;
                        this.Invoke(new Action(() =>
                        {
                            lblPayTypeResultDescription.Text = string.Format("付款失败:无法生成付款二维码.\r\n{0}秒后自动关闭,按[Enter]直接关闭", programConfig.PayCompleteSecond);
                            pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                        }));
                        this.StartSleepWait(programConfig.PayCompleteSecond);
                        this.Invoke(new Action(() =>
                        {
                            _resultEnter();
                        }));
                    }
                    else if (RespCode != "00")
                    {
                        //用户取消付款
                        string success = string.Empty;
                        // An empty RespMsg is replaced by a fixed failure text.
                        if (string.IsNullOrEmpty(RespMsg))
                        {
                            success = "请求收款码失败！";
                        }
                        else
                        {
                            success = RespMsg;
                        }
                        _paySetup++;
                        this.Invoke(new Action(() =>
                        {
                            lblPayTypeResultDescription.Text = string.Format("付款失败:{0}.\r\n{1}秒后自动关闭,按[Enter]直接关闭", success, programConfig.PayCompleteSecond);
                            pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                        }));
                        this.StartSleepWait(programConfig.PayCompleteSecond);
                        this.Invoke(new Action(() =>
                        {
                            _resultEnter();
                        }));
                    }
                    else
                    {
                        // The image is shown as a 231x231 thumbnail, the width of pbPayTypeResult.
                        // The hint mentions Enter only when QR printing is on, which matches the
                        // Enter lock set in StartQrCodeWaitKeyAction.
                        Image qrImage = y;
                        this.Invoke(new Action(() =>
                        {
                            pbPayTypeResult.Image = qrImage.GetThumbnailImage(231, 231, null, IntPtr.Zero);
                            lblPayTypeResultDescription.Text = printConfig.IsQrCode ? "请扫描二维码付款\r\n[Enter]打印付款扫码单,[Esc]取消付款" : "请扫描二维码付款,[Esc]取消付款";
                        }));

                        StartQrCodeWaitKeyAction(x, qrImage, handle, payType);
                    }
                }, handle);
            });
        }

        /// <summary>
        /// 获取付款方式图片
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        System.Drawing.Image GetQrCodeBackgroupImage(PayTypeEnum payType)
        {
            // Returns the background image for the pay type, or null for a type with no case, such
            // as BestPay.
            System.Drawing.Image bgImage = null;
            switch (payType)
            {
                case PayTypeEnum.AliPay:
                    bgImage = ImagesContainer.GetImage("qr_alipay.png");
                    break;
                case PayTypeEnum.WeiXinPay:
                    bgImage = ImagesContainer.GetImage("qr_weixin.png");
                    break;
                case PayTypeEnum.BaiDuPay:
                    bgImage = ImagesContainer.GetImage("qr_baidu.png");
                    break;
                case PayTypeEnum.YunShanPay:
                    bgImage = ImagesContainer.GetImage("qr_unipay.png");
                    break;
                case PayTypeEnum.DgPay:
                    bgImage = ImagesContainer.GetImage("qr_ccpay.png");
                    break;
            }
            return bgImage;
        }
        /// <summary>
        /// Blocks the calling thread for about the given number of seconds, so it has to run off
        /// the UI thread. Enter is unlocked first so the user can end the wait: Enter() clears
        /// _isSleepWaitLock, and the loop breaks at the next step.
        /// </summary>
        void StartSleepWait(decimal second)
        {
            _isSleepWaitLock = true;
            if (this != null && !this.IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    IsLockEnter = false;
                }));
            }
            // Steps are 200 ms each. Example: 3 seconds gives 15 steps. 2.5 seconds gives 13
            // steps, because the loop keeps going while the decimal count is above 0 (12.5, 11.5
            // and so on down to 0.5).
            decimal total = second * 5;
            while (total > 0)
            {
                total--;
                if (!_isSleepWaitLock)
                {
                    break;
                }
                System.Threading.Thread.Sleep(200);
            }
            // The flag is cleared on every exit, so a later Enter() in phase 2 resets the control
            // instead of ending a wait.
            _isSleepWaitLock = false;
        }
        void StartQrCodeWaitKeyAction(OrderItem orderItem, Image qrCodeImage, IntPtr mainHandle, PayTypeEnum payType)
        {
            // Called once the QR code is on screen. It marks the waiting state, unlocks Esc,
            // unlocks Enter only when QR printing is configured, and fills the action dictionary.
            // Actions 13 and 27 handle the keys; 14, 15 and 16 are the success, timeout and cancel
            // handlers that QrCodePayResult runs on a worker task.
            _isWaitKeyActionStatus = true;
            ProgramConfig programConfig = GlobalCacheService.Instance.ProgramConfig;
            PrintConfig printConfig = GlobalCacheService.Instance.PrintConfig;
            if (this != null && !this.IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    IsLockEnter = !printConfig.IsQrCode;
                    IsLockEsc = false;
                }));
            }
            if (printConfig.IsQrCode)
            {
                // Enter prints the pay-code slip with the pay-type logo and a 180x180 copy of the
                // QR image. The logo variant depends on whether the printer name contains lpt, and
                // the slip can be printed again on each press while waiting.
                _qrCodeWaitKeyAction[13] = new Action(() =>
                {
                    Dictionary<string, Image> printLogos = new Dictionary<string, Image>();
                    printLogos["logo"] = GetPrintLogoByPayType(printConfig.PrintName.ToLower().Contains("lpt"), payType);
                    printLogos["qrcode"] = qrCodeImage.GetThumbnailImage(180, 180, null, IntPtr.Zero);
                    _cashService.PrintVoucher(orderItem, PrintTypeEnum.PayCode, printLogos, false, false, false);
                });
            }
            else
            {
                _qrCodeWaitKeyAction[13] = new Action(() =>
                {
                });
            }
            // Esc asks the cash service to cancel the order, ends the waiting state, locks both
            // keys and replaces 13 and 27 with no-ops. After that, only the outcome message that
            // follows can move the flow on.
            _qrCodeWaitKeyAction[27] = new Action(() =>
            {
                _cashService.CancelOrderStatus();
                _isWaitKeyActionStatus = false;
                if (this != null && !this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = "正在取消付款中...";
                        IsLockEnter = true;
                        IsLockEsc = true;
                    }));
                }

                _qrCodeWaitKeyAction[13] = new Action(() =>
                {

                });
                _qrCodeWaitKeyAction[27] = new Action(() =>
                {

                });
            });

            // Success handler. It moves to phase 2, shows the success text and icon, and sets
            // canAutoUnistall to false on the PayTypeFrm window if FindWindow finds one with that
            // title.
            _qrCodeWaitKeyAction[14] = new Action(() =>
            {
                _paySetup++;
                if (this != null && !this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = printConfig.PrintName != "关闭打印功能" ? "付款成功,正在打印.." : string.Format("付款成功,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond.ToString());
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tipsuccess.png");
                        IntPtr handle = Win32Api.FindWindow(null, "PayTypeFrm");
                        if (handle != IntPtr.Zero)
                        {
                            (Control.FromHandle(handle) as PayTypeFrm).payChannelControl.canAutoUnistall = false;
                        }
                    }));
                }

                // The paid order's details come from GlobalCacheService.TemporaryObject, which
                // must hold an OrderStatus at this point. Null amounts are replaced by 0.
                OrderStatus orderStatus = (OrderStatus)GlobalCacheService.Instance.TemporaryObject;
                orderItem.Buyer_Account = orderStatus.Buyer_Account;
                // An empty buyer account is replaced by a fixed label for the pay type. Types with
                // no case keep the empty string.
                if (orderItem.Buyer_Account == "")
                {
                    switch (payType)
                    {
                        case PayTypeEnum.AliPay:
                            orderItem.Buyer_Account = "支付宝账号";
                            break;
                        case PayTypeEnum.WeiXinPay:
                            orderItem.Buyer_Account = "微信账号";
                            break;
                        case PayTypeEnum.BaiDuPay:
                            orderItem.Buyer_Account = "百度钱包账号";
                            break;
                        case PayTypeEnum.BestPay:
                            orderItem.Buyer_Account = "翼支付账号";
                            break;
                        case PayTypeEnum.YunShanPay:
                            orderItem.Buyer_Account = "云闪付账号";
                            break;
                        case PayTypeEnum.DgPay:
                            orderItem.Buyer_Account = "龙支付账号";
                            break;
                        default:
                            break;
                    }
                }
                orderItem.PayStatus = orderStatus.PayStatus;
                orderItem.PayTime = orderStatus.PayTime;
                orderItem.OrderId = orderStatus.OrderId;
                orderItem.Pri_Paymoney = (orderStatus.Pri_PayMoney == null ? 0.00f : orderStatus.Pri_PayMoney);
                orderItem.Is_Refund = (orderStatus.Is_Refund == null ? 0 : orderStatus.Is_Refund);
                orderItem.CouponDiscount = (orderStatus.CouponDiscount == null ? 0.00f : orderStatus.CouponDiscount);
                orderItem.StoreDiscount = (orderStatus.StoreDiscount == null ? 0.00f : orderStatus.StoreDiscount);
                orderItem.Dis_Name = orderStatus.Dis_Name;
                orderItem.TotalMoney = (orderStatus.TotalMoney == null ? 0.00f : orderStatus.TotalMoney);

                // PrintDoubleVoucher prints the configured slips, with waits between them, and
                // returns whether any of them succeeded. Its result decides whether the extra
                // print notice is sent below.
                orderItem.IsPrint = PrintDoubleVoucher(printConfig, orderItem, payType);  //判断是否打印标志

                this.Invoke(new Action(() =>
                {
                    // Sound choices, in order: the custom file; the bundled CashSuccess.wav when
                    // UseCashSoundAndMoney is 0; or a spoken message named from the pay type and
                    // amount, played as an MP3 from BaiduSpeechSoundPath.
                    if (GlobalCacheService.Instance.ProgramConfig.UseCashSoundEffect)
                    {
                        if (GlobalCacheService.Instance.ProgramConfig.UseCustomCashSound)
                        {
                            SoundService.Instance.PlaySound(GlobalCacheService.Instance.ProgramConfig.CustomCashSoundPath);
                        }
                        else
                        {
                            if (GlobalCacheService.Instance.ProgramConfig.UseCashSoundAndMoney == 0)
                            {
                                SoundService.Instance.PlaySound(string.Format(@"{0}{1}", System.Windows.Forms.Application.StartupPath, @"\Sound\CashSuccess.wav"));
                            }
                            else
                            {
                                string type = PayType.GetPayChinese(payType);
                                string mp3name = type + "收款" + _money + "元";
                                this.SpeechPaySuccess(mp3name, () =>
                                {
                                    string playMp3File = string.Format(@"{0}{1}", System.Windows.Forms.Application.StartupPath, GlobalCacheService.Instance.BaiduSpeechSoundPath + mp3name + ".mp3");
                                    var player = new MP3Player();
                                    // The MP3 path is wrapped in double quotes before it is given
                                    // to MP3Player.
                                    player.FilePath = ("\"" + playMp3File + "\"");
                                    player.Play();
                                });
                            }
                        }
                    }
                }));

                // The order is recorded only when the cash service also implements
                // ICashWaterService, as one item whose SuMoney equals PayMoney.
                ICashWaterService cashWaterService = _cashService as ICashWaterService;
                if (cashWaterService != null)
                {
                    orderItem.SuNum = 1;
                    orderItem.SuMoney = orderItem.PayMoney;
                    cashWaterService.UpdateOrderWaterItem(orderItem);
                }

                // Without a master handle, result 2 is sent to the cash plugin form with the order
                // id pointer, and result 1 follows only if a slip printed. With a master handle,
                // both 2 and 1 are sent with a zero payload whether or not anything printed.
                if (_masterHandle == IntPtr.Zero)
                {
                    if (this != null && !this.IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            IntPtr handleCustomer = IntPtr.Zero;
                            foreach (var frm in System.Windows.Forms.Application.OpenForms)
                            {
                                if (frm is IPluginFormHolder)
                                {
                                    Dictionary<string, BaseForm> plugins = (frm as IPluginFormHolder).GetPluginForms();
                                    if (plugins != null && plugins.Count > 0)
                                    {
                                        foreach (string frmId in plugins.Keys)
                                        {
                                            if (frmId.ToLower() == "cash")
                                            {
                                                BaseForm cashFrm = plugins[frmId];
                                                handleCustomer = cashFrm.Handle;
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }

                            if (handleCustomer != IntPtr.Zero)
                            {
                                IntPtr orderid = Marshal.StringToHGlobalAnsi(orderItem.OrderId);
                                _cashService.NotifyCashResult(handleCustomer, 2, orderid.ToInt32());
                                if (orderItem.IsPrint)
                                {
                                    _cashService.NotifyCashResult(handleCustomer, 1, orderid.ToInt32());
                                }
                            }
                        }));
                    }
                }
                else
                {
                    //窗体回传信息
                    _cashService.NotifyCashResult(_masterHandle, 2, 0);
                    _cashService.NotifyCashResult(_masterHandle, 1, 0);
                }
                // The customer-form notice uses action 2 before the countdown and 0 after
                // _resultEnter. The timeout and cancel handlers use 3 and 4 in the same pattern.
                _cashService.NotifyCustomerFormAction(mainHandle, 2);//使用此方式，该窗体为弹出窗体，不会关闭，由mainframe关闭

                this.StartSleepWait(programConfig.PayCompleteSecond);

                if (this != null && !this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        _resultEnter();
                    }));
                }
                _cashService.NotifyCustomerFormAction(mainHandle, 0);
            });

            // Timeout handler. It follows the success handler's steps without updating the order:
            // phase 2, timeout text and icon, customer-form notice 3, countdown, _resultEnter,
            // then notice 0.
            _qrCodeWaitKeyAction[15] = new Action(() =>
            {
                _paySetup++;
                if (this != null && !this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = string.Format("付款超时,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                    }));
                }
                _cashService.NotifyCustomerFormAction(mainHandle, 3);
                this.StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                if (this != null && !this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        _resultEnter();
                    }));
                }
                _cashService.NotifyCustomerFormAction(mainHandle, 0);
            });

            // Cancel handler. It follows the same steps as the timeout handler, with the cancel
            // icon and customer-form notice 4.
            _qrCodeWaitKeyAction[16] = new Action(() =>
            {
                _paySetup++;
                if (this != null && !this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = string.Format("取消订单付款成功,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tipcancel.png");
                    }));
                }
                _cashService.NotifyCustomerFormAction(mainHandle, 4);
                this.StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                if (this != null && !this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        _resultEnter();
                    }));
                }
                _cashService.NotifyCustomerFormAction(mainHandle, 0);
            });
        }

        void QrCodePayResult(int message)
        {
            // Runs on a worker task started from WndProc. It ends the waiting state, unlocks Enter
            // for the countdown and keeps Esc locked. Actions 13 and 27 are disabled before
            // dispatching, so a key pressed during the result screen cannot print or cancel.
            _isWaitKeyActionStatus = false;
            if (this != null && !this.IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    IsLockEnter = false;
                    IsLockEsc = true;
                }));
            }
            _qrCodeWaitKeyAction[13] = new Action(() =>
            {
            });
            _qrCodeWaitKeyAction[27] = new Action(() =>
            {
            });
            // Relies on StartQrCodeWaitKeyAction having filled 14 to 16 for the current order. Any
            // other message number changes only the locks and actions set above.
            switch (message) //钱箱返回消息  付款成功0x466 付款超时0x464 取消付款0x465
            {
                case 0x466:
                    {
                        _qrCodeWaitKeyAction[14]();
                    }
                    break;
                case 0x464:
                    {
                        _qrCodeWaitKeyAction[15]();
                    }
                    break;
                case 0x465:
                    {
                        _qrCodeWaitKeyAction[16]();
                    }
                    break;
            }
        }

        /// <summary>
        /// 双联打印
        /// </summary>
        /// <param name="printConfig"></param>
        /// <param name="orderItem"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        bool PrintDoubleVoucher(PrintConfig printConfig, OrderItem orderItem, PayTypeEnum payType)
        {
            // Does nothing and returns false when the printer name setting switches printing off.
            // Otherwise it prints the shop slip, the customer slip and the header slip as
            // configured. Once an earlier slip has succeeded, it waits PayCompleteSecond before
            // each later slip, and Enter can skip that wait. It returns true when at least one
            // slip succeeded.
            bool isPrintValidate = false;
            if (printConfig.PrintName != "关闭打印功能")
            {
                Dictionary<string, Image> printLogos = new Dictionary<string, Image>();
                printLogos["logo"] = GetPrintLogoByPayType(printConfig.PrintName.ToLower().Contains("lpt"), payType);
                if (printConfig.IsShoper)
                {
                    ResultModel<string> printResult = _cashService.PrintVoucher(orderItem, PrintTypeEnum.Shop, printLogos, false, false, false);
                    if (printResult.Result != ResultCode.Success)
                    {
                        if (this != null && !this.IsDisposed)
                        {
                            this.Invoke(new Action(() =>
                            {
                                lblPayTypeResultDescription.Text = string.Format("商户联打印失败:{0}", printResult.Message);
                            }));
                        }
                    }
                    else
                    {
                        if (this != null && !this.IsDisposed)
                        {
                            this.Invoke(new Action(() =>
                            {
                                lblPayTypeResultDescription.Text = printConfig.IsCustomer ? string.Format("商户联打印完成,{0}秒后打印顾客联(按[Enter]直接打印)", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond) : string.Format("打印完成,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                            }));
                        }
                        isPrintValidate = true;
                    }
                }
                if (printConfig.IsCustomer)
                {
                    if (isPrintValidate)
                    {
                        this.StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                    }
                    ResultModel<string> printResult = _cashService.PrintVoucher(orderItem, PrintTypeEnum.Customer, printLogos, false, false, false);
                    if (this != null && !this.IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            // isPrintValidate is set inside the Invoke. Invoke waits for the
                            // delegate to finish, so the later checks see the new value, but it
                            // can change only while the control is not disposed.
                            if (printResult.Result != ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = string.Format("顾客联打印失败:{0}\r\n{1}秒后自动关闭,按[Enter]直接关闭", printResult.Message, GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = string.Format("打印完成,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                                isPrintValidate = true;
                            }
                        }));
                    }
                }
                if (printConfig.IsPrintHeader)
                {
                    if (isPrintValidate)
                    {
                        this.StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                    }
                    ResultModel<string> printResult = _cashService.PrintTitle(orderItem, PrintTypeEnum.Customer, printLogos, false);
                    if (this != null && !this.IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (printResult.Result != ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = string.Format("自定义联打印失败:{0}", printResult.Message);
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = "打印完成。";
                                isPrintValidate = true;
                            }
                        }));
                    }
                }
                // When every enabled slip failed, a single failure hint replaces the last message.
                if (!isPrintValidate)
                {
                    if (this != null && !this.IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            lblPayTypeResultDescription.Text = string.Format("打印失败,请\"检查打印机\"或\"打印设置\"\r\n{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                        }));
                    }
                }
            }
            return isPrintValidate;
        }

        /// <summary>
        /// 获取支付logo
        /// </summary>
        /// <param name="isLpt"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        Image GetPrintLogoByPayType(bool isLpt, PayTypeEnum payType)
        {
            // Passes a fixed key for each pay type to CommUtil.GetPayTypeLogo along with the lpt
            // flag. Types with no case give null.
            Image printImg = null;
            switch (payType)
            {
                case PayTypeEnum.AliPay:
                    {
                        printImg = CommUtil.GetPayTypeLogo("alipay", isLpt);
                    }
                    break;
                case PayTypeEnum.WeiXinPay:
                    {
                        printImg = CommUtil.GetPayTypeLogo("wxpay", isLpt);
                    }
                    break;
                case PayTypeEnum.BaiDuPay:
                    {
                        printImg = CommUtil.GetPayTypeLogo("bdpay", isLpt);
                    }
                    break;
                case PayTypeEnum.BestPay:
                    {
                        printImg = CommUtil.GetPayTypeLogo("best", isLpt);
                    }
                    break;
                case PayTypeEnum.YunShanPay:
                    {
                        printImg = CommUtil.GetPayTypeLogo("unipay", isLpt);
                    }
                    break;
                case PayTypeEnum.DgPay:
                    {
                        printImg = CommUtil.GetPayTypeLogo("dgpay", isLpt);
                    }
                    break;
            }
            return printImg;
        }
        #endregion

        void InitControlColor()
        {
            InitChannelStyle();
        }

        /// <summary>
        /// A theme change only restyles the channel buttons through InitChannelStyle. The active
        /// button is redrawn with its normal image until the next selection move.
        /// </summary>
        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        /// <summary>
        /// 支付成功语音
        /// </summary>
        /// <param name="strSound"></param>
        private void SpeechPaySuccess(string strSound, Action action)
        {
            // Empty text plays nothing. Otherwise SpeechHelper receives the text, the action that
            // plays the generated MP3 and a fallback that plays the custom or bundled success
            // sound. SpeechHelper decides which of the two it runs.
            if (!string.IsNullOrEmpty(strSound))
            {
                SpeechHelper.Instance.SpeechPaySuccess(strSound, action, () =>
                {
                    if (GlobalCacheService.Instance.ProgramConfig.UseCustomCashSound)
                    {
                        SoundService.Instance.PlaySound(GlobalCacheService.Instance.ProgramConfig.CustomCashSoundPath);
                    }
                    else
                    {
                        SoundService.Instance.PlaySound(string.Format(@"{0}{1}", System.Windows.Forms.Application.StartupPath, @"\Sound\CashSuccess.wav"));
                    }
                });
            }
        }
    }
}
