/*
 * Runs one scan-to-pay step for a deposit (pre-authorisation) order in a cashier window. The host
 * calls Init once with the cash service, a result callback and optional style actions, then calls
 * Active with the amount and remark before each scan. After load, KeyDown on the code box feeds
 * ScanCode, which picks a payment channel from the code's first two digits and passes it to
 * SubmitBarCodePayNew, mostly on a background task. That method places the order, polls its
 * status, prints, plays a sound, records and notifies other windows, then calls the result
 * callback. The host forwards Enter and Esc to Enter() and Esc(), which work through flags shared
 * with that background work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Resources;
using Newtonsoft.Json;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_PrePayScanCode : UserControl
    {
        private readonly Application.IMemberService _memberService;
        public uc_PrePayScanCode()
        {
            InitializeComponent();

            // The member service is built over a member repository that wraps a common-result
            // repository, as soon as the designer controls exist.
            _memberService = new Application.MemberService(new Infrastructure.Repository.MemberRepository(
                new Infrastructure.Repository.CommonResultRepository()));
        }

        /// <summary>
        /// 收银主窗体句柄
        /// </summary>
        private IntPtr _mainHandle;
        /// <summary>
        /// Write-only handle passed to NotifyCustomerFormAction at each stage: 1 on Active, 2 after
        /// a successful payment, 0 when the step ends or Esc closes it, 3 on timeout and 4 on
        /// cancel of a placed order.
        /// </summary>
        public IntPtr MainHandle
        {
            set
            {
                _mainHandle = value;
            }
        }

        private IntPtr _masterHandle;
        /// <summary>
        /// When this is non-zero, the success path reports to this handle only, with
        /// NotifyCashResult codes 2 and then 1 and no order id, instead of searching the open forms
        /// for the cash plugin form.
        /// </summary>
        public IntPtr MasterHandle
        {
            set { _masterHandle = value; }
        }

        /// <summary>
        /// 收银操作逻辑类
        /// </summary>
        private Application.ICashService _cashService;

        /// <summary>
        /// 当前金额
        /// </summary>
        private string _money;

        /// <summary>
        /// 当前备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 当前付款成功标识
        /// </summary>
        private bool currentPaySuccess = false;

        /// <summary>
        /// 回车事件响应
        /// </summary>
        private PayChannelControl.ResultEnter _resultEnter;

        /// <summary>
        /// 是否锁定回车
        /// </summary>
        private bool _isLockEnter;

        /// <summary>
        /// 锁定回车响应样式
        /// </summary>
        private Dictionary<string, Action> _enterStyleAction;

        /// <summary>
        /// 是否锁定Esc
        /// </summary>
        private bool _isLockEsc;

        /// <summary>
        /// 锁定Esc样式
        /// </summary>
        private Dictionary<string, Action> _escStyleAction;

        /// <summary>
        /// 当前是否可以取消支付
        /// </summary>
        private bool _isCancelBarCodePay = false;

        /// <summary>
        /// 是否休眠等待锁
        /// </summary>
        private bool _isSleepWaitLock = false;

        /// <summary>
        /// Cleared by Active and set only after a payment reports success, so a null result means
        /// no payment has succeeded since the last Active.
        /// </summary>
        private Domain.Model.OrderItem _resultOrderItem;

        /// <summary>
        /// 获取支付结果
        /// </summary>
        public Domain.Model.OrderItem GetResult()
        {
            // Returns the live object, which also carries IsPrint, set after printing.
            return _resultOrderItem;
        }

        /// <summary>
        /// 锁定回车
        /// </summary>
        public bool IsLockEnter
        {
            set
            {
                // The flag is stored before the style action runs, so Enter() already sees the new
                // value if the action triggers it. This setter and IsLockEsc need Init to have
                // run, because the dictionaries are created in InitEvent and are null before that.
                _isLockEnter = value;

                if (value)
                {
                    // Runs the host's lock style if Init replaced the no-op; otherwise nothing
                    // visible happens.
                    _enterStyleAction["lock"]();
                }
                else
                {
                    _enterStyleAction["unlock"]();
                }
            }
        }

        /// <summary>
        /// 锁定Esc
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
        /// 初始化样式
        /// </summary>
        private void InitStyle()
        {
            // Called from Init and again from every Active, so each new scan starts with the
            // default background, prompt and theme image.
            plPayTypeResultContainer.BackgroundImage = ImagesContainer.GetImage("result_bg.jpg");
            lblPayTypeResultDescription.Text = "请扫描/手动输入用户付款码";
            InitControlColor();
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            // Both keys are always present, so the IsLockEnter and IsLockEsc setters can index
            // them without a check. Init may then overwrite either entry with an action supplied
            // by the host.
            _enterStyleAction = new Dictionary<string, Action>
            {
                {"lock", () =>
                    {
                    }},
                {"unlock", () =>
                    {
                    }}
            };

            // Same shape as the Enter actions, for the Esc lock.
            _escStyleAction = new Dictionary<string, Action>
            {
                {"lock", () =>
                    {
                    }},
                {"unlock", () =>
                    {
                    }}
            };
            // The payment-logo panel paints through PaintPayLogs, which draws only when
            // ShowEnableSuppPayLog is true.
            pnlPaySupport.Paint += pnlPaySupport_Paint;
        }

        /// <summary>
        /// 扫描付款码,按条码前缀选择支付通道
        /// </summary>
        private void ScanCode(object sender, KeyEventArgs e)
        {
            // ReadOnly is set while a code is being processed, so this gate drops further keys. A
            // second Enter during payment cannot start a second order.
            if (txtBarCode.ReadOnly)
            {
                return;
            }
            // Return or Tab ends an entry. Other keys fall through to the KeyPress filter set up
            // in OnLoad.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                // Reads the text from the sender, which is the code box this handler is attached
                // to.
                string barCode = ((TextBox) sender).Text;
                // The trimmed code must be longer than 15 characters. An 18-digit code passes; a
                // 15-digit one goes to the else branch, which clears the box. The prefixes are
                // taken from the untrimmed text.
                if (!string.IsNullOrEmpty(barCode) && barCode.Trim().Length > 15)
                {
                    // The first two characters choose the channel. The first seven are used only
                    // to split the "62" range.
                    String codePrefix = barCode.Substring(0, 2);
                    String bankPrefix;
                    if (barCode.Length >= 7)
                    {
                        bankPrefix = barCode.Substring(0, 7);
                    }
                    else
                    {
                        bankPrefix = barCode.Substring(0, barCode.Length);
                    }
                    bool isRefreshCoupon = true;
                    MelreRo.FenneVex.Domain.Model.AliCouponInfo aliCouponInfo = null;
                    if (isRefreshCoupon)
                    {
                        // Locks input before dispatch: ReadOnly blocks this handler and changeBar,
                        // and the Esc lock makes Esc() return 0. SubmitBarCodePayNew releases Esc
                        // once the order is placed.
                        txtBarCode.ReadOnly = true;
                        lblPayTypeResultDescription.Text = "扫描成功,正在验证付款..";
                        IsLockEsc = true;
                    }
                    // Prefix map: 25 to 30 is AliPay, 10 to 15 is WeiXinPay and 31 is BaiDuPay. 51
                    // is BestPay after a merchant-list check, 62 with bank prefix 6240105 is
                    // DgPay, any other 62 is YunShanPay, and any other prefix is rejected.
                    switch (codePrefix)
                    {
                        case "25":
                        case "26":
                        case "27":
                        case "28":
                        case "29":
                        case "30":
                            // No coupon data is filled in on this path, so the goods-detail string
                            // passed on stays empty.
                            var strJsonGoodDetail = string.Empty;
                            if (aliCouponInfo != null)
                            {
                                strJsonGoodDetail = aliCouponInfo.ToParameterString();
                            }
                            // Runs the payment on a thread-pool task, so the one-second polling
                            // and later waits stay off the UI thread. The method reaches the
                            // controls through Invoke.
                            Task.Factory.StartNew(() =>
                            {
                                SubmitBarCodePayNew(_money, barCode, strJsonGoodDetail, PayTypeEnum.AliPay);
                            }).ContinueWith(t =>
                            {
                                // This continuation runs only on fault. Reading t.Exception marks
                                // the exception observed, and the next continuation disposes the
                                // continuation task whether or not it ran.
                                var exception = t.Exception;
                            }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => t.Dispose());
                            return;
                        case "10":
                        case "11":
                        case "12":
                        case "13":
                        case "14":
                        case "15":
                            // Same task pattern as AliPay, with no goods detail.
                            Task.Factory.StartNew(() =>
                            {
                                SubmitBarCodePayNew(_money, barCode, "", PayTypeEnum.WeiXinPay);
                            }).ContinueWith(t =>
                            {
                                var exception = t.Exception;
                            }, TaskContinuationOptions.OnlyOnFaulted)
                                    .ContinueWith(t => t.Dispose());
                            return;
                        case "31"://百度
                            // Same task pattern, for the BaiDuPay channel.
                            Task.Factory.StartNew(() =>
                            {
                                SubmitBarCodePayNew(_money, barCode, "", PayTypeEnum.BaiDuPay);
                            }).ContinueWith(t =>
                            {
                                var exception = t.Exception;
                            }, TaskContinuationOptions.OnlyOnFaulted)
                                    .ContinueWith(t => t.Dispose());
                            return;

                        case "51":  //翼支付
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    // The merchant list is split on commas, and the first piece
                                    // containing "pay.best" is used. Quotes are removed and the
                                    // part after the colon is parsed, so a piece such as
                                    // "pay.best":"1" gives 1 and goes on to payment. A missing
                                    // piece makes huo null, and Replace then throws into the catch
                                    // below.
                                    var BI = GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');
                                    var ssds = BI.Where(w => w.Contains("pay.best"));
                                    string huo = ssds.FirstOrDefault();
                                    huo = huo.Replace("\"", "");
                                    int number = int.Parse(huo.Split(':')[1].ToString());
                                    // Any value other than 1, such as 0 or 2, rejects the code.
                                    if (number != 1)
                                    {
                                        // This code runs on the task, so the reset goes through
                                        // Invoke: input is reopened, Esc is unlocked, the box is
                                        // cleared and the message says the channel is not enabled.
                                        this.Invoke(new Action(() =>
                                        {
                                            txtBarCode.ReadOnly = false;
                                            IsLockEsc = false;
                                            e.SuppressKeyPress = true;
                                            ((TextBox)sender).Text = string.Empty;
                                            lblPayTypeResultDescription.Text = "商家未开通翼支付通道";
                                            txtBarCode.Focus();
                                        }));
                                        return;
                                    }
                                    SubmitBarCodePayNew(_money, barCode, "", PayTypeEnum.BestPay);
                                }
                                catch (Exception ee)
                                {
                                    // Catches parse failures of the merchant list and anything
                                    // thrown by the payment call, logs them and restores the box
                                    // for a new scan.
                                    LogUtil.BehaviorLog("翼支付支付异常", ee);
                                    this.Invoke(new Action(() =>
                                    {
                                        txtBarCode.ReadOnly = false;
                                        IsLockEsc = false;
                                        ((TextBox)sender).Text = string.Empty;
                                        lblPayTypeResultDescription.Text = "翼支付支付异常,请重新扫描/输入";
                                        txtBarCode.Focus();
                                    }));
                                }
                              
                            }).ContinueWith(t =>
                            {
                                var exception = t.Exception;
                            }, TaskContinuationOptions.OnlyOnFaulted)
                                    .ContinueWith(t => t.Dispose());
                            return;
                        case "62":
                            if (bankPrefix == "6240105")
                            {
                                #region 龙支付
                                // Same comma-split lookup as BestPay, keyed on "ccb_dgpay". The
                                // existing rule below decides acceptance.
                                String[] BI = GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');
                                IEnumerable<String> ienum = BI.Where(w => w.Contains("ccb_dgpay"));
                                string number = (ienum.FirstOrDefault() ?? string.Empty).Trim();
                                // A missing entry, or a value of exactly "\"0\"" after the colon,
                                // rejects the code. Any other value goes on to payment. This branch runs on
                                // the UI thread, not in a task, so the Invoke below runs at once.
                                if (number.Length == 0 || number.Split(':')[1].Trim() == "\"0\"")
                                {
                                    this.Invoke(new Action(() =>
                                    {

                                        txtBarCode.ReadOnly = false;
                                        IsLockEsc = false;
                                        e.SuppressKeyPress = true;
                                        ((TextBox)sender).Text = string.Empty;
                                        lblPayTypeResultDescription.Text = "商家未开通龙支付通道";
                                        txtBarCode.Focus();
                                    }));

                                    return;
                                }
                                // This call runs directly on the UI thread, so its polling loop,
                                // print waits and Invoke calls all run on that thread until it
                                // returns.
                                SubmitBarCodePayNew(_money, barCode, "", PayTypeEnum.DgPay);
                                #endregion
                            }
                            else
                            {
                                // Every 62 code other than the DgPay bank prefix goes to
                                // YunShanPay on a task. Errors are logged here, and the fault
                                // continuation is reached only if the catch itself throws.
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        SubmitBarCodePayNew(_money, barCode, "", PayTypeEnum.YunShanPay);
                                    }
                                    catch (Exception ee)
                                    {
                                        LogUtil.BehaviorLog("云闪付支付异常", ee);
                                    }
                                }).ContinueWith(t =>
                                {
                                    var exception = t.Exception;
                                }, TaskContinuationOptions.OnlyOnFaulted)
                                        .ContinueWith(t => t.Dispose());
                            }

                            return;    //云闪付支付

                        // Unknown prefix: undoes the locks set above, suppresses the key, clears
                        // the text and shows an invalid-code message with focus back in the box.
                        default:
                            txtBarCode.ReadOnly = false;
                            IsLockEsc = false;

                            e.SuppressKeyPress = true;
                            ((TextBox)sender).Text = string.Empty;
                            lblPayTypeResultDescription.Text = "无效条码,请重新扫描/输入";
                            txtBarCode.Focus();
                            return;
                    }
                }
                else
                {
                    // Too short or empty: only the text and message change. ReadOnly and the Esc
                    // lock were not set on this path, so nothing needs undoing.
                    e.SuppressKeyPress = true;
                    ((TextBox)sender).Text = string.Empty;
                    lblPayTypeResultDescription.Text = "条码不符合,请重新扫描/输入";
                }
            }
        }

        /// <summary>
        /// 提交押金（预授权）条码支付：按付款码下押金单，查询付款状态（此时 Esc 取消），
        /// 付款成功后打印押金小票、播报、记录本地流水并通知收银窗体；未付款的押金单撤销后回到扫码
        /// </summary>
        /// <param name="money">金额</param>
        /// <param name="barCode">顾客付款码</param>
        /// <param name="strJsonGoodDetail">商品信息（押金下单不带商品）</param>
        /// <param name="payType">付款码前缀对应的支付方式</param>
        private void SubmitBarCodePayNew(string money, string barCode, string strJsonGoodDetail, PayTypeEnum payType)
        {
            // Both configs are read once, so later changes to the global cache do not affect this
            // payment.
            ProgramConfig programConfig = GlobalCacheService.Instance.ProgramConfig;
            PrintConfig printConfig = GlobalCacheService.Instance.PrintConfig;
            try
            {
                // Places the deposit order with the channel service name for payType, the program
                // key, amount, code, two empty strings and the remark. The JSON reply is parsed
                // into a JObject.
                var response = JsonHelper.Deserialize<Newtonsoft.Json.Linq.JObject>(_cashService.PrePayOrder(uc_ScanCode.GetBarCodePayService(payType), programConfig.Key, money, barCode, "", "", _remark));
                // Only a status of "10000" counts as placed. A null reply also counts as not
                // placed and is reported as a connection failure below.
                bool isOrdered = response != null && (string)response["status"] == "10000";
                Domain.ResultModel<Domain.Model.OrderStatus> status = null;
                if (isOrdered)
                {
                    // 等待顾客付款期间，第一次 Esc 只请求取消
                    _isCancelBarCodePay = false;
                    // Shows the waiting prompt and unlocks Esc, so the cashier can now ask to
                    // cancel through Esc().
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = "正在等待用户付款,按[Esc]取消付款";
                        IsLockEsc = false;
                    }));
                    // Polls at most TimeOut times, one second apart. With TimeOut 60 that is up to
                    // 60 queries, about a minute. The loop stops early on success or when Esc()
                    // sets _isCancelBarCodePay, and status keeps the last reply.
                    for (int i = Convert.ToInt32(programConfig.TimeOut); i > 0 && !_isCancelBarCodePay; i--)
                    {
                        status = _cashService.GetPreOrderStatus((string)response["orderid"], payType);
                        if (status.Result == ResultCode.Success)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // The failure path covers three cases: the order was not placed, the cashier
                // cancelled, or the wait timed out. A null status means no query ran.
                if (status == null || status.Result != ResultCode.Success)
                {
                    // Not placed gives a failure text with the server message, or the connection
                    // text if the reply is null. Placed and cancelled gives the cancel text.
                    // Placed but not cancelled gives the timeout text.
                    string text = !isOrdered ? string.Format("付款失败:{0}", response == null ? "无法连接服务器" : (string)response["message"])
                        : _isCancelBarCodePay ? "取消订单付款成功" : "付款超时";
                    if (isOrdered)
                    {
                        // Only a placed order is revoked, with the chosen text as the reason. The
                        // customer form then gets 4 for cancel or 3 for timeout.
                        _cashService.GetPrePayCancel((string)response["orderid"], text);
                        _cashService.NotifyCustomerFormAction(_mainHandle, _isCancelBarCodePay ? 4 : 3);
                    }
                    // Set so that the next Esc() skips the cancel request and closes the step.
                    _isCancelBarCodePay = true;
                    // The three-second timer is created inside Invoke, on the UI thread, so its
                    // tick and UninstallPay also run there.
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = text;
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                        IsLockEsc = false;
                        // 稍后回到扫码状态，可重新扫码
                        Sleep(3, () => UninstallPay());
                    }));
                    return;
                }

                var orderStatus = status.Data;
                // Combines the polled status, which supplies ids, amounts, times and
                // pre-authorisation fields, with account fields from the order reply. Refund is 0,
                // the count is 1 and the total equals PayMoney.
                _resultOrderItem = new Domain.Model.OrderItem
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
                    TotalMoney = orderStatus.TotalMoney,
                    PayStatus = orderStatus.PayStatus,
                    PayTime = orderStatus.PayTime,
                    AddTime = orderStatus.AddTime,
                    Is_Refund = 0,
                    is_pre = orderStatus.is_pre,
                    pretime = orderStatus.pretime,
                    PreRemarks = _remark,
                    SuNum = 1,
                    SuMoney = orderStatus.PayMoney
                };
                // After success there is nothing to cancel, so Esc() closes instead of cancelling.
                _isCancelBarCodePay = true;
                this.Invoke(new Action(() =>
                {
                    // A printer name equal to this fixed text means printing is off, the same test
                    // PrintDoubleVoucher uses, so the message either says printing follows or
                    // gives the auto-close seconds.
                    lblPayTypeResultDescription.Text = printConfig.PrintName != "关闭打印功能" ? "付款成功,正在打印.." : string.Format("付款成功,{0}秒后自动关闭,按[Enter]直接关闭", programConfig.PayCompleteSecond);
                    pbPayTypeResult.Image = ImagesContainer.GetImage("icon_prepay.png");
                }));

                // IsPrint holds the result of the last print step that ran. It is false when
                // printing is off.
                _resultOrderItem.IsPrint = PrintDoubleVoucher(printConfig, _resultOrderItem, payType);

                // The sound choice is a custom file if one is configured; otherwise the default
                // wav when UseCashSoundAndMoney is 0; otherwise speech built from the channel's
                // name and the amount, for example the amount 12.50, played as an mp3 under the
                // speech folder.
                if (programConfig.UseCashSoundEffect)
                {
                    string sound = PayType.GetPayChinese(payType) + "收款" + money + "元";
                    this.Invoke(new Action(() =>
                    {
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
                var cashWaterService = _cashService as ICashWaterService;
                if (cashWaterService != null)
                {
                    cashWaterService.AddOrderWaterItem(_resultOrderItem);
                }

                // 有付款插件窗体时只回传事件；否则通知收银插件窗体，并带上订单号
                if (_masterHandle != IntPtr.Zero)
                {
                    _cashService.NotifyCashResult(_masterHandle, 2, 0);
                    _cashService.NotifyCashResult(_masterHandle, 1, 0);
                }
                else
                {
                    // The handle is found on the UI thread. It comes from the first open form that
                    // implements IPluginFormHolder, from its plugin entry keyed "cash" in any
                    // letter case. Zero means no such form.
                    IntPtr cashHandle = IntPtr.Zero;
                    this.Invoke(new Action(() =>
                    {
                        var holder = System.Windows.Forms.Application.OpenForms.OfType<PluginApi.IPluginFormHolder>().FirstOrDefault();
                        var plugins = holder == null ? null : holder.GetPluginForms();
                        var cashFrm = plugins == null ? null : plugins.Where(p => p.Key.ToLower() == "cash").Select(p => p.Value).FirstOrDefault();
                        cashHandle = cashFrm == null ? IntPtr.Zero : cashFrm.Handle;
                    }));
                    if (cashHandle != IntPtr.Zero)
                    {
                        int orderId = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(_resultOrderItem.OrderId).ToInt32();
                        _cashService.NotifyCashResult(cashHandle, 2, orderId);
                        // Code 1 is sent only when printing succeeded. The master-handle path
                        // above always sends both codes.
                        if (_resultOrderItem.IsPrint)
                        {
                            _cashService.NotifyCashResult(cashHandle, 1, orderId);
                        }
                    }
                }
                // Tells the customer form the payment succeeded, waits PayCompleteSecond seconds
                // or until Enter shortens the wait, then calls the host's result callback on the
                // UI thread and resets the customer form with 0.
                _cashService.NotifyCustomerFormAction(_mainHandle, 2);

                StartSleepWait(programConfig.PayCompleteSecond);
                if (!IsDisposed)
                {
                    this.Invoke(new Action(() => { _resultEnter(); }));
                }
                _cashService.NotifyCustomerFormAction(_mainHandle, 0);
            }
            catch (Exception ex)
            {
                // Any exception in this method is logged. The cancel flag is set so Esc closes,
                // and both keys are unlocked so the cashier can leave with Enter or Esc; the
                // Invoke is skipped if the control is gone.
                LogUtil.ErrorLog("押金条码支付异常", ex);
                _isCancelBarCodePay = true;
                if (!IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        lblPayTypeResultDescription.Text = "付款失败:扫码付款异常.\r\n按[Enter]直接关闭";
                        pbPayTypeResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
                        IsLockEnter = false;
                        IsLockEsc = false;
                    }));
                }
            }
        }

        /// <summary>
        /// 关闭付款界面
        /// </summary>
        /// <param name="closeType">0---不带参数的  1--带参数</param>
        private void UninstallPay(int closeType = 0)
        {
            // Looks for a top-level window titled "PayTypeFrm". If it exists, closeType 1 closes
            // it. The default 0, the only value used in this class, resets the box through Init2
            // and calls CanelPayThreadIn on that form.
            if (Common.Win32Api.FindWindow(null, "PayTypeFrm") != IntPtr.Zero) //如果付款界面
            {
                #region 付款界面，切换到小结界面
                if (closeType == 1)
                {
                    ((dynamic)Control.FromHandle(Common.Win32Api.FindWindow(null, "PayTypeFrm"))).Close();
                }
                else
                {
                    Init2();
                    (Control.FromHandle(Common.Win32Api.FindWindow(null, "PayTypeFrm")) as PayTypeFrm).CanelPayThreadIn();
                    (Control.FromHandle(Common.Win32Api.FindWindow(null, "PayTypeFrm")) as PayTypeFrm).TopMost = true;
                }
                #endregion
            }
            else
            {
                #region 小结界面，关闭小结界面上微信公众号支付，显示小结界面
                (this.Parent as PrePayChannelControl).UnActiveEx();

                // The cashier-plugin handle is read from the window cache. A missing or zero
                // handle means that form is not present.
                if (GlobalCacheService.Instance.WindFrmIntPtrs.ContainsKey("CashPlugInFrm") && GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"] != IntPtr.Zero)//收银插件界面
                {
                    ((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"])).enableSureBtn();//付款成功后，让确认按钮使能
                    ((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"])).dyClean();//将微信界面隐藏
                }
                #endregion
            }
        }

        /// <summary>
        /// Resets the box for a new scan: empty, white, enabled and editable, with the default
        /// prompt. Lock flags and the result image stay as they are.
        /// </summary>
        private void Init2()
        {
            txtBarCode.Clear();
            txtBarCode.BackColor = Color.White;
            lblPayTypeResultDescription.Text = "请扫描/手动输入用户付款码";
            txtBarCode.Enabled = true;
            txtBarCode.ReadOnly = false;
        }

        /// <summary>
        /// 休眠second 秒, 回调action
        /// </summary>
        /// <param name="second"></param>
        /// <param name="action"></param>
        private void Sleep(decimal second, Action action)
        {
            // A WinForms timer raises Tick on the thread that created it, here the UI thread. The
            // action runs once and the timer then stops; for example second 3 gives an interval of
            // 3000 ms.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = Convert.ToInt32(second * 1000);
            t.Tick += (s, a) =>
            {
                action();
                t.Stop();
            };

            t.Start();
        }

        /// <summary>
        /// 根据配置文件打印小票
        /// </summary>
        /// <param name="printConfig"></param>
        /// <param name="orderItem"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        private bool PrintDoubleVoucher(PrintConfig printConfig, Domain.Model.OrderItem orderItem, PayTypeEnum payType)
        {
            // Runs up to three steps in order: shop copy, customer copy, header. Each step
            // overwrites hasSetPrintTip, so the return value is the success of the last step that
            // ran. When printing is off it returns false and shows nothing.
            bool hasSetPrintTip = false;
            #region 根据配置文件打印小票
            if (printConfig.PrintName != "关闭打印功能")
            {
                //读取收银联logo图片
                var prints = new Dictionary<string, Image>();
                // The logo depends on the pay type and on whether the printer name contains "lpt"
                // in any letter case.
                prints["logo"] = GetPrintLogoByPayType(printConfig.PrintName.ToLower().Contains("lpt"), payType);
                if (printConfig.IsShoper)
                {
                    var printResult = _cashService.PrintVoucher(orderItem, PrintTypeEnum.Shop,
                                prints, isRePrint: false, ispre: true, isCashPluginFrm: false);
                    hasSetPrintTip = printResult.Result == ResultCode.Success;
                    // The IsDisposed check keeps Invoke from running after the control has been
                    // closed, while this background work goes on.
                    if (this != null && !IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (printResult.Result == ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = printConfig.IsCustomer ? string.Format("商户联打印完成,{0}秒后打印顾客联(按[Enter]直接打印)", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond) : string.Format("打印完成,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond);
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = string.Format("商户联打印失败:{0}", printResult.Message);
                            }
                        }));
                    }
                }

                if (printConfig.IsCustomer)
                {
                    // Waits 5 seconds between steps only if the previous step succeeded. Enter()
                    // ends that wait early, so the customer copy prints at once.
                    if (hasSetPrintTip) StartSleepWait(new decimal(5));
                    var printResult = _cashService.PrintVoucher(orderItem, PrintTypeEnum.Customer,
                                prints, isRePrint: false, ispre: true, isCashPluginFrm: false);
                    hasSetPrintTip = printResult.Result == ResultCode.Success;
                    if (this != null && !IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (printResult.Result == ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = string.Format("打印完成,{0}秒后自动关闭,按[Enter]直接关闭", GlobalCacheService.Instance.ProgramConfig.PayCompleteSecond.ToString());
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = string.Format("顾客联打印失败:{0}\r\n5秒后自动关闭,按[Enter]直接关闭", printResult.Message);
                            }
                        }));
                    }
                }

                if (printConfig.IsPrintHeader)
                {
                    // Same pause rule before the header print.
                    if (hasSetPrintTip) StartSleepWait(new decimal(5));
                    var printResult = _cashService.PrintTitle(orderItem, PrintTypeEnum.Customer,
                               prints, true);
                    hasSetPrintTip = printResult.Result == ResultCode.Success;
                    if (this != null && !IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (printResult.Result == ResultCode.Success)
                            {
                                lblPayTypeResultDescription.Text = "打印完成。";
                            }
                            else
                            {
                                lblPayTypeResultDescription.Text = string.Format("自定义联打印失败:{0}", printResult.Message);
                            }
                        }));
                    }
                }
                // Also covers the case where none of the three print flags is set: hasSetPrintTip
                // stays false and the general print-failure message appears.
                if (!hasSetPrintTip)
                {
                    if (this != null && !IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            lblPayTypeResultDescription.Text =
                                "打印失败,请\"检查打印机\"或\"打印设置\"\r\n5秒后自动关闭,按[Enter]直接关闭";
                        }));
                    }
                }
            }
            return hasSetPrintTip;
            #endregion
        }

        /// <summary>
        /// 根据支付类型,获取收银联logo
        /// </summary>
        private Image GetPrintLogoByPayType(bool isLpt, PayTypeEnum payType)
        {
            // Pay types not in the switch return a null logo.
            Image payIcon = null;
            switch (payType)
            {

                case PayTypeEnum.AliPay:
                    payIcon = CommUtil.GetPayTypeLogo("alipay", isLpt);
                    break;

                case PayTypeEnum.WeiXinPay:
                    payIcon = CommUtil.GetPayTypeLogo("wxpay", isLpt);
                    break;
                case PayTypeEnum.BaiDuPay:
                    payIcon = CommUtil.GetPayTypeLogo("bdpay", isLpt);
                    break;
                case PayTypeEnum.BestPay:
                    payIcon = CommUtil.GetPayTypeLogo("best", isLpt);
                    break;
                case PayTypeEnum.YunShanPay:
                    payIcon = CommUtil.GetPayTypeLogo("unipay", isLpt);
                    break;
                case PayTypeEnum.DgPay:
                    payIcon = CommUtil.GetPayTypeLogo("dgpay", isLpt);
                    break;
            }
            return payIcon;
        }

        /// <summary>
        /// Blocks the calling thread for up to second seconds in 200 ms steps, so 5 gives 25
        /// checks. Enter is unlocked first so the host's Enter reaches Enter(), which clears
        /// _isSleepWaitLock and ends the loop. The flag is cleared on every exit.
        /// </summary>
        private void StartSleepWait(decimal second)
        {
            _isSleepWaitLock = true;
            if (this != null && !IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    IsLockEnter = false;
                }));
            }

            var waitNum = second*5;
            while (waitNum > 0)
            {
                waitNum--;
                if (!_isSleepWaitLock)
                {
                    break;
                }
                System.Threading.Thread.Sleep(200);
            }

            _isSleepWaitLock = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ScanCode is hooked only here, so the box does not react to Enter before the control
            // has loaded.
            txtBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(ScanCode);
            txtBarCode.KeyPress += (sender, ez) =>
            {
                // Only digits are let through, plus the control characters 8 (Backspace), 3
                // (Ctrl+C), 22 (Ctrl+V), 24 (Ctrl+X) and 26 (Ctrl+Z).
                if (!Char.IsNumber(ez.KeyChar) && ez.KeyChar != 8 && ez.KeyChar != 3 && ez.KeyChar != 22 &&
                    ez.KeyChar != 24 && ez.KeyChar != 26)
                {
                    ez.Handled = true;
                }
            };
            Application.ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);
            // Removal works with a new delegate because delegates compare equal by target and
            // method. It keeps the global colour service from holding this disposed control.
            this.Disposed += (s, e) => Application.ColorService.Instance.OnAppColorChanged -= new EventHandler(Instance_OnAppColorChanged);
        }

        #region 供外部调用的方法

        /// <summary>
        /// Must be called before Active, Enter or Esc. It creates the style dictionaries and stores
        /// the service and callback. A host action replaces a default only for the keys
        /// lockEnterStyle, unLockEnterStyle, lockEscStyle and unLockEscStyle; missing keys keep the
        /// no-ops.
        /// </summary>
        public void Init(Application.ICashService cashService, PayChannelControl.ResultEnter resultEnter,
            Dictionary<string, Action> styleAction)
        {
            InitStyle();
            InitEvent();
            _cashService = cashService;
            _resultEnter = resultEnter;
            if (styleAction != null)
            {
                if (styleAction.ContainsKey("lockEnterStyle")) _enterStyleAction["lock"] = styleAction["lockEnterStyle"];
                if (styleAction.ContainsKey("unLockEnterStyle"))
                    _enterStyleAction["unlock"] = styleAction["unLockEnterStyle"];
                if (styleAction.ContainsKey("lockEscStyle")) _escStyleAction["lock"] = styleAction["lockEscStyle"];
                if (styleAction.ContainsKey("unLockEscStyle")) _escStyleAction["unlock"] = styleAction["unLockEscStyle"];
            }
        }

        /// <summary>
        /// Prepares a new scan. Enter is locked so the host's Enter does nothing until a payment
        /// ends, and Esc is unlocked. The cancel flag is true, so Esc before scanning closes at
        /// once. TemporaryObject gets the amount and a comma, for example "12.50,".
        /// </summary>
        public void Active(string money, string remark = "")
        {
            InitStyle();
            _remark = remark;
            _money = money;
            txtBarCode.ReadOnly = false;
            txtBarCode.BringToFront();
            txtBarCode.Text = string.Empty;
            txtBarCode.Focus();
            IsLockEnter = true;
            IsLockEsc = false;
            _resultOrderItem = null;
            _isCancelBarCodePay = true;
            GlobalCacheService.Instance.TemporaryObject = string.Format("{0},", _money);
            _cashService.NotifyCustomerFormAction(_mainHandle, 1);
        }

        /// <summary>
        /// Returns 1 when the host may close. It returns 0 while Enter is locked, and 0 when it
        /// only cuts a print or completion wait short. During the after-payment wait the first
        /// Enter ends the wait and the next one closes.
        /// </summary>
        public int Enter()
        {
            if (_isLockEnter) return 0;
            if (_isSleepWaitLock)
            {
                _isSleepWaitLock = false;
                return 0;
            }
            IsLockEnter = false;
            IsLockEsc = false;
            return 1;
        }

        /// <summary>
        /// Returns 0 while Esc is locked. While polling, the first Esc only sets the cancel flag,
        /// which the loop checks before each query, and locks Esc. Otherwise it unlocks both keys,
        /// resets the customer form with 0 and returns 1 so the host can close.
        /// </summary>
        public int Esc()
        {
            if (_isLockEsc) return 0;
            if (!_isCancelBarCodePay)
            {
                _isCancelBarCodePay = true;
                lblPayTypeResultDescription.Text = "正在取消付款中...";
                IsLockEsc = true;
                return 0;
            }
            IsLockEnter = false;
            IsLockEsc = false;
            _cashService.NotifyCustomerFormAction(_mainHandle, 0);
            return 1;
        }


        #endregion
        #region   以下为换肤
        /// <summary>
        /// Sets the scan image for the blue, orange and green themes. Any other theme leaves the
        /// current image.
        /// </summary>
        void InitControlColor()
        {
            if (Application.ColorService.Instance.ColorType == Application.ColorType.blue)
            {
                pbPayTypeResult.Image = ImagesContainer.GetImage("blue.scan_bg.jpg");

            }
            else if (Application.ColorService.Instance.ColorType == Application.ColorType.orange)
            {

                pbPayTypeResult.Image = ImagesContainer.GetImage("orange.scan_bg.jpg");
            }
            else if (Application.ColorService.Instance.ColorType == Application.ColorType.green)
            {

                pbPayTypeResult.Image = ImagesContainer.GetImage("green.scan_bg.jpg");

            }
        }
        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }
        #endregion

        #region 显示可支持的图标
        /// <summary>
        /// Public switch read on each paint of the logo panel. If false, the panel draws no logos.
        /// </summary>
        public bool ShowEnableSuppPayLog;
        void pnlPaySupport_Paint(object sender, PaintEventArgs e)
        {
            PaintPayLogs(e);
        }
        private void PaintPayLogs(PaintEventArgs e)
        {
            if (ShowEnableSuppPayLog)
            {
                try
                {
                    // A channel counts as supported when some comma piece contains its key and
                    // also contains a "1" anywhere. Five icons are drawn 22 px apart, from x 78 to
                    // 166, in colour or grey.
                    String[] BI = GlobalCacheService.Instance.CommercialPayList.ToString().Split(',');
                    bool supportWxPay = (BI.Where(w => w.Contains("wxpay")).Where(t => t.Contains("1")).Count()) > 0;
                    bool supportAliPay = (BI.Where(w => w.Contains("alipay")).Where(t => t.Contains("1")).Count()) > 0;
                    bool supportBaiDuPay = (BI.Where(w => w.Contains("bdpay")).Where(t => t.Contains("1")).Count()) > 0;
                    bool supportYiPay = (BI.Where(w => w.Contains("best")).Where(t => t.Contains("1")).Count()) > 0;
                    bool supportUniPay = (BI.Where(w => w.Contains("unpay")).Where(t => t.Contains("1")).Count()) > 0;


                    if (supportWxPay)
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_wechat.png"), new Point(78, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_wechat_gray.png"), new Point(78, 1));
                    }
                    if (supportAliPay)
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_ali.png"), new Point(100, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_ali_gray.png"), new Point(100, 1));
                    }
                    if (supportBaiDuPay)
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_bd.png"), new Point(122, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_bd_gray.png"), new Point(122, 1));
                    }
                    if (supportYiPay)
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_yi.png"), new Point(144, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(ImagesContainer.GetImage("paytype_yi_gray.png"), new Point(144, 1));
                    }
                    if (supportUniPay)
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
                    // Errors are logged and not rethrown, so a bad list leaves the panel with
                    // whatever icons were drawn before the error.
                    LogUtil.ErrorLog("商家可支付方式LOGO显现错误", ex);
                }

            }
        }
        #endregion

        /// <summary>
        /// Sets the box text from outside, through Invoke. It is ignored while a code is being
        /// processed, and it does not start a payment, because only KeyDown calls ScanCode.
        /// </summary>
        public void changeBar(string str)
        {
            if (txtBarCode.ReadOnly)
            {
                return;
            }

            this.Invoke(new Action(() =>
            {
                txtBarCode.Clear();
                txtBarCode.Text = str;
            }));
        }
        public void changeMoney(decimal money)
        {
            // Affects payments dispatched later, because ScanCode reads _money when it hands it to
            // SubmitBarCodePayNew.
            _money = money.ToString();
        }

        /// <summary>
        /// 小票打印完成之后调用,用来播放自定义语音
        /// </summary>
        /// <param name="strSound"></param>
        /// <param name="action"></param>
        private void SpeechPaySuccess(string strSound, Action action)
        {
            // Null or empty text does nothing. Otherwise the text, the play action and a third
            // action that plays the custom or default wav, chosen from the current config, are
            // passed to SpeechHelper.
            if (!string.IsNullOrEmpty(strSound))
            {
                SpeechHelper.Instance.SpeechPaySuccess(strSound, action, () =>
                {
                    if (GlobalCacheService.Instance.ProgramConfig.UseCustomCashSound)
                        Application.SoundService.Instance.PlaySound(GlobalCacheService.Instance.ProgramConfig.CustomCashSoundPath);
                    else
                        Application.SoundService.Instance.PlaySound(string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, "\\Sound\\CashSuccess.wav"));
                });
            }
        }
    }
}
