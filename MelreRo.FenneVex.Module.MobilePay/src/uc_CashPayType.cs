/*
 * Runs one cash payment from start to finish. CashOrder checks whether the session allows cash,
 * lets a custom payAction take over, or shows a cash dialog. After the dialog it records the
 * payment through the cash service into orderItem, prints vouchers, plays a sound and sends result
 * messages to a host window. A volatile flag makes a second CashOrder call return at once while
 * one is still running. DisPrewWin then closes or redirects the payment type window, and GetResult
 * hands back the last orderItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Module.MobilePay.Properties;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Threading;
using Newtonsoft.Json;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public class uc_CashPayType
    {
        /// <summary>
        /// Invoked first in DisPrewWin, so it runs each time CashOrder finishes after the cash
        /// dialog, whatever the dialog result.
        /// </summary>
        PayChannelControl.ResultEnter unAction;
        private ICashService cashService;
        private OrderItem orderItem;

        private IntPtr mainHandle;
        /// <summary>
        /// When this is zero, CashOrder uses the "payChannelControl1" control and sends results to
        /// the plugin form keyed "cash". Otherwise it uses "payChannelControl0" and sends results
        /// straight to this handle.
        /// </summary>
        private IntPtr masterHandle;

        /// <summary>
        /// Copied into the cash form's IsInMainPayControl before the form is shown.
        /// </summary>
        public bool isInitInPayControl;

        private  bool _isPayOrderFrm;
        /// <summary>
        /// 进入收款(买单)界面，如果是true则按下取消键不关闭窗口，而是跳转回选择支付方式的收款界面。
        /// </summary>
        public bool IsPayOrderFrm
        {
            get { return _isPayOrderFrm; }
            set{ _isPayOrderFrm = value; }
        }

        /// <summary>
        /// Set at the start of CashOrder and cleared in its finally block, so it resets on every
        /// exit, including early returns and exceptions.
        /// </summary>
        private volatile bool IsRundCashOrder = false;


        public delegate void CashOrderCloseForm(bool b);
        /// <summary>
        /// Raised with true by DisPrewWin when IsPayOrderFrm is set and a PayTypeFrm window exists.
        /// With no subscriber at that point, DisPrewWin throws instead.
        /// </summary>
        public event CashOrderCloseForm DisPrewWinEv;
        public bool payType;
        /// <summary>
        /// When payType is true and this is set, CashOrder runs it after the cash-enabled check. It
        /// then skips the dialog, the recording, printing and sound, and DisPrewWin.
        /// </summary>
        public Action payAction;
        public uc_CashPayType(ICashService _cashService, IntPtr _mainHandle, IntPtr _masterHandle,PayChannelControl.ResultEnter _unAction)
        {
            cashService = _cashService;
            mainHandle = _mainHandle;
            masterHandle = _masterHandle;
            // Starts as an empty item, so GetResult never returns null, even before the first
            // payment.
            orderItem = new OrderItem();
            unAction = _unAction;
        }
        public void CashOrder(string money)
        {
            if (IsRundCashOrder)
            {
                return;
            }
            IsRundCashOrder = true;

            try
            {
                //根据支付通道设置，决定是否使用现金支付
                if (GlobalCacheService.Instance.Session.Is_Cash != 1)
                {
                    LFAlertFrm diyAlert = new LFAlertFrm("不支持现金支付, 请使用其他支付方式", "友情提示", MessageBoxButtons.OK, true, 2000);
                    diyAlert.BringToFront();
                    diyAlert.TopMost = true;
                    diyAlert.ShowDialog();
                    // The alert's speedinit times 100 is passed to UninstallEnter; for example, 20
                    // becomes 2000.
                    int speedinit = diyAlert.speedinit * 100;

                    if (masterHandle != IntPtr.Zero)
                    {
                        dynamic obj = null;
                        if (GlobalCacheService.Instance.WindFrmIntPtrs.ContainsKey("payChannelControl0"))
                        {
                            // Looked up through a handle saved in the global cache and called
                            // through dynamic, so UninstallEnter is resolved only at run time.
                            obj = Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["payChannelControl0"]);
                            obj.UninstallEnter(speedinit);
                        }
                    }
                    else
                    {
                        dynamic obj = null;
                        if (GlobalCacheService.Instance.WindFrmIntPtrs.ContainsKey("payChannelControl1"))
                        {
                            obj = Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["payChannelControl1"]);
                            obj.UninstallEnter(speedinit);
                        }
                    }
                    return;
                }

                //先执行定制的现金支付类型
                if (payType && payAction != null)
                {
                    payAction();
                    return;
                }
                LFCashForm cashfrom = new LFCashForm(money, mainHandle);
                if (isInitInPayControl)
                {
                    cashfrom.IsInMainPayControl = true;
                }
                else
                {
                    cashfrom.IsInMainPayControl = false;
                }
                // ShowDialog blocks until the cash form closes. Only an OK result records a
                // payment; any other result goes straight to DisPrewWin.
                cashfrom.ShowDialog();
                if (cashfrom.DialogResult == DialogResult.OK)
                {
                    var printConfig = GlobalCacheService.Instance.PrintConfig;
                    // A fresh item for each payment, so GetResult reflects only the latest cash
                    // order.
                    orderItem = new OrderItem();
                    var cashpayresult = cashService.NewCashPay("pay.order", GlobalCacheService.Instance.ProgramConfig.Key,
                    money, cashfrom.Remark, GlobalCacheService.Instance.GuidValue,
                     GlobalCacheService.Instance.ProgramConfig.SecretKey, 0, "", "", "");
                    // These fields are read from the response data before Result is checked, so
                    // they are filled even when the status ends up as unpaid.
                    orderItem.OrderId = cashpayresult.Data.orderid;
                    orderItem.Company = cashpayresult.Data.company;
                    orderItem.NickName = cashpayresult.Data.nickname;
                    orderItem.ShopName = cashpayresult.Data.shopname;
                    orderItem.Payment = "cash";
                    orderItem.Buyer_Account = "现金支付";
                    // A money string that float.Parse cannot read throws here, after NewCashPay
                    // has already run. The outer catch then logs it.
                    orderItem.PayMoney = float.Parse(money);
                    orderItem.Is_Refund = 0;
                    orderItem.PayType = 2;
                    orderItem.Remarks = cashfrom.Remark;
                    orderItem.AddTime = int.Parse(cashpayresult.Data.paytime);
                    // Success marks the order paid (1) and, if a MemberPayChannelTypeFrm window is
                    // open, calls its changeMsg(false). Any other result marks it unpaid (2).
                    if (cashpayresult.Result == ResultCode.Success)
                    {
                        orderItem.PayStatus = 1;// 已支付
                        IntPtr handle = Win32Api.FindWindow(null, "MemberPayChannelTypeFrm");
                        if (handle != IntPtr.Zero)
                        {
                            dynamic openForm = Control.FromHandle(handle);
                            openForm.changeMsg(false);
                        }
                    }
                    else
                    {
                        orderItem.PayStatus = 2;// 未支付
                    }
                    orderItem.Pri_Paymoney = float.Parse(cashpayresult.Data.pri_paymoney);
                    // Stores whether the required vouchers printed. This value also decides below
                    // whether the second result message (code 1) is sent.
                    orderItem.IsPrint = PrintDoubleVoucher(printConfig, orderItem, PayTypeEnum.CashPay);
                    // The sound is chosen in order: the custom file first, then the fixed
                    // CashSuccess.wav when UseCashSoundAndMoney is 0, else the spoken amount.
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
                                SoundService.Instance.PlaySound(string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, "\\Sound\\CashSuccess.wav"));
                            }
                            else
                            {

                                // For money "12.5" the text is "现金收款12.5元". act plays an mp3 whose
                                // file name uses the same phrase, under BaiduSpeechSoundPath
                                // relative to the startup folder.
                                string text = "现金收款" + money + "元";
                                Action act = () =>
                                {
                                    string bdpath = GlobalCacheService.Instance.BaiduSpeechSoundPath + "现金收款" + money + "元.mp3";
                                    string path = string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, bdpath);
                                    MP3Player m = new MP3Player()
                                    {
                                        FilePath = "\"" + path + "\""
                                    };

                                    m.Play();
                                };

                                SpeechPaySuccess(text, act);
                            }
                        }
                    }
                    // A water record is added only when the service also implements
                    // ICashWaterService.
                    var ret = cashService as ICashWaterService;
                    if (ret != null)
                    {
                        ret.AddOrderWaterItem(orderItem);
                    }
                    if (masterHandle == IntPtr.Zero)
                    {
                        IntPtr mainWinHandle = IntPtr.Zero;
                        // Only the first IPluginFormHolder among the open forms is checked; the
                        // loop stops there even if that holder has no "cash" entry. Keys are
                        // compared after ToLower, so "Cash" also matches.
                        foreach (Form frm in System.Windows.Forms.Application.OpenForms)
                        {
                            if (frm is IPluginFormHolder)
                            {
                                var forms = (frm as IPluginFormHolder).GetPluginForms();
                                if (forms == null || forms.Count <= 0)
                                {
                                    break;
                                }
                                foreach (var key in forms.Keys)
                                {
                                    if (key.ToLower() == "cash")
                                    {
                                        var form = forms[key] as BaseForm;
                                        mainWinHandle = form.Handle;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        if (mainWinHandle != IntPtr.Zero)
                        {
                            // The order id is copied into unmanaged ANSI memory, and its address
                            // goes out as an int. Message 0 is always sent; message 1 is sent only
                            // when printing succeeded.
                            IntPtr p = Marshal.StringToHGlobalAnsi(orderItem.OrderId);
                            cashService.NotifyCashResult(mainWinHandle, 0, p.ToInt32());
                            if (orderItem.IsPrint)
                            {
                                cashService.NotifyCashResult(mainWinHandle, 1, p.ToInt32());
                            }
                        }
                    }
                    else
                    {
                        // The master window gets the same codes 0 and 1 but with 0 in place of an
                        // order id pointer.
                        cashService.NotifyCashResult(masterHandle, 0, 0);
                        if (orderItem.IsPrint)
                        {
                            cashService.NotifyCashResult(masterHandle, 1, 0);
                        }
                    }
                    DisPrewWin();
                }
                else
                {
                    DisPrewWin();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller sees no error. This
                // includes the exception DisPrewWin throws when DisPrewWinEv has no subscriber.
                LogUtil.ErrorLog("现金支付异常，异常信息：" + ex.Message, ex);
            }
            finally
            {
                IsRundCashOrder = false;
            }
        }
        /// <summary>
        /// Sends an Escape keystroke from a task, so SendWait does not block the calling thread.
        /// The key goes to whichever window has focus at that moment.
        /// </summary>
        static void EscAndUnAction()
        {
            Task.Factory.StartNew(() =>
            {
                System.Windows.Forms.SendKeys.SendWait("{Esc}");
            });
        }
        /// <summary>
        /// Always calls unAction first. It then finds the PayTypeFrm window by its title and either
        /// raises DisPrewWinEv or disposes that window's control.
        /// </summary>
        private void DisPrewWin()
        {
                unAction();
                var handle = Win32Api.FindWindow(null, "PayTypeFrm");
                if (handle != IntPtr.Zero)
                {
                    if (_isPayOrderFrm)//买单后的.
                    {
                        if (DisPrewWinEv != null)
                        {
                            DisPrewWinEv(true);
                        }
                        else
                        {
                            throw new Exception("未注册事件方法，逻辑异常。");
                        }
                    }
                    else
                    {
                        Control.FromHandle(handle).Dispose();
                    }
                }
        }
        public OrderItem GetResult()
        {
            return orderItem;
        }
        /// <summary>
        /// 发送打印支付结果请求
        /// </summary>
        /// <param name="printConfig">打印配置</param>
        /// <param name="orderItem">打印结果信息</param>
        /// <param name="payType">支付类型</param>
        private bool PrintDoubleVoucher(PrintConfig printConfig, OrderItem orderItem, PayTypeEnum payType)
        {
            bool shoperFlag = false;//商家
            bool customerFlag = false;//顾客
            //商家顾客都不打印,判断是否关闭打印
            if (printConfig.PrintName != "关闭打印功能")
            {
                // One empty picture dictionary is shared by all print calls in this method.
                Dictionary<string, Image> pictures = new Dictionary<string, Image>();
                if (printConfig.IsShoper)
                {
                    var result = this.cashService.PrintVoucher(orderItem, PrintTypeEnum.Shop, pictures, false, false, false);
                    shoperFlag = (result.Result == ResultCode.Success);
                }
                if (printConfig.IsCustomer)
                {
                    //只有当这二者都打印才添加延迟
                    if (shoperFlag) System.Threading.Thread.Sleep(5000);
                    var result = this.cashService.PrintVoucher(orderItem, PrintTypeEnum.Customer, pictures, false, false, false);
                    customerFlag = (result.Result == ResultCode.Success);
                }
                if (printConfig.IsPrintHeader)
                {
                    //只有当这二者都打印才添加延迟
                    if (customerFlag) System.Threading.Thread.Sleep(5000);
                    var result = this.cashService.PrintTitle(orderItem, PrintTypeEnum.Customer, pictures, false);
                    customerFlag = (result.Result == ResultCode.Success);
                }
            }

            // With both voucher kinds on, success needs the shop flag and the last customer-side
            // result to both be true. With one kind on, that kind's flag alone decides. With
            // neither on, the result is false.
            if (printConfig.IsCustomer && printConfig.IsShoper)
            {
                customerFlag = shoperFlag ? customerFlag : false;
                return customerFlag;
            }
            else if (printConfig.IsShoper)
            {
                customerFlag = shoperFlag;
                return customerFlag;
            }
            else if (printConfig.IsCustomer)
            {
                return customerFlag;
            }
            return false;

        }

        /// <summary>
        /// Empty text skips speech entirely. The last callback plays the custom sound file or the
        /// default CashSuccess.wav, chosen again from the current configuration.
        /// </summary>
        private void SpeechPaySuccess(string strSound, Action action)
        {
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
                         SoundService.Instance.PlaySound(string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, "\\Sound\\CashSuccess.wav"));
                     }
                 });
            }
        }
    }
}
