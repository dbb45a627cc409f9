/*
 * A pay-code scan control. When Enter or Tab is pressed in the code box, it reads the code's first
 * two digits to pick a payment channel; for two channels it first checks whether the merchant has
 * that channel enabled. It then submits the payment on a background task that places the order,
 * polls its status and either cancels the unpaid order or prints, plays a sound, records the sale
 * and notifies the host windows. The host must call Init before Active or the lock setters,
 * because Init builds the style-action dictionaries and supplies the cash service. The background
 * task and the host's Enter and Esc calls coordinate only through the _isCancelBarCodePay and
 * _isSleepWaitLock flags.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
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
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using static MelreRo.FenneVex.Module.MobilePay.PayChannelControl;

namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 扫一扫界面控件
    /// </summary>
    public partial class uc_ScanCode : UserControl
    {
        /// <summary>
        /// Built in the constructor from concrete repository classes instead of being passed in by
        /// the host.
        /// </summary>
        private readonly MelreRo.FenneVex.Application.IMemberService _memberService;


        /// <summary>
        /// Handle passed to NotifyCustomerFormAction at each state change: 1 on activation, 2 on
        /// payment success, 0 when the payment flow ends or is closed, 3 on timeout and 4 on
        /// cancel.
        /// </summary>
        private IntPtr _mainHandle;
        /// <summary>
        /// When non-zero, success results go to this window with order id 0, and the search for the
        /// cash plugin form is skipped.
        /// </summary>
        private IntPtr _masterHandle;
        /// <summary>
        /// Supplied by Init; Active and every payment step call through it, so it must be set
        /// before Active runs.
        /// </summary>
        private ICashService _cashService;
        /// <summary>
        /// Amount passed to the order as text; set by Active or changeMoney and read when a submit
        /// actually starts.
        /// </summary>
        private string _money;

        private bool currentPaySuccess = false;

        /// <summary>
        /// Host callback run on the UI thread after the post-payment wait ends.
        /// </summary>
        private ResultEnter _resultEnter;

        /// <summary>
        /// While true, Enter() returns 0 at once, so the host ignores Enter.
        /// </summary>
        private bool _isLockEnter;
        /// <summary>
        /// Holds the "lock" and "unlock" entries run by the IsLockEnter setter. It is null until
        /// InitEvent runs, so setting IsLockEnter before Init throws.
        /// </summary>
        private Dictionary<String, Action> _enterStyleAction;

        /// <summary>
        /// While true, Esc() returns 0 at once; it is set while a code is being checked and while a
        /// cancel request is in progress.
        /// </summary>
        private bool _isLockEsc;
        /// <summary>
        /// Same two keys as _enterStyleAction, run by the IsLockEsc setter.
        /// </summary>
        private Dictionary<String, Action> _escStyleAction;

        /// <summary>
        /// False only while a placed order is being polled. An Esc in that window sets it to true,
        /// which stops the polling loop. At every other time it is true, and Esc then ends the
        /// flow.
        /// </summary>
        private bool _isCancelBarCodePay;

        /// <summary>
        /// True while StartSleepWait is counting down; Enter() clears it to end the wait early.
        /// </summary>
        private bool _isSleepWaitLock;

        /// <summary>
        /// Null after each Active call; it is filled only when a payment succeeds.
        /// </summary>
        private OrderItem _resultOrderItem;

        /// <summary>
        /// When true, the pnlPaySupport paint handler draws colored or gray icons for each channel.
        /// </summary>
        public bool ShowEnableSuppPayLog;

        public uc_ScanCode()
        {
            // Designer controls must exist before anything else touches them.
            InitializeComponent();
            _memberService = new MelreRo.FenneVex.Application.MemberService(
                new MelreRo.FenneVex.Infrastructure.Repository.MemberRepository(
                    new MelreRo.FenneVex.Infrastructure.Repository.CommonResultRepository()));
        }

        /// <summary>
        /// 设置当前程序主线程句柄
        /// </summary>
        public IntPtr MainHandle
        {
            set
            {
                // Only stored; the value is read each time the customer form is notified.
                _mainHandle = value;
            }
        }

        /// <summary>
        /// 设置付款插件窗体的句柄
        /// </summary>
        public IntPtr MasterHandle
        {
            set
            {
                // Checked after a successful payment to decide which window receives the result.
                _masterHandle = value;
            }
        }

        /// <summary>
        /// 是否锁定Enter事件
        /// </summary>
        public bool IsLockEnter
        {
            set
            {
                // The flag is stored before the style action runs, so a style action that reads
                // state already sees the new value.
                _isLockEnter = value;
                if (value)
                {
                    // Runs the host's lock style if Init supplied one, otherwise the no-op set by
                    // InitEvent.
                    _enterStyleAction["lock"]();
                }
                else
                {
                    _enterStyleAction["unlock"]();
                }
            }
        }

        /// <summary>
        /// 是否锁定Esc事件
        /// </summary>
        public bool IsLockEsc
        {
            set
            {
                // Stored first so Esc() sees the new lock state even if the style action throws.
                _isLockEsc = value;
                if (value)
                {
                    // Uses the host's "lockEscStyle" action when Init was given one.
                    _escStyleAction["lock"]();
                }
                else
                {
                    _escStyleAction["unlock"]();
                }
            }
        }

        /// <summary>
        /// 获取扫码结果
        /// </summary>
        /// <returns></returns>
        public OrderItem GetResult()
        {
            // Returns null until a payment succeeds after the latest Active; the host reads it
            // after _resultEnter fires.
            return _resultOrderItem;
        }

        /// <summary>
        /// 初始化皮肤样式
        /// </summary>
        private void InitStyle()
        {
            // Called by Init and again by every Active, so each new payment starts with the
            // background and the prompt text reset.
            this.plPayTypeResultContainer.BackgroundImage = ImagesContainer.GetImage("result_bg.jpg");

            this.lblPayTypeResultDescription.Text = "请扫描/手动输入用户付款码";

            // Sets the scan picture that matches the current color theme.
            this.InitControlColor();
        }

        /// <summary>
        /// 初始化一些特定的事件
        /// </summary>
        private void InitEvent()
        {
            // Both entries start as no-ops so the lock setters always find their keys, even when
            // Init gets no custom styles.
            this._enterStyleAction = new Dictionary<string, Action>()
            {
                {"lock",()=>{ }},
                {"unlock",()=>{ }}
            };

            // Init can later replace either entry with a host action.
            this._escStyleAction = new Dictionary<string, Action>()
            {
                {"lock",()=>{ }},
                {"unlock",()=>{ }}
            };

            // The panel draws its channel icons only through this handler, which runs
            // PaintPayLogs.
            this.pnlPaySupport.Paint += pnlPaySupport_Paint;
        }

        /// <summary>
        /// 扫码结果回车事件后，按付款码前缀提交对应通道的付款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanCode(object sender, KeyEventArgs e)
        {
            // ReadOnly is set while a payment is being processed, so a second Enter during that
            // time does nothing.
            if (this.txtBarCode.ReadOnly) return;

            // Either Enter or Tab submits the code; other keys just edit the box.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                // Taken from the event sender, which is txtBarCode because OnLoad attaches this
                // handler there.
                string barCode = ((TextBox)sender).Text;
                // Needs more than 15 characters after trimming; for example, an 18-digit code
                // passes and "12345" goes to the else branch. The prefixes below are cut from the
                // untrimmed text.
                if (!string.IsNullOrEmpty(barCode) && barCode.Trim().Length > 15)
                {
                    // The two-digit prefix picks the channel. The seven-digit prefix is used only
                    // to single out one code range within the 62 prefix.
                    var barCodeFirst = barCode.Substring(0, 2);
                    var barCodeFirst7 = barCode.Substring(0, 7);
                    if (true)
                    {
                        string strJsonGoodDetail = string.Empty;

                        // The box and Esc are locked before the background task starts; Esc stays
                        // locked until the order is placed and polling begins.
                        this.txtBarCode.ReadOnly = true;//先锁定条形码框
                        lblPayTypeResultDescription.Text = "扫描成功,正在验证付款..";
                        this.IsLockEsc = true;

                        // For example, a code starting "13" maps to WeiXinPay and one starting
                        // "28" to AliPay.
                        switch (barCodeFirst)
                        {
                            case "25":
                            case "26":
                            case "27":
                            case "28":
                            case "29":
                            case "30":
                                #region 支付宝
                                // Runs on the thread pool; SubmitBarCodePayNew reaches the UI only
                                // through Invoke.
                                Task.Factory.StartNew(() =>
                                {
                                    // The goods-detail string is always empty here.
                                    SubmitBarCodePayNew(_money, barCode, strJsonGoodDetail, PayTypeEnum.AliPay);
                                }).ContinueWith(t =>
                                {
                                    // Reading Exception marks a faulted task as observed. The next
                                    // continuation has no options, so it runs whether this one ran
                                    // or was cancelled, and disposes it.
                                    var ex = t.Exception;
                                }, TaskContinuationOptions.OnlyOnFaulted)
                            .ContinueWith(t =>
                                {
                                    // t here is the OnlyOnFaulted continuation, not the payment
                                    // task.
                                    t.Dispose();
                                });
                                #endregion
                                break;
                            case "10":
                            case "11":
                            case "12":
                            case "13":
                            case "14":
                            case "15":
                                #region 微信
                                // Same background pattern as the AliPay branch, with WeiXinPay.
                                Task.Factory.StartNew(() =>
                                {
                                    SubmitBarCodePayNew(_money, barCode, string.Empty, PayTypeEnum.WeiXinPay);
                                }).ContinueWith(t =>
                                {
                                    var ex = t.Exception;
                                }, TaskContinuationOptions.OnlyOnFaulted)
                            .ContinueWith(t =>
                                {
                                    t.Dispose();
                                });

                                #endregion
                                break;
                            case "31":
                                #region 百度

                                // Same background pattern, with BaiDuPay.
                                Task.Factory.StartNew(() =>
                                {
                                    SubmitBarCodePayNew(_money, barCode, string.Empty, PayTypeEnum.BaiDuPay);
                                }).ContinueWith(t =>
                                {
                                    var ex = t.Exception;
                                }, TaskContinuationOptions.OnlyOnFaulted)
                            .ContinueWith(t =>
                                {
                                    t.Dispose();
                                });

                                #endregion
                                break;
                            case "51":
                                #region 翼支付
                                //获取翼支付是否开通
                                Task.Factory.StartNew(() =>
                                {
                                    // Checks whether the merchant has this channel enabled before
                                    // any order is placed; any failure while reading the setting
                                    // goes to the catch below.
                                    try
                                    {
                                        int s = 0;
                                        // The merchant channel list is treated as comma-separated
                                        // text. The entry containing "pay.best" has its quotes
                                        // removed, and the part after its first colon is parsed.
                                        // For example, "pay.best":"1" becomes pay.best:1, which
                                        // gives 1 and lets the payment go on.
                                        string[] AreaArry = GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');
                                        var AreaEntity = AreaArry.Where(w => w.Contains("pay.best"));
                                        string area2 = AreaEntity.FirstOrDefault();
                                        area2 = area2.Replace("\"", "");
                                        s = int.Parse(area2.Split(':')[1].ToString());
                                        // Any value other than 1 blocks this channel and returns
                                        // the box to input.
                                        if (s != 1)
                                        {
                                            // Invoke is needed because this runs on the background
                                            // task and the controls belong to the UI thread.
                                            this.Invoke(new Action(() =>
                                           {
                                               this.txtBarCode.ReadOnly = false;
                                               this.IsLockEsc = false;
                                               e.SuppressKeyPress = true;
                                               ((TextBox)sender).Text = string.Empty;
                                               lblPayTypeResultDescription.Text = "商家未开通翼支付通道";
                                               this.txtBarCode.Focus();
                                           }));
                                            // Leaves the task lambda only; ScanCode itself has
                                            // already returned.
                                            return;
                                        }
                                        // Called inside this task's try, so a throw before the
                                        // order step also reaches the catch below.
                                        SubmitBarCodePayNew(_money, barCode, string.Empty, PayTypeEnum.BestPay);
                                    }
                                    catch (Exception ex)
                                    {
                                        // After logging, only the box and Esc are unlocked; the
                                        // prompt text stays as it was.
                                        LogUtil.BehaviorLog("翼支付支付异常", ex);
                                        this.Invoke(new Action(() =>
                                        {
                                            this.txtBarCode.ReadOnly = false;
                                            this.IsLockEsc = false;
                                            this.txtBarCode.Focus();
                                        }));
                                    }
                                }).ContinueWith(t =>
                                {
                                    var ex = t.Exception;
                                }, TaskContinuationOptions.OnlyOnFaulted)
                            .ContinueWith(t =>
                                {
                                    t.Dispose();
                                });
                                #endregion
                                break;
                            case "62":
                                #region 云闪付
                                //龙支付付款码
                                if (barCodeFirst7 == "6240105")
                                {
                                    // A missing entry or the exact quoted value "0" blocks the payment. For
                                    // "ccb_dgpay":"0" the part after the colon is "0" with its
                                    // quotes; any other value goes on to submit.
                                    string[] AreaArry = GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');
                                    // Same comma-split lookup as the BestPay branch, but for the
                                    // "ccb_dgpay" entry.
                                    var AreaEntity = AreaArry.Where(w => w.Contains("ccb_dgpay"));
                                    // A missing entry turns into an empty string here, which the
                                    // Length check below treats as not enabled.
                                    string area2 = (AreaEntity.FirstOrDefault() ?? string.Empty).Trim();
                                    if (area2.Length == 0 || area2.Split(':')[1].Trim() == "\"0\"")
                                    {
                                        // Called from the key handler's own thread, so Invoke runs
                                        // the delegate straight away.
                                        this.Invoke(new Action(() =>
                                        {
                                            this.txtBarCode.ReadOnly = false;
                                            this.IsLockEsc = false;
                                            e.SuppressKeyPress = true;
                                            ((TextBox)sender).Text = string.Empty;
                                            lblPayTypeResultDescription.Text = "商家未开通龙支付通道";
                                            this.txtBarCode.Focus();
                                        }));
                                        return;
                                    }
                                    // Submitted on the current thread, not in a background task,
                                    // so this call returns only after polling, printing and the
                                    // completion wait have finished.
                                    SubmitBarCodePayNew(_money, barCode, string.Empty, PayTypeEnum.DgPay);
                                    // Stops the other 62-prefix codes' YunShanPay submit below
                                    // from running as well.
                                    return;
                                }

                                // All other 62-prefix codes go to YunShanPay; GetBarCodePayService
                                // maps it to the default "unpay.comm.barcode".
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        SubmitBarCodePayNew(_money, barCode, string.Empty, PayTypeEnum.YunShanPay);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Catches errors that SubmitBarCodePayNew's own catch lets
                                        // through, and logs them.
                                        LogUtil.BehaviorLog("云闪付支付异常", ex);
                                    }
                                }).ContinueWith(t =>
                                {
                                    var ex = t.Exception;
                                }, TaskContinuationOptions.OnlyOnFaulted)
                              .ContinueWith(t =>
                                  {
                                      t.Dispose();
                                  });
                                #endregion
                                break;

                            // For example, prefix "99": the box is cleared and unlocked at once,
                            // and Esc is unlocked, with no order placed.
                            default:
                                #region 扫到无法识别的
                                this.txtBarCode.ReadOnly = false;
                                this.IsLockEsc = false;
                                e.SuppressKeyPress = true;
                                ((TextBox)sender).Text = string.Empty;
                                lblPayTypeResultDescription.Text = "无效条码,请重新扫描/输入";
                                this.txtBarCode.Focus();
                                #endregion
                                break;
                        }
                        // Every recognised code ends the handler here after its channel branch.
                        return;
                    }
                }
                else
                {
                    // Stops the Enter or Tab key from being processed further; the box was never
                    // locked, so the user can type again at once.
                    e.SuppressKeyPress = true;
                    ((TextBox)sender).Text = string.Empty;
                    lblPayTypeResultDescription.Text = "条码不符合,请重新扫描/输入";
                }
            }
        }

        /// <summary>
        /// 提交条码支付 新接口：按付款码下单，查询付款状态（此时 Esc 取消付款），
        /// 付款成功后打印小票、播报、记录本地流水并通知收银窗体；未付款的单在服务器撤销后回到扫码；
        /// 付款窗口已关闭（句柄已销毁）时，结果步骤不再碰这个窗口
        /// </summary>
        /// <param name="money">金额</param>
        /// <param name="barCode">顾客付款码</param>
        /// <param name="strJsonGoodDetail">商品信息 id|name|quantity|price|tag</param>
        /// <param name="payType">付款码前缀对应的支付方式</param>
        private void SubmitBarCodePayNew(string money, string barCode, string strJsonGoodDetail, PayTypeEnum payType)
        {
            // Both configs are read once, so every step of this payment uses the same settings.
            ProgramConfig programConfig = GlobalCacheService.Instance.ProgramConfig;
            PrintConfig printConfig = GlobalCacheService.Instance.PrintConfig;
            try
            {
                // Places the order through the channel's barcode service. A null response is later
                // shown as "无法连接服务器", and status "10000" means the order was placed.
                JObject response = JsonHelper.Deserialize<JObject>(_cashService.NewPayOrder(GetBarCodePayService(payType), programConfig.Key, money, barCode, "", "", payType, strJsonGoodDetail));
                bool isOrdered = response != null && (string)response["status"] == "10000";
                // Stays null when no order was placed or when TimeOut is 0, and both cases take
                // the failure path below.
                ResultModel<OrderStatus> status = null;
                if (isOrdered)
                {
                    // 等待顾客付款期间，第一次 Esc 只请求取消
                    this._isCancelBarCodePay = false;
                    // IsHandleCreated is checked before each Invoke, because Invoke needs a window
                    // handle.
                    if (this.IsHandleCreated)
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = "正在等待用户付款,按[Esc]取消付款";
                        // Esc is unlocked only now, so a cancel request can reach the polling loop
                        // below.
                        this.IsLockEsc = false;
                    }));
                    // 约每秒查询一次，最多 TimeOut 次
                    for (int i = Convert.ToInt32(programConfig.TimeOut); i > 0 && !this._isCancelBarCodePay; i--)
                    {
                        // The order id comes from the order-creation response.
                        status = _cashService.GetOrderStatus((string)response["orderid"], payType);
                        if (status.Result == ResultCode.Success)
                        {
                            // Leaves the loop with status holding the success result.
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }

                // There are three failure texts. No order placed shows the server message; an
                // order with Esc pressed shows that cancel succeeded; an order with neither shows
                // a timeout. For example, a response with status other than "10000" and message
                // "X" shows "付款失败:X".
                if (status == null || status.Result != ResultCode.Success)
                {
                    string text = !isOrdered ? string.Format("付款失败:{0}", response == null ? "无法连接服务器" : (string)response["message"])
                        : this._isCancelBarCodePay ? "取消订单付款成功" : "付款超时";
                    if (isOrdered)
                    {
                        // An unpaid order is cancelled on the server in both the timeout and the
                        // Esc case.
                        _cashService.NewCancelOrder("pay.comm.cancel_order", programConfig.Key, (string)response["orderid"], programConfig.SecretKey);
                        // The customer form gets 4 after an Esc cancel and 3 after a timeout.
                        _cashService.NotifyCustomerFormAction(_mainHandle, this._isCancelBarCodePay ? 4 : 3);
                    }
                    // Set so that any later Esc ends the flow instead of requesting another
                    // cancel.
                    this._isCancelBarCodePay = true;
                    if (this.IsHandleCreated)
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = text;
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                        // Sleep creates its WinForms timer inside this Invoke, on the UI thread,
                        // so three seconds later UninstallPay runs there as well.
                        this.IsLockEsc = false;
                        // 稍后回到扫码状态，可重新扫码
                        Sleep(3, () => UninstallPay());
                    }));
                    return;
                }

                // The result combines amounts and times from the status with the channel, company
                // and shop names from the order-creation response.
                OrderStatus orderStatus = status.Data;
                _resultOrderItem = new OrderItem
                {
                    OrderId = orderStatus.OrderId,
                    TradeNo = orderStatus.TradeNo,
                    Payment = (string)response["m_paytype"],
                    PayType = (int?)response["paytype"],
                    Company = (string)response["company"],
                    NickName = (string)response["nickname"],
                    ShopName = (string)response["shopname"],
                    Buyer_Account = orderStatus.Buyer_Account,
                    PayMoney = orderStatus.PayMoney,
                    Pri_Paymoney = orderStatus.Pri_PayMoney,
                    CouponDiscount = orderStatus.CouponDiscount,
                    StoreDiscount = orderStatus.StoreDiscount,
                    TotalMoney = orderStatus.TotalMoney,
                    PayStatus = orderStatus.PayStatus,
                    PayTime = orderStatus.PayTime,
                    AddTime = orderStatus.AddTime,
                    Is_Refund = 0,
                    SuNum = 1,
                    SuMoney = orderStatus.PayMoney
                };
                // The payment is done, so from here any Esc ends the flow instead of requesting a
                // cancel.
                this._isCancelBarCodePay = true;
                if (this.IsHandleCreated)
                this.Invoke(new Action(() =>
                {
                    // PrintName set to "关闭打印功能" means printing is off; the label then shows the
                    // auto-close countdown instead of the printing notice.
                    lblPayTypeResultDescription.Text = printConfig.PrintName != "关闭打印功能" ? "付款成功,正在打印.." : string.Format("付款成功,{0}秒后自动关闭,按[Enter]直接关闭", programConfig.PayCompleteSecond);
                    pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tipsuccess.png");
                }));

                // Printing runs on this thread between the status query and the notifications;
                // IsPrint holds the outcome of the last copy attempted.
                _resultOrderItem.IsPrint = PrintDoubleVoucher(printConfig, _resultOrderItem, payType);

                // Nothing plays when sound effects are off or the control has no handle.
                if (programConfig.UseCashSoundEffect && this.IsHandleCreated)
                {
                    // The channel name is followed by "收款", the amount and "元". For example, money
                    // "12.50" gives the channel name plus 收款12.50元.
                    string sound = PayType.GetPayChinese(payType) + "收款" + money + "元";
                    this.Invoke(new Action(() =>
                    {
                        // The custom sound file comes first. When none is set,
                        // UseCashSoundAndMoney 0 plays the fixed wav; any other value speaks the
                        // text, with an action that plays an MP3 named after that text.
                        if (programConfig.UseCustomCashSound)
                            SoundService.Instance.PlaySound(programConfig.CustomCashSoundPath);
                        else if (programConfig.UseCashSoundAndMoney == 0)
                            SoundService.Instance.PlaySound(System.Windows.Forms.Application.StartupPath + "\\Sound\\CashSuccess.wav");
                        else
                            SpeechPaySuccess(sound, () => new MP3Player { FilePath = "\"" + System.Windows.Forms.Application.StartupPath + GlobalCacheService.Instance.BaiduSpeechSoundPath + sound + ".mp3\"" }.Play());
                    }));
                }

                // A local record is added only when the cash service also implements
                // ICashWaterService.
                ICashWaterService cashWaterService = _cashService as ICashWaterService;
                if (cashWaterService != null)
                {
                    cashWaterService.AddOrderWaterItem(_resultOrderItem);
                }

                // 有付款插件窗体时只回传事件；否则通知收银插件窗体，并带上订单号
                if (_masterHandle != IntPtr.Zero)
                {
                    // Codes 2 and 1 are both sent with order id 0, whatever the print outcome.
                    _cashService.NotifyCashResult(_masterHandle, 2, 0);
                    _cashService.NotifyCashResult(_masterHandle, 1, 0);
                }
                else
                {
                    // Filled inside Invoke; Invoke waits for the delegate, so the value is set
                    // before the check below.
                    IntPtr cashHandle = IntPtr.Zero;
                    if (this.IsHandleCreated)
                    this.Invoke(new Action(() =>
                    {
                        // OpenForms and the form's Handle are read on the UI thread, inside this
                        // Invoke.
                        IPluginFormHolder holder = System.Windows.Forms.Application.OpenForms.OfType<IPluginFormHolder>().FirstOrDefault();
                        Dictionary<string, BaseForm> plugins = holder == null ? null : holder.GetPluginForms();
                        // Keys are lowercased before the compare, so "Cash" and "cash" both match.
                        BaseForm cashFrm = plugins == null ? null : plugins.Where(p => p.Key.ToLower() == "cash").Select(p => p.Value).FirstOrDefault();
                        cashHandle = cashFrm == null ? IntPtr.Zero : cashFrm.Handle;
                    }));
                    if (cashHandle != IntPtr.Zero)
                    {
                        // The window receives the address of an ANSI copy of the order id made by
                        // Marshal.StringToHGlobalAnsi and passed through ToInt32, not the order
                        // number itself.
                        int orderId = Marshal.StringToHGlobalAnsi(_resultOrderItem.OrderId).ToInt32();
                        _cashService.NotifyCashResult(cashHandle, 2, orderId);
                        if (_resultOrderItem.IsPrint)
                        {
                            // Code 1 goes to the cash form only when printing succeeded, unlike
                            // the master-window branch.
                            _cashService.NotifyCashResult(cashHandle, 1, orderId);
                        }
                    }
                }
                // Customer form code 2 follows the result notifications.
                _cashService.NotifyCustomerFormAction(_mainHandle, 2);

                // Waits PayCompleteSecond seconds; an Enter in the meantime ends the wait early
                // through Enter().
                StartSleepWait(programConfig.PayCompleteSecond);
                if (this.IsHandleCreated)
                {
                    // Hands control back to the host's callback on the UI thread after the wait.
                    this.Invoke(new Action(() => { _resultEnter(); }));
                }
                // The customer form is reset once the host callback has returned.
                _cashService.NotifyCustomerFormAction(_mainHandle, 0);
            }
            catch (Exception ex)
            {
                // Any exception from ordering, polling, printing or notifying ends here. The flag
                // is set to true so Esc ends the flow, and Enter is unlocked to match the
                // "按[Enter]直接关闭" prompt.
                LogUtil.ErrorLog("条码支付异常", ex);
                this._isCancelBarCodePay = true;
                if (this.IsHandleCreated)
                {
                    this.Invoke(new Action(() =>
                    {
                        ShowScanPayError();
                        this.IsLockEnter = false;
                        this.IsLockEsc = false;
                    }));
                }
            }
        }

        /// <summary>
        /// 条码支付（含押金）的服务名，与二维码的 *.comm.qrcode 对应
        /// </summary>
        internal static string GetBarCodePayService(PayTypeEnum payType)
        {
            // For example, BestPay maps to "best.comm.barcode"; YunShanPay and any other unlisted
            // type fall to "unpay.comm.barcode".
            switch (payType)
            {
                case PayTypeEnum.AliPay:
                    return "alipay.comm.barcode";
                case PayTypeEnum.WeiXinPay:
                    return "wxpay.comm.barcode";
                case PayTypeEnum.BaiDuPay:
                    return "bdpay.comm.barcode";
                case PayTypeEnum.BestPay:
                    return "best.comm.barcode";
                case PayTypeEnum.DgPay:
                    return "ccb.dgpay.barcode";
                default:
                    return "unpay.comm.barcode";
            }
        }

        /// <summary>
        /// 卸载当前插件
        /// </summary>
        /// <param name="closeType"></param>
        private void UninstallPay(int closeType = 0)
        {

            // There are two hosts. When a top-level window titled "PayTypeFrm" exists it receives
            // control; otherwise the parent PayChannelControl and the cash plugin form are
            // updated.
            if (Win32Api.FindWindow(null, "PayTypeFrm") != IntPtr.Zero)
            {
                // closeType 1 closes that window through a dynamic call; the default 0 resets the
                // box and keeps the window open and on top.
                if (closeType == 1)
                {
                    ((dynamic)Control.FromHandle(Win32Api.FindWindow(null, "PayTypeFrm"))).Close();
                }
                else
                {
                    // Clears and re-enables the box before the window is told to cancel its pay
                    // thread.
                    Init2();
                    ((PayTypeFrm)Control.FromHandle(Win32Api.FindWindow(null, "PayTypeFrm"))).CanelPayThreadIn();
                    ((PayTypeFrm)Control.FromHandle(Win32Api.FindWindow(null, "PayTypeFrm"))).TopMost = true;
                }
            }
            else
            {
                ((PayChannelControl)this.Parent).UnActiveEx();

                // Reads the cached handle for "CashPlugInFrm". The dynamic calls below are
                // resolved at run time, so that form must have enableSureBtn and dyClean.
                if (GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"] != IntPtr.Zero)
                {
                    ((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"])).enableSureBtn();
                    ((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"])).dyClean();
                }
            }
        }

        /// <summary>
        /// Returns the box to an empty, editable, white state and restores the prompt; the Enter
        /// and Esc locks are not touched.
        /// </summary>
        private void Init2()
        {
            // Clear empties the text before the color and prompt are reset.
            this.txtBarCode.Clear();
            this.txtBarCode.BackColor = Color.White;
            lblPayTypeResultDescription.Text = "请扫描/手动输入用户付款码";
            this.txtBarCode.Enabled = true;
            this.txtBarCode.ReadOnly = false;
        }

        /// <summary>
        /// 指定时间后执行动作
        /// </summary>
        /// <param name="second"></param>
        private void Sleep(decimal second, Action a)
        {
            // A WinForms timer raises Tick on the thread that created it, so callers create it on
            // the UI thread, as SubmitBarCodePayNew does inside Invoke.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            // For example, second 3 gives an interval of 3000 ms.
            t.Interval = Convert.ToInt32(second * 1000);
            t.Tick += (param0, param1) =>
            {
                // The action runs first and the timer is then stopped, so it fires only once.
                a();
                t.Stop();
            };
            t.Start();
        }

        /// <summary>
        /// 打印双联小票
        /// </summary>
        /// <param name="orderItem"></param>
        private bool PrintDoubleVoucher(PrintConfig printConfig, OrderItem orderItem, PayTypeEnum payType)
        {
            // Prints up to three copies in order: shop, customer and custom header. The result
            // reflects only the last copy attempted. For example, a shop failure followed by a
            // customer success returns true.
            bool result = false;

            // With printing on but all three copy flags false, result stays false and the failure
            // message below is shown.
            if (printConfig.PrintName != "关闭打印功能")
            {
                Dictionary<string, Image> logo = new Dictionary<string, Image>();
                // Uses the LPT version of the logo when the printer name contains "lpt" in any
                // case.
                logo["logo"] = this.GetPrintLogoByPayType(printConfig.PrintName.ToLower().Contains("lpt"), payType);

                if (printConfig.IsShoper)
                {
                    ResultModel<string> printResult = this._cashService.PrintVoucher(orderItem, PrintTypeEnum.Shop, logo);
                    // This runs on the payment's background thread; only the label update is sent
                    // to the UI.
                    result = printResult.Result == ResultCode.Success;

                    // The label is updated only while the control is not disposed.
                    if (this != null && !this.IsDisposed)//对当前的窗体进行非空判断
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (printResult.Result != ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = string.Format("商户联打印失败:{0}", printResult.Message);
                            }
                            else
                            {
                                // When a customer copy follows, the label announces the pause
                                // before it; otherwise it shows the close countdown.
                                lblPayTypeResultDescription.Text = printConfig.IsCustomer ? string.Format("商户联打印完成,{0}秒后打印顾客联(按[Enter]直接打印)", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond.ToString()) : string.Format("打印完成,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond.ToString());
                            }
                        }));
                    }
                }

                if (printConfig.IsCustomer)
                {
                    if (result)
                    {
                        // A 5-second pause, which Enter can cut short, runs only after a
                        // successful previous copy.
                        StartSleepWait(5);
                    }

                    // Overwrites the shop copy's result, so the shop copy's outcome no longer
                    // counts.
                    ResultModel<string> printResult = this._cashService.PrintVoucher(orderItem, PrintTypeEnum.Customer, logo);
                    result = printResult.Result == ResultCode.Success;

                    if (this != null && !this.IsDisposed)//对当前的窗体进行非空判断
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (printResult.Result != ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = string.Format("顾客联打印失败:{0}\r\n5秒后自动关闭,按[Enter]直接关闭", printResult.Message);
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = string.Format("打印完成,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond.ToString());
                            }
                        }));
                    }
                }

                if (printConfig.IsPrintHeader)
                {
                    if (result)
                    {
                        StartSleepWait(5);
                    }

                    // The header copy is printed with PrintTitle, using the customer print type.
                    ResultModel<string> printResult = this._cashService.PrintTitle(orderItem, PrintTypeEnum.Customer, logo);
                    result = printResult.Result == ResultCode.Success;

                    if (this != null && !this.IsDisposed)//对当前的窗体进行非空判断
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (printResult.Result != ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = string.Format("自定义联打印失败:{0}", printResult.Message);
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = "自定义联打印完成。";
                            }
                        }));
                    }
                }

                // A false result here replaces any earlier label text with a general printer-check
                // message.
                if (!result)
                {
                    if (this != null && !this.IsDisposed)//对当前的窗体进行非空判断
                    {
                        this.Invoke(new Action(() =>
                        {
                            lblPayTypeResultDescription.Text = string.Format("打印失败,请\"检查打印机\"或\"打印设置\"\r\n5秒后自动关闭,按[Enter]直接关闭");
                        }));
                    }
                }
            }

            // Stored by the caller in IsPrint, which decides whether the cash form gets code 1.
            return result;
        }

        /// <summary>
        /// 根据支付类型获取对应小票的图标
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        private Image GetPrintLogoByPayType(bool isLpt, PayTypeEnum payType)
        {
            // Types without a case, such as an unknown value, return a null logo.
            Image logo = null;
            switch (payType)
            {
                case PayTypeEnum.AliPay:
                    logo = CommUtil.GetPayTypeLogo("alipay", isLpt);
                    break;
                case PayTypeEnum.WeiXinPay:
                    logo = CommUtil.GetPayTypeLogo("wxpay", isLpt);
                    break;
                case PayTypeEnum.BaiDuPay:
                    logo = CommUtil.GetPayTypeLogo("bdpay", isLpt);
                    break;
                case PayTypeEnum.BestPay:
                    logo = CommUtil.GetPayTypeLogo("best", isLpt);
                    break;
                case PayTypeEnum.YunShanPay:
                    // The logo key here is "unipay", while the service name uses "unpay".
                    logo = CommUtil.GetPayTypeLogo("unipay", isLpt);
                    break;
                case PayTypeEnum.DgPay:
                    logo = CommUtil.GetPayTypeLogo("dgpay", isLpt);
                    break;
            }
            return logo;
        }

        /// <summary>
        /// 开始睡眠等待
        /// </summary>
        /// <param name="second"></param>
        private void StartSleepWait(decimal second)
        {
            // Set before Enter is unlocked, so an Enter that arrives right away already ends the
            // wait.
            this._isSleepWaitLock = true;

            if (this != null && !this.IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    // Enter must be unlocked, or Enter() would return before it could clear the
                    // flag.
                    this.IsLockEnter = false;
                }));
            }
            // Splits the wait into 200 ms steps. For example, 3 seconds gives 15 steps; 2.5 gives
            // 12.5, which counts down through 0.5 and so runs 13 steps.
            decimal s = second * 5;//将命令内睡眠时间*5分割
            while (s > 0)
            {
                s--;
                // Enter() clears the flag, which ends the wait at the next step.
                if (!this._isSleepWaitLock)
                {
                    break;
                }
                Thread.Sleep(200);
            }

            // Cleared on both exits so a later Enter is not mistaken for cutting a wait short.
            this._isSleepWaitLock = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Handlers are attached when the control loads, not in the constructor.
            this.txtBarCode.KeyDown += ScanCode;

            this.txtBarCode.KeyPress += (sender, ez) =>
            {
                // Only digits and a few control characters reach the box; every other typed
                // character is dropped.
                if (!Char.IsNumber(ez.KeyChar) && ez.KeyChar != 8 && ez.KeyChar != 3 && ez.KeyChar != 22 && ez.KeyChar != 24 && ez.KeyChar != 26)
                {
                    ez.Handled = true;
                }
            };

            // The scan picture follows later theme changes, not just the one set up in InitStyle.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // Unsubscribes on dispose so the ColorService instance stops calling this control.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        /// <summary>
        /// 初始化付款插件
        /// </summary>
        /// <param name="cashService"></param>
        /// <param name="resultEnter"></param>
        /// <param name="styleAction"></param>
        public void Init(ICashService cashService, ResultEnter resultEnter, Dictionary<String, Action> styleAction)
        {
            // Must come before the host's styles are applied below, because InitEvent creates the
            // dictionaries they are written into.
            InitStyle();//初始化样式
            InitEvent();//初始化事件

            // Must be set before Active, which calls NotifyCustomerFormAction through it.
            _cashService = cashService;

            _resultEnter = resultEnter;

            //赋值自定义的样式
            if (styleAction != null)
            {
                // Each of the four keys is optional; a missing key keeps the no-op from InitEvent.
                if (styleAction.ContainsKey("lockEnterStyle"))
                {
                    _enterStyleAction["lock"] = styleAction["lockEnterStyle"];
                }

                if (styleAction.ContainsKey("unLockEnterStyle"))
                {
                    _enterStyleAction["unlock"] = styleAction["unLockEnterStyle"];
                }

                if (styleAction.ContainsKey("lockEscStyle"))
                {
                    _escStyleAction["lock"] = styleAction["lockEscStyle"];
                }

                if (styleAction.ContainsKey("unLockEscStyle"))
                {
                    _escStyleAction["unlock"] = styleAction["unLockEscStyle"];
                }
            }
        }

        /// <summary>
        /// 控件激活
        /// </summary>
        /// <param name="money"></param>
        public void Active(string money)
        {
            // Called at the start of every payment to reset the prompt, the box and the result.
            this.InitStyle();

            this._money = money;
            this.txtBarCode.ReadOnly = false;
            this.txtBarCode.BringToFront();
            this.txtBarCode.Text = string.Empty;
            this.txtBarCode.Focus();
            // Enter is locked during scanning so the host does not treat it as a close; ScanCode
            // still gets the key through KeyDown.
            IsLockEnter = true;
            IsLockEsc = false;
            // Cleared so GetResult returns null until this payment succeeds.
            _resultOrderItem = null;

            // True means no order is pending, so an Esc before scanning ends the flow at once.
            this._isCancelBarCodePay = true;
            // For example, money "12.50" is stored as "12.50,".
            GlobalCacheService.Instance.TemporaryObject = string.Format("{0},", this._money);
            // Customer form code 1 marks the start of a new payment.
            this._cashService.NotifyCustomerFormAction(this._mainHandle, 1);
        }

        /// <summary>
        /// Enter事件触发后的动作
        /// </summary>
        /// <returns></returns>
        public int Enter()
        {
            // Returning 0 tells the host to ignore the key; 1 lets it go on.
            if (_isLockEnter)//锁定状态立即返回
                return 0;

            // During StartSleepWait an Enter only ends the wait early and returns 0; the host acts
            // on the next Enter after the wait.
            if (this._isSleepWaitLock)
            {
                this._isSleepWaitLock = false;
                return 0;
            }

            this.IsLockEnter = false;
            // Both keys are unlocked before returning 1.
            this.IsLockEsc = false;//刚开始睡眠完，开启Esc事件
            return 1;
        }

        /// <summary>
        /// Esc事件触发后的动作
        /// </summary>
        /// <returns></returns>
        public int Esc()
        {
            // Esc works in two stages: while an order is polled it requests a cancel and returns
            // 0; at any other time it returns 1 so the host can close.
            if (_isLockEsc)//锁定状态立即返回
                return 0;

            if (!this._isCancelBarCodePay)//扫码成功后执行退出操作,取消扫码付款操作
            {
                // The polling loop checks this flag before each query, then cancels the order on
                // the server.
                this._isCancelBarCodePay = true;
                lblPayTypeResultDescription.Text = "正在取消付款中...";
                // Esc stays locked until the failure path unlocks it, so repeated presses do
                // nothing while the cancel is in progress.
                this.IsLockEsc = true;
                return 0;
            }

            // Both locks are cleared before the host closes the flow.
            IsLockEnter = false;
            IsLockEsc = false;
            //通知顾客界面取消付款
            this._cashService.NotifyCustomerFormAction(this._mainHandle, 0);
            // Returns 1 only after the customer form has been told to cancel.
            return 1;
        }

        private void InitControlColor()
        {
            // Any other theme value leaves the current image unchanged.
            if (ColorService.Instance.ColorType == ColorType.orange)//橙色版本
                this.pbPayTypeResult.Image = ImagesContainer.GetImage("orange.scan_bg.jpg");
            else if (ColorService.Instance.ColorType == ColorType.blue)//蓝色版本
                this.pbPayTypeResult.Image = ImagesContainer.GetImage("blue.scan_bg.jpg");
            else if (ColorService.Instance.ColorType == ColorType.green)//绿色版本
                this.pbPayTypeResult.Image = ImagesContainer.GetImage("green.scan_bg.jpg");
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            // Raised by ColorService while this control is subscribed in OnLoad.
            InitControlColor();
        }

        private void pnlPaySupport_Paint(object sender, PaintEventArgs e)
        {
            // Paint runs whenever the panel redraws, so the icons always reflect the current
            // channel list.
            this.PaintPayLogs(e);
        }

        private void PaintPayLogs(PaintEventArgs e)
        {
            // Nothing is drawn unless the host sets ShowEnableSuppPayLog.
            if (ShowEnableSuppPayLog)
            {
                try
                {
                    // The channel list is split on commas, as in ScanCode.
                    string[] arr = GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');

                    // A channel counts as enabled when some entry contains both its name and the
                    // character "1", tested as substrings.
                    bool canUseWechat = arr.Where(w => w.Contains("wxpay")).Where(t => t.Contains("1")).Count() > 0;
                    bool canUseAlipay = arr.Where(w => w.Contains("alipay")).Where(t => t.Contains("1")).Count() > 0;
                    bool canUseBdpay = arr.Where(w => w.Contains("bdpay")).Where(t => t.Contains("1")).Count() > 0;
                    bool canUseBest = arr.Where(w => w.Contains("best")).Where(t => t.Contains("1")).Count() > 0;
                    bool canUseUnpay = arr.Where(w => w.Contains("unpay")).Where(t => t.Contains("1")).Count() > 0;
                    if (canUseWechat)
                    {
                        // The icons are drawn 22 pixels apart from x = 78, in the order WeChat,
                        // Alipay, Baidu, Best and Union.
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_wechat.png"), new Point(78, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_wechat_gray.png"), new Point(78, 1));
                    }

                    if (canUseAlipay)
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_ali.png"), new Point(100, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_ali_gray.png"), new Point(100, 1));
                    }

                    if (canUseBdpay)
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_bd.png"), new Point(122, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_bd_gray.png"), new Point(122, 1));
                    }

                    if (canUseBest)
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_yi.png"), new Point(144, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_yi_gray.png"), new Point(144, 1));
                    }
                    if (canUseUnpay)
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_uni.png"), new Point(166, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_uni_gray.png"), new Point(166, 1));
                    }
                }
                catch (Exception ex)
                {
                    // A failure only logs; the icons already drawn stay on the panel.
                    LogUtil.ErrorLog("商家可支付方式LOGO显现错误", ex);
                }
            }
        }

        public void changeBar(string str)
        {
            // An external fill is ignored while a code is being processed.
            if (this.txtBarCode.ReadOnly) return;
            // Invoke lets another thread call this; the text is only filled in, and submitting
            // still needs Enter or Tab in the box.
            this.Invoke(new Action(() =>
            {
                this.txtBarCode.Clear();
                this.txtBarCode.Text = str;
            }));
        }

        public void changeMoney(decimal money)
        {
            // Takes effect for submits that start after this call, since _money is read when the
            // submit begins.
            this._money = money.ToString();
        }

        /// <summary>
        /// 语音播放
        /// </summary>
        /// <param name="strSound"></param>
        private void SpeechPaySuccess(string strSound, Action action)
        {
            // An empty text plays nothing, not even the fallback.
            if (!string.IsNullOrEmpty(strSound))
            {
                // The last callback plays the custom sound when one is set, otherwise the default
                // wav.
                SpeechHelper.Instance.SpeechPaySuccess(strSound, action,
                    () =>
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

        /// <summary>
        /// 显示扫码付款异常
        /// </summary>
        private void ShowScanPayError()
        {
            // Also shown when the catch in SubmitBarCodePayNew runs, with Enter unlocked so that
            // Enter closes the control.
            lblPayTypeResultDescription.Text = "付款失败:扫码付款异常.\r\n按[Enter]直接关闭";
            pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
        }
    }
}
