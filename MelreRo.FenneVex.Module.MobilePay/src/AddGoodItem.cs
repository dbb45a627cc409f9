/*
 * A borderless dialog takes a typed or scanned goods code and passes it to another open form.
 * While it is open it sets enterSupp to false on the cash plug-in form's payChannelControl, and on
 * Load it asks the master window to show its opaque layer; CloseForm undoes both. Enter or the
 * confirm label runs addDynamicGoodItem, which checks the code against the cached goods list and
 * calls addGood on the plug-in form, or, when a window titled PayGoodsFrm exists, hands the code
 * to that form instead. Closing through Escape or the close picture sets isclosed, which stops the
 * success alert shown on disposal.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;

#endregion

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class AddGoodItem : Form
    {
        private IntPtr _mianIntPtr;
        /// <summary>
        /// The drag offsets are static, so every instance of this form shares them.
        /// </summary>
        private static int _formx;
        private static int _formy;
        private Timer t;
        /// <summary>
        /// Only the Escape and close-picture paths set this; while it stays false, disposal shows
        /// the success alert.
        /// </summary>
        private bool isclosed;

        public AddGoodItem(IntPtr maIntPtr)
        {
            InitializeComponent();
            InitStyle();
            InitEvent();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            // With a 1920x1040 working area this gives (810, 220); the CenterScreen start position
            // set below is applied when the form is shown.
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Width/2 - 150,
                Screen.PrimaryScreen.WorkingArea.Height/2 - 300);

            // The key is looked for by scanning the pairs, so a missing "CashPlugInFrm" entry
            // skips this block instead of being indexed.
            if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "CashPlugInFrm").Count() > 0)
            {
                IntPtr ptr = GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];

                if (ptr != IntPtr.Zero)
                {
                    // payChannelControl and enterSupp are bound at run time; Control.FromHandle
                    // returns null for a handle that is not a managed control, and the member
                    // access then throws.
                    dynamic plugInfrm = Control.FromHandle(ptr);
                    plugInfrm.payChannelControl.enterSupp = false;
                }
            }

            StartPosition = FormStartPosition.CenterScreen;
            _mianIntPtr = maIntPtr;
        }

        private void InitStyle()
        {
            SetStyle(
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
            // The tag "btn_close_{0}.png" formatted with "normal" gives "btn_close_normal.png".
            pbClose.Image = ImagesContainer.GetImage(string.Format(pbClose.Tag.ToString(), "normal"));
            BackColor = Color.White;
            // Replaces the font set in the designer.
            txtGoodCode.Font = new Font("微软雅黑", 25f, FontStyle.Bold);
            // NormalColor is read on every paint, so the 1-pixel border follows a colour change at
            // the next repaint.
            pnlMain.Paint += (sender, e) => { ControlPaint.DrawBorder(e.Graphics, (sender as Panel).ClientRectangle, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid); };
        }

        [DllImport( "user32.dll" )]
		public static extern int SendMessage( IntPtr hWnd, int msg, int wParam, int lParam );

        [DllImport( "user32.dll", CharSet = CharSet.Auto )]
        public static extern int SendMessage( IntPtr hWnd, int msg, int wParam, ref DatalParam lParam );

        [DllImport("user32.dll")]
        public static extern int PostMessage(IntPtr hWnd, int msg, int wParam,
            int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, int wParam,
            ref DatalParam lParam);

        [DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr handle, bool bInvert);

        /// <summary>
        /// Sends wParam and lParam as 1, 1 to mean hide; SetOpaqueLayerFrmShow sends 0, 0; the
        /// receiving window decides what they do.
        /// </summary>
        public static void SetOpaqueLayerFrmHide(IntPtr handle)
        {
            SendMessage(handle, WinformMessageConfig.OpaqueLayerMessage, 1, 1);
        }

        /// <summary>
        /// Sends the show message only when the target's _opaqueLayerFrm is null or not visible, so
        /// an already visible layer gets no second message; any exception, such as a missing member
        /// or a null control, is swallowed so Load goes on.
        /// </summary>
        public static void SetOpaqueLayerFrmShow(IntPtr handle)
        {
            try
            {
                if (((dynamic)Control.FromHandle(handle))._opaqueLayerFrm == null)
                {
                    SendMessage(handle, WinformMessageConfig.OpaqueLayerMessage, 0, 0);
                }
                else
                {
                    if (((dynamic)Control.FromHandle(handle))._opaqueLayerFrm.Visible == false)
                    {
                        SendMessage(handle, WinformMessageConfig.OpaqueLayerMessage, 0, 0);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams HandleParam = base.CreateParams;
                HandleParam.ClassStyle |= 0x20000; //加上窗口阴影
                return HandleParam;
            }
        }

        /// <summary>
        /// pnlInput takes NormalColor only in the designer, so a colour change reaches the title
        /// panel and the confirm label but not the input panel.
        /// </summary>
        private void InitControlColor()
        {
            plTitle.BackColor = ColorService.Instance.NormalColor;

            lblSure.BackColor = ColorService.Instance.NormalColor;
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            isclosed = true;
            CloseForm();
        }


        #region Events Handler

        private void DragFromDown(object sender, MouseEventArgs e)
        {
            // The offset is in the coordinates of the control that got the press, less one pixel.
            _formx = e.X - 1;
            _formy = e.Y - 1;
        }

        private void DragFromMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // While the left button is held, the window is placed so the cursor keeps that
                // offset.
                Left = Cursor.Position.X - _formx;
                Top = Cursor.Position.Y - _formy;
            }
        }

        public void selfMove()
        {
            FlashWindow(this.Handle, true);
            // r.Next(8) - 4 gives a shift from -4 to 3 pixels; 22 rounds of two 10 ms sleeps block
            // the UI thread for about 440 ms before the window is back at p.
            Random r = new Random((int)DateTime.Now.Ticks);
            Point p = this.Location;

            for (int i = 0; i < 22; i++)
            {

                this.Location = new Point(p.X + r.Next(8) - 4, p.Y + r.Next(8) - 4);
                System.Threading.Thread.Sleep(10);
                this.Location = p;
                System.Threading.Thread.Sleep(10);
            }
        }

        private void InitEvent()
        {
            //头部拖动控制-------------------------
            plTitle.MouseDown += DragFromDown;
            lblApplicationName.MouseDown += DragFromDown;
            plTitle.MouseMove += DragFromMove;
            lblApplicationName.MouseMove += DragFromMove;

            pbClose.MouseEnter += NavigateStyleTool.ImageMouseEnter;
            pbClose.MouseLeave += NavigateStyleTool.ImageMouseLeave;
            pbClose.MouseDown += NavigateStyleTool.ImageMouseDown;
            pbClose.MouseUp += NavigateStyleTool.ImageMouseUp;
            pbClose.Click += (sender, args) => { isclosed = true; CloseForm(); };
            pbClose.Click += pbClose_Click;
            pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
            pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
            pbClose.MouseDown += NavigateStyleTool.MouseDown;
            pbClose.MouseUp += NavigateStyleTool.MouseUp;
            // lblOut acts as a placeholder: hidden while the box has text, shown again when it is
            // empty.
            txtGoodCode.TextChanged += (param0, param1) =>
            {
                if (txtGoodCode.Text.Length > 0)
                {
                    lblOut.Hide();
                    
                }
                else
                {
                    lblOut.Show();
                }
            };
            lblSure.Click += (param0, param1) => { addDynamicGoodItem(); };
            //键盘事件  
            txtGoodCode.KeyDown += (sender, e) => 
            {
                // Enter acts only when the cached goods list has items; otherwise the key is not
                // suppressed and goes into the multiline box.
                if (e.KeyCode == Keys.Return && GlobalCacheService.Instance.goodsListObj != null && GlobalCacheService.Instance.goodsListObj.Count > 0)
                {
                    // The box is multiline: the Enter must not also go in as a new line, which would
                    // stand before every later code (the refusal's SendKeys backspace is lost where
                    // no window is active, as under Mono without a window manager).
                    e.SuppressKeyPress = true;
                    addDynamicGoodItem();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    isclosed = true;
                    CloseForm();
                }
            };

            // Load reads _MasterIntPtr, so it must be assigned before the form is shown.
            Load += (param0, param1) => { SetOpaqueLayerFrmShow(_MasterIntPtr); };

            // CloseForm calls Dispose, which raises this event, so the modal alert (opened with
            // Opacity 0 and its OK label hidden) blocks CloseForm until the alert closes.
            Disposed += (sender, e) =>
            {
                if (isclosed == false)
                {
                    LFAlertFrm lf = new LFAlertFrm("添加单品成功！",
                        "单品添加", MessageBoxButtons.OK, true, 150) { lblSure = { Visible = false }, Opacity = 0 };

                    lf.ShowDialog();
                }
            };
        }

        /// <summary>
        /// The window title decides the path: with no PayGoodsFrm the code is checked locally, with
        /// one that form does the check.
        /// </summary>
        private void addDynamicGoodItem()
        {
            if (Win32Api.FindWindow(null, "PayGoodsFrm") == IntPtr.Zero)
            {
                IntPtr ptr = GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];

                List<GoodsItem> gdlist = GlobalCacheService.Instance.goodsListObj;
                // The match is exact: with goods_id "6901234" cached, "6901234" passes but "
                // 6901234" does not.
                Boolean binit = gdlist != null && gdlist.Where(t => t.goods_id == txtGoodCode.Text).Count() > 0;

                if (!binit)
                {
                    lblMsg.Text = "该商品没有参加优惠, 请重新扫码";
                    lblMsg.Show();
                    txtGoodCode.Clear();
                    SendKeys.Send("{BKSP}");
                    return;
                }
                // The code is handed on before the form closes, because CloseForm disposes the
                // form and its text box.
                IntPtr plugInIntPtr = GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];

                ((dynamic)Control.FromHandle(plugInIntPtr)).addGood(txtGoodCode.Text);
                lblMsg.Text = "";
                lblMsg.Hide();
                ((dynamic)Control.FromHandle(plugInIntPtr)).payChannelControl.enterSupp = false;
                CloseForm();
            }
            else
            {
                ((dynamic)Control.FromHandle(Win32Api.FindWindow(null, "PayGoodsFrm"))).addGoodByQuityKey(txtGoodCode.Text);

                // When fail is true after addGoodByQuityKey, this form closes with isclosed false,
                // so the success alert follows; otherwise the refusal is shown and the box
                // cleared.
                if (((dynamic)Control.FromHandle(Win32Api.FindWindow(null, "PayGoodsFrm"))).fail == true)
                {
                    lblMsg.Text = "";
                    lblMsg.Hide();
                    CloseForm();
                }
                else
                {
                    lblMsg.Text = "该商品没有参加优惠, 请重新扫码";
                    lblMsg.Show();
                    txtGoodCode.Clear();
                    SendKeys.Send("{BKSP}");
                }
            }
        }
        #endregion

        /// <summary>
        ///     颜色发生改变
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            // Reapplies only the colours that InitControlColor sets.
            InitControlColor();
        }
	    
		
/// <summary>
/// Handle of the window that owns the opaque layer, used on Load and in CloseForm.
/// </summary>
public IntPtr _MasterIntPtr { get; set; }

		/// <summary>
		///     关闭窗体
		/// </summary>
		private void CloseForm()
		{
		    // The layer is hidden before Dispose, so it goes even while the success alert raised
		    // by disposal is still open.
		    SetOpaqueLayerFrmHide(_MasterIntPtr);
			Dispose();
			if (IsDisposed)
			{
                // enterSupp is set back to true only after Dispose returns, so it stays false
                // while the success alert is open.
                if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "CashPlugInFrm").Count() > 0)
			    {
			        IntPtr ptr = GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];
			        ((dynamic)Control.FromHandle(ptr)).payChannelControl.enterSupp = true;
			    }
			}
		}
			
    }
}
