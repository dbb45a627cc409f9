/*
 * Runs a test print on each known printer in turn once the form is first shown, and lets the user
 * add a printer that printed to the parent control's list or to a window titled "ConfPrinterFrm".
 * The constructor keeps the designer's message text as a template, wires the drag, close-button
 * and border-painting handlers, and follows app colour changes until the form is disposed. The
 * Shown handler formats the template with each printer's name and calls the static PrintTest,
 * which reports 1, -1, -2 or 0 through its out parameter. On 1 it asks whether to add that
 * printer, and after the loop it closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Common.PrintHelper.Find.SysPrintMap;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.App.PrinterFrm
{
    public partial class FindPrinterSetp : Form
    {
        public FindPrinterSetp()
        {
            InitializeComponent();
            InitStyle();
            InitEvent();
            InitControlColor();
            // The handler is removed again on Disposed, so the ColorService singleton stops
            // calling into this form once it has been disposed.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            // Must run before the Shown handler rewrites lblFindMsg, because this captures the
            // designer text with its {0} placeholder as the reusable template.
            signLabMsg = lblFindMsg.Text;

            // Overrides the Manual start position set in InitializeComponent.
            StartPosition = FormStartPosition.CenterScreen;
        }

        #region 事件

        private void InitEvent()
        {
            // The title panel and the title label share the same pair of drag handlers, so the
            // form can be dragged from either of them.
            plTitle.MouseDown += DragFromDown;
            lblApplicationName.MouseDown += DragFromDown;
            plTitle.MouseMove += DragFromMove;
            lblApplicationName.MouseMove += DragFromMove;

            pbClose.MouseEnter += (s, e) => { NavigateStyleTool.ImageMouseEnter(s, e); };
            pbClose.MouseLeave += (s, e) => { NavigateStyleTool.ImageMouseLeave(s, e); };
            pbClose.MouseDown += (s, e) => { NavigateStyleTool.ImageMouseDown(s, e); };
            pbClose.MouseUp += (s, e) => { NavigateStyleTool.ImageMouseUp(s, e); };
            // Goes through CloseForm, which disposes the form; that raises Disposed and removes
            // the colour subscription.
            pbClose.Click += (s, e) =>
            {
                this.CloseForm();
            };
            this.Shown += (s, e) =>
            {
                // Elements are dynamic, so the later PrintTest call is bound at run time and each
                // element must be usable as a string there.
                List<dynamic> printerLst = PrinterList.Instance.Data;
                bool anyPrinted = false;
                printerLst.ForEach(doEvent =>
                {
                    // Formats from the saved template rather than the current text, so each
                    // printer's name replaces {0} afresh; for a printer named POS58, the name
                    // appears inside the brackets.
                    lblFindMsg.Text = string.Format(signLabMsg, doEvent.ToString());

                    int label = 0;
                    PrintTest(doEvent, out label);

                    // Only a successful print (1) offers the add prompt; -1, -2 and 0 all fall to
                    // the else branch.
                    if (label == 1)
                    {
                        lblAddPrinter.Enabled = true;
                        lblAddPrinterErr.Enabled = false;
                        // curPrinter ends up holding the last printer that printed, and this is
                        // the value the add-button click uses.
                        curPrinter = doEvent;
                        anyPrinted = true;
                        DialogResult result = MessageBox.Show("打印正常，是否添加到列表", "提示", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            // A parent control is tried first. The top-level window lookup by
                            // title is used only when there is no parent.
                            if (this.Parent != null)
                            {
                                ((dynamic)this.Parent).add_dy_printRow(curPrinter);
                                index = 1;
                                // This return only ends the current lambda call, so ForEach goes
                                // on testing the remaining printers.
                                return;
                            }
                            else if (Win32Api.FindWindow(null, "ConfPrinterFrm") != IntPtr.Zero)
                            {
                                (Control.FromHandle(Win32Api.FindWindow(null, "ConfPrinterFrm")) as ConfPrinterFrm).add_dy_printRow(curPrinter);
                                return;
                            }
                        }
                    }
                    else
                    {
                        lblAddPrinter.Enabled = true;
                        lblAddPrinterErr.Enabled = false;
                    }
                });

                // This is reached after every printer has been tried; the message shows only when
                // none printed, and the form then closes.
                if (anyPrinted || MessageBox.Show("没有打印机可以查找", "查找打印机", MessageBoxButtons.OK) == DialogResult.OK)
                {
                    Close();
                }
            };
            lblAddPrinter.Click += (s, e) =>
            {

                if (this.Parent != null)
                {
                    ((dynamic)this.Parent).add_dy_printRow(curPrinter);
                    index = 1;
                }
            };
        }

        /// <summary>
        /// Set from the Shown loop to the most recent printer whose test print succeeded.
        /// </summary>
        public string curPrinter { get; set; }
        /// <summary>
        /// Set to 1 each time a printer is passed to the parent's add_dy_printRow.
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// Result codes are as follows: -2 for a null or empty name or the special entry in the
        /// case label, 1 when Print returns without throwing, -1 when Print throws, and 0 when
        /// anything else in the method throws, such as building the content list.
        /// </summary>
        public static void PrintTest(string printer, out int label)
        {
            try
            {
                if (!String.IsNullOrEmpty(printer))
                {
                    string str;
                    switch (str = printer)
                    {
                        case "关闭打印功能":
                            label = -2;
                            break;
                        default:
                            // The receipt holds six items: a 12-point title, the printer name, a
                            // dash line, an end line, the print time and a closing dash line. All
                            // use the configured print font.
                            List<ContentProperty> contentList = new List<ContentProperty>()
                            {
                                new ContentProperty()
                                {
                                    ContentType = ContentTypeEnum.Text,
                                    Content =  "打印机连接测试",
                                    Font =new Font(GlobalCacheService.Instance.PrintConfig.FontName,12,FontStyle.Regular),
                                    Brush =new SolidBrush(Color.Black),
                                },
                                new ContentProperty()
                                {
                                    ContentType = ContentTypeEnum.Text,
                                    Content =  string.Format("当前连接测试打印机：{0}", printer),
                                    Font =new Font(GlobalCacheService.Instance.PrintConfig.FontName,8,FontStyle.Regular),
                                    Brush =new SolidBrush(Color.Black),
                                },
                                new ContentProperty()
                                {
                                    ContentType = ContentTypeEnum.Line,
                                    Content = "-" ,
                                    Font =new Font(GlobalCacheService.Instance.PrintConfig.FontName,8,FontStyle.Regular),
                                    Brush =new SolidBrush(Color.Black),
                                },
                                new ContentProperty()
                                {
                                    ContentType = ContentTypeEnum.Text,
                                    Content =  string.Format("{0} 测试打印结束",printer),
                                    Font =new Font(GlobalCacheService.Instance.PrintConfig.FontName,8,FontStyle.Regular),
                                    Brush =new SolidBrush(Color.Black),
                                },
                                new ContentProperty()
                                {
                                    ContentType = ContentTypeEnum.Text,
                                    Content =  string.Format("打印时间：{0}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                    Font =new Font(GlobalCacheService.Instance.PrintConfig.FontName,8,FontStyle.Regular),
                                    Brush =new SolidBrush(Color.Black),
                                },
                                new ContentProperty()
                                {
									ContentType = ContentTypeEnum.Line,
                                    Content = "-" ,
                                    Font =new Font(GlobalCacheService.Instance.PrintConfig.FontName,8,FontStyle.Regular),
                                    Brush =new SolidBrush(Color.Black),
                                }
                            };
                            // This inner try separates a failure in Print (-1) from a failure
                            // while preparing the content, which the outer catch reports as 0.
                            try
                            {
                                PrintUtil print = new PrintUtil(252);
                                print.Print(printer, contentList.ToArray());
                                label = 1;
                            }
                            catch (Exception ex)
                            {
                                LogUtil.ErrorLog("测试打印功能异常", ex);
                                label = -1;
                            }
                            break;
                    }
                }
                else
                {
                    label = -2;
                }
            }
            catch (Exception e)
            {
                LogUtil.ErrorLog("测试打印功能异常", e);
                label = 0;
            }
        }

        /// <summary>
        /// Holds the lblFindMsg text as it was at construction; it is empty until the constructor
        /// fills it.
        /// </summary>
        string signLabMsg = "";

        #endregion 事件

        #region 设置样式

        /// <summary>
        /// 初始化控件颜色
        /// </summary>
        private void InitControlColor()
        {
            // Called at construction and again on each app colour change, so only the title bar
            // follows the theme.
            plTitle.BackColor = ColorService.Instance.NormalColor;
        }

        /// <summary>
        /// 应用颜色发生改变
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }

        #endregion 设置样式

        #region 实现功能

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void CloseForm()
        {
            this.Dispose();
        }

        /// <summary>
        /// These fields are static, so every instance of this form shares one drag offset.
        /// </summary>
        private static int _formx;        // 用于窗体拖动
        private static int _formy;        // 用于窗体拖动

        /// <summary>
        /// 拖动鼠标按下
        /// </summary>
        private void DragFromDown(object sender, MouseEventArgs e)
        {
            // Stores the cursor offset inside the pressed control, less one pixel. For a press at
            // (100,20) on the title panel this stores (99,19).
            _formx = e.X - 1;
            _formy = e.Y - 1;
        }

        /// <summary>
        /// 拖动鼠标移动
        /// </summary>
        private void DragFromMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // This keeps the grabbed point under the cursor. With the stored (99,19) and the
                // cursor at screen (600,300), the form moves to (501,281).
                Left = MousePosition.X - _formx;
                Top = MousePosition.Y - _formy;
            }
        }

        #endregion 实现功能

        #region 行控件样式

        private void InitStyle()
        {
            lblAddPrinter.BackColor = Color.FromArgb(242, 242, 242);
            lblAddPrinterErr.BackColor = Color.FromArgb(242, 242, 242);
            // The close icon name comes from the Tag pattern; formatting it with "normal" gives
            // the resting-state image.
            pbClose.Image = ImagesContainer.GetImage(string.Format(pbClose.Tag.ToString(), "normal"));
            this.BackColor = Color.White;

            lblAddPrinter.Paint += (s, e) =>
            {
                // Draws a one-pixel solid grey border around the area being repainted each time
                // the label paints.
                ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, ColorTranslator.FromHtml("#666666"), ButtonBorderStyle.Solid);
            };
            lblAddPrinterErr.Paint += (s, e) =>
            {
                ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, ColorTranslator.FromHtml("#666666"), ButtonBorderStyle.Solid);
            };
            // This replaces the white text colour from the designer so the text shows on the light
            // grey background set above.
            lblAddPrinter.ForeColor = ColorTranslator.FromHtml("#666666");
            lblAddPrinterErr.ForeColor = ColorTranslator.FromHtml("#666666");
        }

        #endregion 行控件样式
    }
}
