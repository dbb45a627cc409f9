/*
 * Main window of the desktop client. The constructor builds services, loads button images from
 * each control's Tag and wires every UI event: title-bar buttons, tray icon menu, window dragging,
 * and the feedback, contact and remote-assistance labels. It also subscribes to the global config
 * cache and the system-notify service, and registers the serial-port callback that pushes readings
 * to the mini form. When program config is saved, the config handler starts or stops serial
 * listening and, in window-handle mode, restarts handle polling. Disposing the form releases the
 * native keyboard hook.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model.MQTT;
using MelreRo.FenneVex.MQTT;
using MelreRo.FenneVex.Module.MobilePay;
using MelreRo.FenneVex.Ocr;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using Newtonsoft.Json;
using ProcessUtil = MelreRo.FenneVex.Common.ProcessUtil;
using Application = System.Windows.Forms.Application;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Panel = System.Windows.Forms.Panel;
using PictureBox = System.Windows.Forms.PictureBox;
using TextBox = System.Windows.Forms.TextBox;
using LFMessageBox = MelreRo.FenneVex.App.Controls.LFMessageBox;

namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {
        /// <summary>
        /// Captured once when the form is constructed, from the application's startup folder.
        /// </summary>
        private readonly string _plugInPath = System.Windows.Forms.Application.StartupPath;

        private PictureBox[] _navigateItems;

        private CustomerFrm _customerFrm;
        private NotifyFrm _notifyFrm;
        public OpaqueLayerFrm _opaqueLayerFrm;
        private PayFrm _payFrm;
        private MemberPayTypeFrm _memberpayTypeFrm;
        private MemberKeyboardForPayFrm _memberkeyboardForPayFrm;
        private bool FixStatus;

        public IOtherService _otherService;
        private readonly IMemberService _memberService;

        private string _currentPlugInFormName;
        /// <summary>
        /// Plugin forms keyed by name; the settings click focuses the entry for
        /// _currentPlugInFormName, so that name must be a key here whenever settings is opened.
        /// </summary>
        private Dictionary<string, BaseForm> _plugInForms;
        /// <summary>
        /// Concurrent queue, so menu action codes can be enqueued from any thread; the settings
        /// button adds one through AddMenuActQueue before opening its form.
        /// </summary>
        private ConcurrentQueue<string> _menuActQueue;

        private Thread threadSystemNotify;
        private Thread threadPrintLastCash;
        private bool isPrintingLastCash;

        IUserService iUserService;

        string[] ContactData;
        bool ismonitor;
        private int _procid;
        bool istimers;

        private OcrUtils _ocrUtils;
        private Win32Api win32;

        private String _macAddress = string.Empty;
        private String _systemtype = string.Empty;

        private IContainer components;
        private Panel plTitle;
        private Panel plNavigate;
        private Panel plContent;
        private PictureBox btnClose;
        private Label lblApplicationName;
        private PictureBox btnSet;
        private PictureBox btnMin;
        private PictureBox btnFix;
        private Label lblWelcome;
        private Label lblUser;
        private PictureBox pbUser;
        private Panel plUserContainer;
        public NotifyIcon notifyIcon;
        private ContextMenuStrip cmsNotifyIconMenu;
        private ToolStripMenuItem tsmiNOpenMainForm;
        private ToolStripMenuItem tsmiNAbout;
        private ToolStripMenuItem tsmiNExit;
        public ToolStripMenuItem tsmiNHideMiniForm;
        public ToolStripMenuItem tsmiNShowMiniForm;
        private Panel plProgramInfo;
        private Label lblVersion;
        private PictureBox pbTip;
        private Label lblFeedback;
        private Label lblWSD;
        private Panel pnlWSDContent;
        private Label label1;
        private Label lblWSDQRcode;
        private Label lblWSDClose;
        private Label lblCheckUpdate;
        private Panel pnlAboutContainer;
        private PictureBox btnColor;
        private PictureBox btnMsg;
        private Label lbContactService;
        private Panel pnlContactService;
        private Label lbContactTel;
        private Label lbContactQQ;
        private Label lbContactClose;
        private Label lbRemoteAssistance;
        private ContextMenuStrip cmsLoginOut;
        private ToolStripMenuItem toolStripMenuItem_UpdatePwd;
        private ToolStripMenuItem toolStripMenuItem_Logout;

        /// <summary>
        /// Returns IntPtr.Zero instead of reading Handle before the window exists, because reading
        /// Handle on a form whose handle is not yet created forces it to be created.
        /// </summary>
        public IntPtr MainHandle
        {
            get
            {
                if (this.IsHandleCreated)
                    return this.Handle;
                else
                    return IntPtr.Zero;
            }
        }


        /// <summary>
        /// Native hook entry points, declared Cdecl to match the library's exports; InstallHook
        /// takes an interval and two callbacks, and UnHook is called from the Disposed handler set
        /// in InitEvent.
        /// </summary>
        [DllImport("KXScan.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InstallHook(int time, DllcallBack codeFunc, DllcallBack hscodFunc);

        [DllImport("KXScan.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int UnHook();

        byte[] m_byTextBuffer;
        /// <summary>
        /// The extra class-style bit is OR'd into the base value so every style the base class sets
        /// is kept; WinForms reads CreateParams only when it creates the handle, so a change here
        /// applies to new handles only.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x20000;
                return cp;
            }
        }
        /// <summary> 
        /// 消息过滤器 
        /// </summary> 
        /// <param name="m">System.Windows.Forms.Message</param> 
        public bool PreFilterMessage(ref Message m)
        {
            return false;
        }

        private System.Windows.Forms.Timer handletimer = null;

        private bool isEditProgramConfig;

        private int _formX;
        private int _formY;
        private int navigateIndex;
        private string _procname = string.Empty;

        public bool _isfirst = true;



        #region 语音播报微信法定付

        private MQTTConfigInfor _mqttConfig;
        private AliCloudMQTT _fixcode;
        private FixedQRcodePaymentService fixeServer;

        #region 语音测试支付宝个法定付

        /// <summary>
        /// Holding these callbacks in instance fields keeps the delegates reachable for the form's
        /// lifetime, which a delegate handed to native code needs so it is not collected while
        /// still called.
        /// </summary>
        DllcallBack paycodeData = new DllcallBack(paycode);
        DllcallBack productData = new DllcallBack(productcode);

        ComputerUtil.DllcallBack RealData = new ComputerUtil.DllcallBack(GetMoney);
        private string commoney = string.Empty;

        private List<Assembly> assemblys = new List<Assembly>();
        List<string> refunds = new List<string>();

        #endregion

        #endregion

        #region init

        /// <summary>
        /// InitializeComponent must run first: InitStyle and InitEvent read designer-created
        /// controls such as btnMsg.Tag and would hit null references otherwise.
        /// </summary>
        public MainFrm()
        {
            InitializeComponent();
            _memberService = new MemberService(new Infrastructure.Repository.MemberRepository(new Infrastructure.Repository.CommonResultRepository()));
            InitStyle();
            InitEvent();
            form = this;

            // Fixed 256-byte text buffer allocated once per form.
            m_byTextBuffer = new byte[256];

        }



        private void InitStyle()
        {
            // OptimizedDoubleBuffer with AllPaintingInWmPaint and UserPaint paints the form in one
            // pass off-screen, which reduces flicker on resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            //navigate user
            btnMsg.BackgroundImage = ImagesContainer.GetImage(string.Format(btnMsg.Tag.ToString(), "normal"));
            // Each button's Tag is a format string whose {0} is filled with "normal" to pick the
            // idle image; a Tag without a placeholder yields the same name unchanged, and a null
            // Tag throws.
            btnColor.BackgroundImage = ImagesContainer.GetImage(string.Format(btnColor.Tag.ToString(), "normal"));
            btnClose.BackgroundImage = ImagesContainer.GetImage(string.Format(btnClose.Tag.ToString(), "normal"));
            btnSet.BackgroundImage = ImagesContainer.GetImage(string.Format(btnSet.Tag.ToString(), "normal"));
            btnMin.BackgroundImage = ImagesContainer.GetImage(string.Format(btnMin.Tag.ToString(), "normal"));
            btnFix.BackgroundImage = ImagesContainer.GetImage(string.Format(btnFix.Tag.ToString(), "normal"));
            pbUser.Image = ImagesContainer.GetImage(string.Format("icon_user.png"));

            //about backimage
            lblWSD.Image = ImagesContainer.GetImage("wsd.png");
            lblWSD.BackColor = Color.FromArgb(40, 46, 29);
            lblWSDClose.Image = ImagesContainer.GetImage("icon_close.png");
            lbContactClose.Image = ImagesContainer.GetImage("icon_close.png");
        }

        private void InitEvent()
        {
            // Hover and press visuals come from the shared NavigateStyleTool handlers on all six
            // buttons; only the click behaviour differs per button.
            btnMsg.MouseEnter += NavigateStyleTool.MouseEnter;
            btnMsg.MouseLeave += NavigateStyleTool.MouseLeave;
            btnMsg.MouseDown += NavigateStyleTool.MouseDown;
            btnMsg.MouseUp += NavigateStyleTool.MouseUp;
            btnMsg.Click += btnMsg_Click;

            btnColor.MouseEnter += NavigateStyleTool.MouseEnter;
            btnColor.MouseLeave += NavigateStyleTool.MouseLeave;
            btnColor.MouseDown += NavigateStyleTool.MouseDown;
            btnColor.MouseUp += NavigateStyleTool.MouseUp;
            btnColor.Click += btnColor_Click;

            btnFix.MouseEnter += NavigateStyleTool.MouseEnter;
            btnFix.MouseLeave += NavigateStyleTool.MouseLeave;
            btnFix.MouseDown += NavigateStyleTool.MouseDown;
            btnFix.MouseUp += NavigateStyleTool.MouseUp;

            btnMin.MouseEnter += NavigateStyleTool.MouseEnter;
            btnMin.MouseLeave += NavigateStyleTool.MouseLeave;
            btnMin.MouseDown += NavigateStyleTool.MouseDown;
            btnMin.MouseUp += NavigateStyleTool.MouseUp;

            btnSet.MouseEnter += NavigateStyleTool.MouseEnter;
            btnSet.MouseLeave += NavigateStyleTool.MouseLeave;
            btnSet.MouseDown += NavigateStyleTool.MouseDown;
            btnSet.MouseUp += NavigateStyleTool.MouseUp;

            btnClose.MouseEnter += NavigateStyleTool.MouseEnter;
            btnClose.MouseLeave += NavigateStyleTool.MouseLeave;
            btnClose.MouseDown += NavigateStyleTool.MouseDown;
            btnClose.MouseUp += NavigateStyleTool.MouseUp;
            // Close and the tray Exit item both go through ClosedForm, while minimise only hides
            // the window, so the form stays reachable from the tray icon.
            btnClose.Click += (sender, e) => ClosedForm();
            btnMin.Click += (sender, e) => this.Hide();
            btnFix.Click += (sender, e) => FixForm();
            btnSet.Click += (sender, e) =>
            {
                // Permission code "19" is checked against the session's job and rule id; without
                // it a message is shown and the handler returns before anything is queued or
                // opened.
                bool ispower = StrUtil.IsPower(GlobalCacheService.Instance.Session.Job, GlobalCacheService.Instance.Session.rule_id, "19");
                if (!ispower)
                {
                    LFMessageBox.Show("提示：您还未拥有该权限功能，请联系客服！", "提示", MessageBoxButtons.OK);
                    return;
                }
                AddMenuActQueue("PS1");
                // A new settings form is created on every click and given this window's handle.
                // Its MQTT-config edit event is routed to
                // setFrm_ReceiveFixedQRcodePaymentPushMessgeEvn. After showing it as an owned
                // topmost window, focus goes back to the current plugin form, and the dictionary
                // lookup throws if that name is missing.
                SettingFrm setFrm = new SettingFrm(this.Handle);
                setFrm.EditMqttConfigEvn += new SettingFrm.EditMqttConfigDelt(setFrm_ReceiveFixedQRcodePaymentPushMessgeEvn);
                setFrm.Show(this);
                setFrm.BringToFront();
                setFrm.TopMost = true;
                _plugInForms[_currentPlugInFormName].Focus();
                return;
            };
            // Double-clicking the tray icon only ever shows a hidden window; when the window is
            // already visible nothing happens.
            notifyIcon.MouseDoubleClick += (sender, e) =>
            {
                //双击任务栏托盘上的程序图标，如果程序窗体没有显示则显示程序窗体，否则隐藏程序窗体
                if (!this.Visible)
                    this.Show();
            };
            tsmiNOpenMainForm.Click += (sender, e) =>
            {
                if (!this.Visible)
                    this.Show();//如果主窗体是隐藏状态的话则显示主窗体
            };
            // The hide and show items swap visibility with each other, so exactly one of the two
            // is offered for the mini form's current state.
            tsmiNHideMiniForm.Click += (sender, e) =>
            {
                _miniFrm.Hide();
                tsmiNShowMiniForm.Visible = true;
                tsmiNHideMiniForm.Visible = false;
            };
            tsmiNShowMiniForm.Click += (sender, e) =>
            {
                _miniFrm.Show();
                _miniFrm.BringToFront();
                _miniFrm.TopMost = true;
                tsmiNShowMiniForm.Visible = false;
                tsmiNHideMiniForm.Visible = true;
            };
            tsmiNExit.Click += (sender, e) => ClosedForm();

            //drag
            plTitle.MouseDown += DragFormDown;
            // Dragging can start from the title panel, the application label, the welcome label or
            // the user picture, each through its own down handler, and all of them share
            // DragFormMove.
            lblApplicationName.MouseDown += LabelDragFormDown;
            lblWelcome.MouseDown += PictureBoxDragFormDown;
            pbUser.MouseDown += PictureBoxDragFormDown;
            plTitle.MouseMove += DragFormMove;
            lblApplicationName.MouseMove += DragFormMove;
            lblWelcome.MouseMove += DragFormMove;
            pbUser.MouseMove += DragFormMove;

            // Load is subscribed here rather than in the designer, so the handler is attached
            // during construction.
            this.Load += MainFrm_Load;
            lblFeedback.Click += (sender, args) =>
            {
                FeedbackFrm f = new FeedbackFrm(this);
                f.Show(this);
                f.BringToFront();
                f.TopMost = true;
            };
            lblCheckUpdate.Click += lblCheckUpdate_Click;

            lbContactService.Click += lbContactService_Click;
            lbContactClose.Click += lbContactClose_Click;

            this.lbRemoteAssistance.Click += new System.EventHandler(this.lbRemoteAssistance_Click);

            //加载程序配置改变
            GlobalCacheService.Instance.OnValueChange += GlobalCacheService_OnValueChange;
            //加载系统消息改变
            SystemNotifyService.Instance.OnSystemNotifyReveived += Instance_OnSystemNotifyReveived;

            // Releasing the native hook on Disposed stops its callbacks from reaching a form that
            // no longer exists.
            Disposed += (param0, param1) =>
            {
                UnHook();
            };

            // Assignment replaces any earlier action, so the serial service holds only this one.
            // NaN readings are dropped, and others are formatted to two decimals before reaching
            // the mini form, e.g. 12.5 becomes "12.50".
            SerialPortService.Instance.DelegatAction = (str) =>
            {

                if (!float.IsNaN(str))
                {
                    SetMiniFrmMoney(str.ToString("f2"));
                }

            };


        }

        private void lbRemoteAssistance_Click(object sender, EventArgs e)
        {
           
            Action action = null; 
            {
                // SetupIn looks up an installed copy of the named program and fills appPath
                // through ref; when it is found, the program is started on a background task and
                // the handler returns.
                ProcessUtil processUtil = new ProcessUtil();


                string appPath = "";
                var isSetted = processUtil.SetupIn("TeamViewer", ref appPath);
                if (isSetted)
                {
                    Task.Factory.StartNew(() =>
                    {
                        processUtil.Start(appPath);
                    }).ContinueWith((t) =>
                    {
                        // Reading Exception in the faulted-only continuation marks the task's
                        // exception as observed, so a failed start does not surface later as an
                        // unobserved task exception; the last continuation then disposes the task.
                        _ = t.Exception;
                    }, TaskContinuationOptions.OnlyOnFaulted)
                     .ContinueWith((t) => { t.Dispose(); });

                    return;
                }

                if (action == null)
                {
                    // Fallback when no installed copy is found: the relative file name resolves
                    // against the process's current directory, and a message box reports when the
                    // executable is absent.
                    action = () =>
                    {
                        if (File.Exists("TeamViewer.exe"))
                        {
                            processUtil.Start("TeamViewer.exe");
                        }
                        else
                        {
                            LFMessageBox.Show(string.Format($"没有找到安装包，安装失败。"), "提示");
                        }
                    };
                }
            }
            action();
        }

        /// <summary>
        /// Hides only the contact panel and its close label; the QR code items hidden when the
        /// panel opened are not restored here.
        /// </summary>
        private void lbContactClose_Click(object sender, EventArgs e)
        {
            pnlContactService.Visible = false;
            lbContactClose.Visible = false;
        }

        private void lbContactService_Click(object sender, EventArgs e)
        {
            // BeginInvoke queues the panel changes onto the form's UI thread without waiting.
            // ContactData must hold at least two entries: the QQ text takes the second-to-last and
            // TEL the last, e.g. with four entries indexes 2 and 3.
            this.BeginInvoke((Action)(() =>
            {
                pnlContactService.Visible = true;
                pnlContactService.Location = new Point(-4, 474);
                lbContactClose.Visible = true;
                lbContactClose.Location = new Point(126, 465);
                lblWSDQRcode.Visible = false;
                label1.Visible = false;
                lbContactQQ.Text = " QQ: " + ContactData[ContactData.Count() - 2];
                lbContactTel.Text = "TEL: " + ContactData.Last();
            }));


        }

        #endregion

        private void btnColor_Click(object sender, EventArgs e)
        {
            // A new colour form is created per click and placed just under the button. The button
            // location is converted with this form's PointToScreen, then shifted 58 pixels left
            // and down by the button height, e.g. a screen point (800, 40) with height 30 gives
            // (742, 70).
            FrmColorSet frm = new FrmColorSet();

            frm.Show(this);
            var point = this.PointToScreen(btnColor.Location);
            point.X = point.X - 58;
            point.Y = point.Y + btnColor.Height;
            frm.Location = point;
        }

        /// <summary>
        /// Reacts only to program-config saves; other save types are ignored.
        /// </summary>
        private void GlobalCacheService_OnValueChange(object sender, GlobalServiceChangeArgs e)
        {
            if (e.Type == SaveConfigEnum.SaveProgramConfig)
            {
                //选择衙通串口读卡器或者面单震云，串口号不为空 
                if ((GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.UtoU && !string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.UToUPortName))
                    || (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.ScanCom && !string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.ReadPortName)))
                {
                    if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.UtoU)
                        SerialPortService.Instance.ListenSerialPort(GlobalCacheService.Instance.ProgramConfig.UToUPortName);
                    else
                        SerialPortService.Instance.ListenSerialPort(GlobalCacheService.Instance.ProgramConfig.ReadPortName);
                }
                else
                {
                    SerialPortService.Instance.StopListenSerialPort();
                }

                // Only the window-handle mode restarts the handle polling; other modes
                // leave it as it is.
                if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.WindowHandle)
                {
                    HandleChange();
                }


            }
        }
    }
}
