/*
 * A borderless, shadowed dialog for switching the logged-in staff account on top of the main
 * window. The handle constructor builds the controls, styles them, wires every event, follows
 * theme-colour changes until disposal, and shows an overlay on the main window through a dynamic
 * call. Both text boxes share one pair of focus handlers that swap placeholder text in and out,
 * choosing by each box's Tag. The confirm label and the hidden button both run LoginOut, which
 * validates input, calls StaffLogin and, on success, triggers auto-settlement in a registered cash
 * window before clearing the main window and disposing this form.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelreRo.FenneVex.Module.MobilePay;

namespace MelreRo.FenneVex.App
{
    public partial class LogOutFrm : Form
    {
        #region 窗体样式

        /// <summary>
        /// 窗体阴影
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters and ORs the flag in, so the standard window and
                // class styles are kept.
                CreateParams param = base.CreateParams;
                param.ClassStyle |= 0x20000;// CS_DROPSHADOW 窗体阴影
                return param;
            }
        }

        #endregion 窗体样式

        /// <summary>
        /// Only builds the controls: no styling, no handlers, no theme subscription, a zero
        /// _mainHandle and no user service, so the handle overload is the one that gives a working
        /// dialog.
        /// </summary>
        public LogOutFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mainHandle"></param>
        public LogOutFrm(IntPtr mainHandle)
        {
            InitializeComponent();
            // Stored before anything else; close and LoginOut use it to reach the main window
            // again.
            _mainHandle = mainHandle;
            InitStyle();
            InitEvent();
            InitControlColor();
            // The colour service is a singleton, so its event would keep this form referenced; the
            // Disposed handler removes the subscription when CloseForm or LoginOut disposes the
            // form.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            ((dynamic)Control.FromHandle(mainHandle)).SetOpaqueLayerFrmShow();
            _userService = new UserService(new UserRepository(new CommonResultRepository()));
        }

        /// <summary>
        /// 初始化界面颜色
        /// </summary>
        private void InitControlColor()
        {
            //处理标题栏主题色
            plTitle.BackColor = ColorService.Instance.NormalColor;//更改标题栏主题色
        }

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbClose_Click(object sender, EventArgs e)
        {
            ((dynamic)Control.FromHandle(_mainHandle)).SetOpaqueLayerFrmHide();
            // The main window overlay was hidden just above, through a call resolved at run time,
            // before this form goes away.
            this.CloseForm();
        }

        /// <summary>
        /// 按下左键开始拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DragFromDown(object sender, MouseEventArgs e)
        {
            // Saves the press point inside the clicked control, less one pixel; DragFromMove
            // subtracts it from the screen cursor position. E.g. a press at (30,10) gives 29,9,
            // and a cursor at (500,300) then puts the form at Left 471, Top 291.
            _formx = e.X - 1;
            _formy = e.Y - 1;
        }

        /// <summary>
        /// 输入框失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbName_Leave(object sender, EventArgs e)
        {
            // Shared by both text boxes; when the box is left empty it gets its placeholder back.
            // The box's Tag must be set, as Tag.ToString() is called on it.
            string shoeWord = "请输入用户名";
            var ctrl = sender as Control;
            if (ctrl == null)
                return;
            // Whitespace-only input counts as empty and is replaced.
            if (string.IsNullOrWhiteSpace(ctrl.Text.Trim()))
            {
                if (ctrl.Tag.ToString().Equals("name"))
                {
                    shoeWord = "请输入用户名";
                }
                else
                {
                    shoeWord = "请输入密码";
                    var tbxBase3 = ctrl as TextBox;
                    if (tbxBase3 != null)
                        tbxBase3.PasswordChar = '\0';
                }
                ctrl.Text = shoeWord;
            }
        }

        /// <summary>
        /// 输入框获得焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbName_Enter(object sender, EventArgs e)
        {
            var ctrl = sender as Control;
            if (ctrl == null)
                return;
            if (string.IsNullOrWhiteSpace(ctrl.Text.Trim()))
                return;
            // Either placeholder is cleared whichever box it sits in, so text the user typed that
            // equals a placeholder is cleared too.
            if (ctrl.Text.Trim().Equals("请输入用户名") || ctrl.Text.Trim().Equals("请输入密码"))
            {
                ctrl.Text = string.Empty;
                if (ctrl.Tag.ToString().Equals("pwd"))
                {
                    var tbxBase3 = ctrl as TextBox;
                    if (tbxBase3 != null)
                        tbxBase3.PasswordChar = '*';
                }
            }
        }

        /// <summary>
        /// 左键按下过程中移动，窗口随着移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DragFromMove(object sender, MouseEventArgs e)
        {
            // MouseMove also fires with no button held; the form moves only while the left button
            // is down.
            if (e.Button == MouseButtons.Left)
            {
                this.Left = Cursor.Position.X - _formx;
                this.Top = Cursor.Position.Y - _formy;
            }
        }

        /// <summary>
        /// 应用主题色发送变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            // Re-applies the title colour so the open dialog follows a theme change.
            InitControlColor();
        }

        private void CloseForm()
        {
            // Disposing the form also raises Disposed, which drops the theme subscription.
            Dispose();
        }

        private void PlControlPaint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel solid gray frame on all four sides of the panel around each
            // borderless text box; the sender is cast to Panel, so it is attached only to plName
            // and plPwd.
            ControlPaint.DrawBorder(e.Graphics, (sender as Panel).ClientRectangle,
                                        Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid,
                                        Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid,
                                        Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid,
                                        Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid);
        }

        #region 框架方法

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            #region 窗口移动

            //左键拖动窗体
            plTitle.MouseDown += new MouseEventHandler(this.DragFromDown);
            // The title label covers part of the panel, so it gets the same drag handlers.
            lblApplicationName.MouseDown += new MouseEventHandler(this.DragFromDown);
            //鼠标移动过程中窗体随着移动
            plTitle.MouseMove += new MouseEventHandler(this.DragFromMove);
            lblApplicationName.MouseMove += new MouseEventHandler(this.DragFromMove);

            #endregion 窗口移动

            #region 关闭按钮

            //移入图片变色
            pbClose.MouseEnter += new EventHandler(NavigateStyleTool.ImageMouseEnter);
            //移出图片变色
            pbClose.MouseLeave += new EventHandler(NavigateStyleTool.ImageMouseLeave);
            //鼠标按下背景色变化 因为鼠标按下时触发,所以放在第一个
            pbClose.MouseDown += new MouseEventHandler(NavigateStyleTool.ImageMouseDown);
            //鼠标弹起恢复背景色
            pbClose.MouseUp += new MouseEventHandler(NavigateStyleTool.ImageMouseUp);
            //关闭窗口
            pbClose.Click += (sender, args) =>
            {
                // Click handlers run in subscription order: this one disposes the form first, then
                // pbClose_Click hides the main window overlay and calls CloseForm again.
                this.CloseForm();
            };
            pbClose.Click += new EventHandler(this.pbClose_Click);

            //移入图片变色
            pbClose.MouseEnter += new EventHandler(NavigateStyleTool.MouseEnter);
            //移出图片变色
            pbClose.MouseLeave += new EventHandler(NavigateStyleTool.MouseLeave);
            //鼠标按下背景色变化
            pbClose.MouseDown += new MouseEventHandler(NavigateStyleTool.MouseDown);
            //鼠标弹起恢复背景色
            pbClose.MouseUp += new MouseEventHandler(NavigateStyleTool.MouseUp);

            #endregion 关闭按钮

            #region 控件样式

            lblBtnLogin.Click += lblBtnLogin_Click;

            lblBtnLogin.MouseEnter += new EventHandler(ControlCommStyle.ControlMouseEnter);
            lblBtnLogin.MouseLeave += new EventHandler(ControlCommStyle.ControlMouseLeave);
            lblBtnLogin.MouseDown += new MouseEventHandler(ControlCommStyle.ControlMouseDown);
            lblBtnLogin.MouseUp += new MouseEventHandler(ControlCommStyle.ControlMouseUp);

            // tbPwd gets the same focus handlers below; its Tag "pwd" makes them add or remove
            // masking.
            plName.Paint += new PaintEventHandler(this.PlControlPaint);
            tbName.Enter += new EventHandler(this.tbName_Enter);
            tbName.Leave += new EventHandler(this.tbName_Leave);

            tbPwd.Enter += new EventHandler(this.tbName_Enter);
            plPwd.Paint += new PaintEventHandler(this.PlControlPaint);
            tbPwd.Leave += new EventHandler(this.tbName_Leave);

            // The button sits off-screen in the layout and is made AcceptButton in InitStyle, so
            // pressing Enter runs LoginOut.
            btnHideLogin.Click += (sen, args) => { LoginOut(); };

            #endregion 控件样式
        }

        private void lblBtnLogin_Click(object sender, EventArgs e)
        {
            LoginOut();
        }

        private void LoginOut()
        {
            // Both values are trimmed, and a value still equal to its placeholder is treated as
            // empty.
            string userName = tbName.Text.Trim();
            string pwd = tbPwd.Text.Trim();
            if (userName.Length == 0 || userName.Equals("请输入用户名"))
            {
                // The message replaces the warning text in lblTip, and the service is not called.
                lblTip.Text = "提示：用户名不能为空!";
                return;
            }
            if (pwd.Length == 0 || pwd.Equals("请输入密码"))
            {
                lblTip.Text = "提示：用户密码不能为空!";
                return;
            }

            // The session reference is taken before StaffLogin runs; it is what AutoSettlement
            // receives and whose LoginName is recorded.
            var session = GlobalCacheService.Instance.Session;
            var userTemp = _userService.StaffLogin(userName, pwd);
            // Only Success proceeds; any other result code shows the generic error below and the
            // dialog stays open.
            if (userTemp.Result == Domain.Enum.ResultCode.Success)
            {
                if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "CashPlugInFrm").Count() > 0)
                {
                    var ptr = GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];
                    // A registered but zero handle means no window to settle through, so
                    // settlement is skipped and the switch still completes.
                    if (ptr != IntPtr.Zero)
                    {
                        // These two global values are set only for the duration of the
                        // AutoSettlement call and reset right after it.
                        GlobalCacheService.Instance.isLogOutChangeOnline = true;
                        GlobalCacheService.Instance.logOutPrewUserName = session.LoginName;
                        ((dynamic)Control.FromHandle(GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"]))
                                                                            .AutoSettlement(true, session, "您未有未打印结算单的权限");
                        GlobalCacheService.Instance.isLogOutChangeOnline = false;
                        GlobalCacheService.Instance.logOutPrewUserName = null;
                    }
                }
                (Control.FromHandle(_mainHandle) as MainFrm).SetOpaqueLayerFrmHide();
                (Control.FromHandle(_mainHandle) as MainFrm).CleanPrewData();
                // Overlay hidden and main window data cleared just above; disposing last also
                // drops the theme subscription.
                this.Dispose();
            }
            else
            {
                lblTip.Text = "提示：用户名或者密码错误。";
            }
        }

        /// <summary>
        /// 初始化窗口样式
        /// </summary>
        private void InitStyle()
        {
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together paint the form off-screen
            // in one pass, avoiding flicker on redraw.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);//双缓冲
            //关闭按钮默认图片
            pbClose.Image = ImagesContainer.GetImage(string.Format(pbClose.Tag.ToString(), "normal"));

            this.BackColor = System.Drawing.Color.White;
            // The confirm label is a Label styled as a button, coloured from the current theme.
            lblBtnLogin.BackColor = ColorService.Instance.NormalColor;
            lblBtnLogin.ForeColor = System.Drawing.Color.White;
            this.AcceptButton = btnHideLogin;
            //窗体置顶
            this.BringToFront();
            // Keeps the dialog above the main window and its overlay.
            this.TopMost = true;
        }

        #endregion 框架方法

        #region DataMember

        /// <summary>
        /// 父窗体
        /// </summary>
        private IntPtr _mainHandle;

        /// <summary>
        /// 拖动时鼠标相对窗口的偏移 X
        /// </summary>
        private static int _formx;

        /// <summary>
        /// 拖动时鼠标相对窗口的偏移 Y
        /// </summary>
        private static int _formy;

        /// <summary>
        /// Assigned only in the handle constructor.
        /// </summary>
        private readonly IUserService _userService;

        #endregion DataMember
    }
}
