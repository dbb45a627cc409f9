/*
 * Shows a scrollable list of goods entries for a payment screen. A code typed or scanned into the
 * input box is looked up in the cached goods list held by GlobalCacheService, and a match is
 * appended to the flow panel as a highlighted uc_GoodItem. No field stores the selection: the
 * entry whose BackColor equals RGB(83,182,235) counts as selected, and the selection, deletion and
 * key-handling methods all read or write that color. GetGoodsTempList refreshes the cache on a
 * background thread and passes the notice text back through Invoke. The host drives navigation
 * through Active, Up, Down and Enter, which return currentStep, and reads the result with
 * getScanGoods, which merges entries with the same goods_id into one counted line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Infrastructure.Repository;
namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_Goods : UserControl
    {
        /// <summary>
        /// Set by Active and cleared by UnActive.
        /// </summary>
        private bool _isActive;
        /// <summary>
        /// Step value returned to the host by Active, Enter, Up, Down and SetpToSetp; Up and Down
        /// reset it to 0.
        /// </summary>
        int currentStep = 0;//当前侦焦点切换的step控制
        AliCouponInfo selectedInfo;
        ICashService cashService;
        /// <summary>
        /// Set by AddGoodItem: true when the code matched a cached goods item and an entry was
        /// added, false when nothing matched, so callers can read it right after the call.
        /// </summary>
        public bool fail = false;
        bool useSku = true;
        /// <summary>
        /// Makes GetGoodsTempList ignore new requests while DoGetList is running; DoGetList clears
        /// it on the worker thread.
        /// </summary>
        bool isLoading = false;
        private Thread threadLoadList;
        /// <summary>
        /// Created in OnLoad and used by DoGetList, so GetGoodsTempList needs the control to have
        /// loaded first.
        /// </summary>
        private IOrderWaterRepository _iorderWaterRepository;
        /// <summary>
        /// Window handle passed to the AddGoodItem form that lblAddGood opens.
        /// </summary>
        public IntPtr MaIntPtr = IntPtr.Zero;

        /// <summary>
        /// These three layout values replace AddGoodItem's layout arguments on every call;
        /// InitGoods changes them to 30, 15 and 65.
        /// </summary>
        public int ItremHeight = 45;
        public int ItemSpiltY = 15;
        public int Spilt = 30;
        public uc_Goods()
        {
            // InitializeComponent runs first because InitStyle and InitEvent use the controls that
            // the designer creates.
            InitializeComponent();
            InitStyle();
            InitEvent();
        }


        public void FocusBar()
        {
            // Moves keyboard focus to the code box, so typed or scanned codes go there.
            this.txtGoodCode.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The handler is removed again on Disposed, so the shared ColorService instance does
            // not call into a disposed control.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            _iorderWaterRepository = new OrderRepository(new CommonResultRepository());
            // KeyUp attaches the KeyDown handler for this control, and OnLoad is where it is
            // called.
            KeyUp();
        }


        private void InitEvent()
        {
            // A negative Delta means scrolling down. Each notch moves 50 pixels, held within
            // 0..Maximum: with Value 20 and the wheel turned up, 20 is not above 50, so Value
            // becomes 0 instead of -30, which the scroll setter would reject.
            this.flpnlList.MouseWheel += (sender, e) =>
            {
                if (e.Delta < 0)
                {
                    if (flpnlList.VerticalScroll.Maximum > flpnlList.VerticalScroll.Value + 50)
                    {
                        flpnlList.VerticalScroll.Value += 50;
                    }
                    else
                    {
                        flpnlList.VerticalScroll.Value = flpnlList.VerticalScroll.Maximum;
                    }
                }
                else
                {
                    if (flpnlList.VerticalScroll.Value > 50)
                    {
                        flpnlList.VerticalScroll.Value -= 50;
                    }
                    else
                    {
                        flpnlList.VerticalScroll.Value = 0;
                    }
                }
            };
            // Arrow keys pressed while the list itself has focus shift its scroll position by 50
            // pixels.
            this.flpnlList.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Up)
                {
                    flpnlList.VerticalScroll.Value += 50;
                }
                if (e.KeyCode == Keys.Down)
                {
                    flpnlList.VerticalScroll.Value -= 50;
                }
            };
            // The designer puts btnCmd at x = -100, outside the visible area. Its click jumps the
            // list to Maximum - 1 and hides the horizontal scrollbar.
            this.btnCmd.Click += (sender,e) => { 
              this.flpnlList.VerticalScroll.Value=this.flpnlList.VerticalScroll.Maximum-1;
              this.flpnlList.HorizontalScroll.Enabled = false;
              this.flpnlList.HorizontalScroll.Visible = false;
            };
            // The shortcut hint shows ProgramConfig.GoodsKey in place of the text set by the
            // designer.
            lblKey.Text = MelreRo.FenneVex.Application.GlobalCacheService.Instance.ProgramConfig.GoodsKey;
            this.BackColor = Color.White;
        
            this.pnlInput.Paint += (sender, e) =>
            {
                // Draws a 1-pixel border in the theme color on all four sides of the input panel
                // each time it paints.
                ControlPaint.DrawBorder(e.Graphics, (sender as Panel).ClientRectangle, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid,
                           ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid,
                           ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid);
            };

            this.flpnlList.Paint += (sender, e) =>
            {
                // Width - 1 and Height - 1 keep the right and bottom edges inside the client area,
                // because DrawRectangle draws one pixel beyond the size it is given.
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(ColorService.Instance.NormalColor)), new Rectangle(flpnlList.ClientRectangle.X, flpnlList.ClientRectangle.Y, flpnlList.ClientRectangle.Width - 1, flpnlList.ClientRectangle.Height - 1));
            };

            this.lblRefreshData.Click += (sender, e) => {
                GetGoodsTempList();
            };
            this.txtGoodCode.KeyDown += (sender, e) =>
            {
                // Enter adds an entry only when the cached goods list exists and is not empty,
                // then clears the box for the next code. Tab passes control to the host through
                // _clickFunc, and Delete removes the highlighted entries.
                if (e.KeyCode == Keys.Return && GlobalCacheService.Instance.goodsListObj!=null && GlobalCacheService.Instance.goodsListObj.Count>0)
                {
                    AddGoodItem();
                    this.txtGoodCode.Clear();
                }
                if (e.KeyCode == Keys.Tab)
                {
                    if (_clickFunc != null)
                    {
                        _clickFunc();
                    }
                }
                if (e.KeyCode == Keys.Delete)
                {
                    Delete();
                }
            };
            this.lblAddGood.Click += (sender, e) => {
                // The form gets the host handle both through its constructor and through
                // _MasterIntPtr. It is shown with this control as owner and then set TopMost.
                AddGoodItem frm = new AddGoodItem(MaIntPtr);
                frm._MasterIntPtr = MaIntPtr;
                frm.Show(this);
                frm.BringToFront();
                frm.TopMost = true;
            };
            // Runs for every added entry. It turns both scrollbars back on and attaches a Scroll
            // handler that copies the new value and repaints.
            this.flpnlList.ControlAdded += (sender, e) =>
            {
                this.flpnlList.VerticalScroll.Enabled = true;
                this.flpnlList.VerticalScroll.Visible = true;
                this.flpnlList.HorizontalScroll.Enabled = true;
                this.flpnlList.HorizontalScroll.Visible = true;
                this.flpnlList.Scroll += (sender2, e2) => {
                    flpnlList.VerticalScroll.Value = e2.NewValue;
                    CleanOverflowLine();
                };
                // Once the list holds more than 4 entries, every entry is set to width 266, or to
                // 375 when a top-level window titled "PayGoodsFrm" exists. Win32 FindWindow looks
                // that window up by its title.
                if (flpnlList.Controls.Count > 4)
                {
                    foreach (Control item in flpnlList.Controls)
                    {
                        if (Win32Api.FindWindow(null, "PayGoodsFrm") == IntPtr.Zero)
                        {
                            item.Width = 266;
                        }
                        else
                        {
                            item.Width = 375;
                        }
                    }
                }
            };
        }
        /// <summary>
        /// 清除flpnlList里边溢出控件边框错乱线
        /// </summary>
        private void CleanOverflowLine()
        {
            // Repaints the whole panel, so the border from its Paint handler is drawn again after
            // a scroll.
            flpnlList.Invalidate();
        }
        /// <summary>
        /// type 1 scrolls up 45 pixels, the default entry height, and stops at 0. Any other value
        /// scrolls down 45 pixels. With 4 or fewer entries the scroll position stays as it is.
        /// </summary>
        public void AutoScrollToSelectItem(int type)
        {
            ControlCollection ctr = this.flpnlList.Controls;
            if (ctr.Count <= 4) return;
            if (type == 1)
            {
                this.flpnlList.VerticalScroll.Value = Math.Max(0, this.flpnlList.VerticalScroll.Value - 45);
            }
            else
            {
                this.flpnlList.VerticalScroll.Value = this.flpnlList.VerticalScroll.Value + 45;
            }
            CleanOverflowLine();
        }

        private void Delete()
        {
            // Disposes each uc_GoodItem that has the selection color, and disposing a control
            // takes it out of flpnlList.Controls. Entries are compared by exact ARGB value, so
            // only colors set through FromArgb(83,182,235) match.
            foreach (Control control in this.flpnlList.Controls)
            {
                if (control is uc_GoodItem)
                {
                    Color color = Color.FromArgb(83, 182, 235); 
                    if (control.BackColor == color)
                    {
                        control.Dispose();
                    }
                }
            }
        }
        private void selectLast()
        {
            // Gives the last control the selection color and leaves its ForeColor as it is.
            // Delete2 calls it so that a selection remains after a deletion.
            if (this.flpnlList.Controls.Count == 0) return;
            Control last = this.flpnlList.Controls[this.flpnlList.Controls.Count - 1];
            last.BackColor = Color.FromArgb(83, 182, 235);
        }

        /// <summary>
        /// 单品输入框获得焦点
        /// </summary>
        public void EnterFocus()
        {
            if (this.Enabled)
            {
                // Reads a copy of the program config. When useSingleVoucher is set, a Tab
                // keystroke goes to the active window to move focus past this control.
                var cfg = GlobalCacheService.Instance.Clone(GlobalServiceXmlType._PROGRAM_CONFIG) as ProgramConfig;
                if (cfg.useSingleVoucher)
                {
                    SendKeys.Send("{tab}");
                }
            }
        }

        /// <summary>
        /// 按下上键
        /// </summary>
        public void KeyUp()
        {
            // Up moves the selection one entry higher. Enter calls the host callback, but only
            // while the control is enabled.
            this.KeyDown += (sender, e) =>
            {
                //KeyUp
                if (e.KeyCode == Keys.Up)
                {
                    FocusItem();
                }
                //KeyEnter
                if (e.KeyCode == Keys.Return && this.Enabled)
                {
                    if (_clickFunc != null)
                    {
                        _clickFunc();
                    }
                }

            };
        }
        /// <summary>
        /// 选中前一项
        /// </summary>
        private void FocusItem()
        {
            // selectIndex returns 0 both when nothing is selected and when the first entry is
            // selected. In either case the result here is -1 and nothing changes. With entry 3
            // selected, entry 2 becomes the selection.
            int _index = selectIndex() - 1;
            if (_index >= 0)
            {
                upStyle(_index);
            }
        }
        /// <summary>
        /// 选中后一项
        /// </summary>
        private void DownFocusItem()
        {
            // No upper check is needed, because upStyle ignores an index at or past the end. With
            // nothing selected, selectIndex returns 0, so entry 1 becomes the selection.
            int _index = selectIndex() + 1;
            upStyle(_index);
        }

        /// <summary>
        /// 单品列表增加单品
        /// </summary>
        public void AddGoodItem(string bar="",int spilt=30,int itemheight=45,int itemSpiltY=15)
        {
            // Clears every highlight first, so the new entry ends up as the only selected one.
            cleanItemStyle();
            spilt = this.Spilt;
            itemheight = this.ItremHeight;
            itemSpiltY = this.ItemSpiltY;
            // An empty bar means the trimmed text from the input box is used instead.
            if (bar == string.Empty)
            {
                bar = txtGoodCode.Text.Trim();
            }
            // Matches goods_id exactly; goodsListObj must not be null here, a condition that the
            // Enter key handler checks before calling.
            bool exit = GlobalCacheService.Instance.goodsListObj.Where(t => t.goods_id == bar).Count() > 0;
            if (exit)
            {
                GoodsItem data = GlobalCacheService.Instance.goodsListObj.Where(t => t.goods_id == bar).FirstOrDefault();
                uc_GoodItem item = new uc_GoodItem();
                item.BackColor = Color.FromArgb(83, 182, 235);
                
                // With the designer width of 285 and Spilt 30 the width is 285 - 30 + 18 = 273;
                // after InitGoods sets Spilt to 65 it becomes 238.
                item.Width = flpnlList.Width - spilt + 18;
                item.Height = itemheight;
                // Moves the divider label up by itemSpiltY pixels, 15 by default, so it fits the
                // row height that was set.
                item.lbSpilt.Location = new Point(item.lbSpilt.Location.X, item.lbSpilt.Location.Y - itemSpiltY);
                item.Init(data.goods_tag, data.goods_name, "×1");
                item.DelSelfControl();
                // The entry gets its own GoodsItem with these four fields, and getScanGoods reads
                // from that object.
                item.Item = new GoodsItem
                {
                    goods_id = data.goods_id,
                    goods_tag = data.goods_tag,
                    price = data.price,
                    goods_name = data.goods_name,
                };
                item.lblDel.Click += (sender, e) =>
                {
                    item.Dispose();
                };
                // Runs before Add, so AutoSyncSize counts only the entries already in the list.
                AutoSyncSize();
                flpnlList.Controls.Add(item);
                FlowLayoutPanel pl = flpnlList as FlowLayoutPanel;
                pl.ScrollControlIntoView(item);
                ScrollToEnd();
                this.flpnlList.Invalidate();
                // The empty-list notice is hidden once the list has an entry.
                pnlNotifyContainer.Visible = false;
                this.fail = true;
                return;
            }
            this.fail = false;
        }

        public void ScrollToEnd()
        {
        }

        /// <summary>
        /// 取当前控件宽度
        /// </summary>
        private int getItemWidth()
        {
            // Returns the first control's width, or 0 when the list is empty.
            if (flpnlList.Controls.Count > 0)
                return flpnlList.Controls[0].Width;
            return 0;
        }
        private void AutoSyncSize()
        {
            // With 4 or fewer entries, each is set to width 284 unless a "PayGoodsFrm" window
            // exists, in which case widths stay as they are; the ControlAdded handler covers lists
            // of more than 4.
            if (flpnlList.Controls.Count <= 4)
            {
                foreach (Control item in flpnlList.Controls)
                {
                    if (Win32Api.FindWindow(null, "PayGoodsFrm") == IntPtr.Zero)
                    {
                        item.Width = 284;
                    }
                }
            }
        }
        /// <summary>
        /// 清除条目样式
        /// </summary>
        private void cleanItemStyle()
        {
            foreach (Control control in this.flpnlList.Controls)
            {
                if (control is uc_GoodItem)
                {
                    // Resetting BackColor also clears the selection, because the selection is read
                    // from that color.
                    control.ForeColor = System.Drawing.Color.Black;
                    control.BackColor = System.Drawing.Color.Transparent;
                }
            }
        }
        /// <summary>
        ///计算选中的项
        /// </summary>
        private int selectIndex()
        {
            // Returns the index of the last highlighted entry, or 0 when none is highlighted. For
            // example, with entries 0 to 4 and entry 2 highlighted, it returns 2.
            int counter = 0;
            for (int i = 0; i <= this.flpnlList.Controls.Count - 1; i++)
            {
                Control control = this.flpnlList.Controls[i];
                if (control is uc_GoodItem)
                {
                    if (control.BackColor == Color.FromArgb(83, 182, 235))
                    {
                        counter = i;
                    }
                }
            }
            return counter;
        }
        /// <summary>
        /// 根据索引选中项目
        /// </summary>
        /// <param name="x"></param>
        private void upStyle(int x)
        {

            // An index at or past the end is ignored. A negative index removes every highlight.
            // Controls that are not uc_GoodItem are skipped but still count toward the index.
            if (x >= flpnlList.Controls.Count)
            {
                return;
            }
            for (int i = 0; i <= this.flpnlList.Controls.Count - 1; i++)
            {
                Control control = this.flpnlList.Controls[i];
                if (control is uc_GoodItem)
                {
                    if (i == x)
                    {
                        control.BackColor = Color.FromArgb(83, 182, 235);
                        control.ForeColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        control.BackColor = System.Drawing.Color.Transparent;
                        control.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }
        #region 数据处理
        /// <summary>
        /// 获得单品列表
        /// </summary>
        public void GetGoodsTempList()
        {
            if (!isLoading)
            {
                // Shows the waiting notice in the disabled color, aborts any earlier worker, and
                // starts a background thread, so the process does not wait for the request to
                // finish before it exits.
                isLoading = true;
                this.pnlNotifyContainer.Visible = true;
                this.lblNotify.ForeColor = MelreRo.FenneVex.Application.ColorService.Instance.DisableColor;
                this.lblNotify.Text = "数据同步中，请稍后";
                if (threadLoadList != null)
                {
                    threadLoadList.Abort();
                }
                threadLoadList = new Thread(new ThreadStart(DoGetList));
                threadLoadList.IsBackground = true;
                threadLoadList.Start();
            }
        }

        /// <summary>
        /// 获得临时列表
        /// </summary>
        private void DoGetList()
        {
            string message = string.Empty;
            try
            {
                // Runs on the worker thread. The reply is parsed twice: first to check that status
                // equals "10000", then into NewResponseModel, whose lists field is itself JSON
                // holding the goods array.
                var result = _iorderWaterRepository.GoodsList(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey);
                if (!string.IsNullOrEmpty(result))
                {
                    if (JsonHelper.Deserialize(result).status == "10000")
                    {
                        NewResponseModel dto = JsonHelper.Deserialize<NewResponseModel>(result);
                        List<GoodsItem> list = JsonHelper.Deserialize<List<GoodsItem>>(dto.lists);
                        GlobalCacheService.Instance.goodsListObj = list;
  
                    }

                }
            }
            catch (Exception ex)
            {
                // If anything fails, it is logged and the cached list stays as it was.
                LogUtil.ErrorLog("获取单品券列表异常", ex);
            }
            // Cleared after both success and failure, so the next refresh can start.
            isLoading = false;
            if (this != null && !this.IsDisposed)
            {
                try
                {
                    // Invoke moves the notice update onto the UI thread. The notice stays visible
                    // while the cache is null or empty, and its wording depends on whether items
                    // were found.
                    this.Invoke(new Action(() => {
                        pnlNotifyContainer.Visible = GlobalCacheService.Instance.goodsListObj != null && GlobalCacheService.Instance.goodsListObj.Count > 0 ? false : true;
                        if (string.IsNullOrEmpty(message))
                        {
                            if (GlobalCacheService.Instance.goodsListObj == null || GlobalCacheService.Instance.goodsListObj.Count() <= 0)
                            {
                                this.lblNotify.Text = "当前没有单品优惠\r\n" + "建议关闭单品优惠设置";
                            }
                            else
                            {
                                this.lblNotify.Text = "请" + "添加参与活动的商品";
                            }
                        }
                        else
                        {
                            this.lblNotify.Text = message;
                        }
                    }));
                }
                catch (InvalidOperationException)
                {
                    // The control was closed or disposed while the list was loading.
                    if (!this.IsDisposed && this.IsHandleCreated)
                    {
                        // The exception is thrown again only when the control is still alive with
                        // a handle. If it was disposed between the IsDisposed check and Invoke,
                        // the error is ignored.
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            // Rebuilds the list from the cached goods through Init.
            ClearItem();
            Init();
        }
        /// <summary>
        /// 清空条目
        /// </summary>
        private void ClearItem()
        {
            flpnlList.Controls.Clear();
            // The empty-list notice is shown again after the entries are cleared.
            this.pnlNotifyContainer.Visible = true;
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Turns on optimized double buffering at every paint, in addition to the styles that
            // InitStyle sets.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BorderColor { get; set; }

        private void Draw(Rectangle rectangle, Graphics g, int _radius)
        {

            Pen pen = new Pen(BorderColor);

            // Subtracting 2 from the width and 1 from the height keeps the outline inside the
            // rectangle.
            g.DrawPath(pen, DrawRoundRect(rectangle.X, rectangle.Y, rectangle.Width - 2, rectangle.Height - 1, _radius));
        }
        /// <summary>
        /// width and height are used as the right and bottom coordinates, not as offsets from x and
        /// y. radius is the size of each arc's bounding box. For example, x=0, y=0, width=100,
        /// height=40, radius=10 puts the arcs at (0,0), (90,0), (90,30) and (0,30), going clockwise
        /// from the top-left.
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(width - radius, y, radius, radius, 270, 90);
            gp.AddArc(width - radius, height - radius, radius, radius, 0, 90);
            gp.AddArc(x, height - radius, radius, radius, 90, 90);
            gp.CloseAllFigures();
            return gp;
        }

        private void InitStyle()
        {
            //DrawStyle
            this.lblRefreshData.Image = ImagesContainer.GetImage("icon_refresh.png");
            this.pnlNotifyContainer.Visible = true;
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together let the control paint
            // itself off-screen, which cuts flicker when the list scrolls or resizes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            //LabelStyle
            lblSure.ForeColor = System.Drawing.Color.White;
            lblSure.BackColor = ColorService.Instance.NormalColor;
            lblAddGood.BackColor = ColorService.Instance.NormalColor;
            lblKey.ForeColor = ColorService.Instance.NormalColor;
            // The shared ControlCommStyle mouse handlers give lblSure the same hover and press
            // look as other buttons.
            lblSure.MouseEnter += new EventHandler(ControlCommStyle.ControlMouseEnter);
            lblSure.MouseLeave += new EventHandler(ControlCommStyle.ControlMouseLeave);
            lblSure.MouseDown += new MouseEventHandler(ControlCommStyle.ControlMouseDown);
            lblSure.MouseUp += new MouseEventHandler(ControlCommStyle.ControlMouseUp);
        }
        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }
        private void InitControlColor()
        {
            // When the app theme changes, the current NormalColor is applied again to the border,
            // the labels and the buttons, and the panels are repainted.
            BorderColor = MelreRo.FenneVex.Application.ColorService.Instance.NormalColor;
            lblKey.ForeColor = ColorService.Instance.NormalColor;
            lblAddGood.BackColor = ColorService.Instance.NormalColor;
            lblSure.BackColor = ColorService.Instance.NormalColor;
            pnlGoodsList.Invalidate();
            Invalidate();
        }
        /// <summary>
        /// 初始化单品列表集合
        /// </summary>
        public void Init()
        {
            // Adds one unhighlighted entry for each cached goods item, 10 pixels narrower than the
            // panel.
            if (GlobalCacheService.Instance.goodsListObj != null && GlobalCacheService.Instance.goodsListObj.Count() > 0)
            {
                GlobalCacheService.Instance.goodsListObj.ForEach(good =>
                {
                    uc_GoodItem item = new uc_GoodItem()
                    {
                        Width = flpnlList.Width - 10,
                    };
                    item.Init(good.goods_tag, good.goods_name, "×1");
                    flpnlList.Controls.Add(item);
                });
            }
        }
        private void uc_Goods_Load(object sender, EventArgs e)
        {

        }
        public void setHeight(int height)
        {
            this.pnlGoodsList.Height = height;
        }
        public void setMHeight(int height)
        {
            this.Height = height;
        }
        public void moveSureBtn(int spilt, int y)
        {
            // Moves the button left by spilt and down by y. In InitGoods, (78,307) moved by
            // (20,-130) becomes (58,177).
            this.lblSure.Location = new Point(this.lblSure.Location.X - spilt, this.lblSure.Location.Y + y);
        }
        public void setBtnText(string str)
        {
            this.lblSure.Text = str;
            this.lblSure.BringToFront();
        }

        #region 单品方法提供
        public int Active(int setup = 0)
        {
            _isActive = true;
            // -1 keeps the current step, and any other value replaces it. The step that results is
            // returned.
            if (setup != -1)
            {
                this.currentStep = setup;
            }
            return currentStep;
        }

        public void UnActive()
        {
            _isActive = false;
        }

        public int Enter()
        {
            // Returns the current step without changing it.
            int resultStep = this.currentStep;
            return resultStep;
        }

        public int Up()
        {
            FocusItem();
            this.currentStep = 0;
            // Two calls scroll up 90 pixels in total.
            AutoScrollToSelectItem(1);
            AutoScrollToSelectItem(1);
            return this.currentStep;
        }

        public int Down()
        {
            DownFocusItem();
            this.currentStep = 0;
            // Two calls scroll down 90 pixels in total.
            AutoScrollToSelectItem(2);
            AutoScrollToSelectItem(2);
            return this.currentStep;
        }
        /// <summary>
        /// 获得扫描到的商品集合
        /// </summary>
        /// <returns></returns>
        public List<GoodsItem> getScanGoods()
        {
            List<GoodsItem> scanList = new List<GoodsItem>();
            foreach (Control item in this.flpnlList.Controls)
            {
                if (item is uc_GoodItem)
                {
                    uc_GoodItem goodItem = item as uc_GoodItem;
                    scanList.Add(new GoodsItem { goods_id = goodItem.Item.goods_id, goods_name = goodItem.Item.goods_name, price = goodItem.Item.price, goods_tag = goodItem.Item.goods_tag });
                }
            }
            // Groups entries by goods_id and sorts the groups by count, highest first; entries A,
            // B, A give A with 2 and then B with 1. Groups with equal counts stay in the order
            // they first appeared, because LINQ's OrderByDescending is stable.
            var ll = scanList.GroupBy(g=>g.goods_id)
                        .Select(g => new { number=g.Key, cnt = g.Count() })
                        .OrderByDescending(num => num.cnt)
                        .Select(num => new { number = num.number, cnt = num.cnt })
                        .ToList();
            List<GoodsItem> copy = new List<GoodsItem>();
            scanList.ForEach((t) => { copy.Add(t); });
            scanList.Clear();
            ll.ForEach(t => {
                var item = copy.Where(x => x.goods_id == t.number);
                // The name, tag and price come from the first entry that has this goods_id.
                var model = item.FirstOrDefault();
                scanList.Add(new GoodsItem
                {
                    goods_id = model.goods_id,
                    goods_count = t.cnt,
                    goods_name = model.goods_name,
                    goods_tag = model.goods_tag,
                    price = model.price
                });
            });
            return scanList;
        }
        #endregion

        internal void InitGoods()
        {

            this.lblTipMsg.Location = new Point(lblTipMsg.Location.X, lblRefreshData.Location.Y + 5);
            Spilt = 65;
            ItremHeight = 30;
            ItemSpiltY = 15;
            // The list grows by 43 pixels, 224 to 267, before pnlTip is placed under it at y = 30
            // + 267 = 297, so these two steps must stay in this order.
            this.pnlGoodsList.Height = this.pnlGoodsList.Height + 43;
            this.txtGoodCode.Font = new Font("微软雅黑", 25f,FontStyle.Bold);
            this.txtGoodCode.Height = 50;
            moveSureBtn(20, -130);
            this.pnlTip.Visible = true;
            this.pnlTip.Location = new Point(pnlGoodsList.Location.X, pnlGoodsList.Location.Y + pnlGoodsList.Height);
            this.lblAddGood.Location = new Point(lblAddGood.Location.X - 20, lblAddGood.Location.Y + 5);
            this.lblRefreshData.Location = new Point(lblRefreshData.Location.X + 20, lblRefreshData.Location.Y);
            setBtnText("确认(Enter)");
            this.lblSure.Size = new System.Drawing.Size(120,35);
            this.lblKey.Location = new Point(lblKey.Location.X- 20+3, lblKey.Location.Y + 2);
            this.label3.Location = new Point(label3.Location.X - 20, label3.Location.Y);
            this.label4.Location = new Point(label4.Location.X, label4.Location.Y - 5);
            this.lblAddGood.Height = lblRefreshData.Height - 10;
            this.lblSure.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSure.Location = new Point(lblSure.Location.X+20,lblSure.Location.Y);
            this.label3.Location = new Point(label3.Location.X + 20+15+1, label4.Location.Y);
        }

        public void Clean()
        {
            // Clears the code box and all entries, and shows the notice again.
            txtGoodCode.Clear();
            ClearItem();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // EnterFocus may send a Tab. After that, the parent's enterSupp is set to the opposite
            // of Enabled when the parent is a PayChannelControl.
            EnterFocus();
            if (this.Parent != null && this.Parent is PayChannelControl)
            {
                if (this.Enabled)
                {
                    (this.Parent as PayChannelControl).enterSupp = false;
                }
                else
                {
                    (this.Parent as PayChannelControl).enterSupp = true;
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Character 127 is the ASCII DEL character, so it removes the highlighted entries.
            if (e.KeyChar == (char)127)
            {
                Delete();
            }
        }

        /// <summary>
        /// Host callback that runs on Tab in the code box and on Enter in this control while it is
        /// enabled.
        /// </summary>
        public Action _clickFunc { get; set; }

        internal void Delete2()
        {
            // After the deletion the last remaining entry is selected, and the widths are checked
            // again.
            Delete();
            selectLast();
            AutoSyncSize();
        }

        public void SetpToSetp(Action<int> action)
        {
            // Passes currentStep to the action through DynamicInvoke, a late-bound call; action
            // must not be null.
            action.DynamicInvoke(this.currentStep);
        }
    }
}
