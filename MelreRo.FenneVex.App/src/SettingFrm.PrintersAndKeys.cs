/*
 * Fills the settings form's printer list from configured and discovered printers, lists bank
 * programs whose processes are running, prints a test receipt, turns key presses into shortcut
 * text, and lets the window be dragged. InitSystemPrinter adds configured printers first and
 * records the part before the first comma as a device name, so discovered printers with the same
 * name are not added again. lblRefreshProc_Click works on a background task and sends every combo
 * box change back to the UI thread through Invoke; OnShown starts it only when no process name is
 * configured. Each drag pair stores an offset on mouse-down that its move handler subtracts from
 * the cursor position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.App.Controls;
using System.Threading.Tasks;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Common.PrintHelper.Find;
using System.Diagnostics;
using MelreRo.FenneVex.Infrastructure.Repository;

namespace MelreRo.FenneVex.App
{
    public partial class SettingFrm : Form
    {
        /// <summary>
        /// 初始化系统打印设置
        /// </summary>
        private void InitSystemPrinter()
        {
            try
            {
                var printDeviceName = new List<string>();
                var systemPrinterList = new List<string>();

                // The configured list is used only when it is non-null and non-empty; otherwise
                // only discovered printers fill the combo box.
                if (GlobalCacheService.Instance.PrintConfig.SelfPrinters != null&& GlobalCacheService.Instance.PrintConfig.SelfPrinters.Count() > 0)
                {
                    systemPrinterList = GlobalCacheService.Instance.PrintConfig.SelfPrinters;
                    // The three excluded names are compared exactly and case-sensitively, so a
                    // differently spelled entry is still listed.
                    foreach (var row in systemPrinterList.Cast<string>().Where(printer => printer != "Fax"&&printer != "Microsoft XPS Document Writer" && printer != "PDF-XChange 3.0"))
                    {
                        cbPrinter.Items.Add(row);
                        // The device name is the text before the first comma; for example,
                        // "Printer1,USB" records "Printer1".
                        var key = row.ToString().Split(',');
                        if (key.Length > 0)
                        {
                            printDeviceName.Add(key[0]);
                        }
                    }
                }

                #region 获取域打印机
                List<object> lstPrinter = FenneVex.Common.PrintHelper.Find.SysPrintMap.PrinterList.Instance.Data;
                lstPrinter.ForEach(x =>
                {
                    // A discovered printer whose name was already recorded from the configured
                    // list is skipped, so it does not appear twice.
                    if (!printDeviceName.Contains(x.ToString()))
                    {
                        string deviceList = string.Format("{0},驱动", x.ToString());
                        if (!cbPrinter.Items.Contains(deviceList))
                        {
                            cbPrinter.Items.Add(deviceList);
                            // Recording the name here also stops a repeated name later in Data
                            // from adding a second entry.
                            printDeviceName.Add(x.ToString());
                        }
                    }
                });
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, including one from printer discovery, is only logged, and the
                // entries added before it stay in the combo box.
                LogUtil.ErrorLog("加载打印机异常", ex);
            }
        }

        private void lblRefreshProc_Click(object sender, EventArgs e)
        {
            // The service call and the process lookups run on a thread-pool thread. Controls are
            // touched only through Invoke, which waits until the UI thread has run the delegate.
            Task.Factory.StartNew(() =>
            {
                ICashService serv = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()),
                                                    new WinformNotifyService());

                // When the result is null or has no rows, the combo box and tip label are left
                // unchanged.
                var res = serv.GetBankCollect();
                if (res != null && res.Data != null && res.Data.Count > 0)
                {
                    var exist = false;
                    this.Invoke((Action)(() =>
                    {
                        cbproname.Items.Clear();
                    }));

                    foreach (var model in res.Data)
                    {
                        // Only a lower-case ".exe" or an upper-case ".EXE" suffix is removed, so
                        // ".Exe" stays in the displayed name.
                        var proname = model.BankProgressName.Replace(".exe", "").Replace(".EXE", "");
                        // Process names carry no extension, so a configured name such as
                        // "bankpay.exe" usually matches nothing here, and the stripped "bankpay"
                        // is tried next.
                        var procs = Process.GetProcessesByName(model.BankProgressName);
                        if (procs != null)
                        {
                            if (procs.Length > 0)
                            {
                                exist = true;
                                this.Invoke((Action)(() =>
                                {
                                    // Each item has the form BankName[process](is_single_process),
                                    // the same format OnShown uses for the configured entry.
                                    cbproname.Items.Add(string.Format("{0}[{1}]({2})", model.BankName, proname, model.is_single_process));
                                }));
                            }
                            else
                            {
                                procs = Process.GetProcessesByName(proname);
                                if (procs.Length > 0)
                                {
                                    exist = true;
                                    this.Invoke((Action)(() =>
                                    {
                                        cbproname.Items.Add(string.Format("{0}[{1}]({2})", model.BankName, proname, model.is_single_process));
                                    }));
                                }
                            }
                        }
                    }

                    // When none of the listed programs is running, the tip is shown and every
                    // program is listed anyway, with nothing selected.
                    if (!exist)
                    {
                        this.Invoke((Action)(() =>
                        {
                            lblprotip.Visible = true;
                            foreach (var model in res.Data)
                            {
                                cbproname.Items.Add(string.Format("{0}[{1}]({2})", model.BankName, model.BankProgressName.Replace(".exe", "").Replace(".EXE", ""), model.is_single_process));
                            }
                        }));
                    }
                    else
                    {
                        this.Invoke((Action)(() =>
                        {
                            if (cbproname != null && cbproname.Items != null && cbproname.Items.Count > 0)
                            {
                                // When at least one program is running, the first running program
                                // is selected and the tip is hidden.
                                cbproname.SelectedIndex = 0;
                                lblprotip.Visible = false;
                            }
                        }));
                    }
                }
            }).ContinueWith(t =>
            {
                // Reading Exception marks the fault as observed, so an error from the work above
                // is dropped instead of being raised as an unobserved task exception.
                var ex = t.Exception;
            }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t =>
            {
                // This continuation runs in every case. Here t is the fault-only continuation,
                // which ends canceled when the work did not fail.
                t.Dispose();
            });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            form = this;

            // With no configured process name, the list is loaded in the background; otherwise,
            // only the configured program is shown.
            if (string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.ProcessName))
            {
                this.lblRefreshProc_Click(null, null);
            }
            else
            {
                cbproname.Items.Add(string.Format("{0}[{1}]({2})", GlobalCacheService.Instance.ProgramConfig.ProcessDesc, GlobalCacheService.Instance.ProgramConfig.ProcessName, GlobalCacheService.Instance.ProgramConfig.IsSingleProcess));
            }

            // On the background path, Invoke waits for the UI thread, which is still inside
            // OnShown, so no item from the task is added before this check runs.
            if (cbproname.Items.Count > 0)
                cbproname.SelectedIndex = 0;
        }

        private void CloseForm(object sender,EventArgs e)
        {
            // Config is backed up into Config_bak before the window closes.
            KDirCopy.Copy("Config_bak", "Config");
            // The overlay tied to _mainHandle is hidden before Dispose tears down this form.
            SetOpaqueLayerFrmHide(_mainHandle);
            Dispose();
        }

        private void cbPrintLine_Click(object sender, EventArgs e)
        {
            var ckb = sender as CheckBox;
            if (ckb != null)
            {
                // The line-count label and combo box are shown only while the box is checked. When
                // it is first checked with empty text, the first entry becomes the default.
                lblPrintLine1.Visible = lblPrintLine2.Visible = cbPrintLineNum.Visible = ckb.Checked;
                if (ckb.Checked && string.IsNullOrEmpty(cbPrintLineNum.Text.Trim()))
                {
                    cbPrintLineNum.SelectedIndex = 0;
                }
            }
        }

        private void PrintTest(object sender, EventArgs e)
        {
            try
            {
                // A null or empty selection and the "关闭打印功能" entry both get the same prompt, so
                // only a real printer name is printed to.
                if (cbPrinter.SelectedItem != null && cbPrinter.SelectedItem.ToString() != "")
                {
                    string printer = cbPrinter.SelectedItem.ToString();
                    if (printer != "关闭打印功能")
                    {
                        // The receipt holds six entries: a size-12 title, size-8 text lines, and
                        // two Line entries drawn with "-".
                        List<ContentProperty> contentProperties = new List<ContentProperty>
                        {
                            new ContentProperty {ContentType = ContentTypeEnum.Text, Content = "打印机连接测试", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName,12, FontStyle.Regular),Brush = new SolidBrush(System.Drawing.Color.Black) },
                            new ContentProperty {ContentType = ContentTypeEnum.Text, Content = string.Format("当前连接测试打印机：{0}",printer), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName,8, FontStyle.Regular) , Brush = new SolidBrush(System.Drawing.Color.Black) },
                            new ContentProperty {ContentType = ContentTypeEnum.Line, Content = "-", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName,8, FontStyle.Regular) , Brush = new SolidBrush(System.Drawing.Color.Black) },
                            new ContentProperty {ContentType = ContentTypeEnum.Text, Content = string.Format("{0} 测试打印结束",printer), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName,8, FontStyle.Regular) , Brush = new SolidBrush(System.Drawing.Color.Black) },
                            new ContentProperty {ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName,8, FontStyle.Regular) , Brush = new SolidBrush(System.Drawing.Color.Black) },
                            new ContentProperty {ContentType = ContentTypeEnum.Line, Content = "-", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName,8, FontStyle.Regular) , Brush = new SolidBrush(System.Drawing.Color.Black) },
                        };
                        // A failure inside the print call only updates the tip. The outer catch
                        // handles failures outside that call, such as building the contents, and
                        // shows a message box.
                        try
                        {
                            var printUtil = new PrintUtil(252);
                            printUtil.Print(printer, contentProperties.ToArray());
                            lblPrintTestTip.Text = "提示:测试成功,可以正常使用";
                        }
                        catch (Exception exce)
                        {
                            LogUtil.ErrorLog("测试打印功能异常", exce);
                            lblPrintTestTip.Text = "提示:打印机测试打印异常";
                        }
                    }
                    else
                    {
                        lblPrintTestTip.Text = "提示:请先选择对应打印机";
                    }
                }
                else
                {
                    lblPrintTestTip.Text = "提示:请先选择对应打印机";
                }

            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("测试打印功能异常", ex);
                LFMessageBox.Show("提示：您还未安装打印机，你检测电脑配置！" + ex.Message, "提示");
            }
        }

        private void AdImageClick(object sender, EventArgs e)
        {
            if (cbNoticeImg.Checked)
            {
                // The handler reads the box's new state, so the dialog opens only when the box
                // becomes checked. Cancelling unchecks it again and clears the image.
                var openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                openFileDialog.Filter = " (*.gif, *.jpg,*.jpge,*.png)|*.gif;*.jpg;*.jpge;*.png";
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    cbNoticeImg.Checked = false;
                    pbNoticeImg.ImageLocation = string.Empty;
                    return;
                }
                pbNoticeImg.ImageLocation = openFileDialog.FileName;
            }
            else
            {
                // Unchecking clears the preview image location.
                cbNoticeImg.Checked = false;
                pbNoticeImg.ImageLocation = string.Empty;
            }
        }

        private void QuickKeyKeyDown(object sender, KeyEventArgs e)
        {
            // The text is rebuilt from scratch on every key down, with modifiers in the fixed
            // order Ctrl, Alt, Shift; for example, Ctrl+Shift+A gives "Ctrl + Shift + A".
            TextBox txtBox = (TextBox)sender;
            string txt = string.Empty;
            if (e.Modifiers != Keys.None)
            {
                if (e.Control)
                {
                    txt += "Ctrl + ";
                    txtBox.ReadOnly = false;
                }
                if (e.Alt)
                {
                    txt += "Alt + ";
                    txtBox.ReadOnly = false;
                }
                if (e.Shift)
                {
                    txt += "Shift + ";
                    txtBox.ReadOnly = true;
                }
            }

            // Accepted keys are A-Z (65-90), digits 0-9 (48-57) and numeric keypad 0-9 (96-105).
            // Each is added only when a modifier has already been written, so a bare letter or
            // digit never becomes a shortcut. The key code is compared, as Mono's KeyValue also
            // holds the modifier bits.
            if ((((int)e.KeyCode >= 65) && ((int)e.KeyCode <= 90)) || (((int)e.KeyCode >= 48) && ((int)e.KeyCode <= 57)) || (((int)e.KeyCode >= 96) && ((int)e.KeyCode <= 105)))
            {
                if (!string.IsNullOrEmpty(txt))
                {
                    // KeyCode prints by its enum name, so the digit 1 appears as "Ctrl + D1" and
                    // keypad 5 as "Ctrl + NumPad5".
                    txt += e.KeyCode;
                }
            }

            // F1 to F12 (112 to 123) are added even with no modifier, so a bare F5 gives "F5".
            if ((int)e.KeyCode >= 112 && (int)e.KeyCode <= 123)
            {
                txt += e.KeyCode;
            }
            // Pressing a modifier alone shows text such as "Ctrl + " until QuickKeyKeyUp clears
            // it.
            txtBox.Text = txt;
            txtBox.ReadOnly = true;
        }

        private void QuickKeyKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            string txt = txtBox.Text;
            // Text shorter than two characters is treated as no shortcut.
            if (string.IsNullOrEmpty(txt) || txt.Length <= 1)
            {
                txt = string.Empty;
            }
            else
            {
                // A pending modifier ends in "+ ". For example, in "Ctrl + " the second-to-last
                // character is '+', so the text is cleared, while "Ctrl + A" and "F5" are kept.
                if (txt.Substring(txt.Length - 2, 1) == "+")//判断最后两位是否为加号
                {
                    txt = string.Empty;
                }
            }
            txtBox.Text = txt;
        }

        #region 鼠标拖动事件代码
        /// <summary>
        /// 鼠标左键按下事件
        /// </summary>
        private void DragFormDown(object sender, MouseEventArgs e)
        {
            // e.X and e.Y are relative to the control that raised the event. A press at (10,5)
            // stores (9,4); moving the cursor to screen point (300,200) then puts the form at
            // (291,196).
            _formX = (int)e.X - 1;
            _formY = (int)e.Y - 1;


        }
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The position is recomputed from the screen cursor on each move, so the window
                // follows the cursor only while the left button is held.
                this.Left = Cursor.Position.X - _formX;
                this.Top = Cursor.Position.Y - _formY;
            }


        }

        private void FormMouseDown(object sender, MouseEventArgs e)
        {
            // Stores the press point without the one-pixel adjustment used by DragFormDown, so the
            // cursor keeps its exact offset from the form corner.
            _mPoint.X = e.X;
            _mPoint.Y = e.Y;
        }

        private void FormMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // MousePosition is in screen coordinates, so subtracting the stored point gives
                // the new top-left corner of the form.
                System.Drawing.Point sc = System.Windows.Forms.Control.MousePosition;
                sc.Offset(-_mPoint.X, -_mPoint.Y);
                Location = sc;
            }
        }
        #endregion
    }
}
