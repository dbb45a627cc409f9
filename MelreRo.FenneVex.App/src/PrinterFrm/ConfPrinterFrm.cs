/*
 * Shows a borderless dialog that lists the user's own printers, one PrinterRow per printer in
 * flpPrinters, and lets the user add, remove and save them. The constructor that takes a handle
 * sets up the style, events and colours. On Load, each saved SelfPrinters entry, stored as a
 * "name,type" string, becomes a row through add_dy_printRow, which also copies each name into the
 * printers list. The Save button writes the rows back to SelfPrinters and saves the print config.
 * Either way of closing leads to the Disposed handler, which stores the names in tempPrints and
 * refreshes the settings window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.App.Properties;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper.Find.Forms;
using MelreRo.FenneVex.Common.PrintHelper.Find.SysPrintMap;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.Module.MobilePay;

namespace MelreRo.FenneVex.App.PrinterFrm
{
    public partial class ConfPrinterFrm : BaseQueryPrinter
    {
        /// <summary>
        /// Win32 values: GCL_STYLE selects the window class style for GetClassLong and
        /// SetClassLong, and 131072 (0x20000) is the CS_DROPSHADOW bit that the constructor ORs
        /// into it.
        /// </summary>
        private const int CS_DropSHADOW = 131072;
        private const int GCL_STYLE = -26;

        private IntPtr _mainHandle;

        /// <summary>
        /// Holds the names of rows added through add_dy_printRow, in order, followed by the fixed
        /// entry appended on Load; for example, saved entries P1 and P2 give [P1, P2, fixed entry].
        /// </summary>
        private List<String> printers = new List<String>();

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// Only builds the controls; no events, colours, shadow or Load handlers are attached, so
        /// no rows are ever loaded with this constructor.
        /// </summary>
        public ConfPrinterFrm()
        {
            InitializeComponent();
        }

        public ConfPrinterFrm(IntPtr mainHandle)
        {
            printers = new List<String>();
            InitializeComponent();
            _mainHandle = mainHandle;
            // InitEvent must run after InitializeComponent because it subscribes to the designer's
            // controls; its Load handler is registered before the one below, so it runs first.
            InitStyle();
            InitEvent();
            InitControlColor();
            // Reads the current class style and writes it back with the drop shadow bit added; the
            // form uses FormBorderStyle.None, so it has no frame edge of its own.
            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(Handle, GCL_STYLE) | CS_DropSHADOW);
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // ColorService is one shared instance, so the handler is removed on Disposed;
            // otherwise the service would keep this form alive and recolour disposed controls.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            this.Load += (s, e) =>
            {
                flpPrinters.Padding = new Padding(0, 0, 0, -3);
                // Runs after InitPrinterListSelf, whose Load handler was subscribed first, so
                // flpPrinters already holds rows and InitListHeader only zeroes the margins.
                InitListHeader();
                // Appended after the saved names, so it sits last in printers unless more rows are
                // added later.
                printers.Add("关闭打印机");
            };
            // Runs on every way out: the Save button and the close button both close the dialog,
            // and the settings window then disposes it. It stores the row names in tempPrints, or
            // the printers list when no rows are left; by Disposed the rows are already gone, so
            // printers is what is stored, and removing a row removes its name from it.
            this.Disposed += (s, e) =>
            {
                List<String> atemp = new List<String>();
                foreach (Control list in flpPrinters.Controls)
                {
                    if (list is PrinterRow)
                    {
                        atemp.Add((list as PrinterRow).PrinterName);
                    }
                }
                if (atemp.Count() > 0)
                {
                    GlobalCacheService.Instance.ProgramConfig.tempPrints = atemp;
                }
                else
                {
                    GlobalCacheService.Instance.ProgramConfig.tempPrints = printers;
                }

                // Finds the settings window by its exact title and, when one exists, calls its
                // binds method once tempPrints has been set.
                IntPtr settingForm = Win32Api.FindWindow(null, "软件系统设置");
                if (settingForm != IntPtr.Zero)
                {
                    (Control.FromHandle(settingForm) as SettingFrm).binds();
                }
            };
        }




        /// <summary>
        /// 添加自动检测的打印机列表到自定义打印机菜单
        /// </summary>
        /// <param name="printer"></param>
        public void add_dy_printRow(string printer, string type="")
        {
            // Rejects a name already shown in the panel, comparing exact strings; a second call
            // with P1 finds a count of 1, shows the message and adds nothing.
            if (addRepeatCheck(printer) > 0)
            {
                MessageBox.Show(printer + " 打印机已添加，请勿重复添加。", "新增提醒", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            string printName = printer.ToString();
            PrinterRow prow = new PrinterRow();
            prow.BackColor = Color.White;
            prow.lbDoEvent.Visible = false;
            prow.lblPrinterName.BackColor = Color.White;
            prow.lblPrinterName.TextAlign = HorizontalAlignment.Center;
            prow.lblPrinterType.BackColor = Color.White;
            prow.lblPrinterType.TextAlign = HorizontalAlignment.Center;
            prow.lbDoEvent.BackColor = Color.White;
            prow.lbDoEvent.TextAlign = HorizontalAlignment.Center;
            prow.pnlDo.Visible = true;

            prow.PrinterName = printer;
            prow.PrinterType = "";

            // An empty type is looked up by printer name in the dictionary from getPrintDoc; a
            // name missing from it leaves PrinterType null, because TryGetValue writes the default
            // value on a miss.
            if (string.IsNullOrEmpty(type))
            {
                Dictionary<string, string> ts = new Dictionary<string, string>();
                ts = PrinterList.Instance.getPrintDoc();

                string types = "";

                ts.TryGetValue(printName, out types);
                prow.PrinterType = types;
            }
            else
            {
                prow.PrinterType = type;
            }
            var ctrlpoint = prow.DoControlPoint;

            // Removes the row from the panel and its name from printers.
            prow.linkLblDel.Click += (s, e) =>
                {
                    flpPrinters.Controls.Remove(prow);
                    printers.Remove(printer);
                };
            // Shows the full printer name while hovering over the name label.
            ToolTip tips = new ToolTip();
            tips.SetToolTip(prow.lblPrinterName, printName);
            // The panel row and the printers entry are added together, so both stay in step with
            // the delete handler above.
            flpPrinters.Controls.Add(prow);
            printers.Add(printer);
            // A newly added row gets the default control margin, so margins are reset after every
            // add.
            MakePaddingZero();
        }

        /// <summary>
        /// 添加重复性校验
        /// </summary>
        /// <param name="printer">打印机</param>
        /// <returns></returns>
        private int addRepeatCheck(string printer)
        {
            // Counts every PrinterRow whose name equals printer exactly, case-sensitive; 0 means
            // it is not in the panel yet. Other control types are ignored.
            int addCount = 0;
            foreach (Control list in flpPrinters.Controls)
            {
                if (list is PrinterRow)
                {
                    if ((list as PrinterRow).PrinterName == printer)
                    {
                        addCount += 1;
                    }
                }
            }
            return addCount;
        }

        /// <summary>
        /// 增加列表头
        /// </summary>
        private void InitListHeader()
        {
            // Builds a header row only when the panel is empty; the header is grey, with pnlDo
            // hidden and lbDoEvent shown, unlike the white data rows.
            if (flpPrinters.Controls.Count <= 0)
            {
                PrinterRow prow = new PrinterRow();
                prow.BackColor = Color.FromArgb(242, 242, 242);
                prow.pnlDo.Visible = false;
                prow.lbDoEvent.Visible = true;
                prow.lblPrinterName.BackColor = prow.BackColor;
                prow.lblPrinterType.BackColor = prow.BackColor;
                prow.lbDoEvent.BackColor = prow.BackColor;
                flpPrinters.Controls.Add(prow);

                List<Object> lists = PrinterList.Instance.Data;
                lists.ForEach(d =>
                {
                    string data = d.ToString();
                    PrinterRow p = new PrinterRow();
                    p.BackColor = Color.White;
                    p.lbDoEvent.Visible = false;
                    p.lblPrinterName.BackColor = Color.White;
                    p.lblPrinterName.TextAlign = HorizontalAlignment.Center;
                    p.lblPrinterType.BackColor = Color.White;
                    p.lblPrinterType.TextAlign = HorizontalAlignment.Center;
                    p.lbDoEvent.BackColor = Color.White;
                    p.lbDoEvent.TextAlign = HorizontalAlignment.Center;
                    p.pnlDo.Visible = true;
                    p.PrinterName = d.ToString();
                    p.PrinterType = data.Contains("\\") ? "网络打印机" : "本地打印机";
                    var ctrlpoint = p.DoControlPoint;
                });
            }
            MakePaddingZero();
        }

        /// <summary>
        /// 事件区
        /// </summary>
        private void InitEvent()
        {
            //界面拖动
            this.plTitle.MouseDown += new MouseEventHandler(DragFromDown);
            // Both the title panel and the title label start and continue a drag, so pressing on
            // the title text also moves the form.
            this.lblApplicationName.MouseDown += new MouseEventHandler(DragFromDown);
            this.plTitle.MouseMove += new MouseEventHandler(DragFromMove);
            this.lblApplicationName.MouseMove += new MouseEventHandler(DragFromMove);

            // Hover and press handlers from NavigateStyleTool; pbClose.Tag holds the image name
            // pattern with a {0} slot.
            this.pbClose.MouseEnter += NavigateStyleTool.ImageMouseEnter;
            this.pbClose.MouseLeave += NavigateStyleTool.ImageMouseLeave;
            this.pbClose.MouseDown += NavigateStyleTool.ImageMouseDown;
            this.pbClose.MouseUp += NavigateStyleTool.ImageMouseUp;
            this.pbClose.Click += (sender, args) =>
            {
                CloseForm();
            };

            this.lblAddPrinter.MouseEnter += ControlCommStyle.ControlMouseEnter;
            this.lblAddPrinter.MouseLeave += ControlCommStyle.ControlMouseLeave;
            this.lblAddPrinter.MouseDown += ControlCommStyle.ControlMouseDown;
            this.lblAddPrinter.MouseUp += ControlCommStyle.ControlMouseUp;

            this.lblAutoScanPrinter.MouseEnter += ControlCommStyle.ControlMouseEnter;
            this.lblAutoScanPrinter.MouseLeave += ControlCommStyle.ControlMouseLeave;
            this.lblAutoScanPrinter.MouseDown += ControlCommStyle.ControlMouseDown;
            this.lblAutoScanPrinter.MouseUp += ControlCommStyle.ControlMouseUp;
            this.lblAutoScanPrinter.Click += (sender, e) =>
                {

                    // Opens the finder as a separate, non-modal, top-most window, so this dialog
                    // stays usable while the finder is open.
                    FindPrinterSetp m_FindSetp = new FindPrinterSetp();
                    m_FindSetp.BringToFront();
                    m_FindSetp.TopMost = true;
                    m_FindSetp.Show();
                };
            this.lblAddPrinter.Click += (sender, e) =>
                {
                    // Shown modally with this form's owner as parent, so this handler returns only
                    // after AddPrinterFrm closes.
                    var p = new AddPrinterFrm();
                    p.BringToFront();
                    p.TopMost = true;
                    p.ShowDialog(this.Owner);
                };

            this.Load += (sender, e) =>
                {
                    // Subscribed before the constructor's own Load handler, so the saved rows are
                    // added before InitListHeader runs.
                    InitPrinterListSelf();
                };

            this.lblSave.Click += (s, e) =>
            {
                // Rebuilds SelfPrinters from scratch in panel order, one "name,type" string per
                // row, such as "P1,Local", skipping any row whose name equals the string compared
                // below; InitPrinterListSelf splits this format on load.
                GlobalCacheService.Instance.PrintConfig.SelfPrinters.Clear();
                foreach (Control list in flpPrinters.Controls)
                {
                    if (list is PrinterRow)
                    {
                        if ((list as PrinterRow).PrinterName != "打印机名称")
                        {
                            var p = (list as PrinterRow);
                            GlobalCacheService.Instance.PrintConfig.SelfPrinters.Add(p.PrinterName + "," + p.PrinterType);
                        }
                    }
                }
                GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SavePrintConfig);
                // The settings window disposes the closed dialog, which fires the Disposed handler:
                // it updates tempPrints and refreshes the settings window.
                this.Close();
            };
        }
        /// <summary>
        /// 样式区
        /// </summary>
        private void InitStyle()
        {
            // Double buffering, with all painting done in WM_PAINT, reduces flicker from the
            // custom border drawn below.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // With the Tag "btn_close_{0}.png", this loads btn_close_normal.png.
            pbClose.Image = ImagesContainer.GetImage(string.Format(pbClose.Tag.ToString(), "normal"));
            this.BackColor = Color.White;

            // Lets the list scroll once the rows are taller than the panel's 386 pixels.
            flpPrinters.AutoScroll = true;
            MakePaddingZero();
            pnlMain.Paint += (sender, e) =>
            {
                // Draws a 1-pixel border in ColorService's NormalColor on all four sides of
                // pnlMain.
                ControlPaint.DrawBorder(e.Graphics, (sender as Panel).ClientRectangle, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid, ColorService.Instance.NormalColor, 1, ButtonBorderStyle.Solid);
            };
        }
        /// <summary>
        /// 调整margin
        /// </summary>
        private void MakePaddingZero()
        {
            foreach (Control c in flpPrinters.Controls)
            {
                // Zero margins let the rows stack edge to edge in the flow panel.
                c.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void CloseForm()
        {
            // Close without saving. SelfPrinters keeps its old contents, but the Disposed
            // handler still writes tempPrints.
            this.Close();
        }
        private void save()
        {
            // Asks first; on Yes it rebuilds and saves SelfPrinters the same way the Save button
            // does, and on No the config is left unchanged.
            if (MessageBox.Show("记录已经更改，是否保存自定义打印机配置？", "保存提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                GlobalCacheService.Instance.PrintConfig.SelfPrinters.Clear();
                foreach (Control list in flpPrinters.Controls)
                {
                    if (list is PrinterRow)
                    {
                        if ((list as PrinterRow).PrinterName != "打印机名称")
                        {
                            var p = (list as PrinterRow);
                            GlobalCacheService.Instance.PrintConfig.SelfPrinters.Add(p.PrinterName + "," + p.PrinterType);
                        }
                    }
                }
                GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SavePrintConfig);
            }
        }

        /// <summary>
        /// 初始加载打印队列
        /// </summary>
        public List<object> PrintList { get; set; }

        /// <summary>
        /// 添加空的颜色头，布局
        /// </summary>
        private void InitPrinterListSelf()
        {
            // The first child is a blank row in the system control colour, added before the saved
            // entries, so the panel is never empty when InitListHeader checks it.
            flpPrinters.Controls.Add(new PrinterRow() { BackColor = System.Drawing.SystemColors.Control });
            // A null list skips loading and leaves only the blank row.
            if (GlobalCacheService.Instance.PrintConfig.SelfPrinters != null)
            {
                GlobalCacheService.Instance.PrintConfig.SelfPrinters.ForEach(f =>
                    {
                        try
                        {
                            // "P1,Local" gives name P1 and type Local. An entry without a comma
                            // makes index 1 throw; the error is logged, that entry is skipped and
                            // the rest still load. "P1," falls back to the type lookup, and a
                            // repeated name shows the duplicate message during load.
                            string _self_printer = f.Split(',')[0];
                            add_dy_printRow(_self_printer, f.Split(',')[1]);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.ErrorLog("加载自定义打印机列表失败", ex);
                        }
                    });
            }
        }

        /// <summary>
        /// These are static, so every instance of this form shares one drag offset.
        /// </summary>
        private static Int32 _formx;     // 声明鼠标位置变量  
        private static Int32 _formy;      // 声明鼠标位置变量  

        /// <summary>  
        /// 当光标在窗体上点击鼠标时发生  
        /// </summary>  
        /// <param name="sender"> </param>  
        /// <param name="e"> </param>  
        private void DragFromDown(object sender, MouseEventArgs e)
        {
            // Stores the press position inside the pressed control, less one pixel, as the offset
            // to keep between the cursor and the form's corner.
            _formx = e.X - 1;
            _formy = e.Y - 1;
        }

        /// <summary>  
        /// 在调用鼠标按下事件后调用，实现窗体移动.  
        /// </summary>  
        /// <param name="sender"></param>  
        /// <param name="e"></param>  
        private void DragFromMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Keeps the stored offset between the form's corner and the cursor: an offset of
                // (100,20) with the cursor at (600,300) puts the form at (500,280).
                Left = Cursor.Position.X - _formx;
                Top = Cursor.Position.Y - _formy;
            }
        }

        /// <summary>
        /// 显示用户当前颜色
        /// </summary>
        private void InitControlColor()
        {
            // Paints the title bar and the three action labels in the current NormalColor; this
            // runs again whenever the app colour changes.
            this.plTitle.BackColor = ColorService.Instance.NormalColor;
            this.lblAddPrinter.BackColor = ColorService.Instance.NormalColor;
            this.lblAutoScanPrinter.BackColor = ColorService.Instance.NormalColor;
            this.lblSave.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

    }

}
