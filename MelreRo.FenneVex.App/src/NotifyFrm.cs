/*
 * Shows a borderless, topmost pop-up that slides up into the bottom-right corner of the primary
 * screen to announce a refund or checkout event. Display and CloseFrom share
 * GlobalCacheService.Instance.NotifyRefunds: Display skips entries already listed and adds new
 * ones, and CloseFrom removes the matching entry and closes the refund on the order service. When
 * the action label is visible, clicking it loads an order-detail form from the plug-in assembly
 * read in OnShown, so OnShown must run before that click. A background loop closes the pop-up
 * about 30 minutes after it was constructed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using Newtonsoft.Json;
using System.Reflection;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.App
{
    public partial class NotifyFrm : Form
    {
        /// <summary>
        /// Win32 call that animates the window; the AW_ constants below are bit flags combined with
        /// OR for its dwFlags argument.
        /// </summary>
        [DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        private const int AW_HOR_POSITIVE = 1;
        private const int AW_HOR_NEGATIVE = 2;
        private const int AW_VER_POSITIVE = 4;
        private const int AW_VER_NEGATIVE = 8;
        private const int AW_CENTER = 16;
        private const int AW_HIDE = 65536;
        private const int AW_ACTIVE = 131072;
        private const int AW_SLIDE = 262144;
        private const int AW_BLEND = 524288;
        /// <summary>
        /// Created in InitData on Load, so it stays null until the form has loaded.
        /// </summary>
        private System.Speech.Synthesis.SpeechSynthesizer _speech = null;
        private IOnlineOrderService iOnlineOrderService;
        /// <summary>
        /// Selects which detail form lblControl_Click opens: 1 gives the food form, any other value
        /// gives the takeout form.
        /// </summary>
        private int _type;
        /// <summary>
        /// Set when the instance is constructed; the auto-close loop in InitData measures elapsed
        /// time from here.
        /// </summary>
        private System.DateTime _startTime = DateTime.Now;
        private String _orderID = "";
        /// <summary>
        /// Plug-in assembly loaded in OnShown and used by lblControl_Click to create the detail
        /// forms.
        /// </summary>
        private Assembly assbly;
        /// <summary>
        /// Stored by Display after a successful show; CloseFrom reads its four fields to find and
        /// remove the cached entry.
        /// </summary>
        private OrderRefundInfo currentOrderRefundInfo;


        /// <summary>
        /// Parameterless variant leaves _type at 0 and _orderID empty and keeps the action label
        /// hidden.
        /// </summary>
        public NotifyFrm()
        {
            InitializeComponent();
            InitStyle();
            InitEvent();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;

        }


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The path is built from the startup folder, so the plug-in must sit under
            // PlugIns\OnlineOrder beside the executable.
            assbly = System.Reflection.Assembly.LoadFile(System.Windows.Forms.Application.StartupPath
                  + @"\PlugIns\OnlineOrder\PlugIn.OnlineOrder.dll");
        }

        /// <param name="type">1：订单退款；2：餐饮屏结账</param>
        public NotifyFrm(bool showControl, int x, int y, string ControlText,int type, String orderId)
        {
            // Same setup as the parameterless constructor, plus the order id and the type used by
            // the action label.
            InitializeComponent();
            InitStyle();
            InitEvent();
            InitControlColor();
            this._orderID = orderId;
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this._type = type;
            if (showControl)
            {
                // Passes null as the action, so ControlAction stays null on this path.
                InitDataHasControl(x, y, ControlText, null);
            }
        }

        private void InitStyle()
        {
            // Together with DoubleBuffered in the designer, painting is done in one buffered pass
            // to avoid flicker on the borderless form.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            pbClose.BackgroundImage = ImagesContainer.GetImage("btn_close_white.png");
        }

        private void InitEvent()
        {
            TopMost = true;
            this.Load += NotifyFrm_Load;
            // Both closing the form and clicking the close image go through CloseFrom, so the
            // refund cleanup runs on either path.
            this.FormClosing += (sender, args) =>
            {
                CloseFrom();

            };
            // Unsubscribes from the colour service when disposed, so the singleton keeps no
            // reference to a dead form.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;

            // The title panel and its caption label both act as drag handles because the form has
            // no border.
            pnlTitle.MouseDown += DragFromDown;
            lblOrderDetail.MouseDown += DragFromDown;
            pnlTitle.MouseMove += DragFromMove;
            lblOrderDetail.MouseMove += DragFromMove;

            pbClose.Click += (sender, args) =>
            {
                CloseFrom();
            };

            lblControl.Click += this.lblControl_Click;
        }

        private void lblControl_Click(object sender, EventArgs e)
        {
            try
            {
                // A fresh service with its own repositories is built on each click and shared with
                // the detail form through the constructor arguments.
                iOnlineOrderService =
              new Application.OnlineOrderService(
                  new Infrastructure.Repository.OnlineOrderRepository(
                      new Infrastructure.Repository.CommonResultRepository()),
                  new Infrastructure.Repository.OnlineOrderRepository(
                      new Infrastructure.Repository.CommonResultRepository())

              );

                // Runs on a thread-pool thread; ShowDialog below blocks that thread until the
                // detail form closes, and only then do the refund close and CloseFrom run.
                Task.Factory.StartNew(() =>
                  {
                      if (this._type == 1)
                      {
                          //This requires the assembly name + class name


                          object formInstance = assbly.CreateInstance(
                              "MelreRo.FenneVex.Plugin.OnlineOrder.OnlineOrderDetailFrm",
                              true, BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Default, null,
                              new object[] { null, iOnlineOrderService, null, OnlineOrderTypeEnum.Food, this._orderID }, null, null);

                          Type typeof1 = formInstance.GetType();
                          // Sets a field on the plug-in form by name through reflection; if the
                          // field is renamed this throws and the fault is logged by the
                          // continuation.
                          typeof1.InvokeMember("_isSetOpaqueLayerFrmShow", BindingFlags.SetField, null, formInstance, new object[] { false });

                          var handle = WindowsHelper.FindWindow(null, "PrintAssistantFrm");
                          var refreshmet = typeof1.GetEvent("refresh", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);

                          Form theForm = formInstance as Form;
                          theForm.TopMost = true;
                          theForm.TopLevel = true;
                          theForm.ShowDialog();
                      }

                      else
                      {
                          //This requires the assembly name + class name
                          object
                              formInstance = assbly.CreateInstance(
                                  "MelreRo.FenneVex.Plugin.OnlineOrder.TakeoutOrderDetailFrm",
                                  true, BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Default,
                                  null,
                                  new object[] { null, iOnlineOrderService, null, OnlineOrderTypeEnum.Retail, this._orderID }, null,
                                  null);
                          Type typeof1 = formInstance.GetType();
                          typeof1.InvokeMember("_isSetOpaqueLayerFrmShow", BindingFlags.SetField, null, formInstance, new object[] { false });
                          Form theForm = formInstance as Form;
                          theForm.TopMost = true;
                          theForm.TopLevel = true;
                          theForm.ShowDialog();
                      }

                      // Closes the refund using GlobalCacheService.Instance.CurrentRefundOrderID,
                      // not _orderID.
                      iOnlineOrderService.ClosOrderRefund(GlobalCacheService.Instance.CurrentRefundOrderID);
                      // CloseFrom uses the window handle, so it is marshalled back to the UI
                      // thread with Invoke.
                      this.Invoke(new Action(CloseFrom));
                      System.Threading.Thread.Sleep(2000);

                  }).ContinueWith(t =>
                    {
                        // Runs only when the task faulted and writes the exception to the
                        // behaviour log.
                        var exception = t.Exception;
                        LogUtil.BehaviorLog("退款弹窗发生错误", exception);

                    }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t =>

                    {
                        // Chained onto the fault continuation, so it runs after it whether or not
                        // the original task faulted.
                        t.Dispose();

                    });
            }
            catch (Exception ex)
            {
                LogUtil.BehaviorLog("退款弹窗发生错误" ,ex);
            }

        }

        private  void refresh(string rid)
        {
            return;
        }

        /// <summary>
        /// Resizes the form to x by y, shows the action label with the given text and stores the
        /// action in ControlAction.
        /// </summary>
        private void InitDataHasControl(int x, int y, string controlText, Action c)
        {
            SetSize(x, y);
            lblControl.Text = controlText;
            ControlAction = c;

            lblControl.Visible = true;
        }
        
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitData()
        {
           
            _speech = new System.Speech.Synthesis.SpeechSynthesizer();
            //这里是为了适应多分辨率，设置窗体为右下角则为：
           int calcX, calcY;

            // Example: a working area ending at right 1920 and bottom 1040 with the default 260 by
            // 125 size gives a location of (1660, 915).
            Rectangle screenArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            // 起始点坐标
            calcX = screenArea.Right - this.Width;
            //计算竖直坐标
            calcY = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
            //设置窗体起始位置为计算出的位置
             Location = new Point(calcX, calcY);
             // Slides the window in from bottom to top over 1000 ms and activates it.
             AnimateWindow(Handle, 1000, AW_SLIDE | AW_ACTIVE | AW_VER_NEGATIVE);

            // Polls every 3 seconds until the form is disposed or the timeout fires.
            Task.Factory.StartNew(() =>
                {
                    while (!this.IsDisposed)
                    {

                        // TimeSpan.Minutes is the minutes component, so this is true once 30
                        // minutes have elapsed since construction.
                        if ((DateTime.Now - _startTime).Minutes >= 30)                        
                        {
                            if (this != null && !this.IsDisposed)
                            {
                                // Close must run on the UI thread, so it is invoked; the loop then
                                // stops.
                                this.Invoke(new Action(Close));
                            }
                            break;
                        }

                        System.Threading.Thread.Sleep(3000);
                    }
                }).ContinueWith(t =>
                    {
                        var exception = t.Exception;

                    }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t =>

                    {
                        t.Dispose();

                    });

           
        }

        void PauseSound()
        {
            try
            {
                 _speech.SpeakAsync(lblMsg.Text);
                 _speech.Dispose();

                if (_speech != null && _speech.State == System.Speech.Synthesis.SynthesizerState.Speaking)
                {
                    _speech.Pause();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hands lblMsg text to the synthesizer only when InitData has created one; any exception
        /// is ignored.
        /// </summary>
        void SpeakSound()
        {
            try
            {
                 if (_speech != null)
                 {
                     _speech.SpeakAsync(lblMsg.Text);
                     _speech.Dispose();
                 }        
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resumes only when the synthesizer reports Paused; any exception is ignored.
        /// </summary>
        void ResumeSound()
        {
            try
            {
                if (_speech != null && _speech.State == System.Speech.Synthesis.SynthesizerState.Paused)
                {
                    _speech.Resume();
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fades the window out over 1000 ms but does not itself call Close; the refund cleanup
        /// then runs in the background.
        /// </summary>
        private void CloseFrom()
        {
            AnimateWindow(Handle, 1000, AW_BLEND | AW_HIDE);

            try
            {
                iOnlineOrderService =
              new Application.OnlineOrderService(
                  new Infrastructure.Repository.OnlineOrderRepository(
                      new Infrastructure.Repository.CommonResultRepository()),
                  new Infrastructure.Repository.OnlineOrderRepository(
                      new Infrastructure.Repository.CommonResultRepository())
              );

                Task.Factory.StartNew(() =>
                  {
                      #region 退款相关

                      // Closes the refund for the order id given to the constructor, which is
                      // empty for the parameterless constructor.
                      iOnlineOrderService.ClosOrderRefund(this._orderID);

                      // Matches on AddTime, OrderID, ReFundReason and ReFundMoney, the same four
                      // fields Display uses to detect duplicates.
                      var orderinfo =
                            GlobalCacheService.Instance.NotifyRefunds.Where(
                                t =>
                                    currentOrderRefundInfo.AddTime == t.AddTime &&
                                    currentOrderRefundInfo.OrderID == t.OrderID &&
                                    currentOrderRefundInfo.ReFundReason == t.ReFundReason &&
                                    currentOrderRefundInfo.ReFundMoney == t.ReFundMoney)
                                .FirstOrDefault();
                      GlobalCacheService.Instance.NotifyRefunds.Remove(orderinfo);

                      #endregion


                      System.Threading.Thread.Sleep(2000);

                  }).ContinueWith(t =>
                    {
                        var exception = t.Exception;

                    }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t =>

                    {
                        t.Dispose();

                    });
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog(ex.Message, ex);
            }
        }


        /// <summary>
        /// Positioning, the slide-in animation and the 30-minute auto-close all start on Load.
        /// </summary>
        private void NotifyFrm_Load(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// Shows a refund notice once per distinct refund: an entry with the same AddTime, OrderID,
        /// ReFundReason and ReFundMoney already in the cache makes this return without showing
        /// anything.
        /// </summary>
        public void Display(OrderRefundInfo x, string msg = "")
        {
            var tempobj =
            GlobalCacheService.Instance.NotifyRefunds.Where(
                t =>
                    x.AddTime == t.AddTime &&
                    x.OrderID == t.OrderID &&
                    x.ReFundReason == t.ReFundReason &&
                    x.ReFundMoney == t.ReFundMoney);
            if (tempobj.Count() > 0)
            {
               return;
            }

            lblMsg.Text = msg;
            Show();
            // Adding after Show means a second call for the same refund is ignored until CloseFrom
            // removes this entry.
            GlobalCacheService.Instance.NotifyRefunds.Add(x);

            var isopenopenUnknowdOrderAudio = GlobalCacheService.Instance.OnlineOrderPrintConfig.IsOpenRefundAudio;
            if (isopenopenUnknowdOrderAudio)
            {
                Play(@"\Sound\refundorder.wav");

                // Blocks the calling thread for 2 seconds after starting the sound, only when
                // refund audio is enabled.
                System.Threading.Thread.Sleep(2000);
            }
            // Assigned last, so CloseFrom can only find the cached entry after Display has shown
            // this refund.
            this.currentOrderRefundInfo = x;
        }

        public void ShowMessage(string msg = "")
        {
            lblMsg.Text = msg;
            Show();
        }

        #region 播放WAV音频文件

        /// <summary>
        /// Kept as a field so the player stays referenced while it plays asynchronously.
        /// </summary>
        private System.Media.SoundPlayer _soundPlayer;

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="file">文件名（需要加上后缀名）</param>
        public void Play(string file)
        {
            try
            {
                // The file is appended directly to the startup path, so it must begin with a
                // backslash, as in \Sound\refundorder.wav.
                var playFile = string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, file);
                _soundPlayer = new System.Media.SoundPlayer
                {
                    SoundLocation = playFile
                };
                // Load reads the file synchronously before Play starts asynchronous playback; a
                // missing file or any other exception is ignored.
                _soundPlayer.Load();
                _soundPlayer.Play();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 拖动无窗体窗体的控件

        /// <summary>
        /// Static, so the drag offset is shared by every instance of this form.
        /// </summary>
        private static Int32 _formx;
        private static Int32 _formy;

        private void DragFromDown(object sender, MouseEventArgs e)
        {
            // Stores the press point relative to the control that raised the event, less one
            // pixel; example: a press at (50, 10) on the title panel stores (49, 9).
            _formx = e.X - 1;
            _formy = e.Y - 1;
        }
        private void DragFromMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //窗体无边框后，窗体坐标为屏幕坐标
                this.Left = Cursor.Position.X - _formx;
                // With no border the form position is in screen coordinates; example: cursor at
                // (800, 400) with offset (49, 9) moves the form to (751, 391).
                this.Top = Cursor.Position.Y - _formy;

            }
        }


        #endregion


        /// <summary>
        /// Lets callers show or hide the action label after construction.
        /// </summary>
        public void ShowLab(bool vis)
        {
            this.lblControl.Visible = vis;
        }

        public void SetCaptain(string captain)
        {
            lblOrderDetail.Text = captain;
        }

        /// <summary>
        /// 设置程序配色
        /// </summary>
        private void InitControlColor()
        {
            // Title bar and action label both follow the current application colour and are
            // reapplied by the colour-change handler.
            pnlTitle.BackColor = ColorService.Instance.NormalColor;
            lblControl.BackColor = ColorService.Instance.NormalColor;
        }

        /// <summary>
        /// 系统配色改变后的事件
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        #region 属性

        public string ControlText { get; set; }
        /// <summary>
        /// Only InitDataHasControl assigns it.
        /// </summary>
        public Action ControlAction { get; set; }

        public void SetSize(int x, int y)
        {
            Size = new Size(x, y);
        }

        #endregion
    }
}
