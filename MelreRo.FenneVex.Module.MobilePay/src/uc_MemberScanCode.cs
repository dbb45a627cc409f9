/*
 * Runs member-account payment from a scanned or typed member code, card number, phone number or
 * name. Init must run before Active, because Init builds the lock-style action tables that the
 * IsLockEnter and IsLockEsc setters look up. When Enter or Tab is pressed in the text box,
 * ScanCode (or paycode, when called directly) starts a worker task with these steps: look up the
 * member, load the member's details, compute the discount, show the channel dialog, check the
 * balance, ask for a password if one is needed, place the order, and print the receipt. The worker
 * touches the UI only through InvokeAction, and the text box's ReadOnly flag marks a lookup in
 * progress. The host's Enter and Esc methods return 1 to let the host move on, or 0 to hold it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Resources;
using System.Runtime.InteropServices;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_MemberScanCode : UserControl
    {
        public uc_MemberScanCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used after a successful payment to find a top-level window whose title is "PayTypeFrm"
        /// and set its successResult flag.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);//找窗体句柄

        [DllImport("User32.dll", EntryPoint = "FindWindowEx")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpClassName, string lpWindowName);//找窗体中控件句柄


        #region 字段属性
        /// <summary>
        /// Window handle passed to MemberPayChannelTypeFrm and PayTypeFrm. It can only be set from
        /// outside; this class has no getter for it.
        /// </summary>
        private IntPtr _mainHandle;
        public IntPtr MainHandle
        {
            set { _mainHandle = value; }
        }

        private IntPtr _masterHandle;
        public IntPtr MasterHandle
        {
            set { _masterHandle = value; }
        }

        /// <summary>
        /// Set by Init. Every member lookup, discount calculation, payment and receipt print goes
        /// through it, so it is null until Init runs.
        /// </summary>
        private IMemberService _memberService;

        /// <summary>
        /// Written by the worker, first from the list lookup and then replaced by the detailed
        /// record. ShowPayOrderSecretFrm reads it, so it must be filled before the password dialog
        /// opens.
        /// </summary>
        private MemberInfo _memberInfo;

        /// <summary>
        /// Amount as text, set by Active. Convert.ToDecimal parses it again at every use, so a
        /// value that is not a number makes the worker task fault.
        /// </summary>
        private string _money;

        /// <summary>
        /// Lookup paging is fixed at page 1 with 14 rows. The worker only accepts a result of
        /// exactly one row, so 2 to 14 hits are all treated as ambiguous input.
        /// </summary>
        private MelreRo.FenneVex.Domain.Model.Page _page = new MelreRo.FenneVex.Domain.Model.Page() { CurrentPage = 1, PageSize = 14 };
        /// <summary>
        /// Host callback. It runs on the UI thread after Escape is pressed and after a payment
        /// attempt finishes.
        /// </summary>
        private MemberPayChannelControl.ResultEnter _resultEnter;
        /// <summary>
        /// Host callback. It runs on the UI thread only after PayOrder succeeds, before the success
        /// message box.
        /// </summary>
        private MemberPayChannelControl.ResultHide _resultHide;

        private bool _isLockEnter = false;
        /// <summary>
        /// Storing the value and then running the matching style action keeps the host's visual
        /// state in step with the flag.
        /// </summary>
        public bool IsLockEnter
        {
            set
            {
                _isLockEnter = value;
                if (value)
                {
                    // Throws NullReferenceException if Init has not run yet, because
                    // _enterStyleAction is still null.
                    _enterStyleAction["lock"]();
                }
                else
                {
                    _enterStyleAction["unlock"]();
                }
            }
        }
        /// <summary>
        /// Holds the "lock" and "unlock" actions. They start as no-ops and Init may replace them
        /// with the host's actions.
        /// </summary>
        private Dictionary<string, Action> _enterStyleAction;

        private bool _isLockEsc = false;
        /// <summary>
        /// Works like IsLockEnter but for the Esc side. It also depends on Init having built
        /// _escStyleAction.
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
        private Dictionary<string, Action> _escStyleAction;

        /// <summary>
        /// Active sets this to true. Esc checks it: while it is false, the first Esc only shows the
        /// cancelling message and locks Esc instead of letting the host close.
        /// </summary>
        private bool _isCancelBarCodePay = false;
        /// <summary>
        /// Set by ScanCode on Escape. It makes the next call to Enter return 1 no matter what the
        /// locks or text are, and Enter then clears it.
        /// </summary>
        private bool isEscKey = false;//是否按下esc按键

        #endregion

        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitStyle()
        {
            // Resets the background and the prompt text, then picks the scan image for the current
            // color theme.
            plPayTypeResultContainer.BackgroundImage = ImagesContainer.GetImage("result_bg.jpg");
            lblPayTypeResultDescription.Text = "扫描会员条码或输入完整的会员卡号/手机号/姓名";
            InitControlColor();
        }

        private void InitEvent()
        {
            // Both keys are present from the start, so the lock setters never hit a missing key.
            // Init may overwrite the entries afterwards.
            _enterStyleAction = new Dictionary<string, Action>
            {
                {
                    "lock",()=>
                    {
                       
                    }
                },
                {
                    "unlock",()=>
                    {
                      
                    }
                }
            };

            _escStyleAction = new Dictionary<string, Action>
            {
                {
                    "lock",()=>
                    {
                       
                    }
                },
                {
                    "unlock",()=>
                    {
                      
                    }
                }
            };
        }

        #endregion
        /// <summary>
        /// ShowPayOrderSecretFrm shows the password dialog only while this is true. If it is false,
        /// the result stays No and the password check fails.
        /// </summary>
        bool payFail = true;
        /// <summary>
        /// 返回键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ScanCode(object sender, KeyEventArgs e)
        {
            // ReadOnly serves as the "busy" flag. It is set when a lookup starts and cleared by
            // each failure branch, so keys pressed during a lookup are ignored.
            if (txtBarCode.ReadOnly)
            {
                return;
            }
            // Escape records isEscKey and hands control back to the host through _resultEnter,
            // without any lookup.
            if (e.KeyCode == Keys.Escape)//按下esc
            {
                isEscKey = true;
                if (this != null && !this.IsDisposed)
                {
                    // ScanCode runs as a KeyDown handler on the UI thread, so this Invoke runs the
                    // callback directly.
                    this.Invoke((Action)(() =>
                    {
                        _resultEnter.Invoke();
                    }));
                }
            }
            else if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)//回车键或者Tab键
            {
                // Enter and Tab both submit the code. The code text is captured here, before the
                // worker starts.
                string barCode = txtBarCode.Text;
                bool canPay = false;
                if (!string.IsNullOrEmpty(barCode))
                {
                    // Locks input before the worker starts, so a second Enter cannot start a
                    // second lookup for the same code.
                    txtBarCode.ReadOnly = true;
                    lblPayTypeResultDescription.Text = "正在获取用户信息..";

                    #region 异步加载
                    // All service calls run off the UI thread. Anything that must touch controls
                    // goes through InvokeAction, which blocks the worker until the UI update is
                    // done.
                    Task.Factory.StartNew(() =>
                    {
                        // The code is trimmed before it is sent. The emptiness check above runs on
                        // the untrimmed text.
                        var rspModel = _memberService.GetMemberList(_page, "", barCode.Trim());
                        // A failed call or a missing list shows the service's own message and
                        // clears the box for a new scan.
                        if (rspModel.Result != ResultCode.Success || rspModel.Data.List == null)
                        {
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                e.SuppressKeyPress = true;
                                txtBarCode.Text = string.Empty;
                                lblPayTypeResultDescription.Text = rspModel.Message;
                            });
                            return;
                        }
                        // No match and several matches both reset the box, but with different
                        // prompts. Only a single hit goes on to the payment steps.
                        if (rspModel.Data.List.Count < 1)
                        {
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                e.SuppressKeyPress = true;
                                txtBarCode.Text = string.Empty;
                                lblPayTypeResultDescription.Text = "找不到该会员，请重新输入";
                            });
                            return;
                        }
                        if (rspModel.Data.List.Count > 1)
                        {
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                e.SuppressKeyPress = true;
                                txtBarCode.Text = string.Empty;
                                lblPayTypeResultDescription.Text = "输入正确的卡号/手机号/姓名";
                            });
                            return;
                        }

                        decimal resultMoney = 0;
                        _memberInfo = rspModel.Data.List[0];
                        if (_memberInfo == null)
                        {
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                e.SuppressKeyPress = true;
                                txtBarCode.Text = string.Empty;
                                lblPayTypeResultDescription.Text = "输入正确的卡号/手机号/姓名";
                            });
                            return;
                        }
                        // The list entry is replaced by the full record fetched with its CardNum.
                        // The later balance, password and card fields are all read from this
                        // record.
                        var memberdetailmodel = _memberService.GetMemberDetail(_memberInfo.CardNum, 0);
                        if (memberdetailmodel.Result == ResultCode.Success)
                        {
                            _memberInfo = memberdetailmodel.Data;
                        }
                        else
                        {
                            // This branch does not clear the text, so pressing Enter again retries
                            // the same code.
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                e.SuppressKeyPress = true;
                                lblPayTypeResultDescription.Text = "获取用户信息出错，请重试！";
                            });
                            return;
                        }
                        // The discount is computed for the member on the full amount. Its
                        // ActualPrice is the amount that is actually charged and printed.
                        var rspDiscountModel = _memberService.MemcComputeDiscount(_memberInfo.Id, Convert.ToDecimal(_money));

                        // Remaining balance after paying. Example: Money 100 plus Freemoney 20
                        // minus ActualPrice 88.5 gives 31.5. With ActualPrice 130 the result is
                        // -10, which later triggers the insufficient-balance message.
                        resultMoney = (_memberInfo.Money + _memberInfo.Freemoney) - Convert.ToDecimal(rspDiscountModel.Data.ActualPrice);

                        string payresult = "";

                        // Runs on the UI thread and blocks the worker until the dialog closes. As
                        // a result, payresult and canPay hold the dialog's outcome when the checks
                        // below run.
                        InvokeAction(() =>
                        {
                            // The control three levels up is expected to expose
                            // ChangeMoneyLabelAddAfterFolding. The call is resolved at runtime
                            // through dynamic, so a missing method throws and the task faults.
                            if (this.Parent.Parent.Parent != null)
                            {
                                dynamic payChannelControl = Control.FromHandle(this.Parent.Parent.Parent.Handle);
                                // Appends the discounted price, rounded to two places with halves
                                // rounded away from zero. For example, 8.125 becomes 8.13.
                                payChannelControl.ChangeMoneyLabelAddAfterFolding(" | 折后" + Math.Round(double.Parse(rspDiscountModel.Data.ActualPrice.ToString()), 2, MidpointRounding.AwayFromZero) + "元");
                            }

                            // The dialog receives the amount, the main handle, the service, the
                            // discount data and the member record. mycost passes the computed
                            // remaining balance into it.
                            var payChannelFrm = new MemberPayChannelTypeFrm(_money, this._mainHandle, _memberService, rspDiscountModel.Data, _memberInfo);
                            payChannelFrm.mycost = resultMoney;
                            payChannelFrm.BringToFront();
                            payChannelFrm.TopMost = true;
                            payChannelFrm.ShowDialog(this);
                            // Disposed once closed: the main window's customer display reset
                            // only closes it, since disposed inside its modal loop, under Mono it
                            // left the main window disabled.
                            payChannelFrm.Dispose();

                            // The dialog reports either no payment type or an escape. Setting
                            // payresult to "cancel" makes the worker stop after the dialog,
                            // whether or not noMoney is set.
                            if (!payChannelFrm.payType || payChannelFrm.isesc)
                            {
                                canPay = false;

                                payresult = "cancel";
                                if (payChannelFrm.noMoney)
                                {
                                    // This code is already on the UI thread, so the nested
                                    // InvokeAction runs the update at once. The return only leaves
                                    // this lambda.
                                    InvokeAction(() =>
                                    {
                                        this.txtBarCode.ReadOnly = false;
                                        this.txtBarCode.Text = string.Empty;
                                        this.lblPayTypeResultDescription.Text = "余额不足，请充值后在操作！";
                                    });
                                    return;
                                }
                            }
                            else
                            {
                                canPay = true;
                            }
                        });

                        // A cancelled dialog ends the worker here, before any balance, password or
                        // order step runs.
                        if (!string.IsNullOrEmpty(payresult))
                        {
                            return;
                        }

                        // A negative remaining balance stops the payment even if the dialog
                        // reported a payment type.
                        if (resultMoney < 0)
                        {
                            InvokeAction(() =>
                            {
                                this.txtBarCode.ReadOnly = false;
                                e.SuppressKeyPress = true;
                                this.txtBarCode.Text = string.Empty;
                                this.lblPayTypeResultDescription.Text = "余额不足，请充值后在操作！";
                            });
                            return;
                        }

                        // Nopwd equal to 0 means the member must enter a password. Any other value
                        // skips the password dialog.
                        if (_memberInfo.Nopwd == 0)
                        {
                            // Passes monitor index 1, so on a setup with two screens the password
                            // dialog appears on the second screen.
                            if (ShowPayOrderSecretFrm(1))
                            {
                                canPay = true;
                            }
                            else
                            {
                                InvokeAction(() =>
                                {
                                    this.txtBarCode.ReadOnly = false;
                                    e.SuppressKeyPress = true;
                                    this.lblPayTypeResultDescription.Text = "密码验证失败！";
                                });
                                canPay = false;
                            }
                        }
                        else
                        {
                            canPay = true;
                        }

                        // canPay is true only when no password is required or the password dialog
                        // returned OK.
                        if (canPay)
                        {
                            // The order id is "xf" followed by the local time as 14 digits, down
                            // to the second.
                            string orderId = "xf" + DateTime.Now.ToString("yyyyMMddHHmmss"); ;

                            InvokeAction(() =>
                            {
                                // Keeps input locked while the order call runs.
                                this.txtBarCode.ReadOnly = true;
                                this.lblPayTypeResultDescription.Text = "正在验证付款..";
                            });

                            // Charges ActualPrice against the member's card. CardId must parse as
                            // an int, or int.Parse throws and the task faults.
                            bool orderResult = _memberService.PayOrder(_memberInfo.Id, Convert.ToDecimal(_money), 0,
                                                                               Convert.ToDecimal(rspDiscountModel.Data.ActualPrice),
                                                                               Convert.ToDecimal(rspDiscountModel.Data.ActualPrice), 0,
                                                                               orderId, int.Parse(_memberInfo.CardId), "", 0, PayTypeEnum.ExService, "");
                            // If PayOrder returns false, no message is shown. The flow skips
                            // straight to _resultEnter below.
                            if (orderResult)
                            {
                                InvokeAction(() =>
                                {
                                    this.IsLockEnter = false;
                                    this.txtBarCode.ReadOnly = true;
                                    this.lblPayTypeResultDescription.Text = "付款成功！";
                                });

                                //打印小票
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                // Builds the receipt fields that PrintVoucher receives under these
                                // keys.
                                dic.Add("Truename", this._memberInfo.Truename);
                                dic.Add("Tel", this._memberInfo.Tel);
                                dic.Add("OrderId", "");
                                dic.Add("AddTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                dic.Add("PayStatus", "支付成功");
                                dic.Add("CardNum", this._memberInfo.true_cardnum);
                                dic.Add("Amount", this._money);
                                dic.Add("DiscInfo", "会员折扣" + rspDiscountModel.Data.Discountrate.ToString() + "折");
                                dic.Add("YuEAmount", rspDiscountModel.Data.ActualPrice.ToString());
                                dic.Add("Money", "0");
                                dic.Add("MobileMoney", "0");
                                // The balance is formatted with two decimals. For example, 31.5 is
                                // printed as "31.50".
                                dic.Add("BalMoney", resultMoney.ToString("f2"));
                                // Same rounding as the amount label, so the receipt matches the
                                // on-screen price after discount.
                                dic.Add("DiscAmount", Math.Round(double.Parse(rspDiscountModel.Data.ActualPrice.ToString()), 2, MidpointRounding.AwayFromZero).ToString());
                                dic.Add("PayTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                dic.Add("Remarks", "");
                                _memberService.PrintVoucher(
                                    MemberTransTypeEnum.PayOrder,
                                    dic);

                                // If no window with that title exists, FindWindow returns zero and
                                // the flag is not set.
                                IntPtr CtlHwnd = FindWindow(null, "PayTypeFrm");
                                if (CtlHwnd != IntPtr.Zero)
                                {
                                    dynamic CtlForm = Control.FromHandle(CtlHwnd) as Form;
                                    CtlForm.successResult = true;
                                }


                                // _resultHide runs before the success box and before the new
                                // PayTypeFrm, both on the UI thread.
                                this.Invoke((Action)(() =>
                                {
                                    _resultHide.Invoke();
                                }));
                                LFMessageBox.Show("提示：消费成功！","提示",true,1000);
                                var resultFrm = new PayTypeFrm(this._money, this._mainHandle, true);
                                resultFrm.SimulateKeyCmd("Member");

                            }
                            // Reached after both a successful and a failed PayOrder, so the host
                            // is always handed back control once an order has been attempted.
                            if (this != null && !this.IsDisposed)
                            {
                                this.Invoke((Action)(() =>
                                {
                                    _resultEnter.Invoke();
                                }));
                            }
                        }
                    }).ContinueWith(t =>
                    {
                        // Only runs when the worker faulted, either from a service call, a parse,
                        // a dynamic call, or an exception rethrown by InvokeAction. The trailing
                        // continuation disposes this handler task once it finishes or is skipped.
                        Exception e2 = t.Exception;
                        LogUtil.ErrorLog(string.Empty, e2);
                        InvokeAction(() =>
                        {
                            txtBarCode.ReadOnly = false;
                            lblPayTypeResultDescription.Text = "操作出错，请重新扫描/输入";
                        });
                    }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => { t.Dispose(); });

                    #endregion
                }
                else
                {
                    // An empty box resets the prompt without starting a lookup.
                    txtBarCode.ReadOnly = false;
                    e.SuppressKeyPress = true;
                    txtBarCode.Text = string.Empty;
                    lblPayTypeResultDescription.Text = "条码不符合,请重新扫描/输入";
                }
            }
        }

        /// <summary>
        /// Runs the same lookup and payment flow as the Enter key in ScanCode, but without a key
        /// event. Because of that, no key press is suppressed.
        /// </summary>
        public void paycode()
        {
            // Uses the same ReadOnly busy check as ScanCode.
            if (txtBarCode.ReadOnly)
            {
                return;
            }

                string barCode = txtBarCode.Text;
                bool canPay = false;
                if (!string.IsNullOrEmpty(barCode))
                {
                    txtBarCode.ReadOnly = true;
                    lblPayTypeResultDescription.Text = "正在获取用户信息..";

                    #region 异步加载
                    Task.Factory.StartNew(() =>
                    {
                        // Each step here matches ScanCode: list lookup, single-hit check, detail
                        // reload, discount calculation, dialog, balance, password and order.
                        var rspModel = _memberService.GetMemberList(_page, "", barCode.Trim());
                        if (rspModel.Result != ResultCode.Success || rspModel.Data.List == null)
                        {
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                txtBarCode.Text = string.Empty;
                                lblPayTypeResultDescription.Text = rspModel.Message;
                            });
                            return;
                        }
                        if (rspModel.Data.List.Count < 1)
                        {
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                txtBarCode.Text = string.Empty;
                                lblPayTypeResultDescription.Text = "找不到该会员，请重新输入";
                            });
                            return;
                        }
                        if (rspModel.Data.List.Count > 1)
                        {
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                txtBarCode.Text = string.Empty;
                                lblPayTypeResultDescription.Text = "输入正确的卡号/手机号/姓名";
                            });
                            return;
                        }

                        decimal resultMoney = 0;
                        _memberInfo = rspModel.Data.List[0];
                        if (_memberInfo == null)
                        {
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                txtBarCode.Text = string.Empty;
                                lblPayTypeResultDescription.Text = "输入正确的卡号/手机号/姓名";
                            });
                            return;
                        }
                        var memberdetailmodel = _memberService.GetMemberDetail(_memberInfo.CardNum, 0);
                        if (memberdetailmodel.Result == ResultCode.Success)
                        {
                            _memberInfo = memberdetailmodel.Data;
                        }
                        else
                        {
                            // Keeps the entered text, so calling again retries the same code.
                            InvokeAction(() =>
                            {
                                txtBarCode.ReadOnly = false;
                                lblPayTypeResultDescription.Text = "获取用户信息出错，请重试！";
                            });
                            return;
                        }
                        var rspDiscountModel = _memberService.MemcComputeDiscount(_memberInfo.Id, Convert.ToDecimal(_money));

                        // Same balance formula as in ScanCode: Money plus Freemoney minus
                        // ActualPrice.
                        resultMoney = (_memberInfo.Money + _memberInfo.Freemoney) - Convert.ToDecimal(rspDiscountModel.Data.ActualPrice);

                        string payresult = "";

                        InvokeAction(() =>
                        {
                            if (this.Parent.Parent.Parent != null)
                            {
                                dynamic payChannelControl = Control.FromHandle(this.Parent.Parent.Parent.Handle);
                                payChannelControl.ChangeMoneyLabelAddAfterFolding(" | 折后" + Math.Round(double.Parse(rspDiscountModel.Data.ActualPrice.ToString()), 2, MidpointRounding.AwayFromZero) + "元");
                            }

                            var payChannelFrm = new MemberPayChannelTypeFrm(_money, this._mainHandle, _memberService, rspDiscountModel.Data, _memberInfo);
                            payChannelFrm.mycost = resultMoney;
                            // Here the dialog is shown before BringToFront and TopMost are set, so
                            // those two lines only take effect after it has closed.
                            payChannelFrm.ShowDialog(this);
                            payChannelFrm.BringToFront();
                            payChannelFrm.TopMost = true;
                            payChannelFrm.Dispose();
                            if (!payChannelFrm.payType || payChannelFrm.isesc)
                            {
                                canPay = false;

                                payresult = "cancel";
                                if (payChannelFrm.noMoney)
                                {
                                    InvokeAction(() =>
                                    {
                                        this.txtBarCode.ReadOnly = false;
                                        this.txtBarCode.Text = string.Empty;
                                        this.lblPayTypeResultDescription.Text = "余额不足，请充值后在操作！";
                                    });
                                    return;
                                }
                            }
                            else
                            {
                                canPay = true;
                            }
                        });

                        if (!string.IsNullOrEmpty(payresult))
                        {
                            return;
                        }

                        if (resultMoney < 0)
                        {
                            InvokeAction(() =>
                            {
                                this.txtBarCode.ReadOnly = false;
                                this.txtBarCode.Text = string.Empty;
                                this.lblPayTypeResultDescription.Text = "余额不足，请充值后在操作！";
                            });
                            return;
                        }

                        if (_memberInfo.Nopwd == 0)
                        {
                            if (ShowPayOrderSecretFrm(1))
                            {
                                canPay = true;
                            }
                            else
                            {
                                InvokeAction(() =>
                                {
                                    this.txtBarCode.ReadOnly = false;
                                    this.lblPayTypeResultDescription.Text = "密码验证失败！";
                                });
                                canPay = false;
                            }
                        }
                        else
                        {
                            canPay = true;
                        }

                        if (canPay)
                        {
                            // Uses the same order id format: "xf" plus 14 time digits.
                            string orderId = "xf" + DateTime.Now.ToString("yyyyMMddHHmmss"); ;

                            InvokeAction(() =>
                            {
                                this.txtBarCode.ReadOnly = true;
                                this.lblPayTypeResultDescription.Text = "正在验证付款..";
                            });

                            bool orderResult = _memberService.PayOrder(_memberInfo.Id, Convert.ToDecimal(_money), 0,
                                                                               Convert.ToDecimal(rspDiscountModel.Data.ActualPrice),
                                                                               Convert.ToDecimal(rspDiscountModel.Data.ActualPrice), 0,
                                                                               orderId, int.Parse(_memberInfo.CardId), "", 0, PayTypeEnum.ExService, "");
                            if (orderResult)
                            {
                                InvokeAction(() =>
                                {
                                    this.IsLockEnter = false;
                                    this.txtBarCode.ReadOnly = true;
                                    this.lblPayTypeResultDescription.Text = "付款成功！";
                                });

                                //打印小票
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                dic.Add("Truename", this._memberInfo.Truename);
                                dic.Add("Tel", this._memberInfo.Tel);
                                dic.Add("OrderId", "");
                                dic.Add("AddTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                dic.Add("PayStatus", "支付成功");
                                dic.Add("CardNum", this._memberInfo.true_cardnum);
                                dic.Add("Amount", this._money);
                                dic.Add("DiscInfo", "会员折扣" + rspDiscountModel.Data.Discountrate.ToString() + "折");
                                dic.Add("YuEAmount", rspDiscountModel.Data.ActualPrice.ToString());
                                dic.Add("Money", "0");
                                dic.Add("MobileMoney", "0");
                                dic.Add("BalMoney", resultMoney.ToString("f2"));
                                // Unlike in ScanCode, DiscAmount holds the unrounded ActualPrice
                                // text.
                                dic.Add("DiscAmount", rspDiscountModel.Data.ActualPrice.ToString());
                                dic.Add("PayTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                dic.Add("Remarks", "");
                                _memberService.PrintVoucher(
                                    MemberTransTypeEnum.PayOrder,
                                    dic);

                                IntPtr CtlHwnd = FindWindow(null, "PayTypeFrm");
                                if (CtlHwnd != IntPtr.Zero)
                                {
                                    dynamic CtlForm = Control.FromHandle(CtlHwnd) as Form;
                                    CtlForm.successResult = true;
                                }

                                this.Invoke((Action)(() =>
                                {
                                    _resultHide.Invoke();
                                }));

                                LFMessageBox.Show("提示：消费成功！", "提示", true, 1000);

                                var resultFrm = new PayTypeFrm(this._money, this._mainHandle, true);
                                resultFrm.SimulateKeyCmd("Member");
                            }
                            if (this != null && !this.IsDisposed)
                            {
                                this.Invoke((Action)(() =>
                                {
                                    _resultEnter.Invoke();
                                }));
                            }
                        }

                    }).ContinueWith(t =>
                    {
                        // Logs the fault and re-enables input so the operator can scan again.
                        Exception e2 = t.Exception;
                        LogUtil.ErrorLog(string.Empty, e2);
                        InvokeAction(() =>
                        {
                            txtBarCode.ReadOnly = false;
                            lblPayTypeResultDescription.Text = "操作出错，请重新扫描/输入";
                        });
                    }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => { t.Dispose(); });

                    #endregion
                }
                else
                {
                    txtBarCode.ReadOnly = false;
                    txtBarCode.Text = string.Empty;
                    lblPayTypeResultDescription.Text = "条码不符合,请重新扫描/输入";
                }
        }

        /// <summary>
        /// Opens the password dialog, modal on the UI thread, centered on the requested screen.
        /// Returns true only for DialogResult.OK.
        /// </summary>
        private bool ShowPayOrderSecretFrm(int showOnMonitor)
        {
            var screens = Screen.AllScreens;
            // An index past the last screen falls back to screen 0. For example, index 1 with a
            // single screen becomes 0.
            if (showOnMonitor >= screens.Length)
            {
                showOnMonitor = 0;
            }
            var payOrderSecFrm = new PayOrderSecretFrm(_memberService, _memberInfo)
            {
                TopMost = true
            };
            // With only one screen, the form keeps its default start position.
            if (screens.Length > 1)
            {
                payOrderSecFrm.StartPosition = FormStartPosition.Manual;
                // Centers the dialog on the chosen screen. Example: a screen at Left 1920 and 1280
                // wide, with a form 400 wide, gives x = 1920 + (1280 - 400) / 2 = 2360.
                payOrderSecFrm.Location = new Point(
                    screens[showOnMonitor].Bounds.Left + (screens[showOnMonitor].Bounds.Width - payOrderSecFrm.Width) / 2,
                    screens[showOnMonitor].Bounds.Top + (screens[showOnMonitor].Bounds.Height - payOrderSecFrm.Height) / 2);
          
            }
            DialogResult res = DialogResult.No;
            // The dialog is shown through InvokeAction, so res holds its result by the time the
            // method returns.
            InvokeAction(() =>
            {
                if (payFail == true)
                {
                    var payP = payOrderSecFrm.ShowDialog(this);
                    res = payP;
                }

            });
            return res == DialogResult.OK;
        }

        /// <summary>
        /// Wires up events when the control loads instead of in the constructor, so each loaded
        /// instance has the key handler and the theme listener attached.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Every KeyDown in the text box goes through ScanCode. ScanCode only reacts to Escape,
            // Enter and Tab.
            this.txtBarCode.KeyDown += new KeyEventHandler(ScanCode);//添加键盘事件

            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // Unsubscribes on dispose, so the theme service no longer holds this control or calls
            // it after disposal.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="memberService"></param>
        /// <param name="resultEnter"></param>
        /// <param name="styleAction"></param>
        public void Init(IMemberService memberService, MemberPayChannelControl.ResultEnter resultEnter, Dictionary<string, Action> styleAction, MemberPayChannelControl.ResultHide resultHide)
        {
            // InitEvent must run before the overrides below, because it creates the dictionaries
            // they write into.
            InitStyle();
            InitEvent();
            this._memberService = memberService;
            this._resultEnter = resultEnter;
            this._resultHide = resultHide;
            // Only the keys the host supplies replace the defaults. Any missing key keeps its
            // no-op action.
            if (styleAction != null)
            {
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
        /// Prepares the control for a new payment. It needs Init to have run first, because the
        /// lock setters use the action tables.
        /// </summary>
        public void Active(string money)
        {
            InitStyle();

            // Stores the amount to charge for the next scan.
            this._money = money;
            this.txtBarCode.ReadOnly = false;
            this.txtBarCode.BringToFront();
            this.txtBarCode.Text = string.Empty;
            this.txtBarCode.Focus();
            // Clearing both locks runs the host's unlock style actions.
            this.IsLockEnter = false;
            this.IsLockEsc = false;
            // Setting this to true means the next Esc returns 1 at once instead of going into the
            // cancelling state.
            this._isCancelBarCodePay = true;
        }

        /// <summary>
        /// 事件代理方法1
        /// </summary>
        /// <returns></returns>
        public int Enter()
        {
            // Without a prior Escape, Enter returns 0 while Enter is locked or the box is empty.
            // Example: Enter unlocked and text "123" gives 1; empty text gives 0.
            if (!isEscKey)
            {
                if (_isLockEnter)
                {
                    return 0;
                }
                if (string.IsNullOrEmpty(this.txtBarCode.Text))
                {
                    return 0;
                }
            }
            // Any call that gets here unlocks both keys and clears the Escape flag before
            // returning 1.
            this.IsLockEnter = false;
            this.IsLockEsc = false;
            isEscKey = false;
            return 1;
        }

        /// <summary>
        /// 事件代理方法2
        /// </summary>
        /// <returns></returns>
        public int Esc()
        {
            // A locked Esc returns 0, so the host stays where it is.
            if (_isLockEsc)
            {
                return 0;
            }

            // The first Esc while this flag is false only shows the cancelling message and locks
            // Esc, returning 0. The next call then finds Esc locked.
            if (!_isCancelBarCodePay)
            {
                _isCancelBarCodePay = true;
                this.lblPayTypeResultDescription.Text = "正在取消付款中...";
                this.IsLockEsc = true;
                return 0;
            }
            // Allows the host to proceed and unlocks both keys.
            this.IsLockEnter = false;
            this.IsLockEsc = false;
            return 1;
        }

        /// <summary>
        /// Picks the scan image that matches the current theme. For any other theme the image is
        /// left unchanged.
        /// </summary>
        private void InitControlColor()
        {
            if (ColorService.Instance.ColorType == ColorType.blue)
            {

                pbPayTypeResult.Image = ImagesContainer.GetImage("blue.scan_bg.jpg");
            }
            else if (ColorService.Instance.ColorType == ColorType.orange)
            {
                
                pbPayTypeResult.Image = ImagesContainer.GetImage("orange.scan_bg.jpg");
            }
            else if (ColorService.Instance.ColorType == ColorType.green)
            {
                
                pbPayTypeResult.Image = ImagesContainer.GetImage("green.scan_bg.jpg");
            }
        }

        /// <summary>
        /// Raised by the shared color service. It refreshes the scan image so it follows a theme
        /// change made while this control is shown.
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        /// <summary>
        /// Runs the action on the UI thread through Control.Invoke, which blocks the calling worker
        /// until the action returns. Values the action assigns (payresult, canPay, res) are
        /// therefore visible to the caller afterwards. Nothing runs once the control is disposed.
        /// An exception thrown inside the action is logged and then passed on to the caller.
        /// </summary>
        private void InvokeAction(Action action)
        {
            if (this != null && !this.IsDisposed)
            {
                try
                {
                    this.Invoke(action);
                }
                catch (Exception invokeException)
                {
                    LogUtil.ErrorLog(string.Empty, invokeException);
                    // A bare throw keeps the original stack trace. It faults the worker task, and
                    // the worker's fault handler then resets the UI.
                    throw;
                }
            }
        }
    }
}
