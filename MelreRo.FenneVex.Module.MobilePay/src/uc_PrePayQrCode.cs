/*
 * Runs a QR code payment panel: the cashier picks a channel button with the mouse or with Up, Down
 * and Enter, and Enter switches to the result panel and requests a QR code from the cash service
 * on a background task. Once the code is shown, _qrCodeWaitKeyAction holds the Enter and Esc
 * behaviour plus the handlers for the three result window messages that WndProc passes to
 * QrCodePayResult. Those handlers update the order, print, notify other windows, count down with
 * StartSleepWait and then call the owner's _resultEnter. _paySetup holds the stage and
 * _activeSetup the chosen button; Init builds the channel table and lock-style actions, and Active
 * resets state before each payment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.Domain.Config;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_PrePayQrCode : UserControl
    {
        private readonly IMemberService _memberService;

        /// <summary>
        /// Builds only the designer controls, an empty channel table and the member service, and
        /// defers colouring to Load. Channel buttons get no handlers and the lock-style tables stay
        /// null until Init runs, so the IsLockEnter and IsLockEsc setters, and UnAction through
        /// them, throw before then.
        /// </summary>
        public uc_PrePayQrCode()
        {
            InitializeComponent();

            // Empty until Init replaces it, so InitChannelStyle on Load leaves every button image
            // as it is and ActiveControl sets _activeSetup to -1 if Init has not run.
            _payChannel = new Dictionary<string, bool>();

            _memberService =
                new MemberService(new Infrastructure.Repository.MemberRepository(new Infrastructure.Repository.CommonResultRepository()));

            Load += uc_QrCode_Load;
        }

        /// <summary>
        /// Load handler: colours the channel buttons for the current theme and re-colours them on
        /// every ColorService theme change.
        /// </summary>
        void uc_QrCode_Load(object sender, EventArgs e)
        {
            InitControlColor();

            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // Unsubscribes on dispose, because the ColorService singleton would otherwise keep
            // this control reachable and keep calling InitChannelStyle on a disposed control.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        /// <summary>
        /// 付款超时消息
        /// </summary>
        private const int WM_PAYTIMEOUT = 1124;
        /// <summary>
        /// 取消订单成功消息
        /// </summary>
        private const int WM_PAYCANCELSUCCESS = 1125;
        /// <summary>
        /// 付款成功消息
        /// </summary>
        private const int WM_PAYSUCCESS = 1126;

        /// <summary>
        /// Keys of the success, timeout and cancel handlers in _qrCodeWaitKeyAction, which shares
        /// its int keys with (int)Keys.Enter (13) and (int)Keys.Escape (27); these values must stay
        /// distinct from those two.
        /// </summary>
        private const int SENDWECHATSUCCESS = 14;
        private const int SENDWECHATPAYTIMEOUT = 15;
        private const int SENDWECHATCANCELSUCCESS = 16;

        /// <summary>
        /// Catches the three payment-result messages sent to this control's window; every other
        /// message goes to the base window procedure.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_PAYTIMEOUT:
                case WM_PAYCANCELSUCCESS:
                case WM_PAYSUCCESS:
                    {
                        // Copied to a local because m is a ref parameter, which a lambda cannot
                        // capture.
                        var msg = m.Msg;
                        // The result handlers sleep through their countdowns and print, so they
                        // run on a pool thread and reach the UI only through Invoke; running them
                        // here would stall this window's message loop.
                        Task.Factory.StartNew(() => QrCodePayResult(msg));
                        // Returning skips base.WndProc, so these three messages are consumed here.
                        return;
                    }
            }

            base.WndProc(ref m);
        }

        private IntPtr _mainHandle;
        /// <summary>
        /// 监听的主窗体句柄
        /// </summary>
        public IntPtr MainHandle { set { _mainHandle = value;} }

        /// <summary>
        /// When non-zero, the success handler sends both cash-result notices here with a zero
        /// argument; when zero, it searches the open forms for the cash plugin form instead.
        /// </summary>
        private IntPtr _masterHandle;
        /// <summary>
        /// 监听的父窗体句柄
        /// </summary>
        public IntPtr MasterHandle { set { _masterHandle = value; } }

        #region Public Variables
        #region string _Money
        /// <summary>
        /// Amount text set by Active. It is parsed with decimal.Parse for the request and
        /// float.Parse for the order item, so text that does not parse ends in the request's catch
        /// branch; it is also spoken as-is in the amount announcement.
        /// </summary>
        private string _money;
        #endregion
        #region string _Remark
        /// <summary>
        /// Remark set by Active, empty by default, and passed as the last argument of PrePayOrder.
        /// </summary>
        private string _remark;
        #endregion
        #region int _paySetup
        /// <summary>
        /// Payment stage read by Enter, Up and Down: 0 choosing a channel, 1 QR requested or shown,
        /// 2 final result shown. Enter moves 0 to 1, each result handler adds one to reach 2, and
        /// Enter at stage 2 or UnAction puts it back to 0. Up and Down do nothing outside stage 0.
        /// </summary>
        public int _paySetup = 0;
        #endregion
        #region int _activeSetup
        /// <summary>
        /// Selected button index: 0 pbAlipay, 1 pbWX, 2 pbUnipay, 3 pbBD, or -1 when ActiveControl
        /// finds no enabled channel. Init resets it to 0, and ActiveControl may move it forward
        /// past disabled channels.
        /// </summary>
        private int _activeSetup = 0;
        #endregion
        #region bool IsLockEnter
        /// <summary>
        /// Owner's callback, run on the UI thread after each result or failure countdown so the
        /// owner can close or move on.
        /// </summary>
        private PayChannelControl.ResultEnter _resultEnter;
        /// <summary>
        /// When true, Enter returns 0 at once. It is changed through IsLockEnter so that the
        /// owner's style action runs with every change.
        /// </summary>
        private bool _isLockEnter;
        /// <summary>
        /// Enter键是否锁定
        /// </summary>
        public bool IsLockEnter
        {
            // Runs the matching entry of _enterStyleAction, so Init must have built that table
            // first; the owner can supply the entries through Init's styleAction.
            set
            {
                _isLockEnter = value;
                if (value)
                    _enterStyleAction["lock"]();
                else
                    _enterStyleAction["unlock"]();
            }
        }
        /// <summary>
        /// 取消Enter键事件
        /// </summary>
        public void UnAction()
        {
            // Returns to channel choice: stage 0, first button index, Enter unlocked. The Esc lock
            // and the wait-key table are left as they are.
            _activeSetup = 0;
            _paySetup = 0;
            IsLockEnter = false;
        }

        /// <summary>
        /// lock and unlock entries: no-ops from InitEvent, replaced by Init with the owner's
        /// lockEnterStyle and unLockEnterStyle actions when supplied.
        /// </summary>
        private Dictionary<string, Action> _enterStyleAction;
        #endregion
        #region bool IsLockEsc
        /// <summary>
        /// When true, Esc returns 0 at once; set through IsLockEsc so that the style action runs.
        /// </summary>
        private bool _isLockEsc;
        /// <summary>
        /// Esc Key Is LOCK
        /// </summary>
        public bool IsLockEsc
        {
            // Like IsLockEnter, this calls into _escStyleAction, which exists only after Init.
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
        /// lock and unlock entries: no-ops from InitEvent, replaced with lockEscStyle and
        /// unLockEscStyle from Init when given.
        /// </summary>
        private Dictionary<string, Action> _escStyleAction;
        #endregion
        #region 标识变量
        /// <summary>
        /// 是否中断
        /// </summary>
        private bool _isSleepWaitLock;
        /// <summary>
        /// 是否开始监听任何键等待事件
        /// </summary>
        private bool _isWaitKeyActionStatus;
        #endregion
        /// <summary>
        /// 等待按键或付款通知时执行的动作
        /// </summary>
        private Dictionary<int, Action> _qrCodeWaitKeyAction;
        /// <summary>
        /// 付款结果
        /// </summary>
        private OrderItem _resultOrderItem;
        #endregion

        /// <summary>
        /// 获取付款结果
        /// </summary>
        /// <returns></returns>
        public OrderItem GetResult()
        {
            // Null after Active until a QR request is accepted; from then on it is the order item
            // created with PayStatus 0, which a timeout or cancel leaves at that status.
            return _resultOrderItem;
        }

        #region Init

        /// <summary>
        /// Set by Init and used for the order id, QR request, status polling, printing and
        /// notifications; the background request task reads it, so Init must run before Enter.
        /// </summary>
        private ICashService _cashService;

        //已设置过的付款方式
        private Dictionary<string, bool> _payChannel;

        /// <summary>
        /// 初始化样式和事件
        /// </summary>
        /// <param name="cashService"></param>
        /// <param name="resultEnter"></param>
        /// <param name="payChannel"></param>
        /// <param name="styleAction"></param>
        public void Init(ICashService cashService, PayChannelControl.ResultEnter resultEnter,
            Dictionary<string, bool> payChannel, Dictionary<string, Action> styleAction)
        {

            // Each Init restarts selection at the first button. The caller's payChannel must hold
            // both "wx" and "alipay" keys, since they are read with the indexer and an absent one
            // throws KeyNotFoundException.
            _activeSetup = 0;
            _resultEnter = resultEnter;
         
            // Init fixes the channel table: WeChat and Alipay as the caller's channel map (the
            // shop's pay channel authority) has them, the others off. The table must be set
            // before InitStyle and InitEvent, because both read it.
            _payChannel = new Dictionary<string, bool>
            {
                {"wx", payChannel["wx"]},
                {"alipay", payChannel["alipay"]},
                { "bd",false},
                { "uni",false},
                { "dg",false}
             };

            // Held for every later step; the nested PrePayQrCodeApi reaches it through the owner
            // reference as well.
            _cashService = cashService;

            //样式设置
            InitStyle();

            //事件设置
            InitEvent();

            //样式事件设置
            if (styleAction != null)
            {
                // These overrides must follow InitEvent, which rebuilds both style tables with
                // no-op entries; any key the owner leaves out keeps its no-op.
                if (styleAction.ContainsKey("lockEnterStyle"))
                    _enterStyleAction["lock"] = styleAction["lockEnterStyle"];

                if (styleAction.ContainsKey("unLockEnterStyle"))
                    _enterStyleAction["unlock"] = styleAction["unLockEnterStyle"];

                if (styleAction.ContainsKey("lockEscStyle"))
                    _escStyleAction["lock"] = styleAction["lockEscStyle"];

                if (styleAction.ContainsKey("unLockEscStyle"))
                    _escStyleAction["unlock"] = styleAction["unLockEscStyle"];
            }
        }
        /// <summary>
        /// 设置配置
        /// </summary>
        private void ReLoadGetPayRoles()
        {
          // Splits the cached commercial pay list on commas; a channel is enabled when some piece
          // contains its key and also a "1" anywhere in that piece. For example a piece
          // "wxpay":"1" turns wx on, while "wxpay":"0" leaves it off.
          var payRolesStr= GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');
          bool isCanWxPay = payRolesStr.Where(w => w.Contains("wxpay")).Where(t => t.Contains("1")).Count() > 0;
          bool isCanAlipay = payRolesStr.Where(w => w.Contains("alipay")).Where(t => t.Contains("1")).Count() > 0;
          bool isCanBdPay = payRolesStr.Where(w => w.Contains("bdpay")).Where(t => t.Contains("1")).Count() > 0;
          bool isCanDgPay = payRolesStr.Where(w => w.Contains("best")).Where(t => t.Contains("1")).Count() > 0;    
          bool isCanUnPay = payRolesStr.Where(w => w.Contains("unpay")).Where(t => t.Contains("1")).Count() > 0;
          // Takes the first piece containing "ccb_dgpay", trims it and keeps the trimmed text
          // after the first colon; for "ccb_dgpay":"0" that is "0" with its quotes. If no piece
          // contains the key, FirstOrDefault gives null and Trim throws; a piece without a colon
          // makes the [1] index throw.
          var isCanCcbDgPayStr = payRolesStr.Where(w => w.Contains("ccb_dgpay")).FirstOrDefault().Trim().Split(':')[1].Trim();
          // Only the exact quoted zero disables the channel; any other text, an unquoted 0
          // included, enables it.
          bool isCanCcbDgPay = isCanCcbDgPayStr != "\"0\"";

          // Replaces the whole table with all five keys, so InitChannelStyle then sets images on
          // all four buttons.
          _payChannel = new Dictionary<string, bool>();

          if (isCanWxPay)
          {
              _payChannel.Add("wx", true);
          }
          else
          {
              _payChannel.Add("wx", false);
          }

          if (isCanAlipay)
          {
              _payChannel.Add("alipay", true);
          }
          else
          {
              _payChannel.Add("alipay", false);
          }

          // bd and dg both follow the ccb_dgpay flag, so they are always enabled or disabled
          // together.
          if (isCanCcbDgPay)
          {
              _payChannel.Add("bd", true);
          }
          else
          {
              _payChannel.Add("bd", false);
          }

          if (isCanUnPay)
          {
              _payChannel.Add("uni", true);
          }
          else
          {
              _payChannel.Add("uni", false);
          }

          //目前businesspay中 存放的是建行的相关数据  为混合支付做准备 由于业务上无时间做调整  若case bd  则前台显示混合支付，后台调用的是business的相关接口
          if (isCanCcbDgPay)
          {
              _payChannel.Add("dg", true);
          }
          else
          {
              _payChannel.Add("dg", false);
          }
        }

        /// <summary>
        /// 初始化样式
        /// </summary>
        private void InitStyle()
        {
            // Both panels share this background and overlap at (0,0) with the same 290x340 size;
            // which one shows is switched through Visible in Active and Enter.
            plPayTypeContainer.BackgroundImage = ImagesContainer.GetImage("result_bg.jpg");
            plPayTypeResultContainer.BackgroundImage = ImagesContainer.GetImage("result_bg.jpg");

            //支付方式
            InitChannelStyle();
        }

        /// <summary>
        /// Resets each button to its normal image for the current theme. It tests only ContainsKey,
        /// so a disabled channel's button is drawn too, and a theme other than blue, orange or
        /// green leaves the images unchanged. ActiveControl and theme changes both call it, which
        /// also clears any active highlight.
        /// </summary>
        private void InitChannelStyle()
        {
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
                    // pbUnipay alone also gets a BackColor matching the theme.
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

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            // Rebuilds both style tables with no-op entries so the lock setters work even when the
            // owner supplies no styles; Init then overwrites the entries it has. Handlers below
            // are attached only for channels whose value is true, so disabled buttons react to
            // nothing.
            _enterStyleAction = new Dictionary<string, Action>
            {
                {"lock", () => { }},
                {"unlock", () => {}}
            };

            _escStyleAction = new Dictionary<string, Action>
            {
                {"lock", () => { }},//禁用
                {"unlock", () => { }}//启用
            };

            //支付宝
            if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
            {
                // Hover swaps in the hover image only when this button is not the selected one, so
                // the selected button keeps its active image; MouseLeave restores the normal image
                // under the same check.
                pbAlipay.MouseEnter += delegate
                {
                    if (_activeSetup != 0)
                    {
                        //样式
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
                    }
                };

                pbAlipay.MouseLeave += delegate
                {
                    if (_activeSetup != 0)
                    {
                        //样式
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
                };

                // MouseDown shows the active image unconditionally, as press feedback.
                pbAlipay.MouseDown += delegate
                {
                    //样式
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

                // A click hands the previously selected control, if it is another one, to
                // NavigateStyleTool.ImageMouseUp with a synthetic left-button event, then selects
                // this channel and calls Enter, which at stage 0 starts the QR request at once;
                // Enter's return value is not used here.
                pbAlipay.Click += delegate
                {
                    if (_activeSetup != 0)
                    {
                        // GetSetupControl may fall forward to a later enabled button when the
                        // stored index belongs to a disabled channel, and gives null for -1.
                        var activeControl = GetSetupControl(_activeSetup);

                        if (activeControl != null)
                        {
                            NavigateStyleTool.ImageMouseUp(activeControl, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                    }
                    _activeSetup = 0;
                    Enter();
                };
            }

            //微信
            if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
            {
                pbWX.MouseEnter += delegate
                {
                    if (_activeSetup != 1)
                    {
                        //样式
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
                    }
                };

                pbWX.MouseLeave += delegate
                {
                    if (_activeSetup != 1)
                    {
                        //样式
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
                };

                pbWX.MouseDown += delegate
                {
                    //样式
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

                pbWX.Click += delegate
                {
                    if (_activeSetup != 1)
                    {
                        var activeControl = GetSetupControl(_activeSetup);

                        if (activeControl != null)
                        {
                            NavigateStyleTool.ImageMouseUp(activeControl, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                    }
                   
                    
                        // Index 1 is sent by Enter as PayTypeEnum.WeiXinPay.
                        _activeSetup = 1;
                        Enter();
                    
                };
            }

            //百度
            if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
            {
                pbBD.MouseEnter += delegate
                {
                    if (_activeSetup != 3)
                    {
                        //样式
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
                    }
                };
              
                pbBD.MouseLeave += delegate
                {
                    if (_activeSetup != 3)
                    {
                        //样式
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
                };

                pbBD.MouseDown += delegate
                {
                    //样式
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

                pbBD.Click += delegate
                {
                    if (_activeSetup != 3)
                    {
                        var activeControl = GetSetupControl(_activeSetup);

                        if (activeControl != null)
                        {
                            NavigateStyleTool.ImageMouseUp(activeControl, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                    }

                    var isBDCanUse = true;

                    if (isBDCanUse)
                    {
                        // pbBD is index 3, which Enter sends as PayTypeEnum.DgPay.
                        _activeSetup = 3;
                        Enter();
                    }
                };
            }

            //银联
            if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
            {
                pbUnipay.MouseEnter += delegate
                {
                    if (_activeSetup != 2)
                    {
                        //样式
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
                    }
                };

                pbUnipay.MouseLeave += delegate
                {
                    if (_activeSetup != 2)
                    {
                        //样式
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
                    }
                };

                pbUnipay.MouseDown += delegate
                {
                    //样式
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

                pbUnipay.Click += delegate
                {
                    if (_activeSetup != 2)
                    {
                        var activeControl = GetSetupControl(_activeSetup);

                        if (activeControl != null)
                        {
                            NavigateStyleTool.ImageMouseUp(activeControl, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                    }

                    var isUnionpayCanUse = true;

                    if (isUnionpayCanUse)
                    {
                        // pbUnipay is index 2, which Enter sends as PayTypeEnum.YunShanPay.
                        _activeSetup = 2;
                        Enter();
                    }
                };
            }
        }

        /// <summary>
        /// Maps an index to its button, skipping forward over disabled channels: 0 pbAlipay, 1
        /// pbWX, 2 pbUnipay, 3 pbBD, matching their top-to-bottom layout. It never moves backward,
        /// and any index outside 0 to 3 gives null. Example: with alipay off and wx on, index 0
        /// recurses to 1 and returns pbWX.
        /// </summary>
        private PictureBox GetSetupControl(int activeSetup)
        {
            PictureBox activeControl = null;
            switch (activeSetup)
            {
                case 0:
                    if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
                        activeControl = pbAlipay;
                    else//这里进行移位判断
                       return GetSetupControl(++activeSetup);
                    break;
                case 1:
                    if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
                        activeControl = pbWX;
                    else//这里进行移位判断
                        return GetSetupControl(++activeSetup);
                    break;
                case 2:
                    if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
                        activeControl = pbUnipay;
                    else//这里进行移位判断
                        return GetSetupControl(++activeSetup);
                    break;
                // Last index, with no further fallback, so a disabled pbBD yields null.
                case 3:
                    if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
                        activeControl = pbBD;
                    break;
            }
            return activeControl;
        }
        /// <summary>
        /// 激活当前支付方式
        /// </summary>
        /// <param name="activeSetup"></param>
        private void ActiveControl(int activeSetup)
        {
            //如果没有支付方式 则不进行操作
            if(!_payChannel.Any(b=>b.Value))
            {
                // With no enabled channel, -1 makes Enter ignore the key; Up and Down then pass -1
                // plus or minus 0 and land here again. The check looks at every key, dg included.
                _activeSetup = -1;
                return;
            }

            // Out-of-range indices are ignored and leave _activeSetup unchanged.
            if (activeSetup >= 0 && activeSetup <= 3)
            {
                var activeControl = GetSetupControl(activeSetup);
              
                if (activeControl != null)
                {
                    //这里实现页面还原 避免刷新过多或配置更改.
                    this.InitChannelStyle();
                    // All buttons were just reset to normal, so only the resolved button gets the
                    // active image; an unknown theme leaves it at normal.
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

                    // Stores the index of the button actually chosen, which differs from the
                    // request when GetSetupControl skipped disabled channels: requesting 0 with
                    // alipay off and wx on stores 1.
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

        #region Public Methods
        /// <summary>
        /// 激活当前控件
        /// </summary>
        /// <param name="money"></param>
        /// <param name="remark"></param>
        public void Active(string money, string remark = "")
        {
            // Prepares one payment: stores the amount and remark, clears the previous result and
            // key table, redraws the buttons and shows the channel panel. It keeps _activeSetup
            // and _paySetup, so the previous selection is highlighted again.
            this._money = money;
            this._remark = remark;

            _resultOrderItem = null;

            // A fresh empty table: Enter at stage 1 checks Count before calling into it, and
            // StartQrCodeWaitKeyAction fills it once a QR code is shown.
            _qrCodeWaitKeyAction = new Dictionary<int, Action>();

            //样式
            InitStyle();

            plPayTypeContainer.Visible = true;
            plPayTypeResultContainer.Visible = false;

            //激活当前支付方式
            ActiveControl(_activeSetup);
        }
        /// <summary>
        /// 上
        /// </summary>
        public void Up()
        {
            // Moves to the nearest enabled channel above the current one. index is the distance
            // back; it stays 0 at the top or when nothing above is enabled, and ActiveControl then
            // just redraws the same selection.
            if (_paySetup == 0)
            {
                var index = 0;
                switch (_activeSetup)
                {
                    case 1://微信
                        if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
                            index = 1;
                        break;
                    case 2://云闪付
                        if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
                            index = 1;
                        else if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
                            index = 2;
                        break;
                    // Example: at 3 (pbBD) with uni off and wx on, index becomes 2 and
                    // ActiveControl(1) selects pbWX.
                    case 3://龙支付
                        if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
                            index = 1;
                        else if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
                            index = 2;
                        else if (_payChannel.ContainsKey("alipay") && _payChannel["alipay"])
                            index = 3;
                        break;
                    default:
                        break;
                }

                //激活当前支付方式
                ActiveControl(_activeSetup - index);
            }
        }

        /// <summary>
        /// 下
        /// </summary>
        public void Down()
        {
            // Mirror of Up: index is the distance forward to the next enabled channel, and stays 0
            // at index 3 or when nothing below is enabled.
            if (_paySetup == 0)
            {
                var index = 0;

                switch (_activeSetup)
                {
                    // Example: at 0 with wx and uni off but bd on, index 3 gives ActiveControl(3),
                    // which selects pbBD.
                    case 0:

                        if (_payChannel.ContainsKey("wx") && _payChannel["wx"])
                            index = 1;
                        else if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
                            index = 2;
                        else if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
                            index = 3;
                        break;
                    case 1://微信
                        if (_payChannel.ContainsKey("uni") && _payChannel["uni"])
                            index = 1;
                        else if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
                            index = 2;
                        break;
                    case 2://银联
                        if (_payChannel.ContainsKey("bd") && _payChannel["bd"])
                            index = 1;
                        break;
                    default:
                        break;
                }

                //激活当前支付方式
                ActiveControl(_activeSetup + index);
            }
        }


        /// <summary>
        /// 回车
        /// </summary>
        public int Enter()
        {
            // Returns 0 to keep the control open or 2 when the owner should close it; a locked
            // Enter returns 0 without doing anything.
            if (_isLockEnter) return 0;

            var returnValue = 0;
            switch (_paySetup)
            {
                case 0:
                    if (_activeSetup == -1)
                    {
                        //这里是判断如果没有支付方式则点击enter无效
                        return 0;
                    }
                    //判断用户选择的付款方式
                    var payStr = "支付宝";
                    var payTypeEnum = PayTypeEnum.AliPay;
                    // Index to channel: 0 pbAlipay, 1 pbWX, 2 pbUnipay, 3 pbBD. Index 3 is sent as
                    // PayTypeEnum.DgPay. Any other index keeps the Alipay defaults.
                    switch (_activeSetup)
                    {
                        case 0:
                            payStr = "支付宝";
                            payTypeEnum = PayTypeEnum.AliPay;
                            break;
                        case 1:
                            payTypeEnum = PayTypeEnum.WeiXinPay;
                            payStr = "微信";
                            break;
                        case 3:
                            payTypeEnum = PayTypeEnum.DgPay;
                            payStr = "龙支付";
                            break;
                        case 2:
                            payTypeEnum = PayTypeEnum.YunShanPay;
                            payStr = "云闪付";
                            break;
                        default:
                            break;
                    }

                    // Clears any previous QR image and switches to the result panel before the
                    // request starts, so the waiting text shows during the network call.
                    pbPayTypeResult.Image = null;
                    lblPayTypeResultDescription.Text = string.Format("正在获取{0}支付二维码...", payStr);
                    plPayTypeContainer.Visible = false;
                    plPayTypeResultContainer.Visible = true;
                    //动作
                    _paySetup++;
                    // Moves to stage 1 and locks both keys until StartQrCodeWaitKeyAction or a
                    // failure countdown unlocks them, so a repeated Enter cannot start a second
                    // request and Esc, which would otherwise return 2, cannot close mid-request.
                    IsLockEnter = true;
                    IsLockEsc = true;
                    // Returns at once; the request runs on a background task.
                    SubmitQrCodePayNew(_money, payTypeEnum);

                    break;
                case 1://等待用户按下除Esc和Enter键的任何键
                    // Stage 1: once the QR code is shown, Enter runs the Enter entry, which prints
                    // a pay-code slip when QR printing is configured and does nothing otherwise.
                    // Before the code is shown, the key does nothing here.
                    if (_isWaitKeyActionStatus && _qrCodeWaitKeyAction.Count() > 0)
                        _qrCodeWaitKeyAction[(int)Keys.Enter]();
                    break;
                case 2://Enter End Operation
                    // Stage 2 during a countdown: clearing the flag ends StartSleepWait's loop on
                    // its next tick, so the waiting handler goes straight on to its next print or
                    // to _resultEnter; this call itself still returns 0.
                    if (_isSleepWaitLock)
                    {
                        _isSleepWaitLock = false;
                        return 0;
                    }
                    // Stage 2 after the countdown: back to channel choice with both keys unlocked,
                    // returning 2 so the owner closes.
                    _activeSetup = 0;
                    _paySetup = 0;
                    IsLockEnter = false;
                    IsLockEsc = false;
                    returnValue = 2;//支付成功,关闭
                    break;
                default:
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Esc
        /// </summary>
        public int Esc()
        {
            // Esc returns 0 while locked. While a QR code is waiting, it runs the Escape entry to
            // request cancellation and returns 0, and the control stays open until the cancel
            // message arrives. Otherwise it returns 2 so the owner closes.
            if (_isLockEsc)
            {
                return 0;
            }

            if (_isWaitKeyActionStatus)
            {

                // The Escape entry is set only by StartQrCodeWaitKeyAction; once it has run, it
                // replaces itself with a no-op.
                _qrCodeWaitKeyAction[(int)Keys.Escape]();
            }
            else
            {
                return 2;
            }

            return 0;
        }

        #endregion

        #region private method

        /// <summary>
        /// 获取支付类型
        /// </summary>
        /// <param name="_payTypeEnum"></param>
        /// <returns></returns>
        private string GetPayTypeApiStr(PayTypeEnum _payTypeEnum, bool auto = false)
        {
            // Maps the four QR pay types to their API method names; any other type gives an empty
            // string. The order item's PayChannel drops the ".qrcode" suffix, so AliPay gives
            // "alipay.comm" and DgPay gives "ccb.dgpay".
            var payTypeApiStr = string.Empty;
            if (_payTypeEnum == PayTypeEnum.AliPay)
            {
                return "alipay.comm.qrcode";
            }
            if (_payTypeEnum == PayTypeEnum.WeiXinPay)
            { 
                   return "wxpay.comm.qrcode"; 
            }
            if (_payTypeEnum == PayTypeEnum.YunShanPay)
            { 
                    return "unpay.comm.qrcode";
            }
            if (_payTypeEnum == PayTypeEnum.DgPay)
            {
                return "ccb.dgpay.qrcode";
            }
            return payTypeApiStr;
        }

        /// <summary>
        /// 提交条码支付 新接口
        /// </summary>
        /// <param name="money">金额</param>
        /// <param name="payType">支付方式</param>
        private void SubmitQrCodePayNew(string money, PayTypeEnum payType)
        {
            // Read on the UI thread before the task starts, because WinForms checks cross-thread
            // access to Handle; the task passes it on as the window that receives the result
            // messages.
            var handle = this.Handle;
            // Everything below runs on a pool thread and touches controls only through Invoke;
            // each outcome either waits for a result message or ends with a countdown and
            // _resultEnter.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    //获取订单信息
                    var orderId = _cashService.GetCashOrderId();
                    // The command carries the amount, POS identity and pay type, but
                    // PrePayQrCodeApi.HttpPostRequest reads only paytype and accountsreceivable
                    // from it. decimal.Parse throws on an amount that does not parse, which lands
                    // in the catch branch.
                    var param = new PtCashMoneyToPayMentCommand
                    {
                        accountsreceivable = decimal.Parse(money),
                        notifyurl = GlobalCacheService.Instance.OpenApiUrl + "/send/web/receivenotify.aspx?",
                        type="paycode",
                        orderid = orderId,
                        password = GlobalCacheService.Instance.PosConfig.Password,
                        posname = GlobalCacheService.Instance.PosConfig.PosName,
                        posno = GlobalCacheService.Instance.PosConfig.PostNo,
                        shopno = GlobalCacheService.Instance.PosConfig.BShopId,
                        storeno = GlobalCacheService.Instance.PosConfig.BStoresNo,
                        systemsource = "AmPos",
                        transtime = DateTime.Now.ToString("yyyyMMddHHmmsss"),
                        paytype = (int)payType//设置微信或者支付宝
                    };
                    //请求付款码
                    var payWaterRequest = GetApiModelInstance().HttpPostRequest(param);

                    // Captured once for the whole flow: PayCompleteSecond sets every countdown,
                    // and IsQrCode decides the hint text and Enter behaviour.
                    var programConfig = GlobalCacheService.Instance.ProgramConfig;
                    var printConfig = GlobalCacheService.Instance.PrintConfig;

                    // Only a result of "101" counts as a successful request. The order item is
                    // stored with pay status 0 (waiting) before the QR code is shown, so GetResult
                    // returns it even when the payment later times out or is cancelled.
                    if (payWaterRequest != null && payWaterRequest.Result != null && payWaterRequest.Result.result == "101")
                    {
                        //保存数据
                        _resultOrderItem = new OrderItem
                        {
                            BShopId = GlobalCacheService.Instance.PosConfig.BShopId,
                            BStoresNo = GlobalCacheService.Instance.PosConfig.BStoresNo,
                            OrderId = payWaterRequest.Result.orderid,
                            OSheetNo = payWaterRequest.Result.orderid,
                            PayMoney = float.Parse(money),
                            OperateTime = DateTime.Now,
                            PayChannel = GetPayTypeApiStr(payType).Replace(".qrcode", ""),
                            Payment = payWaterRequest.Result.m_paytype,
                            PayType = payWaterRequest.Result.paytype,
                            PayStatus = 0,
                            is_pre = "0",
                            PostNo = GlobalCacheService.Instance.PosConfig.PostNo,
                            WorkNo = GlobalCacheService.Instance.WorkInfo.WorkNo,
                            WorkPhone = string.Empty,
                            IsRefund = 0,
                            TradeNo = payWaterRequest.Result.transno,
                            IsPrint = false
                        };

                        // An accepted request without a paycode cannot be scanned, so it takes the
                        // failure path below even though the order item is already stored.
                        var isWaitLoop = true;
                        Image qrImage = null;
                        if (!string.IsNullOrEmpty(payWaterRequest.Result.paycode))
                        {
                            // Builds the QR bitmap from the paycode text the server returned.
                            qrImage = MelreRo.FenneVex.Common.QrCodeHelper.QrCodeImageUtil.CreateQrImage(payWaterRequest.Result.paycode, null, null);
                        }
                        else
                        {
                            isWaitLoop = false;
                        }

                        if (isWaitLoop)
                        {
                            this.Invoke(new Action(() =>
                            {
                                // The 231x231 thumbnail fills the width of the 231x264 picture
                                // box. The hint mentions Enter only when QR printing is on,
                                // matching the Enter lock set in StartQrCodeWaitKeyAction.
                                pbPayTypeResult.Image = qrImage.GetThumbnailImage(231, 231, null, default(IntPtr));
                                lblPayTypeResultDescription.Text = printConfig.IsQrCode ? "请扫描二维码付款\r\n[Enter]打印付款扫码单,[Esc]取消付款" : "请扫描二维码付款,[Esc]取消付款";
                            }));

                            // Filled before ValidatePreOrderStatus is called; QrCodePayResult
                            // indexes the result entries directly, so a result message arriving
                            // before they exist would throw KeyNotFoundException.
                            StartQrCodeWaitKeyAction(_resultOrderItem, qrImage, handle, payType);
                            // 先记本地流水（成功时 UpdateOrderWaterItem 只更新已有的单），再查询押金付款状态
                            (_cashService as ICashWaterService)?.AddOrderWaterItem(_resultOrderItem);
                            // Hands the new order id, this control's handle and the pay type to
                            // the cash service; WndProc on that handle is where the three result
                            // messages are handled.
                            _cashService.ValidatePreOrderStatus(_resultOrderItem.OrderId, handle, payType);
                        }
                        else
                        {
                            // Accepted order but no paycode: show the error, count down, then let
                            // the owner close.
                            this.Invoke(new Action(() =>
                            {
                                lblPayTypeResultDescription.Text = string.Format("付款失败:无法生成付款二维码.\r\n{0}秒后自动关闭,按[Enter]直接关闭", programConfig.PayCompleteSecond);
                                pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                            }));
                            //等待几秒再关闭当前窗体
                            StartSleepWait(programConfig.PayCompleteSecond);
                            // After the countdown, the owner's callback runs on the UI thread.
                            this.Invoke(new Action(() => { _resultEnter(); }));
                        }
                    }
                    else
                    {
                        // Request rejected: the server's status and message are shown. A null
                        // response also reaches here; reading its Result throws inside the Invoke
                        // delegate, Invoke rethrows on this thread, and the catch below shows the
                        // generic message instead.
                        this.Invoke(new Action(() =>
                        {
                            lblPayTypeResultDescription.Text = string.Format("付款失败:{0}.\r\n{1}秒后自动关闭,按[Enter]直接关闭", payWaterRequest.Result.result + ":" + payWaterRequest.Result.message, programConfig.PayCompleteSecond);
                            pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                        }));
                        //等待几秒再关闭当前窗体
                        StartSleepWait(programConfig.PayCompleteSecond);
                        this.Invoke(new Action(() => { _resultEnter(); }));
                    }
                    
                }
                catch (Exception)
                {
                    // Any exception from building, sending or parsing the request, or from the
                    // steps after it, ends here with a generic message and the same countdown.
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = string.Format("付款失败:{0}.\r\n{1}秒后自动关闭,按[Enter]直接关闭", "请求收款码失败！", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                    }));
                    //等待几秒再关闭当前窗体
                    StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                    this.Invoke(new Action(() => { _resultEnter(); }));
                }
            });
        }

        /// <summary>
        /// 从支付渠道获取Image
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        private Image GetQrCodeBackgroupImage(PayTypeEnum payType)
        {
            Image image = null;
            switch (payType)
            {
                case PayTypeEnum.AliPay://支付宝
                    image = ImagesContainer.GetImage("qr_alipay.png");
                    break;
                case PayTypeEnum.WeiXinPay://微信
                    image = ImagesContainer.GetImage("qr_weixin.png");
                    break;
                case PayTypeEnum.BaiDuPay://百度付款码
                    image = ImagesContainer.GetImage("qr_baidu.png");
                    break;
                case PayTypeEnum.YunShanPay://银联
                    image = ImagesContainer.GetImage("qr_unipay.png");
                    break;
                case PayTypeEnum.DgPay://龙支付
                    image = ImagesContainer.GetImage("qr_ccpay.png");
                    break;
            }
            return image;
        }
        /// <summary>
        /// 程序睡眠
        /// </summary>
        /// <param name="second">秒</param>
        private void StartSleepWait(decimal second)
        {
            // Sleeps on the calling thread; every caller here is a background task. The flag lets
            // Enter at stage 2 end the wait early, and Enter is unlocked so that key can reach
            // Enter at all.
            _isSleepWaitLock = true;
            // Skipped once the control is disposed, since Invoke on a disposed control throws.
            if (!IsDisposed)
                this.Invoke(new Action(() => IsLockEnter = false));
            // Five ticks of 200 ms per second: 3 seconds gives 15 ticks, 3 s in total. second is
            // decimal, so 1.5 gives 8 ticks (7.5 down to 0.5), 1.6 s; zero or a negative value
            // gives no wait.
            second *= 5;

            while (second > 0)
            {
                second--;
                // Enter cleared the flag, so the wait ends early.
                if (!_isSleepWaitLock) break;
                Thread.Sleep(200);
            }
            // Cleared on exit so that a later Enter at stage 2 is not taken as a wait
            // interruption.
            _isSleepWaitLock = false;
        }

        /// <summary>
        /// Wait Key Message
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="qrCodeImage"></param>
        /// <param name="mainHandle"></param>
        /// <param name="payType"></param>
        private void StartQrCodeWaitKeyAction(OrderItem orderItem, Image qrCodeImage, IntPtr mainHandle, PayTypeEnum payType)
        {
            // Marks the QR code as waiting, which routes Enter at stage 1 and every Esc to the
            // table entries set below. Enter stays locked unless QR-slip printing is on, and Esc
            // is unlocked so the cashier can cancel.
            _isWaitKeyActionStatus = true;
            //设置程序设置和程序配置
            var programConfig = GlobalCacheService.Instance.ProgramConfig;
            var printConfig = GlobalCacheService.Instance.PrintConfig;

            if (!IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    IsLockEnter = !printConfig.IsQrCode;
                    IsLockEsc = false;
                }));
            }

            //打印
            if (printConfig.IsQrCode)
            {
                // With QR printing on, each Enter press prints another pay-code slip for the same
                // order, with the pay type's logo and a 180x180 QR thumbnail.
                _qrCodeWaitKeyAction[(int)Keys.Enter] = () =>
                {
                    var printLog = new Dictionary<string, Image>();
                    // Printers whose name contains "lpt", in any case, get the LPT variant of the
                    // logo.
                    printLog["logo"] = GetPrintLogoByPayType(printConfig.PrintName.ToLower().Contains("lpt"), payType);
                    printLog["qrcode"] = qrCodeImage.GetThumbnailImage(180, 180, null, IntPtr.Zero);
                    _cashService.PrintVoucher(orderItem, PrintTypeEnum.PayCode, printLog);
                };
            }
            else
            {
                // Without QR printing the Enter entry is a no-op, and Enter is locked in that case
                // as well.
                _qrCodeWaitKeyAction[(int)Keys.Enter] = delegate
                {

                };
            }

            //取消
            _qrCodeWaitKeyAction[(int)Keys.Escape] = delegate
            {
                // Asks the cash service to cancel, then stops the wait, shows the cancelling text
                // and locks both keys; the final screen comes from the cancel-success message
                // handled by QrCodePayResult.
                _cashService.CancelOrderStatus();
                _isWaitKeyActionStatus = false;
                if (!IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = "正在取消付款中...";
                        IsLockEnter = true;
                        IsLockEsc = true;
                    }));
                }
                // Both entries become no-ops so further presses during cancellation do nothing.
                _qrCodeWaitKeyAction[(int)Keys.Enter] = delegate
                {

                };
                _qrCodeWaitKeyAction[(int)Keys.Escape] = delegate
                {

                };
            };

            //支付成功
            _qrCodeWaitKeyAction[SENDWECHATSUCCESS] = delegate
            {
                // Success moves stage 1 to 2, so Enter from now on cuts the countdowns short.
                _paySetup++;

                if (!IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        // The printer name "关闭打印功能" skips all printing in PrintDoubleVoucher, so
                        // the text goes straight to the countdown hint.
                        lblPayTypeResultDescription.Text = printConfig.PrintName != "关闭打印功能" ? "付款成功,正在打印.." : string.Format("付款成功,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_prepay.png");

                        // Looks up the PayTypeFrm window by its title and turns off its
                        // payChannelControl.canAutoUnistall; if no such window is found, nothing
                        // changes.
                        var currentForm = (Control.FromHandle(Win32Api.FindWindow(null, "PayTypeFrm")) as PayTypeFrm);
                        if (currentForm != null)
                        {
                            currentForm.payChannelControl.canAutoUnistall = false;
                        }
                    }));
                }

                // The paid state is read from GlobalCacheService.TemporaryObject cast to
                // OrderStatus; the cast throws if it holds another type, and a null there makes
                // the next line throw.
                var temporaryObj = (OrderStatus)GlobalCacheService.Instance.TemporaryObject;
                orderItem.Buyer_Account = temporaryObj.Buyer_Account;

                // Without a buyer account, a fixed label per pay type is used; pay types outside
                // the listed ones keep the empty value.
                if (string.IsNullOrEmpty(orderItem.Buyer_Account))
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
                    }
                }

                // Copies the paid state onto orderItem, including a new OrderId and TradeNo;
                // nullable amounts become 0 when they have no value.
                orderItem.PayStatus = temporaryObj.PayStatus;
                orderItem.PayTime = temporaryObj.PayTime;
                orderItem.AddTime = temporaryObj.AddTime;
                orderItem.OrderId = temporaryObj.OrderId;
                orderItem.TradeNo = temporaryObj.TradeNo;
                orderItem.Pri_Paymoney = temporaryObj.Pri_PayMoney.HasValue ? temporaryObj.Pri_PayMoney : 0.0f;
                orderItem.Is_Refund = temporaryObj.Is_Refund.HasValue ? temporaryObj.Is_Refund : 0;

              
                orderItem.CouponDiscount = temporaryObj.CouponDiscount.HasValue ? temporaryObj.CouponDiscount : 0.0f;
                orderItem.StoreDiscount = temporaryObj.StoreDiscount.HasValue ? temporaryObj.StoreDiscount : 0;
                orderItem.Dis_Name = temporaryObj.Dis_Name;
                orderItem.TotalMoney = temporaryObj.TotalMoney.HasValue ? temporaryObj.TotalMoney : 0;
                // Printing runs here on the background thread with its own countdowns between
                // copies; IsPrint records whether any copy printed and decides the second cash
                // notice below.
                orderItem.IsPrint = PrintDoubleVoucher(printConfig, orderItem, payType);

                // Sound plays on the UI thread: a custom file, the default wav when
                // UseCashSoundAndMoney is 0, or otherwise a spoken amount.
                this.Invoke(new Action(() =>
                {
                    #region 播放音频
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
                                SoundService.Instance.PlaySound(System.Windows.Forms.Application.StartupPath + "\\Sound\\CashSuccess.wav");
                            }
                            else
                            {
                                // The spoken text is the pay type's name, then 收款, the amount text
                                // and 元; with _money "12.50" it ends in 收款12.50元. The same text
                                // names the mp3 under the configured speech sound path, and the
                                // full path is quoted for MP3Player.
                                var mp3Name = PayType.GetPayChinese(payType) + "收款" + _money + "元";
                                SpeechPaySuccess(mp3Name, () =>
                                {
                                    var strPath = string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, GlobalCacheService.Instance.BaiduSpeechSoundPath + mp3Name + ".mp3");
                                    new MP3Player() { FilePath = "\"" + strPath + "\"" }.Play();
                                });
                            }
                        }
                    }
                    #endregion
                }));

                // SuNum becomes 1 and SuMoney the paid amount; the update happens only when the
                // cash service also implements ICashWaterService.
                const int soNum = 1;

                //更新本地水单
                var orderWaterRepository = _cashService as ICashWaterService;
                if (orderWaterRepository != null)
                {
                    orderItem.SuNum = soNum;
                    orderItem.SuMoney = orderItem.PayMoney;

                    orderWaterRepository.UpdateOrderWaterItem(orderItem);
                }

                // Without a master handle, the cash plugin form is searched for on the UI thread;
                // only the first open IPluginFormHolder is checked, and a holder with no plugin
                // forms ends the whole search through return.
                if (_masterHandle == IntPtr.Zero)
                {
                    if (!IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            var clientHandle = IntPtr.Zero;
                            foreach (var form in System.Windows.Forms.Application.OpenForms)
                            {
                                if (form is IPluginFormHolder)
                                {
                                    var plugs = (form as IPluginFormHolder).GetPluginForms();
                                    if (plugs == null || plugs.Count <= 0) return;
                                    foreach (var plugKey in plugs.Keys)
                                    {
                                        // Plugin keys are compared through ToLower, so "Cash"
                                        // matches too.
                                        if (plugKey.ToLower() == "cash")
                                        {
                                            var baseForm = plugs[plugKey];
                                            clientHandle = baseForm.Handle;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }

                            if (clientHandle != IntPtr.Zero)
                            {
                                // The order id is copied into unmanaged ANSI memory and its
                                // address passed as the notice argument; notice 2 is always sent
                                // and notice 1 only when some copy printed.
                                var handle = Marshal.StringToHGlobalAnsi(orderItem.OrderId);
                                _cashService.NotifyCashResult(clientHandle, 2, handle.ToInt32());

                                if (orderItem.IsPrint)
                                {
                                    _cashService.NotifyCashResult(clientHandle, 1, handle.ToInt32());
                                }
                            }
                        }));
                    }
                }
                else
                {
                    // With a master handle, both notices go there with a zero argument, whether or
                    // not anything printed.
                    _cashService.NotifyCashResult(_masterHandle, 2, 0);
                    _cashService.NotifyCashResult(_masterHandle, 1, 0);
                }

                // Customer-form actions used by the handlers: 2 on success, 3 on timeout, 4 on
                // cancel, and 0 after the owner's callback.
                _cashService.NotifyCustomerFormAction(mainHandle, 2);
                //等待几秒再关闭当前窗体
                StartSleepWait(programConfig.PayCompleteSecond);

                // After the countdown, or earlier if Enter cut it short, the owner's callback
                // runs.
                if (!IsDisposed)
                    this.Invoke(new Action(() => { _resultEnter(); }));

                _cashService.NotifyCustomerFormAction(mainHandle, 0);
            };

            //支付超时
            _qrCodeWaitKeyAction[SENDWECHATPAYTIMEOUT] = delegate
            {
                // Timeout: stage 1 to 2, error icon, customer-form action 3, countdown, owner
                // callback, then action 0; the order item keeps PayStatus 0.
                _paySetup++;
                if (!IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = string.Format("付款超时,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                    }));
                }
                _cashService.NotifyCustomerFormAction(mainHandle, 3);
                //等待几秒再关闭当前窗体
                StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                if (!IsDisposed)
                    this.Invoke(new Action(() => { _resultEnter(); }));
                _cashService.NotifyCustomerFormAction(mainHandle, 0);
            };

            //取消订单
            _qrCodeWaitKeyAction[SENDWECHATCANCELSUCCESS] = delegate
            {
                // Cancel success follows the timeout sequence with the cancel icon and
                // customer-form action 4.
                _paySetup++;
                if (!IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = string.Format("取消订单付款成功,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tipcancel.png");
                    }));
                }
                _cashService.NotifyCustomerFormAction(mainHandle, 4);
                //等待几秒再关闭当前窗体
                StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                if (!IsDisposed)
                    this.Invoke(new Action(() => { _resultEnter(); }));
                _cashService.NotifyCustomerFormAction(mainHandle, 0);

            };
        }

        /// <summary>
        /// 付款通知
        /// </summary>
        /// <param name="message"></param>
        private void QrCodePayResult(int message)
        {
            // Runs on a pool thread from WndProc. Ending the wait and making both key entries
            // no-ops stops a late Enter print or Esc cancel once a result is in; Enter is unlocked
            // so it can cut the countdowns short, while Esc stays locked.
            _isWaitKeyActionStatus = false;

            if (!IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    IsLockEnter = false;
                    IsLockEsc = true;
                }));
            }

            _qrCodeWaitKeyAction[(int)Keys.Enter] = delegate
            {

            };
            _qrCodeWaitKeyAction[(int)Keys.Escape] = delegate
            {

            };

            // Expects StartQrCodeWaitKeyAction to have added the three result entries; a result
            // message before that throws KeyNotFoundException on this pool thread. Other message
            // values do nothing.
            switch (message)
            {
                case WM_PAYSUCCESS://支付成功
                    _qrCodeWaitKeyAction[SENDWECHATSUCCESS]();
                    break;
                case WM_PAYTIMEOUT://付款超时
                    _qrCodeWaitKeyAction[SENDWECHATPAYTIMEOUT]();
                    break;
                case WM_PAYCANCELSUCCESS://取消成功
                    _qrCodeWaitKeyAction[SENDWECHATCANCELSUCCESS]();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 二次打印
        /// </summary>
        /// <param name="printConfig"></param>
        private bool PrintDoubleVoucher(PrintConfig printConfig, OrderItem orderItem, PayTypeEnum payType)
        {
            // Prints up to three copies in order, shop, customer and custom header, each when
            // enabled, and returns true when any copy printed. It runs on the background thread
            // and sleeps between copies, but only after a copy that succeeded.
            bool isPrintValidate = false;
            if (printConfig.PrintName != "关闭打印功能")
            {
                var printLogo = new Dictionary<string, Image>();
                // One logo dictionary serves all copies; the "lpt" check is the same as for the
                // pay-code slip.
                printLogo["logo"] = GetPrintLogoByPayType(printConfig.PrintName.ToLower().Contains("lpt"), payType);

                //商户小票
                if (printConfig.IsShoper)
                {
                    // Every copy here is printed with ispre set to true.
                    var shopStatus = _cashService.PrintVoucher(orderItem, PrintTypeEnum.Shop, printLogo, ispre: true);
                    if (shopStatus.Result != ResultCode.Success)
                    {
                        if (!IsDisposed)
                        {
                            this.Invoke(new Action(() =>
                            {
                                lblPayTypeResultDescription.Text = string.Format("商户联打印失败:{0}", shopStatus.Message);
                            }));
                        }
                    }
                    else
                    {
                        if (!IsDisposed)
                        {
                            this.Invoke(new Action(() =>
                            {
                                lblPayTypeResultDescription.Text = printConfig.IsCustomer ? string.Format("商户联打印完成,{0}秒后打印顾客联(按[Enter]直接打印)", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond) : string.Format("打印完成,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                            }));
                        }
                        isPrintValidate = true;
                    }
                }
                //顾客小票
                if (printConfig.IsCustomer)
                {
                    // Pauses only after an earlier success, and Enter at stage 2 ends the pause at
                    // once. Example: shop copy printed, so the wait runs before the customer copy;
                    // shop copy failed, so the customer copy prints right away.
                    if (isPrintValidate)
                        this.StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                    var customerStatus = _cashService.PrintVoucher(orderItem, PrintTypeEnum.Customer, printLogo, ispre: true);
                    if (!IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            // The flag is set inside the Invoke delegate; Invoke runs
                            // synchronously, so the header check below already sees the new value.
                            if (customerStatus.Result != ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = string.Format("顾客联打印失败:{0}\r\n{1}秒后自动关闭,按[Enter]直接关闭", customerStatus.Message, GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = printConfig.IsPrintHeader ? string.Format("打印完成,{0}秒后打印自定义联,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond) : string.Format("打印完成,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                                isPrintValidate = true;
                            }
                        }));
                    }
                }
                //自定义票头
                if (printConfig.IsPrintHeader)
                {
                    if (isPrintValidate)
                        this.StartSleepWait(GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);

                    // The header copy goes through PrintTitle with the Customer print type.
                    var payOtherStatus = _cashService.PrintTitle(orderItem, PrintTypeEnum.Customer, printLogo, true);
                    if (!IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (payOtherStatus.Result != ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = string.Format("自定义联打印失败:{0}", payOtherStatus.Message);
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = "打印完成。";
                                isPrintValidate = true;
                            }
                        }));
                    }
                }

                // Nothing printed: a general printer hint replaces the per-copy message.
                if (!isPrintValidate && !IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = string.Format("打印失败,请\"检查打印机\"或\"打印设置\"\r\n{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                    }));
                }
            }
            // False both when printing is off and when every enabled copy failed; the success
            // handler then sends no second cash notice to the cash plugin form.
            return isPrintValidate;
        }

        /// <summary>
        /// 取得打印logo
        /// </summary>
        /// <param name="isLpt"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        private Image GetPrintLogoByPayType(bool isLpt, PayTypeEnum payType)
        {
            // Maps each pay type to its CommUtil logo key; other types give null, which the print
            // calls receive as the logo.
            Image image = null;
            switch (payType)
            {
                case PayTypeEnum.AliPay://支付宝
                    image = CommUtil.GetPayTypeLogo("alipay", isLpt);
                    break;
                case PayTypeEnum.WeiXinPay://微信
                    image = CommUtil.GetPayTypeLogo("wxpay", isLpt);
                    break;
                case PayTypeEnum.BaiDuPay://百度付款码
                    image = CommUtil.GetPayTypeLogo("bdpay", isLpt);
                    break;
                case PayTypeEnum.BestPay://翼支付
                    image = CommUtil.GetPayTypeLogo("best", isLpt);
                    break;
                case PayTypeEnum.YunShanPay://银联
                    image = CommUtil.GetPayTypeLogo("unipay", isLpt);
                    break;
                case PayTypeEnum.DgPay://龙支付
                    image = CommUtil.GetPayTypeLogo("dgpay", isLpt);
                    break;
            }

            return image;
        }
        #endregion

        #region 颜色切换
        /// <summary>
        /// 初始化颜色
        /// </summary>
        private void InitControlColor()
        {
            // Theme colouring touches only the channel buttons.
            InitChannelStyle();
        }
        /// <summary>
        /// 颜色改变事件
        /// </summary>
        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            // Redraws all buttons with their normal images, so the selected highlight comes back
            // only on the next ActiveControl.
            InitControlColor();
        }
        #endregion

        #region 支付成功语音播报
        /// <summary>
        /// 支付成功语音播报
        /// </summary>
        /// <param name="strSound"></param>
        private void SpeechPaySuccess(string strSound, Action action)
        {
            // Empty text plays nothing. Otherwise SpeechHelper gets the action that plays the mp3
            // and a fallback that plays the custom or default cash sound.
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
                        SoundService.Instance.PlaySound(System.Windows.Forms.Application.StartupPath + "\\Sound\\CashSuccess.wav");
                    }
                });
            }
        }
        #endregion

        /// <summary>
        /// 收款码接口：押金二维码在服务器下单
        /// </summary>
        private PrePayQrCodeApi GetApiModelInstance()
        {
            // A new wrapper per request; it reaches back into this control for _cashService,
            // GetPayTypeApiStr and _remark.
            return new PrePayQrCodeApi(this);
        }

        /// <summary>
        /// Adapts PrePayOrder's JSON reply to the result shape SubmitQrCodePayNew checks.
        /// </summary>
        private class PrePayQrCodeApi
        {
            private readonly uc_PrePayQrCode _owner;

            public PrePayQrCodeApi(uc_PrePayQrCode owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// 经 ICashService.PrePayOrder 下押金二维码单；Result.result 为 "101" 表示已下单，paycode 为付款码内容，m_paytype、paytype 是小票上的钱包和付款方式
            /// </summary>
            public PrePayQrCodeResponse HttpPostRequest(PtCashMoneyToPayMentCommand command)
            {
                // PrePayOrder gets the API method name derived from paytype, the configured key,
                // the amount as text and the remark; its reply text is parsed as a JSON object.
                var response = JsonHelper.Deserialize<Newtonsoft.Json.Linq.JObject>(_owner._cashService.PrePayOrder(_owner.GetPayTypeApiStr((PayTypeEnum)command.paytype),
                    GlobalCacheService.Instance.ProgramConfig.Key, command.accountsreceivable.ToString(), null, "", "", _owner._remark));
                // A null parse result comes back as a null response, which SubmitQrCodePayNew ends
                // up handling in its catch branch.
                if (response == null)
                {
                    return null;
                }
                // Status "10000" is renamed "101", the only value SubmitQrCodePayNew accepts; any
                // other status passes through and is shown with message. Absent fields read as
                // null, so {"status":"10000","code_url":""} gives result "101" with an empty
                // paycode, which takes the no-QR failure path.
                var status = (string)response["status"];
                return new PrePayQrCodeResponse
                {
                    Result = new PrePayQrCodeResult
                    {
                        result = status == "10000" ? "101" : status,
                        message = (string)response["message"],
                        orderid = (string)response["orderid"],
                        transno = (string)response["trade_no"],
                        paycode = (string)response["code_url"],
                        m_paytype = (string)response["m_paytype"],
                        paytype = (int?)response["paytype"]
                    }
                };
            }
        }

        /// <summary>
        /// Wrapper whose Result is the part SubmitQrCodePayNew reads.
        /// </summary>
        private class PrePayQrCodeResponse
        {
            public PrePayQrCodeResult Result { get; set; }
        }

        /// <summary>
        /// Fields filled from the reply: result and message for the check, orderid and transno for
        /// the order item, paycode for the QR image, m_paytype and paytype for the order's payment
        /// fields.
        /// </summary>
        private class PrePayQrCodeResult
        {
            public string result { get; set; }
            public string message { get; set; }
            public string orderid { get; set; }
            public string transno { get; set; }
            public string paycode { get; set; }
            public string m_paytype { get; set; }
            public int? paytype { get; set; }
        }
    }
}
