/*
 * Wires the user label's menu for password change and re-login, opens a settlement record on the
 * server, and routes barcode-scanner input and an external amount callback into the UI. setSetp
 * stores a step in the static tempSetp, and the paycode callback reads it to decide where a
 * scanned code goes: the cash or pre-pay plugin form when the step is 1, otherwise a PayTypeFrm
 * window or smartPay. GetMoney turns an amount text into a two-decimal string, stores it in
 * GlobalCacheService and redraws the mini window through SetMiniFrmMoney. CleanPrewData resets the
 * cash plugin form, refreshes the title labels and shows or hides the contact label.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Module.MobilePay;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.App
{
	public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
	{
        #region 用户退出绑定
        
		/// <summary>
		/// 用于绑定登出事件
		/// </summary>
        private void BindCmsLogOut()
        {
            // Right-click opens cmsLoginOut through ContextMenuStrip; the left-click handler below
            // opens the same menu at a computed position.
            lblUser.ContextMenuStrip = cmsLoginOut;
            lblUser.Click += (param, e) =>
                                 {
                                     //菜单生成的位置 = Form的位置 + Text相对Form位置 
                                     var pos = lblUser.PointToScreen(lblUser.Location);
                                     // The menu is placed 100 pixels left of the computed screen
                                     // point, at the same height.
                                     pos = new Point(pos.X - 100, pos.Y);
                                     cmsLoginOut.Show(pos);
                                 };
            //修改密码事件
            toolStripMenuItem_UpdatePwd.Click += (param, e) =>
            {
                // Each click creates a new password form, passing this form to its constructor.
                var editPwd = new EditPasswordFrm(this);
                editPwd.Show(this);
                editPwd.BringToFront();
                // TopMost is set after Show, keeping the dialog above the main form.
                editPwd.TopMost = true;
            };
            //重新登录事件
            toolStripMenuItem_Logout.Click += (param, e) =>
            {
                // The re-login form receives MainHandle and is shown centred on screen, owned by
                // this form.
                LogOutFrm frm = new LogOutFrm(MainHandle);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.TopMost = true;
                frm.Show(this);
            };
        }
        #endregion

        /// <summary>
        /// 上传结算数据
        /// </summary>
        private void CreateNewGuid()
        {
            //设置结算记录的唯一标识
            GlobalCacheService.Instance.GuidValue = Guid.NewGuid().ToString();

            // The GUID is added to UnSettlementInfo before the server call starts, so it is
            // recorded even if the request later fails.
            GlobalCacheService.Instance.UnSettlementInfo.AddGuidValue(GlobalCacheService.Instance.GuidValue);

            // The request runs on a background task so the UI thread is not blocked; parameters
            // are built from the configured key and secret, plus the new guid.
            Task.Factory.StartNew(() =>
            {
                var repository = new CommonResultRepository();
                var parameters = repository.GetParameters(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey);
                parameters.Add("guid", GlobalCacheService.Instance.GuidValue);
                repository.Request(ServerUrlConfig.PostInitSettlementUrl, parameters, true);
            }).ContinueWith(t =>
            {
                // This continuation runs only when the task faults, and reading t.Exception marks
                // the exception as observed; the last continuation disposes the task after either
                // path.
                if (t.Exception == null) return;
            }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => t.Dispose());
        }

        /// <summary>
        /// The stored step is read by paycode: 1 sends scans to a plugin form, any other value to
        /// the payment-type window or smartPay.
        /// </summary>
        public void setSetp(int setp)
        {
            tempSetp = setp;         
        }

        /// <summary>
        /// Scanner callback; buf holds the scanned text. It reads the static tempSetp and form
        /// fields rather than instance state.
        /// </summary>
        private static void paycode(StringBuilder buf, int len)
        {
            string oustr = buf.ToString();

            //如果是第一步吧内容输入
            if (tempSetp == 1)
            {
                // Unless the current plugin is PrePay, the code goes to the cash plugin form.
                if (form._currentPlugInFormName != "PrePay")
                {
                    // The handle must be registered under the key and be non-zero before it is
                    // used.
                    if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "CashPlugInFrm").Count() > 0 && GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"] != IntPtr.Zero)
                    {
                        IntPtr hcash = GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];
                        // The form is reached through dynamic, so payChannelControl and
                        // changeBarString are bound at run time.
                        if (((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"])).payChannelControl != null)
                        {
                            ((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"])).payChannelControl.changeBarString(oustr);
                            // Bringing the window to the foreground before the Enter keystroke
                            // makes that window receive it and submit the code; SendWait waits
                            // until the key is processed.
                            Win32Api.SetForegroundWindow(hcash);
                            SendKeys.SendWait("{enter}");               
                        }
                    }
                }
                else
                {
                    if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "PrePayPlugInFrm").Count() > 0 && GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"] != IntPtr.Zero)
                    {
                        IntPtr hcash = GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"];
                        if (((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"])).payChannelControl != null)
                        {
                            ((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"])).payChannelControl.changeBarString(oustr);
                            Win32Api.SetForegroundWindow(hcash);
                            SendKeys.SendWait("{enter}");                               
                        }
                    }
                }
            }
            else
            {
                // Outside step 1, a top-level window titled "PayTypeFrm" is looked up.
                IntPtr thnd = FindWindow(null, "PayTypeFrm");
                if (thnd == IntPtr.Zero)
                {
                    // With no such window, smartPay(true, code) is marshalled onto the UI thread
                    // from a background task, so the hook callback returns without waiting for it.
                    Task.Factory.StartNew(() =>
                    {
                        form.Invoke(new Action(() => form.smartPay(true, oustr)));
                    }).ContinueWith(t =>
                    {
                        if (t.Exception == null) return;
                    }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => t.Dispose());

                    return;
                }
                // The cast gives null when the handle does not map to a PayTypeFrm control in this
                // process, and then nothing is sent.
                _payTypeFrm = Control.FromHandle(thnd) as PayTypeFrm;
                if (_payTypeFrm != null)
                {
                    _payTypeFrm.writeBarText(oustr);
                    Win32Api.SetForegroundWindow(thnd); //win32方法设置焦点
                    SendKeys.SendWait("{enter}");
                }
            }
        }

        private static void productcode(StringBuilder buf, int len)
        {
        }

		//打开扫码枪设置
		public int mainInstallHook()
		{
			// Returns InstallHook's result, passing 100 and the two callback fields.
			return InstallHook(100, paycodeData, productData);
		}

		//关闭扫码枪设置
		public int mainUnHook()
		{
			return UnHook();
		}

        /// <summary>
        /// InitData runs first; the WSD panel is shown only when Session.Job is 2 and LOAN_C is 1.
        /// </summary>
        private void MainFrm_Load(object sender, EventArgs e)
        {
            InitData();
            ShowWSDPanel(GlobalCacheService.Instance.Session.Job == 2 && GlobalCacheService.Instance.ShopConfig.LOAN_C == 1);

            ClearWSDQRCodeFile();
        }

        /// <summary>
        /// External amount callback; it always returns 0, and type -1 leaves totType unchanged.
        /// </summary>
        public static int GetMoney(int type, string money, byte[] buf, int nBufLen)
        {
            LogUtil.BehaviorLog(string.Format("GetMoney result is {0} and {1}", money, type));

            // A null or empty amount skips the UI update, and only type is processed.
            if (!string.IsNullOrEmpty(money))
            {
                form.Invoke(new Action(delegate()
                {
                    // commoney keeps the raw text before it is normalised.
                    form.commoney = money;

                    // "0" with surrounding spaces also becomes "0.00".
                    if (string.IsNullOrEmpty(money) || money.Trim() == "0")
                    {
                        money ="0.00";
                    }
                    else
                    {

                        // Captures a digit run with an optional fractional part.
                        string pattern = @"(\d+(\.\d+)?)"; 

                        //创建Regex实例；
                        Regex r = new Regex(pattern); 

                        //开始匹配；
                        // Thousands separators are dropped first, so "1,234.50" matches whole.
                        Match m = r.Match(money.Replace(",", ""));
                        // The pattern matches a plain number such as "12.50" whole. When the match
                        // is longer than one character, the next numeric run is appended to it,
                        // e.g. "12" then "345.50" gives "12345.50".
                        if(m.Length >1)
                        {
                            money = m.Value + m.NextMatch().Value;
                        }
                        else
                        {
                            money = m.Value;
                        }

                        // Text with no digits gives an empty match and is shown as "0.00". With
                        // valid input, "12.5" is shown as "12.50".
                        decimal msg;
                        decimal.TryParse(money, out msg);
                        // "f2" rounds to two decimals, for example 3.456 becomes "3.46".
                        money = msg.ToString("f2");                        
                    }
                    // The normalised value is cached and then drawn on the mini window.
                    GlobalCacheService.Instance.SmartMoneyValue = money;
                    SetMiniFrmMoney(money);
                }));

            }


            if (type != -1)
            {
                totType = type;
            }
            return 0;
        }

        /// <summary>
        /// Queues the redraw with BeginInvoke and does nothing once the form is disposed.
        /// </summary>
        public static void SetMiniFrmMoney(string money)
        {
            if (!form.IsDisposed)
            {
                form.BeginInvoke(new Action(() =>
                {
                    // In these four modes the amount is drawn on the bottom right of fix_data1 at
                    // size 13; any other mode shows the plain icon.
                    if ((GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.Intelligent ||
                        GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.ScanCom ||
                        GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.WindowHandle ||
                        GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.UtoU))
                    {
                        // money must parse as a float; "0", "0.0" and "0.00" all draw "0.00".
                        if (float.Parse(money) == float.Parse("0.00"))
                        {
                            _miniFrm.SetBitmap(ImagesContainer.AddWord(Properties.Resources.fix_data1, "0.00", ImagePosition.Right_Bottom, 13), true);
                        }
                        else
                        {
                            _miniFrm.SetBitmap(ImagesContainer.AddWord(Properties.Resources.fix_data1, money, ImagePosition.Right_Bottom, 13), true);
                        }
                    }

                    else
                    {
                        _miniFrm.SetBitmap(new Bitmap(ImagesContainer.GetImage("icon_fix.png")));
                    }
                }));
            }



        }

        /// <summary>
        /// Bound at run time; the passed object must expose reloadSummCtrText.
        /// </summary>
        public void CleanSummCtrData(object cashCtr)
        {
            ((dynamic)cashCtr).reloadSummCtrText();
        }

        /// <summary>
        /// 清空待处理界面的数据
        /// </summary>
        public void CleanPrewData()
        {
            // Only the first open form implementing IPluginFormHolder is searched, and its "cash"
            // key is matched case-insensitively.
            IntPtr cashPtr = IntPtr.Zero;

            foreach (Form frm in System.Windows.Forms.Application.OpenForms)
            {
                if (frm is IPluginFormHolder)
                {
                    var pages = ((IPluginFormHolder)frm).GetPluginForms();
                    if (pages == null || pages.Count <= 0)
                    {
                        // An empty or null plugin collection ends the search with no form reset.
                        break;
                    }

                    foreach (var key in pages.Keys)
                    {
                        if (key.ToLower() == "cash")
                        {
                            var formCash = pages[key];

                            cashPtr = formCash.Handle;
                            break;
                        }
                    }
                    break;
                }
            }

            if (cashPtr != IntPtr.Zero)
            {
                // This local dynamic form is the cash plugin form; its summary is reloaded and
                // then LogOut is called.
                dynamic form = Control.FromHandle(cashPtr);
                CleanSummCtrData(form);
                form.LogOut();
            }



            // The title joins NickName and ShopName and is also copied to lblApplicationName.
            Text = "商家助手(" + GlobalCacheService.Instance.ShopConfig.NickName + ")-" + GlobalCacheService.Instance.ShopConfig.ShopName;
            lblUser.Text = GlobalCacheService.Instance.Session.UserName;
            lblApplicationName.Text = Text;
            lblVersion.Text = string.Format("当前版本：V{0}", GlobalCacheService.Instance.Version);

            // A new service and repository chain is created on each call.
            iUserService = new UserService(new UserRepository(new CommonResultRepository()));

            // Contacts are fetched by the session's UId as a string.
            ContactData = iUserService.GetUserContact(GlobalCacheService.Instance.Session.UId.ToString()).Data;


            // The label is hidden when the data is null, has fewer than two entries, or both its
            // first and last entries are null.
            if (ContactData == null || (ContactData.First() == null && ContactData.Last() == null || ContactData.Count() <= 1))
            {
                // Invoke runs the visibility change on the UI thread.
                this.Invoke(new Action(() => {
                    lbContactService.Visible = false;

                }));

                return;
            }


            // Both ends being null, blank or whitespace also hides the label. One non-empty end is
            // enough to show it.
            if (string.IsNullOrWhiteSpace(ContactData.First()) && string.IsNullOrWhiteSpace(ContactData.Last()))
            {
                this.Invoke(new Action(() => {
                    lbContactService.Visible = false;

                }));

                return;
            }


            // At least one of the two ends has text, so the label is shown.
            this.Invoke(new Action(() =>
            {
                lbContactService.Visible = true;

            }));
        }
    }
}
