/*
 * Runs a borderless login window: it validates the user name and password, calls the staff login
 * service, and on success saves a login record and closes with DialogResult.Yes. The record file
 * holds four comma-separated fields (remember flag, auto-login flag, user name, password protected
 * with Windows data protection); InitData reads it back on Load and AutoLogin can submit it after
 * an 8-second wait that typing cancels. The form stores its handle in
 * GlobalCacheService.WindFrmIntPtrs under "loginfrm", and the key-menu actions and login success
 * look up forms through that table by handle. Both text boxes share one placeholder handler pair,
 * told apart by their Tag values "name" and "pwd".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System.IO;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using MelreRo.FenneVex.Module.MobilePay;
using LFMessageBox = MelreRo.FenneVex.App.Controls.LFMessageBox;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 登录窗体模块
    /// </summary>
    public partial class LoginFrm : Form
    {
        private readonly IUserService _userService;
        private readonly IMemberService _memberService;

        private readonly IOtherService _otherService;


        /// <summary>
        /// Filled in InitData and sent with the background heartbeat report.
        /// </summary>
        private string _macAddress = string.Empty;

        /// <summary>
        /// Path of the saved login record: the Config folder under the application startup folder,
        /// file loginlog.txt.
        /// </summary>
        private readonly string _filePath = string.Format("{0}\\Config\\{1}"
            , System.Windows.Forms.Application.StartupPath, "loginlog.txt");//登录记录文件

        private string _systemtype = string.Empty;

        /// <summary>
        /// Read by the background auto-login task after its sleep; the UI thread clears it when a
        /// key is typed in either box or through stopAutoTime, which cancels a pending auto login.
        /// </summary>
        private bool _isWaitAutoLogin = true;

        /// <summary>
        /// Set by callers outside this class; when true, a successful login also calls
        /// CleanPrewData on the main form.
        /// </summary>
        public bool is_logout = false;

        IOrderWaterRepository _iorderWaterRepository = null;
        /// <summary>
        /// Checked by AutoLogin before it submits; UpKeyForm sets it to false so a changed key does
        /// not trigger an automatic re-login.
        /// </summary>
        public bool canLogin = true;//v2.0.0 程序是否支持登录

        public LoginFrm()
        {

            // The designer controls must exist before InitStyle and InitEvent assign images and
            // handlers to them.
            InitializeComponent();
            InitStyle();
            InitEvent();

            _userService = new UserService(new UserRepository(new CommonResultRepository()));

            _memberService = new MemberService(new MemberRepository(new CommonResultRepository()));

            _otherService = new OtherService(new OtherRespository(new CommonResultRepository()));

            _iorderWaterRepository = new OrderRepository(new CommonResultRepository());

            InitControlColor();

            // Subscribing keeps the title panel and login button in step with later theme color
            // changes.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
        }
        protected override CreateParams CreateParams //窗体增加阴影样式
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // OR-ing keeps every style from base.CreateParams and only adds this class style
                // bit.
                cp.ClassStyle |= 0x020000;
                return cp;
            }
        }


        /// <summary>
        /// 初始化样式
        /// </summary>
        private void InitStyle()
        {
            this.pbMin.BackgroundImage = ImagesContainer.GetImage("icon_minimize_normal.png");
            this.pbClose.BackgroundImage = ImagesContainer.GetImage("icon_close_normal.png");

            this.plTop.BackgroundImage = ImagesContainer.GetImage("login_bg.png");
            this.pbLogo.BackgroundImage = ImagesContainer.GetImage("login_ico.png");

            this.lblBtnLogin.ForeColor = Color.White;

            this.pbSeting.Image = ImagesContainer.GetImage("icon_settingAndTitle.png");

            // Borders come from PlControlPaint instead, so the panels' own border is turned off.
            this.plPwd.BorderStyle = this.plName.BorderStyle = 0;
            this.Icon = Icon.FromHandle(new Bitmap(ImagesContainer.GetImage("48x48.ico")).GetHicon());
        }

        private void CleanLoginFrmUiData()
        {
            // Writes a record with zero flags and empty name and password, so the next InitData
            // fills in nothing.
            string readLine = string.Format("{0},{1},{2},{3}", 0, 0, "", "");
            File.WriteAllText(_filePath, readLine, Encoding.UTF8);

            //清除原登录画面
            if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "loginfrm").Count() > 0)
            {
                // The registered instance may not be this form, so it is found through its stored
                // handle before its fields are reset and its auto-login wait is stopped.
                LoginFrm mflfrm = Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["loginfrm"]) as LoginFrm;

                mflfrm.SetFormCtrDefaultText(false, false, "", "");

                mflfrm.stopAutoTime();
            }
        }

        private void SetKeyData()
        {
            // Runs only after the user confirms; it clears all four key fields in the program
            // config and saves them before clearing the cached order list.
            if (LFMessageBox.Show(this, "确定要初始化软件中配置的key？", "初始化key", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    ProgramConfig program = GlobalCacheService.Instance.ProgramConfig;
                    program.Key = string.Empty;
                    program.LfKey = string.Empty;
                    program.LfSecretKey = string.Empty;
                    program.SecretKey = string.Empty;
                    GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);


                    //清除pc服务里暂存的功能权限信息
                    ICashWaterService iCashWaterService = new CashService(new OrderRepository(new CommonResultRepository()),
                        new OrderRepository(new CommonResultRepository()),
                        new WinformNotifyService());

                    iCashWaterService.CleanOrderList();

                    // The login form is hidden while the modal welcome dialog runs, and is shown
                    // again only if that dialog returns Yes.
                    this.Hide();

                    WelcomFrm welframe = new WelcomFrm();
                    welframe.BringToFront();
                    DialogResult result = welframe.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        //清除原登录画面
                        if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "loginfrm").Count() > 0)
                        {
                            var form = Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["loginfrm"]) as Form;
                            form.Show();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //获取MAC地址
            _macAddress = ComputerUtil.Instance.GetMacAddress();

            _systemtype = ComputerUtil.Instance.GetOSystem();

            //发送用户心跳
            CheckUserHeartBeat();

            // Expects exactly four comma fields; any other count leaves the controls at their
            // designer defaults. The Base64 password field has no commas, but a user name with a
            // comma changes the count and the record is ignored.
            if (!string.IsNullOrEmpty(_filePath) && File.Exists(_filePath))
            {
                var str = File.ReadAllText(_filePath, Encoding.UTF8);

                if (!string.IsNullOrWhiteSpace(str) && str.Contains(","))
                {
                    string[] str2arr = str.Split(',');
                    if (str2arr.Length == 4)
                    {
                        string savepwdStatus = str2arr[0];
                        string autoLoginStatus = str2arr[1];
                        string userName = str2arr[2];
                        string usePwd = UnprotectPassword(str2arr[3]);
                        // Example: the record "1,0,abc,<base64>" gives isAuto false, isRpwd true,
                        // name "abc" and the unprotected password.
                        SetFormCtrDefaultText(int.Parse(autoLoginStatus) > 0, int.Parse(savepwdStatus) > 0, userName, usePwd);
                    }

                }
            }

        }

        /// <summary>
        /// Protects the password with DPAPI in CurrentUser scope, so only the same Windows account
        /// can read it back, and Base64-encodes the bytes so they fit on one line of the record.
        /// </summary>
        private static string ProtectPassword(string pwd)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(pwd), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Returns the input unchanged when it is blank, when it is the "0" written by a cleared
        /// record, when it is not Base64, or when decryption fails, so a value that is not
        /// protected passes through as is.
        /// </summary>
        private static string UnprotectPassword(string stored)
        {
            if (string.IsNullOrWhiteSpace(stored) || stored.Equals("0"))
            {
                return stored;
            }
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return stored;
            }
            catch (CryptographicException)
            {
                return stored;
            }
        }

        /// <summary>
        /// The name and password are filled only when remember-password is set, and "0" counts as
        /// empty because a cleared record stores zeros. Both check boxes are always updated.
        /// </summary>
        private void SetFormCtrDefaultText(bool isAuto = false, bool isRpwd = false, string name = "", string pwd = "")
        {
            if (isRpwd)
            {
                if (!string.IsNullOrWhiteSpace(name) && !name.Equals("0"))
                {
                    this.tbName.Text = name;
                }
                if (!string.IsNullOrWhiteSpace(pwd) && !pwd.Equals("0"))
                {
                    // Masking is turned on before the text is set, so the saved password never
                    // appears in clear text.
                    this.tbPwd.PasswordChar = '*';
                    this.tbPwd.Text = pwd;
                }
            }
            this.ckbAutoLogin.Checked = isAuto;
            this.ckbRememberPwd.Checked = isRpwd;
        }

        public void stopAutoTime()
        {
            this._isWaitAutoLogin = false;
        }
        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            this.plTitle.MouseDown += new MouseEventHandler(this.DragFormDown);
            this.plTitle.MouseMove += new MouseEventHandler(this.DragFormMove);

            this.ckbAutoLogin.Click += ckbAutoLogin_Click;

            this.Load += this.LoginFrm_Load;

            // KeyPreview is enabled in the designer, so the form sees Enter (key value 13) from
            // any child control. These checks cover empty text only; lblBtnLogin_Click also
            // rejects the placeholder prompts.
            this.KeyUp += (sender, e) =>
            {
                if (e.KeyValue == 13)
                {
                    if (string.IsNullOrEmpty(this.tbName.Text))
                    {
                        this.lblMsg.Text = "提示：用户名不能为空!";
                        this.tbName.Focus();
                        return;
                    }

                    if (string.IsNullOrEmpty(this.tbPwd.Text))
                    {
                        this.lblMsg.Text = "提示：用户密码不能为空!";
                        this.tbPwd.Focus();
                        return;
                    }

                    this.lblBtnLogin_Click(new object(), new EventArgs());
                }
            };

            this.pbMin.Click += this.pbMin_Click;
            this.pbMin.MouseEnter += NavigateStyleTool.MouseEnter;
            this.pbMin.MouseLeave += NavigateStyleTool.MouseLeave;
            this.pbMin.MouseDown += NavigateStyleTool.MouseDown;
            this.pbMin.MouseUp += NavigateStyleTool.MouseUp;

            this.pbClose.Click += this.pbClose_Click;
            this.pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
            this.pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
            this.pbClose.MouseDown += NavigateStyleTool.MouseDown;
            this.pbClose.MouseUp += NavigateStyleTool.MouseUp;

            this.lblBtnLogin.Click += lblBtnLogin_Click;
            this.lblBtnLogin.MouseEnter += ControlCommStyle.ControlMouseEnter;
            this.lblBtnLogin.MouseLeave += ControlCommStyle.ControlMouseLeave;
            this.lblBtnLogin.MouseDown += ControlCommStyle.ControlMouseDown;
            this.lblBtnLogin.MouseUp += ControlCommStyle.ControlMouseUp;

            this.plName.Paint += this.PlControlPaint;
            this.tbName.Enter += tbName_Enter;
            this.tbName.Leave += tbName_Leave;
            // Any keystroke in either box means the user is typing, so a pending auto login is
            // cancelled.
            this.tbName.KeyPress += (sedner, e) => { _isWaitAutoLogin = false; };


            // The password box shares the name box's Enter and Leave handlers; they tell the two
            // boxes apart by Tag.
            this.tbPwd.Enter += tbName_Enter;
            this.plPwd.Paint += this.PlControlPaint;
            this.tbPwd.Leave += tbName_Leave;
            this.tbPwd.KeyPress += (sedner, e) => { _isWaitAutoLogin = false; };
            #region v2.0.0 密钥
            // The logo and the settings icon both open the same key menu.
            this.pbLogo.Click += pbLogo_Click;
            this.pbSeting.Click += pbLogo_Click;
            this.TSMIResetKey.Click += TSMIItemClick;
            this.TSMIExit.Click += TSMIItemClick;
            this.TSMIUpDateKey.Click += TSMIItemClick;
            #endregion
        }

        private void pbLogo_Click(object sender, EventArgs e)
        {
            PictureBox senderpic = (PictureBox)sender;
            // Converts the clicked box's position to screen coordinates, assuming the title panel
            // sits at the form's origin. Example: form at (100,200) and pbSeting at (480,5) with
            // height 30 give a menu at (580,235), just below the icon.
            Point menustrippoint = new Point(this.Location.X + senderpic.Location.X, this.Location.Y + senderpic.Location.Y + senderpic.Height);
            this.CMSSystemSet.Show(menustrippoint);
        }
        private void TSMIItemClick(object sender, EventArgs e)
        {
            var tsmi = sender as ToolStripMenuItem;
            if (tsmi == null) { return; }
            // The menu items' Tag values "reset", "exit" and "update" are set in the designer; any
            // other tag does nothing.
            string tsmitag = tsmi.Tag.ToString().Trim();

            switch (tsmitag)
            {
                case "reset":
                    SetKeyData();
                    break;
                case "exit":
                    CloseForm();
                    break;
                case "update":
                    UpKeyForm();
                    break;
                default:
                    break;
            }
        }

        private void UpKeyForm()
        {
            // Clears the saved record first, so the old credentials are not reused after the key
            // changes.
            CleanLoginFrmUiData();
            this.Hide();
            WelcomFrm welframe = new WelcomFrm();
            welframe.not_block = false;
            welframe.changeKey();
            welframe.tip_cmd = false;
            // ShowDialog blocks until the welcome form closes, so the BringToFront after it runs
            // only once the dialog is gone.
            DialogResult result = welframe.ShowDialog();
            welframe.BringToFront();
            if (result == DialogResult.Yes)
            {
                //清除原登录画面
                if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "loginfrm").Count() > 0)
                {
                    // Uses dynamic because the registered handle may belong to another LoginFrm
                    // instance. It disables auto login, empties the fields, masks the password box
                    // and shows the form again.
                    dynamic mflfrm = Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["loginfrm"]);
                    mflfrm.canLogin = false;
                    mflfrm.clear();//初始化控件，避免二次登录，显示记录

                    mflfrm.SetStyle(); // 隐藏密码框内容   
                    mflfrm.Visible = true;

                    ICashWaterService iCashWaterService = new CashService(
                        new OrderRepository(new CommonResultRepository()),
                        new OrderRepository(new CommonResultRepository()),
                        new WinformNotifyService());
                    iCashWaterService.CleanOrderList();
                }
            }
        }

        /// <summary>
        /// 设置密码框字符为*
        /// </summary>
        public void SetStyle()
        {
            this.tbPwd.PasswordChar = '*';
        }

        /// <summary>
        /// 绘制控件边框
        /// </summary>
        private void PlControlPaint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel solid border in the same color on all four sides of the panel that
            // holds a text box.
            ControlPaint.DrawBorder(e.Graphics, (sender as Panel).ClientRectangle, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 最小化
        /// </summary>
        private void pbMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 关闭设置窗体
        /// </summary>
        private void pbClose_Click(object sender, EventArgs e)
        {
            this.CloseForm();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CloseForm()
        {
            // Setting DialogResult on a modal form closes it; callers receive Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// If the box is left empty, the placeholder prompt is restored; for the password box
        /// masking is turned off so the prompt stays readable.
        /// </summary>
        private void tbName_Leave(object sender, EventArgs e)
        {
            string strText = "请输入用户名";
            Control control = sender as Control;
            if (control == null)
                return;
            if (!string.IsNullOrWhiteSpace(control.Text.Trim()))
            {
                return;
            }

            if (control.Tag.ToString().Equals("name"))
            {
                strText = "请输入用户名";
            }
            else
            {
                strText = "请输入密码";
                TextBox tb = control as TextBox;
                if (tb != null)
                {
                    tb.PasswordChar = '\0';
                }
            }

            control.Text = strText;
        }

        /// <summary>
        /// Clears the text only when it equals one of the two prompts, so real input is kept; the
        /// password box is then masked for typing.
        /// </summary>
        private void tbName_Enter(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control == null)
                return;
            if (string.IsNullOrWhiteSpace(control.Text.Trim()))
            {
                return;
            }
            if (!control.Text.Trim().Equals("请输入用户名") && !control.Text.Trim().Equals("请输入密码"))
            {
                return;
            }

            control.Text = string.Empty;

            if (!control.Tag.ToString().Equals("pwd"))
                return;
            TextBox tb = control as TextBox;
            if (tb != null)
            {
                tb.PasswordChar = '*';
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        private void lblBtnLogin_Click(object sender, EventArgs e)
        {
            string strUserName = this.tbName.Text.Trim();
            string strUserPwd = this.tbPwd.Text.Trim();

            // Placeholder text counts as empty, since the boxes show a prompt when nothing has
            // been typed.
            if (strUserName.Length == 0 || strUserName.Equals("请输入用户名"))
            {
                this.lblMsg.Text = "提示：用户名不能为空!";
                return;
            }

            if (strUserPwd.Length == 0 || strUserPwd.Equals("请输入密码"))
            {
                this.lblMsg.Text = "提示：用户密码不能为空!";
                return;
            }

            // The payment channel and goods lookups below run after this call whatever its result,
            // and both use the key stored in the program config.
            ResultModel<UserEntity> result = this._userService.StaffLogin3(strUserName, strUserPwd);

            //v2.0.0 初始化收银通道
            var rps = _memberService.VerifyCommercialPayList("mer.service", GlobalCacheService.Instance.ProgramConfig.Key, "", "");
            if (!string.IsNullOrEmpty(rps))
            {
                var res = JsonHelper.Deserialize<object>(rps);
                GlobalCacheService.Instance.CommercialPayList = res;
                // The two flags become 1 or 0 depending on what GlobalUtils reports for the
                // payment list just cached.
                GlobalCacheService.Instance.ShopConfig.Uni_C = GlobalCacheService.GlobalUtils.GetUniPaySupp() ? 1 : 0;
                GlobalCacheService.Instance.ShopConfig.DG_C = GlobalCacheService.GlobalUtils.GetDgPaySupp() ? 1 : 0;
            }
            //v3.0.0 服务费
            var rpsv3 = _iorderWaterRepository.GoodsList(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey);
            if (!string.IsNullOrEmpty(rpsv3))
            {
                // The goods list is cached only when the response status is "10000"; any other
                // status leaves the previous cache in place.
                if (JsonHelper.Deserialize(rpsv3).status == "10000")
                {
                    NewResponseModel res = JsonHelper.Deserialize<NewResponseModel>(rpsv3);
                    List<GoodsItem> lst = JsonHelper.Deserialize<List<GoodsItem>>(res.lists);
                    GlobalCacheService.Instance.goodsListObj = lst;
                }
            }


            if (result.Result == ResultCode.Success)
            {

                dynamic mflfrm = null;
                IntPtr mfrmptr = IntPtr.Zero;
                if (GlobalCacheService.Instance.WindFrmIntPtrs != null)
                {
                    // The main form is found through its stored handle under "mainfrm_dy"; if it
                    // is missing, only the record is saved.
                    if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(c => c.Key == "mainfrm_dy").Count() > 0)
                    {
                        mfrmptr = GlobalCacheService.Instance.WindFrmIntPtrs["mainfrm_dy"];
                    }
                }

                if (mfrmptr != IntPtr.Zero)
                {
                    mflfrm = Control.FromHandle(mfrmptr);
                }
                if (mflfrm != null)
                {
                    mflfrm.Show();
                    mflfrm.SetOpaqueLayerFrmHide();//设置FrmMain页面回归正常色彩
                    if (is_logout)
                    {
                        mflfrm.CleanPrewData();//如果为注销,则初始化界面；
                    }

                }
                // ckbAutoLogin is hidden in the designer, so its state comes only from the loaded
                // record.
                int savepwd = this.ckbAutoLogin.Checked ? 1 : 0;
                int savepwdrem = this.ckbRememberPwd.Checked ? 1 : 0;
                string txtLine = string.Empty;
                if (savepwd == 1)
                {
                    // Example: remember checked, auto unchecked and user "abc" gives
                    // "1,0,abc,<base64>" from the next branch; with neither checked the record
                    // becomes "0,0,0,0".
                    txtLine = string.Format("{0},{1},{2},{3}", savepwdrem, savepwd, strUserName, ProtectPassword(strUserPwd));
                }
                else if (savepwd != 1 && savepwdrem == 1)
                {
                    txtLine = string.Format("{0},{1},{2},{3}", savepwdrem, 0, strUserName, ProtectPassword(strUserPwd));
                }
                else
                {
                    txtLine = string.Format("{0},{1},{2},{3}", 0, 0, 0, 0);
                }
                File.WriteAllText(_filePath, txtLine, Encoding.UTF8);
            }
            else
            {
                this.lblMsg.Text = "提示：" + result.Message.ToString();
            }

            if (result.Result == ResultCode.Success)
            {
                // Setting DialogResult to Yes closes the modal login form and tells the caller
                // that login succeeded.
                this.DialogResult = DialogResult.Yes;
            }
        }
        /// <summary>
        /// 心跳上报
        /// </summary>
        private void CheckUserHeartBeat()
        {
            // Fire-and-forget report on a worker thread. The OnlyOnFaulted continuation reads the
            // exception so a fault is observed, and the last continuation disposes the task.
            Task.Factory.StartNew(() =>
            {
                _otherService.Behavior(_macAddress, GlobalCacheService.Instance.Version, _systemtype,
                    "behav.soft.setup");
            }).ContinueWith(t => { var ex = t.Exception; }, TaskContinuationOptions.OnlyOnFaulted)
            .ContinueWith(t => t.Dispose());
        }

        /// <summary>
        /// 自动登录点击事件
        /// </summary>
        private void ckbAutoLogin_Click(object sender, EventArgs e)
        {
            var senderctr = sender as CheckBox;
            if (senderctr.Checked)
            {
                // Turning on auto login also turns on remember-password, because AutoLogin only
                // runs when remember-password is checked.
                this.ckbRememberPwd.Checked = true;
            }
        }

        /// <summary>
        /// 自动登录
        /// </summary>
        private void AutoLogin()
        {
            // Gated on remember-password, not the auto-login box. The wait runs on a worker thread
            // so the window stays responsive during the 8000 ms.
            if (this.ckbRememberPwd.Checked)
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (_isWaitAutoLogin)
                        {
                            System.Threading.Thread.Sleep(8000);
                            // Every condition is checked again after the sleep, because the user
                            // may have typed, closed the form or changed the key in the meantime.
                            if (this != null && !this.IsDisposed && _isWaitAutoLogin
                                && this.ckbRememberPwd.Checked && !this.IsDisposed && this.IsHandleCreated
                                 && canLogin)//v2.0.0
                            {
                                // The login handler reads and writes controls, so it is marshalled
                                // back to the UI thread with Invoke.
                                this.Invoke(new Action(() =>
                                {
                                    this.lblBtnLogin_Click(new object(), new EventArgs());
                                }));
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }

                }).ContinueWith(t => { var ex = t.Exception; }, TaskContinuationOptions.OnlyOnFaulted)
              .ContinueWith(t => t.Dispose());
            }
        }

        private void LoginFrm_Load(object sender, EventArgs e)
        {
            // InitData must run first so the remember-password box holds its saved state before
            // AutoLogin checks it.
            this.InitData();
            this.AutoLogin();
            this.SetTbFocus();
            // Only the first loaded instance is registered; later loads keep the existing
            // "loginfrm" handle.
            if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "loginfrm").Count() <= 0)
            {
                GlobalCacheService.Instance.WindFrmIntPtrs.Add("loginfrm", this.Handle);
            }
        }

        /// <summary>
        /// 设置输入焦点
        /// </summary>
        private void SetTbFocus()
        {
            this.BringToFront();
            // Blocks the UI thread for 400 ms and then sends a Tab keystroke to move input focus
            // into the form.
            System.Threading.Thread.Sleep(400);
            SendKeys.SendWait("{Tab}");
        }


        #region 拖动窗体

        /// <summary>
        /// Cursor offset inside the title panel, recorded on mouse down and used while dragging.
        /// </summary>
        int formX;
        int formY;
        private void DragFormDown(object sender, MouseEventArgs e)
        {
            // Example: a press at (50,10) stores 49 and 9.
            formX = e.X - 1;
            formY = e.Y - 1;
        }

        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Keeps the cursor at the stored offset. With the offsets above and the cursor at
                // screen (700,300), the form moves to Left 651, Top 291.
                this.Left = Cursor.Position.X - formX;
                this.Top = Cursor.Position.Y - formY;

            }

        }
        #endregion

        #region 修改皮肤
        /// <summary>
        /// 初始化控件颜色
        /// </summary>
        private void InitControlColor()
        {
            // Takes the current theme color from ColorService; called at construction and on every
            // color change.
            this.plTop.BackColor = ColorService.Instance.NormalColor;
            this.lblBtnLogin.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }

        #endregion

        /// <summary>
        /// Public so UpKeyForm can call it through dynamic; it sets empty text instead of the
        /// prompts and unchecks remember-password.
        /// </summary>
        public void clear()
        {
            this.tbName.Text = string.Empty;
            this.tbPwd.Text = string.Empty;
            this.ckbRememberPwd.Checked = false;
            this.lblMsg.Text = string.Empty;
        }
    }
}
