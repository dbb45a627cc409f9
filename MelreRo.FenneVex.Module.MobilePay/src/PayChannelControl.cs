/*
 * Hosts the payment-method panels of a checkout, all stacked at one spot, and drives them from
 * keys the owner forwards through Enter, Esc, Up, Down and Delete. At step 0, program and shop
 * config decide whether a goods list, a quick list or the pay-type chooser is shown. The chooser's
 * pick moves step to 1 for scan-code payment or 2 for QR payment, while pick 2 starts a cash order
 * in uc_CashPayType without changing step. Init must run before Active or any key method, because
 * it wires the children to Enter, builds uc_CashPayType and stores the callback that UnActive
 * invokes.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 支付通道页面
    /// </summary>
    public class PayChannelControl : UserControl
    {
        /// <summary>
        /// 现金支付物理支付类型对象
        /// </summary>
        public uc_CashPayType uc_CashPayType;

        private ICashService cashService;
        private string money;
        /// <summary>
        /// Which child owns the keys: 0 is the pay-type or goods selection (and cash), 1 is
        /// uc_ScanCode, 2 is uc_QrCode; GetResult reads the same mapping.
        /// </summary>
        public int step;

        /// <summary>
        /// 是否使用单据
        /// </summary>
        public bool isUseSingleVoucher = false;

        /// <summary>
        /// 是否使用快速单据
        /// </summary>
        public bool isUseQuickSingleVoucher = false;

        /// <summary>
        /// Read by Init when it configures uc_CashPayType, so it must be set before Init for the
        /// close-window forwarding to be wired.
        /// </summary>
        public bool IsPayOrderFrm
        {
            get
            {
                return _isPayOrderFrm;
            }
            set
            {
                _isPayOrderFrm = value;
            }
        }

        public delegate void CashOrderCloseForm(bool b);//关闭整个订单交易窗

        public delegate int ResultEnter();

        /// <summary>
        /// 扫描出来的商品列表
        /// </summary>
        public List<GoodsItem> _scanGoods = null;

        private Action _resultAction;
        private bool _isPayOrderFrm = false;

        /// <summary>
        /// While false, choosing cash in Enter shows the cash panel but does not place the cash
        /// order.
        /// </summary>
        public bool _isEnterAble = true;
        private Timer tEnter;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The color handler is removed on Disposed so the ColorService singleton does not keep
        /// calling a disposed control. UnistallGoods then sets the goods panel's visibility from
        /// the program config.
        /// </summary>
        public PayChannelControl()
        {
            InitializeComponent();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            UnistallGoods();
        }

        /// <summary>
        /// 卸载Enter监听事件
        /// </summary>
        public void UninstallEnter(int speed)
        {
            _isEnterAble = false;
            tEnter = new Timer();
            // The interval rounds half of speed up, e.g. 500 gives 250 and 301 gives 151;
            // Timer.Interval throws for values below 1, so speed must be at least 1.
            tEnter.Interval = speed - speed / 2;
            tEnter.Tick += (param1, param2) => InstallEnter();
            tEnter.Start();
        }

        /// <summary>
        /// 安装Enter监听事件
        /// </summary>
        public void InstallEnter()
        {
            // tEnter is created by UninstallEnter, so this must not run before that call; it stops
            // only the timer stored last.
            _isEnterAble = true;
            this.tEnter.Stop();
        }

        /// <summary>
        /// When true, UnActive re-lays the step-0 panels from config.
        /// </summary>
        public bool canAutoUnistall = true;
        private void UnistallGoods()
        {
            if (!GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher)
            {
                this.uc_SkuPayType.Visible = false;
            }
            else
            {
                this.uc_SkuPayType.Visible = true;
            }
        }

        // 选择方式//
        public uc_CheckPayType uc_CheckPayType;

        /// <summary>
        /// 扫码枪//
        /// </summary>
        public uc_ScanCode uc_ScanCode;

        /// <summary>
        /// 二维码//
        /// </summary>
        public uc_QrCode uc_QrCode;

        /// <summary>
        /// 快速键//
        /// </summary>
        public uc_Goods uc_SkuPayType;

        private uc_SkuQuickPayType uc_SkuQuickPayType;

        public void Init(ICashService cashService, Dictionary<string, Action> keyboardAction, IntPtr mainHandle, IntPtr masterHandle,
            Dictionary<string, bool> payChannelInfo)
        {
            // Starts disabled; the key methods do nothing until Active enables the control.
            this.Enabled = false;
            if (keyboardAction != null && keyboardAction.ContainsKey("resultAction"))
                _resultAction = keyboardAction["resultAction"];
            this.cashService = cashService;
            this.uc_CheckPayType.Init(Enter);
            uc_SkuPayType.InitGoods();

            // Runs when the goods list is confirmed, by its 确认 label or by Enter. If the panel has
            // no scanned goods, the list of the grandparent PayTypeFrm is used. Any non-null list,
            // even an empty one, moves on to the chooser, sets enterSetp to 1 and opens enterSupp
            // so later Enter presses reach the chooser.
            uc_SkuPayType._clickFunc = () =>
            {
                var list = uc_SkuPayType.getScanGoods();
                if (list == null || list.Count <= 0)
                {
                    if (this.Parent != null)
                    {
                        var payform = this.Parent.Parent as PayTypeFrm;
                        if (payform != null)
                            list = payform.TranScanGoods;
                    }
                }
                if (list != null && list.Count >= 0)
                {
                    enterSetp = 1;
                    uc_CheckPayType.Visible = true;
                    uc_CheckPayType.Enabled = true;
                    uc_CheckPayType.Active(0);
                    _scanGoods = list;
                    enterSupp = true;
                    // Blocks the UI thread for 100 ms before the goods panel is cleared.
                    Thread.Sleep(100);
                    uc_SkuPayType.Clean();
                }
            };

            // The panel is hidden before _clickFunc, which then shows the chooser in its place.
            uc_SkuPayType.lblSure.Click += (s, e) =>
            {
                uc_SkuPayType.Visible = false;
                if (uc_SkuPayType._clickFunc != null)
                    uc_SkuPayType._clickFunc();
            };

            uc_SkuPayType.MaIntPtr = mainHandle;//扫码枪

            uc_SkuQuickPayType.Init(Enter, cashService);

            uc_ScanCode.Init(cashService, Enter, keyboardAction);

            uc_ScanCode.MainHandle = mainHandle;//扫码枪
            uc_ScanCode.MasterHandle = masterHandle;//扫码枪

            uc_QrCode.Init(cashService, Enter, payChannelInfo, keyboardAction);
            uc_QrCode.MainHandle = mainHandle;//扫码枪
            uc_QrCode.MasterHandle = masterHandle;//扫码枪
            // UnActiveEx is handed over so the cash panel can close this control the same way a
            // finished scan or QR payment does.
            uc_CashPayType = new uc_CashPayType(cashService, mainHandle, masterHandle, UnActiveEx);
            uc_CashPayType.isInitInPayControl = true;//默认为否，否则产生异常跳坐
            uc_CashPayType.IsPayOrderFrm = _isPayOrderFrm;
            if (_isPayOrderFrm)
            {
                uc_CashPayType.DisPrewWinEv += new uc_CashPayType.CashOrderCloseForm(uc_CashPayType_DisPrewWinEv);
            }
            isUseSingleVoucher = GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher;
            isUseQuickSingleVoucher = GlobalCacheService.Instance.ProgramConfig.QuickSingleVoucher;
            ShowPayTypePanel();//根据是否使用单据来选择展示当前面板//
            GlobalCacheService.Instance.OnValueChange += Instance_OnValueChange;

            //存储当前窗口HWND
            if (!GlobalCacheService.Instance.WindFrmIntPtrs.ContainsKey("payChannelControl0"))
                GlobalCacheService.Instance.WindFrmIntPtrs.Add("payChannelControl0", this.Handle);
            if (!GlobalCacheService.Instance.WindFrmIntPtrs.ContainsKey("payChannelControl1"))
                GlobalCacheService.Instance.WindFrmIntPtrs.Add("payChannelControl1", this.Handle);
            else
            {
                GlobalCacheService.Instance.WindFrmIntPtrs.Remove("payChannelControl1");
                GlobalCacheService.Instance.WindFrmIntPtrs.Add("payChannelControl1", this.Handle);
            }

        }

        CashOrderCloseForm gt;
        /// <summary>
        /// Add and remove swap the handler with Interlocked.CompareExchange and retry when another
        /// thread changed gt between the read and the swap, so concurrent subscriptions are not
        /// lost.
        /// </summary>
        public event CashOrderCloseForm DisPrewWinEv
        {
            add
            {
                CashOrderCloseForm _myhandle = this.gt;
                CashOrderCloseForm h;
                do
                {
                    h = _myhandle;
                    CashOrderCloseForm handle = (CashOrderCloseForm)Delegate.Combine(h, value);
                    _myhandle = System.Threading.Interlocked.CompareExchange(ref this.gt, handle, h);
                }
                while (_myhandle != h);
            }
            remove
            {
                CashOrderCloseForm _myhandle = this.gt;
                CashOrderCloseForm h;
                do
                {
                    h = _myhandle;
                    CashOrderCloseForm handle = (CashOrderCloseForm)Delegate.Remove(h, value);
                    _myhandle = System.Threading.Interlocked.CompareExchange(ref this.gt, handle, h);
                }
                while (_myhandle != h);
            }
        }

        /// <summary>
        /// Passes the cash panel's close request on to this control's own subscribers.
        /// </summary>
        void uc_CashPayType_DisPrewWinEv(bool b)
        {
            if (gt != null)
            {
                gt(b);
            }
        }

        // 启用面板//
        public void Active(string money)
        {
            // The amount kept here is what Enter later hands to the scan, QR or cash child.
            this.money = money;
            step = 0;
            this.Enabled = true;
            uc_ScanCode.Visible = false;
            uc_QrCode.Visible = false;
            ShowPayTypePanel();
            SetPayTypePanelActive();
            // With single vouchers on, Enter stays gated until the goods list is confirmed through
            // _clickFunc or the quick list is passed.
            enterSupp = !GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher;
        }

        /// <summary>
        /// Gate checked by Enter after the quick-list case: while false, Enter returns enterSetp
        /// without touching any child.
        /// </summary>
        public bool enterSupp = false;

        //未启用面板//
        public void UnActive()
        {
            // Resets to the selection step first, so the next Active starts from the chooser or
            // goods list.
            step = 0;
            if (GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher)
            {
                this.Enabled = false;
                enterSupp = false;
                uc_QrCode.UnAction();
            }
            else
            {
                enterSupp = true;
                this.Enabled = false;
            }

            if (step == 0)
            {
                // SendWait sends an Up arrow to the foreground window and waits until it has been
                // processed.
                SendKeys.SendWait("{up}");
            }
            if (canAutoUnistall)
            {
                ShowPayTypePanel();
            }
            SetPayTypePanelUnActive();
            uc_ScanCode.Visible = false;
            uc_QrCode.Visible = false;
            // Reports the end of the payment to the owner. It is null unless Init found
            // "resultAction" in keyboardAction.
            _resultAction();
        }

        /// <summary>
        /// Wraps UnActive in an int-returning method for the cash panel's callback; the 0 carries
        /// no meaning here.
        /// </summary>
        public int UnActiveEx()
        {
            UnActive();
            return 0;
        }

        private int enterSetp = 0;

        /// <summary>
        /// 回车键处理
        /// </summary>
        /// <returns></returns>
        public int Enter()
        {
            int result = 0;
            // The quick coupon list goes on to the chooser, through Enter as through its 确认, as
            // _clickFunc does for the goods list, and lets Enter through.
            if (this.Enabled && step == 0 && uc_SkuQuickPayType.Visible)
            {
                uc_SkuQuickPayType.Visible = false;
                uc_CheckPayType.Visible = true;
                uc_CheckPayType.Enabled = true;
                uc_CheckPayType.Active(0);
                enterSupp = true;
                return result;
            }
            // enterSetp is 0 until a goods list has been confirmed and 1 afterwards, so the caller
            // can tell the two cases apart while Enter is gated.
            if (!enterSupp)
            {
                return enterSetp;
            }
            if (this.Enabled)
            {
                if (step == 0)
                {
                    if (uc_SkuPayType.Visible)
                    {
                        // A visible goods list means Enter confirms it: _clickFunc passes the
                        // goods on, and the chooser then replaces the list.
                        if (uc_SkuPayType._clickFunc != null)
                            uc_SkuPayType._clickFunc();
                        HidePayTypePanel();
                        uc_CheckPayType.Visible = true;
                        uc_CheckPayType.Active(0);
                    }
                    else
                    {
                        int r = 0;
                        r = uc_CheckPayType.Enter();
                        if (r == 2/*2为现金支付*/)
                        {
                            SetPayTypePanelActive(2);//设置面板为激活状态
                            if (_isEnterAble && uc_CashPayType != null)
                            {
                                uc_CashPayType.CashOrder(money);//现金支付下单获取二维码
                            }
                        }
                        else
                        {
                            HidePayTypePanel();
                            if (r == 0)
                            {
                                uc_ScanCode.Visible = true;
                                uc_ScanCode.Active(money);
                            }
                            else if (r == 1)
                            {
                                uc_QrCode.Visible = true;
                                uc_QrCode.Active(money);
                            }
                            // The chooser's index becomes the step: r 0 (scan code) gives step 1
                            // and r 1 (QR) gives step 2.
                            step += 1 + r;
                        }
                    }
                }
                else if (step == 1)
                {
                    // A child result of 1 means the scan payment finished, so the whole control is
                    // deactivated and the owner notified.
                    result = uc_ScanCode.Enter();
                    if (result == 1)
                        UnActive();
                }
                else if (step == 2)//二维码
                {
                    result = uc_QrCode.Enter();
                    // A QR result of 2 ends the payment. After UnActive, the QR child's own
                    // progress is reset, and the top-level window titled "PayTypeFrm" is looked up
                    // and closed through its WinForms control.
                    if (result == 2)
                    {
                        UnActive();
                        uc_QrCode._paySetup = 0;
                        var hwnd = Win32Api.FindWindow(null, "PayTypeFrm");
                        if (hwnd != IntPtr.Zero)
                            ((dynamic)Control.FromHandle(hwnd)).Close();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 1 only when Esc at step 0 closes this control; otherwise it returns 0 and the
        /// owner keeps the control active. The pay-type panel is shown again first, whatever the
        /// step.
        /// </summary>
        public int Esc()
        {
            int result = 0;
            if (this.Enabled)
            {
                ShowPayTypePanel();
                if (step == 0)
                {
                    step = 0;
                    this.Enabled = false;
                    SetPayTypePanelUnActive();
                    uc_ScanCode.Visible = false;
                    uc_QrCode.Visible = false;
                    result = 1;
                }
                else if (step == 1)
                {
                    // The child returns how far to step back. For example, 1 from step 1 gives
                    // step 0, which hides the scan panel and reactivates the selection with -1; 0
                    // leaves the scan panel in charge.
                    step -= uc_ScanCode.Esc();
                    if (step != 1)
                    {
                        uc_ScanCode.Visible = false;
                        SetPayTypePanelActive(-1);
                    }
                }
                else if (step == 2)
                {
                    step -= uc_QrCode.Esc();
                    if (step != 2)
                    {
                        uc_QrCode.Visible = false;
                        SetPayTypePanelActive(-1);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// At step 0 the chooser takes the key when it is enabled and visible, otherwise the goods
        /// list; step 2 goes to the QR child, and step 1 ignores arrows. Down below routes the same
        /// way.
        /// </summary>
        public void Up()
        {
            if (this.Enabled)
            {
                if (step == 0)
                {
                    if (uc_CheckPayType.Enabled && uc_CheckPayType.Visible)
                        uc_CheckPayType.Up();
                    else if (uc_SkuPayType.Enabled && uc_SkuPayType.Visible)
                        uc_SkuPayType.Up();
                }
                else if (step == 2)
                {
                    uc_QrCode.Up();
                }
            }
        }

        public void Down()
        {
            if (this.Enabled)
            {
                if (step == 0)
                {
                    if (uc_CheckPayType.Enabled && uc_CheckPayType.Visible)
                        uc_CheckPayType.Down();
                    else if (uc_SkuPayType.Enabled && uc_SkuPayType.Visible)
                        uc_SkuPayType.Down();
                }
                else if (step == 2)
                {
                    uc_QrCode.Down();
                }
            }
        }

        /// <summary>
        /// Picks the child that matches step; any other step returns null.
        /// </summary>
        public OrderItem GetResult()
        {
            OrderItem orderItem = null;
            switch (step)
            {
                case 0:
                    orderItem = uc_CashPayType.GetResult();
                    break;
                case 1:
                    orderItem = uc_ScanCode.GetResult();
                    break;
                case 2:
                    orderItem = uc_QrCode.GetResult();
                    break;
            }
            return orderItem;
        }

        /// <summary>
        /// Prefers the cash order's id, then the scan-code id, then the QR id, taking the first
        /// non-empty one. uc_CashPayType exists only after Init, so this must not run before it.
        /// </summary>
        public string GetResult_OrderId()
        {
            string result = "";
            if (string.IsNullOrEmpty(this.uc_CashPayType.GetResult().OrderId))
            {
                if (uc_ScanCode != null && uc_ScanCode.GetResult() != null)
                    result = uc_ScanCode.GetResult().OrderId;
                if (string.IsNullOrEmpty(result))
                {
                    if (uc_QrCode != null && uc_QrCode.GetResult() != null)
                        result = uc_QrCode.GetResult().OrderId;
                }
            }
            else
            {
                result = this.uc_CashPayType.GetResult().OrderId;
            }
            return result;
        }

        /// <summary>
        /// Exactly one of the three step-0 panels ends up visible. The goods list or quick list is
        /// shown only with single vouchers on and MS_ALI_C equal to 0, with the quick flag choosing
        /// between them; otherwise the chooser is shown.
        /// </summary>
        private void ShowPayTypePanel()
        {
            if (isUseSingleVoucher && GlobalCacheService.Instance.ShopConfig.MS_ALI_C == 0)
            {
                if (isUseQuickSingleVoucher)
                {
                    uc_SkuPayType.Visible = false;
                    uc_CheckPayType.Visible = false;
                    uc_SkuQuickPayType.Visible = true;
                }
                else
                {
                    uc_SkuPayType.Visible = true;
                    uc_CheckPayType.Visible = false;
                    uc_SkuQuickPayType.Visible = false;
                }
            }
            else
            {
                uc_CheckPayType.Visible = true;
                uc_SkuPayType.Visible = false;
                uc_SkuQuickPayType.Visible = false;
            }
        }

        private void HidePayTypePanel()
        {
            uc_CheckPayType.Visible = false;
            uc_SkuPayType.Visible = false;
            uc_SkuQuickPayType.Visible = false;
        }

        /// <summary>
        /// Uses the same choice as ShowPayTypePanel, activating the panel that is shown with the
        /// given value and deactivating the other two.
        /// </summary>
        private void SetPayTypePanelActive(int step = 0)
        {
            if (isUseSingleVoucher && GlobalCacheService.Instance.ShopConfig.MS_ALI_C == 0)
            {
                if (isUseQuickSingleVoucher)
                {
                    uc_SkuQuickPayType.Active(step);
                    uc_CheckPayType.UnActive();
                    uc_SkuPayType.UnActive();
                }
                else
                {
                    uc_SkuPayType.Active(step);
                    uc_CheckPayType.UnActive();
                    uc_SkuQuickPayType.UnActive();
                }
            }
            else
            {
                uc_CheckPayType.Active(step);
                uc_SkuPayType.UnActive();
                uc_SkuQuickPayType.UnActive();
            }
        }

        private void SetPayTypePanelUnActive()
        {
            uc_SkuQuickPayType.UnActive();
            uc_SkuPayType.UnActive();
            uc_CheckPayType.UnActive();
        }

        /// <summary>
        /// Only UseSingleVoucher is reread; isUseQuickSingleVoucher keeps the value read in Init.
        /// The panels are re-laid only at step 0, so an open scan or QR screen is not replaced.
        /// </summary>
        private void Instance_OnValueChange(object sender, GlobalServiceChangeArgs e)
        {
            if (e.Type == SaveConfigEnum.SaveProgramConfig)
            {

                isUseSingleVoucher = GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher;
                if (step == 0)
                {
                    ShowPayTypePanel();//根据是否使用单据来选择展示当前面板//
                }
            }
        }

        /// <summary>
        /// 给展示状态下的label赋值
        /// </summary>
        /// <param name="money"></param>
        public void changMoney(decimal money)
        {
            // Stored with decimal.ToString, so the text follows the current culture. It reaches
            // the children on the next Enter that activates one of them.
            this.money = money.ToString();
        }

        /// <summary>
        /// 给展示状态下的appSiteItem赋值
        /// </summary>
        /// <param name="money"></param>
        public void changeChildMoney(decimal money)
        {
            // Only the scan-code child receives the new amount.
            this.uc_ScanCode.changeMoney(money);
        }

        /// <summary>
        /// 改变二维码图片
        /// </summary>
        /// <param name="bar"></param>
        public void changeBarString(string bar)
        {
            this.uc_ScanCode.changeBar(bar);
        }

        private void InitControlColor()
        {
        }

        /// <summary>
        /// Raised by ColorService when the app colors change; the subscription lives from the
        /// constructor until Disposed.
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        /// <summary>
        /// 删除事件
        /// </summary>
        public void Delete()
        {
            // Only step 0 reacts, and only when the goods list, not the chooser, is enabled and
            // visible; steps 1 and 2 ignore the key.
            if (this.Enabled)
            {
                switch (step)
                {
                    case 0:
                        if (!(uc_CheckPayType.Enabled && uc_CheckPayType.Visible))
                        {
                            if (uc_SkuPayType.Enabled && uc_SkuPayType.Visible)
                            {
                                uc_SkuPayType.Delete2();
                            }
                        }
                        break;

                    case 1:
                        break;

                    case 2:
                        break;
                }
            }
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
        /// All five children share one 290×340 area at the origin, so visibility alone decides
        /// which one the user sees; only the chooser starts visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.uc_SkuPayType = new uc_Goods();
            this.uc_SkuQuickPayType = new uc_SkuQuickPayType();
            this.uc_QrCode = new uc_QrCode();
            this.uc_CheckPayType = new uc_CheckPayType();
            this.uc_ScanCode = new uc_ScanCode();
            this.SuspendLayout();
            // 
            // uc_SkuPayType
            // 
            this.uc_SkuPayType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.uc_SkuPayType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_SkuPayType.Location = new System.Drawing.Point(0, 0);
            this.uc_SkuPayType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_SkuPayType.Name = "uc_SkuPayType";
            this.uc_SkuPayType.Size = new System.Drawing.Size(290, 340);
            this.uc_SkuPayType.TabIndex = 3;
            this.uc_SkuPayType.Visible = false;
            // 
            // uc_SkuQuickPayType
            // 
            this.uc_SkuQuickPayType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.uc_SkuQuickPayType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_SkuQuickPayType.Location = new System.Drawing.Point(0, 0);
            this.uc_SkuQuickPayType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_SkuQuickPayType.Name = "uc_SkuPayType";
            this.uc_SkuQuickPayType.Size = new System.Drawing.Size(290, 340);
            this.uc_SkuQuickPayType.TabIndex = 3;
            this.uc_SkuQuickPayType.Visible = false;
            // 
            // uc_QrCode
            // 
            this.uc_QrCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.uc_QrCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_QrCode.Location = new System.Drawing.Point(0, 0);
            this.uc_QrCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_QrCode.Name = "uc_QrCode";
            this.uc_QrCode.Size = new System.Drawing.Size(290, 340);
            this.uc_QrCode.TabIndex = 1;
            this.uc_QrCode.Visible = false;
            // 
            // uc_CheckPayType
            // 
            this.uc_CheckPayType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.uc_CheckPayType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_CheckPayType.Location = new System.Drawing.Point(0, 0);
            this.uc_CheckPayType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_CheckPayType.Name = "uc_CheckPayType";
            this.uc_CheckPayType.Size = new System.Drawing.Size(290, 340);
            this.uc_CheckPayType.TabIndex = 0;
            // 
            // uc_ScanCode
            // 
            this.uc_ScanCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.uc_ScanCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_ScanCode.Location = new System.Drawing.Point(0, 0);
            this.uc_ScanCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_ScanCode.Name = "uc_ScanCode";
            this.uc_ScanCode.Size = new System.Drawing.Size(290, 340);
            this.uc_ScanCode.TabIndex = 2;
            this.uc_ScanCode.Visible = false;
            // 
            // PayChannelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.Controls.Add(this.uc_CheckPayType);
            this.Controls.Add(this.uc_QrCode);
            this.Controls.Add(this.uc_ScanCode);
            this.Controls.Add(this.uc_SkuPayType);
            this.Controls.Add(this.uc_SkuQuickPayType);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PayChannelControl";
            this.Size = new System.Drawing.Size(290, 340);
            this.ResumeLayout(false);

        }
    }
}
