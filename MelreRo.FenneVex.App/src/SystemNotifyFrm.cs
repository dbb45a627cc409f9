/*
 * Shows system notifications in a borderless window whose body is a web page. The constructor
 * loads images, wires drag and close events, and follows the app colour through ColorService. On
 * Load it refreshes the notification service, builds a page address from the session id and
 * navigates to it, then shows the main form's opaque layer. Closing hides that layer and disposes
 * the form, which also removes the colour subscription.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App
{
    public partial class SystemNotifyFrm : Form
    {
        /// <summary>
        /// The owner form, used only to show and hide its opaque layer around this window's
        /// lifetime.
        /// </summary>
        private MainFrm _mainFrm;

        /// <summary>
        /// The cursor offset inside the title panel at mouse-down, kept between DragFormDown and
        /// DragFormMove.
        /// </summary>
        private int _formX, _formY;

        /// <summary>
        /// 加载所有系统通知
        /// </summary>
        private readonly string baseurl = "http://notify.example/Home/Index/getSystemUrl?id=";

        public SystemNotifyFrm(MainFrm mainFrm)
        {
            this.InitializeComponent();

            this._mainFrm = mainFrm;

            // The Init steps use controls, so they run after InitializeComponent.
            this.InitStyle();
            this.InitEvent();

            this.InitControlColor();
            ColorService.Instance.OnAppColorChanged += this.Instance_OnAppColorChanged;
            // Unsubscribing on Disposed stops the ColorService singleton from calling into this
            // form after it is closed.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= this.Instance_OnAppColorChanged;
        }

        private void InitStyle()
        {
            // pbClose.Tag holds a name pattern; filling it with "normal" gives the resting image
            // name.
            this.pbClose.Image = ImagesContainer.GetImage(string.Format(this.pbClose.Tag.ToString(), "normal"));
            // The window icon is made from the bitmap's native icon handle.
            this.Icon = System.Drawing.Icon.FromHandle(new Bitmap(ImagesContainer.GetImage("48x48.ico")).GetHicon());
            plTitle.BackgroundImage = ImagesContainer.GetImage("login_bg.png");
        }

        private void InitEvent()
        {
            // The form has no border, so dragging the title panel is the way to move it.
            this.plTitle.MouseDown += new MouseEventHandler(this.DragFormDown);

            this.plTitle.MouseMove += new MouseEventHandler(this.DragFormMove);


            this.Load += new EventHandler(this.SystemNotifyFrm_Load);

            this.pbClose.Click += (sender, args) => { this.CloseForm(); };

            this.pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
            this.pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
            this.pbClose.MouseDown += NavigateStyleTool.MouseDown;
            this.pbClose.MouseUp += NavigateStyleTool.MouseUp;
        }

        private void SystemNotifyFrm_Load(object sender, EventArgs e)
        {
            this.InitData();
        }
        /// <summary>
        /// 获取系统通知
        /// </summary>
        private void InitData()
        {
            try
            {
                // Any exception from the services, the session lookup or navigation is swallowed,
                // so the opaque layer below is still shown.
                SystemNotifyService.Instance.LoadSystemNotify();
                SystemNotifyService.Instance.GetCacheSystemNotify();
                int businessId = GlobalCacheService.Instance.Session.Id;

                // The decimal session Id is appended to baseurl, which ends in "id=".
                string url = baseurl + businessId.ToString();
                this.browser.Navigate(url);
                
            }
            catch
            {
            }

            // This pairs with SetOpaqueLayerFrmHide in CloseForm.
            this._mainFrm.SetOpaqueLayerFrmShow();
        }

        private void PlControlPaint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // It draws a 1-pixel solid border in one grey on all four sides of the sending panel.
            ControlPaint.DrawBorder(e.Graphics, (sender as Panel).ClientRectangle, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid);
        }

        private void DragFormDown(object sender, MouseEventArgs e)
        {
            // One pixel is taken off each coordinate of the offset.
            this._formX = e.X - 1;
            this._formY = e.Y - 1;
        }

        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // While the left button is held, the form moves so the cursor keeps its offset.
                // Example: a mouse-down at (100,10) stores (99,9); at screen point (600,300) the
                // form goes to Left 501, Top 291.
                this.Left = Form.MousePosition.X - this._formX;
                this.Top = Form.MousePosition.Y - this._formY;
            }
        }

        private void CloseForm()
        {
            // The layer is hidden first; Dispose then closes the window and raises Disposed.
            this._mainFrm.SetOpaqueLayerFrmHide();

            this.Dispose();
        }

        private void InitControlColor()
        {
            // This is reapplied by Instance_OnAppColorChanged whenever the app colour changes.
            plTitle.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }
    }
}
