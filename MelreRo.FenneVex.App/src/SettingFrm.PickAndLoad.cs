/*
 * Lets the settings form pick other applications' windows by dragging, run a trial OCR on a
 * captured image, and fill the form's controls from the saved configuration. A pick starts on
 * MouseDown, which shows the FrmShowRect overlay, switches to a cross cursor and enables a timer.
 * Each tick reads the window under the cursor and records its handle, text and rectangle. MouseUp
 * stops the timer, hides the overlay and records the window at the release point. The money pick
 * (timer1, _intptr, _rect, txtFormHanleMoney) and the text pick (timer2, _intptr1, _rect1,
 * txtFormHanleText) are separate, but both share m_frmRect and m_byTextBuffer. FormLoad sets
 * control defaults and then calls InitData, which copies ProgramConfig, ProxyConfig and
 * PrintConfig values into controls and disables fields by permission.
 */
#pragma warning disable 168
#pragma warning disable 219
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Windows.Forms;

using MelreRo;
using MelreRo.FenneVex.App.Common;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Module.MobilePay;
using MelreRo.FenneVex.TesseractOcr;
using MelreRo.FenneVex.App.Simulation;
using MelreRo.FenneVex.App.Controls;
namespace MelreRo.FenneVex.App
{
    public partial class SettingFrm : Form
    {
        /// <summary>
        /// Ends the money pick; the window is read again at release because the cursor may have
        /// moved since the last timer tick.
        /// </summary>
        private void lblGetMoneyHanle_MouseUp(object sender, MouseEventArgs e)
        {
            // Stopping timer1 here keeps a late tick from overwriting the handle and rectangle
            // recorded below.
            m_frmRect.Hide();
            this.timer1.Enabled = false;
            //获取光标下的窗口句柄
            this.GetMoneyHanle_pt = new Win32Api.POINT();
            this.GetMoneyHanle_pt.X = Control.MousePosition.X;
            this.GetMoneyHanle_pt.Y = Control.MousePosition.Y;
            // Control.MousePosition is in screen coordinates, which is what WindowFromPoint
            // expects; a zero handle means no window was found there.
            IntPtr hWnd = Win32Api.WindowFromPoint(this.GetMoneyHanle_pt);
            if (this.findWindowHandleInfo != null)
            {
                this.findWindowHandleInfo.Clear();
            }
            // With no window at the release point, the text box, _intptr and _rect keep whatever
            // the last tick wrote, and the message label is not updated.
            if (hWnd != IntPtr.Zero)
            {
                //获取窗口
                WindowInfo info = Win32Api.GetWindowInfo(hWnd, this.m_byTextBuffer);
                this.txtFormHanleMoney.Text = info.WindowText;
                this.lblHanleMsg.Text = "窗口获取金额成功";
                this._intptr = hWnd;
                // rcWindow is the window's screen rectangle, including its frame.
                this._rect = info.WndInfo.rcWindow;
            }

            // Restores the arrow cursor set in MouseDown, whether or not a window was found.
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Runs only between the money MouseDown and MouseUp; for example, with the cursor at
        /// screen point (500, 300) over a text box, that box's text fills txtFormHanleMoney and the
        /// overlay moves to its rectangle.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Win32Api.POINT pt = new Win32Api.POINT();
            pt.X = Control.MousePosition.X;
            pt.Y = Control.MousePosition.Y;
            IntPtr hWnd = Win32Api.WindowFromPoint(pt);
            if (hWnd != IntPtr.Zero)
            {
                WindowInfo info = Win32Api.GetWindowInfo(hWnd, this.m_byTextBuffer);
                this.txtFormHanleMoney.Text = info.WindowText;
                this._intptr = hWnd;
                this._rect = info.WndInfo.rcWindow;

                // ToRectangle converts the Win32 RECT into a Rectangle so the overlay can frame
                // the hovered window.
                this.m_frmRect.AnimateSelect(_rect.ToRectangle());
            }
        }

        /// <summary>
        /// Mirrors timer1_Tick for the text pick, writing only _intptr1, _rect1 and
        /// txtFormHanleText; both timers drive the same overlay.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            Win32Api.POINT pt = new Win32Api.POINT();
            pt.X = Control.MousePosition.X;
            pt.Y = Control.MousePosition.Y;
            IntPtr hWnd = Win32Api.WindowFromPoint(pt);
            if (hWnd != IntPtr.Zero)
            {
                WindowInfo info = Win32Api.GetWindowInfo(hWnd, this.m_byTextBuffer);
                this.txtFormHanleText.Text = info.WindowText;
                this._intptr1 = hWnd;
                this._rect1 = info.WndInfo.rcWindow;

                this.m_frmRect.AnimateSelect(_rect1.ToRectangle());
            }
        }

        private void lblGetMoneyHanle_MouseDown(object sender, MouseEventArgs e)
        {
            // The overlay is created here if it does not exist yet; otherwise the one made in
            // SettingFrm_Load is reused.
            if (m_frmRect == null) { m_frmRect = new FrmShowRect(); }
            this.m_frmRect.Show();
            this.Cursor = Cursors.Cross;
            // Resetting the handle means that, if no tick fires and nothing is found at release,
            // _intptr stays zero.
            this._intptr = IntPtr.Zero;
            this.findWindowHandleInfo = null;
            // The timer provides the live preview until MouseUp disables it.
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Starts the text pick with the same steps, against timer2, _intptr1 and
        /// findTextHandleInfo.
        /// </summary>
        private void lblGetTextHanle_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_frmRect == null) { m_frmRect = new FrmShowRect(); }
            this.m_frmRect.Show();
            this.Cursor = Cursors.Cross;
            this._intptr1 = IntPtr.Zero;
            this.findTextHandleInfo = null;
            this.timer2.Enabled = true;
        }

        /// <summary>
        /// Same release logic as the money pick, except that it uses a local point and writes the
        /// text-pick fields.
        /// </summary>
        private void lblGetTextHanle_MouseUp(object sender, MouseEventArgs e)
        {
            m_frmRect.Hide();
            this.timer2.Enabled = false;
            //获取光标下的窗口句柄
            Win32Api.POINT pt = new Win32Api.POINT();
            pt.X = Control.MousePosition.X;
            pt.Y = Control.MousePosition.Y;
            IntPtr hWnd = Win32Api.WindowFromPoint(pt);
            if (this.findTextHandleInfo != null)
            {
                this.findTextHandleInfo.Clear();
            }
            if (hWnd != IntPtr.Zero)
            {
                //获取窗口
                WindowInfo info = Win32Api.GetWindowInfo(hWnd, this.m_byTextBuffer);
                this.txtFormHanleText.Text = info.WindowText;
                // lblHanleMsg is shared by both picks, so it shows the message from whichever pick
                // finished last.
                this.lblHanleMsg.Text = "窗口获取唯一文字成功";
                this._intptr1 = hWnd;
                this._rect1 = info.WndInfo.rcWindow;
            }
            this.Cursor = Cursors.Arrow;
        }
        /// <summary>
        /// 验证图片OCR
        /// </summary>
        /// <param name="ocrImage"></param>
        private void SeachUnitTestScreenshot(Bitmap ocrImage = null)
        {

            // Runs a trial OCR on the captured region and shows the result; the processed image
            // from an earlier run is dropped first so it cannot be shown for this run.
            if(OcrHandleImage != null) OcrHandleImage = null;

            string result = string.Empty;

            // The combo index is read here on the UI thread, because the task below reaches
            // controls only through Invoke.
            int ocrType = cbFontLibType.SelectedIndex;

            //从临时目录获取截图文件
            var imagePath = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), GlobalCacheService.Instance.ProgramConfig.XYWH_TEMP + ".bmp");

            if (!File.Exists(imagePath)) { return; }

            // The OCR runs on a pool thread, so this method returns at once and the result appears
            // in the text box later.
            Task.Factory.StartNew(() =>
            {
                // Invoke blocks the worker until the UI thread has shown the placeholder text.
                Invoke(new Action(() => { txtTestGetScreenPointTest.Text = "请稍等..."; }));

                // An empty or null OcrLang falls back to "eng", the Tesseract English language
                // data name.
                var lang = string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.OcrLang) ? "eng" : GlobalCacheService.Instance.ProgramConfig.OcrLang;
                // Indexes are grouped the same way InitData groups config.OcrType: 0 and 2 use
                // local Tesseract, and 1 and 3 to 6 use BaiduOCRUtil; any other index leaves
                // result empty.
                switch (ocrType)
                {
                    case 0:
                    case 2:
                        // Tesseract loads its language data from the tessdata folder under the
                        // application's startup path.
                        var path = Path.Combine(System.Windows.Forms.Application.StartupPath, "tessdata");

                        // A bitmap passed in is used instead of the file; both calls apply the
                        // OCRImageEditOptionStr preprocessing options.
                        if (ocrImage != null)
                        {
                            result = TesseractUtil.PicToString(ocrImage, path, lang, GlobalCacheService.Instance.ProgramConfig.OCRImageEditOptionStr);
                        }
                        else
                        {
                            result = TesseractUtil.PicToString(imagePath, path, lang, GlobalCacheService.Instance.ProgramConfig.OCRImageEditOptionStr);
                        }

                        // The processed image is read from the static TesseractUtil.OCRImage, so
                        // it reflects the last call made through TesseractUtil.
                        OcrHandleImage = TesseractUtil.OCRImage;

                        this.Invoke(new Action(() => { likLookOCRHadelIamge.Visible = true; }));

                        break;
                    case 1:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        // The link is hidden because this branch produces no processed image, and
                        // it always reads imagePath, ignoring ocrImage.
                        this.Invoke(new Action(() => { likLookOCRHadelIamge.Visible = false; }));

                        // is_high_precision comes from turning CommercialPayList into a string,
                        // parsing it as JSON and parsing the field as an int; 0 uses the default
                        // call and any other value passes 2. If int.Parse throws, the exception
                        // stays inside the task and the text box keeps its placeholder text.
                        if (int.Parse(JsonHelper.Deserialize(GlobalCacheService.Instance.CommercialPayList.ToString()).is_high_precision.ToString()) == 0)
                        {
                            result = BaiduOCRUtil.Instance.GetPicStr(imagePath);
                        }
                        else
                        {
                            result = BaiduOCRUtil.Instance.GetPicStr(imagePath, 2);
                        }
                        break;
                }
                // Correction and display run on the UI thread; the raw text is shown unless
                // isOcrMoneyCorrectDecimalPoint is set, and then it goes through
                // MainFrm.CorrectDecimalPoint with the configured length.
                this.Invoke(new Action(() => {

                    if (GlobalCacheService.Instance.ProgramConfig.isOcrMoneyCorrectDecimalPoint)
                    {
                        result = MainFrm.CorrectDecimalPoint(result, GlobalCacheService.Instance.ProgramConfig.OcrMoney_DecimalPointLength);
                    }
                    txtTestGetScreenPointTest.Text = result;
                }));
            });

        }

        /// <summary>
        /// Builds a new List&lt;object&gt; holding every SelfPrinters entry in order; it is empty
        /// when SelfPrinters is empty, and ForEach throws if SelfPrinters is null.
        /// </summary>
        private List<object> ConventDataType()
        {
            List<object> dt = new List<object>();
            GlobalCacheService.Instance.PrintConfig.SelfPrinters.ForEach(f =>
            {
                dt.Add(f);
            });
            return dt;
        }

        private void lblTaskEdit_Click(object sender, EventArgs e)
        {
            // Opens the form without blocking, giving it the main window's handle and this form's
            // handle.
            var frm = new PayCompleteKeySimulate(_mainHandle,this.Handle);
            // Places it 5 px to the right of this form, top-aligned; for example, X=100 and
            // Width=600 give X=705.
            frm.Location = new Point(Location.X + Width + 5, Location.Y);
            frm.Show();
            frm.BringToFront();
            // TopMost is set after Show so the new form stays above this one.
            frm.TopMost = true;
        }

        private void SettingFrm_Load(object sender, EventArgs e)
        {
            // SettingFrm_Load always replaces m_frmRect with a new overlay, while the MouseDown
            // handlers only create one when it is null.
            InitControlColor();

            // Sends the show message to the main window; what the values mean is decided by the
            // window that receives it.
            SetOpaqueLayerFrmShow(_mainHandle);

            readSimulations();

            m_frmRect = new FrmShowRect();
        }

        public static void SetOpaqueLayerFrmHide(IntPtr handle)
        {
            // Static so that any form can call it with a handle; it differs from the show message
            // only in sending 1,1 instead of 0,0.
            Win32Utils.SendMessage(handle, WinformMessageConfig.OpaqueLayerMessage, 1, 1);
        }

        public static void SetOpaqueLayerFrmShow(IntPtr handle)
        {
            Win32Utils.SendMessage(handle, WinformMessageConfig.OpaqueLayerMessage, 0, 0);
        }
        #region 打印机设置

        /// <summary>
        /// 表单加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FormLoad(object sender, EventArgs e)
        {
            // Both baud-rate combos get the same default index first, and InitData may replace it
            // with the saved rate.
            this.cmbCustomScreenBaudRate.SelectedIndex = 11;
            this.cmbCustomScreenBaudRate1.SelectedIndex = 11;

            // Range and step are set before InitData assigns PayCompleteSecond, because
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum:
            // a saved 2.5 shows as 2.5, but a saved 0 is below the 0.1 minimum and throws.
            this.nsPayCompAction.Increment = 0.1M;
            this.nsPayCompAction.DecimalPlaces = 1;
            this.nsPayCompAction.Minimum = 0.1M;

            InitData();

            //获取COM口
            string[] portList = SerialPortService.Instance.GetSerialPorts();
            BindComList(portList);

        }

        private void InitData()
        {
            // Printers are listed first so that cbPrinter has items before the saved PrintName is
            // selected below.
            InitSystemPrinter();
            ProgramConfig config = GlobalCacheService.Instance.ProgramConfig;
            if (config != null)
            {
                this.txtKey.Text = config.Key;
                this.txtSecKey.Text = config.SecretKey;
                this.txtLfKey.Text = config.LfKey;
                this.txtLfSecKey.Text = config.LfSecretKey;
                // An empty or missing TimeOut shows as "30".
                this.cbTimeOut.SelectedItem = (string.IsNullOrEmpty(config.TimeOut) ? "30" : config.TimeOut);
                this.cbIsTopMost.Checked = config.IsTop;
                this.cbIsStartMin.Checked = config.IsStartMin;
                this.cbIsSuperficialForm.Checked = config.IsShowSuperficialForm;
                this.cbIsAnotherScreen.Checked = config.IsAnotherScreen;
                this.cbautoupdate.Checked = config.isautoupdate;
                this.txtQuickKey.Text = config.BossKey;
                this.txtQuickPrintLastCashKey.Text = config.PrintLastCashKey;
                this.txtjiesuan.Text = config.SettlementKey;
                this.txtReceivablesKey.Text = config.ReceivablesKey;
                this.radioSingleVoucherYes.Checked = config.UseSingleVoucher;
                this.radioLongTouchYes.Checked = config.UserLongTouchYes;
                this.cbbIdentifying.Checked = config.AutoIdentifyingPaymentCodes;
                this.radioDiscountYes.Checked = config.UseDiscount;
                this.nsPayCompAction.Value = config.PayCompleteSecond;
                // GoodsKey is copied only when it is non-empty; otherwise the box keeps its
                // designer text.
                if (!string.IsNullOrEmpty(config.GoodsKey))
                {
                    txtAddGoodsKey.Text = config.GoodsKey;
                }
                ccbAutoGoodNo.Checked = config.IsScanGoodsNo;

                //是否启用新结算播报
                if (config.UseSettlementNotifyNew == 0)
                {
                    radioSettlementNotifyNo.Checked = true;
                }
                if (config.UseSettlementNotifyNew == 1)
                {
                    radioSettlementNotifyYes.Checked = true;
                }
                if (config.UseSettlementNotifyNew == 2)
                {
                    radioSettlementNotifyNo1.Checked = true;
                }
                if ( config.UseSettlementNotifyNew== -1)
                {
                    if (config.UseSettlementNotify)
                    {
                        radioSettlementNotifyYes.Checked = true;
                    }
                    else
                    {
                        radioSettlementNotifyNo.Checked = true;
                    }
                }
                //是否启动自动启动
                this.cbIsAutoStart.Checked = config.IsAutoStart;
                // Index 0 is preset so an unmatched mode shows index 0. The mapping is ScreenShot
                // 0, ScanCom 1, Intelligent 2, WindowHandle 3, NotGetMoney 4 and UtoU 5, and it
                // must run before the baud-rate checks, which read this index.
                cmbDistinguishMode.SelectedIndex = 0;

                if (config.DistinguishMode == DistinguishMode.ScreenShot)
                {
                    cmbDistinguishMode.SelectedIndex = 0;
                }
                if (config.DistinguishMode == DistinguishMode.ScanCom)
                {
                    cmbDistinguishMode.SelectedIndex = 1;
                }
                if (config.DistinguishMode == DistinguishMode.Intelligent)
                {
                    cmbDistinguishMode.SelectedIndex = 2;
                }
                if (config.DistinguishMode == DistinguishMode.WindowHandle)
                {
                    cmbDistinguishMode.SelectedIndex = 3;
                }
                if (config.DistinguishMode == DistinguishMode.NotGetMoney)
                {
                    cmbDistinguishMode.SelectedIndex = 4;
                }
                if (config.DistinguishMode == DistinguishMode.UtoU)
                {
                    cmbDistinguishMode.SelectedIndex = 5;
                }
                //自定义小屏
                chkUseCustomScreen.Checked = config.UseCustomScreenPort;
                // Both custom-screen checkboxes follow the same UseCustomScreenPort flag.
                chkUseCustomScreen1.Checked = config.UseCustomScreenPort;
                //自定义波特率
                if (!string.IsNullOrEmpty(config.CustomScreenPortBaudRate) && this.cmbCustomScreenBaudRate.Items.Contains(config.CustomScreenPortBaudRate)
                    && cmbDistinguishMode.SelectedIndex == 1)
                {
                    this.cmbCustomScreenBaudRate.SelectedItem = config.CustomScreenPortBaudRate;
                }
                if (!string.IsNullOrEmpty(config.CustomScreenPortBaudRate) && this.cmbCustomScreenBaudRate1.Items.Contains(config.CustomScreenPortBaudRate)
                    && cmbDistinguishMode.SelectedIndex == 5)
                {
                    this.cmbCustomScreenBaudRate1.SelectedItem = config.CustomScreenPortBaudRate;
                }

                //识别区域
                txtXYWH.Text = config.XYWH;

                txtScreenBossKey.Text = config.ScreenBossKey;

                //识别字库类型
                switch (config.OcrType)
                {
                    case 0:
                    case 2:
                        cbFontLibType.SelectedIndex = 0;
                        break;
                    case 1:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        cbFontLibType.SelectedIndex = 1;
                        break;
                }

                ckOcrMoneyCorrectDecimalPoint.Checked = config.isOcrMoneyCorrectDecimalPoint;
                // The length is selected by its string form, so a saved 2 selects the item "2";
                // the combo is enabled only while correction is checked.
                cbOcrMoneyDecimalPointLength.SelectedItem = config.OcrMoney_DecimalPointLength.ToString();

                if (ckOcrMoneyCorrectDecimalPoint.Checked)
                {
                    cbOcrMoneyDecimalPointLength.Enabled = true;
                }
                else
                {
                    cbOcrMoneyDecimalPointLength.Enabled = false;
                }

                //读取选择服务器
                string tmpServerUrl = "";
                if (GlobalCacheService.Instance.ProgramConfig.ServerUrl != null)
                {
                    tmpServerUrl = GlobalCacheService.Instance.ProgramConfig.ServerUrl.Trim();
                }
                if (tmpServerUrl == "" || tmpServerUrl == ServerUrlConfig.ServerUrl0)
                {
                    cbServer.SelectedIndex = 0;
                }
                else if (tmpServerUrl == ServerUrlConfig.ServerUrl1)
                {
                    cbServer.SelectedIndex = 1;
                }
                else if (tmpServerUrl == ServerUrlConfig.ServerUrl2)
                {
                    cbServer.SelectedIndex = 2;
                }
                else
                {
                    cbServer.SelectedIndex = 0;
                }

                // Paper width, the two saved pick texts and the pay action are restored last in
                // the config block.
                SetSysPaper(config);
                txtFormHanleMoney.Text = config.FormHanleFindMoneyText;
                txtFormHanleText.Text = config.FormHanleFindTextText;

                SelectPayActionIntoRbControl(config.PayActionType);

            }


            //加载代理配置
            var proxyConfig = GlobalCacheService.Instance.ProxyConfig;
            this.txtProxyAddress.Text = proxyConfig.ProxyAddress;
            this.txtProxyPort.Text = proxyConfig.ProxyPort;

            PrintConfig printConfig = GlobalCacheService.Instance.PrintConfig;
            if (printConfig != null)
            {
                // An empty PrintName selects the first printer. When a saved name matches no item,
                // the first printer is chosen and written back to the print config, the only save
                // made while loading.
                if (string.IsNullOrEmpty(printConfig.PrintName))
                {
                    cbPrinter.SelectedIndex = 0;
                }
                else
                {
                    cbPrinter.SelectedItem = printConfig.PrintName;
                    if (string.IsNullOrEmpty(cbPrinter.Text) && cbPrinter.Items.Count > 0)
                    {
                        cbPrinter.SelectedIndex = 0;
                        GlobalCacheService.Instance.PrintConfig.PrintName = cbPrinter.Text;
                        GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SavePrintConfig);
                    }
                }
                this.cbCustomer.Checked = printConfig.IsCustomer;
                this.cbShoper.Checked = printConfig.IsShoper;
                this.cbCode.Checked = printConfig.IsQrCode;
                this.cbBarcode.Checked = printConfig.IsBarCode;
                // BarCodeType is used directly as the combo index.
                this.cmbBarcode.SelectedIndex = printConfig.BarCodeType;
                // Empty receipt labels fall back to the literal defaults shown here.
                this.txtCustomer.Text = string.IsNullOrEmpty(printConfig.PrintCustomer) ? "客户联" : printConfig.PrintCustomer;
                this.txtShoper.Text = string.IsNullOrEmpty(printConfig.PrintShoper) ? "商户联" : printConfig.PrintShoper;
                this.cbShopName.Checked = printConfig.IsShopName;
                this.cbLogo.Checked = printConfig.IsLogo;
                this.cbNotice.Checked = printConfig.IsFootAd;
                this.txtNotice.Text = printConfig.AdContent;
                this.cbPrintLine.Checked = printConfig.IsPrintNullLine;
                // The blank-line count defaults to "1", and its two labels and the combo are
                // visible only while cbPrintLine is checked.
                cbPrintLineNum.SelectedItem = string.IsNullOrEmpty(printConfig.PrintNullNum) ? "1" : printConfig.PrintNullNum;
                lblPrintLine1.Visible = lblPrintLine2.Visible = cbPrintLineNum.Visible = cbPrintLine.Checked;
                this.cbPrintHeader.Checked = printConfig.IsPrintHeader;

                this.txtPrintHeader.Text = printConfig.PrintHeaderContent;
                // An empty header shows a grey placeholder, and textboxHasText records that the
                // box holds the placeholder rather than real content.
                if (this.txtPrintHeader.Text == "")
                {
                    this.txtPrintHeader.Text = "自定义联";
                    this.txtPrintHeader.ForeColor = System.Drawing.Color.LightGray;
                    this.textboxHasText = false;
                }
                else
                {
                    this.textboxHasText = true;
                }
                // An ad image counts only if the path is non-empty and the file exists; otherwise
                // the checkbox is cleared and the picture is emptied.
                if (!string.IsNullOrEmpty(printConfig.AdImage) && File.Exists(printConfig.AdImage))
                {
                    this.cbNoticeImg.Checked = true;
                    this.pbNoticeImg.ImageLocation = printConfig.AdImage;
                }
                else
                {
                    this.cbNoticeImg.Checked = false;
                    this.pbNoticeImg.ImageLocation = string.Empty;
                }
                // The font list is limited to four named families when they are installed, and the
                // saved FontName is chosen if present, else the first entry; if none of the four
                // is installed, every family is added.
                System.Drawing.FontFamily[] families = System.Drawing.FontFamily.Families;
                foreach (var family in families)
                {
                    switch (family.Name)
                    {
                        case "Arial":
                            this.cbPrintFontName.Items.Add(family.Name);
                            break;
                        case "宋体":
                            this.cbPrintFontName.Items.Add(family.Name);
                            break;
                        case "微软雅黑":
                            this.cbPrintFontName.Items.Add(family.Name);
                            break;
                        case "黑体":
                            this.cbPrintFontName.Items.Add(family.Name);
                            break;
                    }
                }
                if (this.cbPrintFontName.Items.Contains(printConfig.FontName))
                {
                    this.cbPrintFontName.Text = printConfig.FontName;
                }
                else if (this.cbPrintFontName.Items.Count > 0)
                {
                    this.cbPrintFontName.SelectedIndex = 0;
                }
                else
                {
                    foreach (var family in families)
                    {
                        this.cbPrintFontName.Items.Add(family.Name);
                    }
                    if (this.cbPrintFontName.Items.Count > 0)
                    {
                        this.cbPrintFontName.SelectedIndex = 0;
                    }
                }
            }


            {
                #region 权限限制
                //支付宝授权权限
                bool result = StrUtil.IsPower(GlobalCacheService.Instance.Session.Job, GlobalCacheService.Instance.Session.rule_id, "18");
                // StrUtil.IsPower is given the session's Job, rule_id and a permission code; a
                // false result disables the matching key and secret boxes.
                if (!result)
                {
                    
                    this.txtKey.Enabled = false;
                    this.txtSecKey.Enabled = false;
                }
                //微信授权权限
                result = StrUtil.IsPower(GlobalCacheService.Instance.Session.Job, GlobalCacheService.Instance.Session.rule_id, "17");
                if (!result)
                {
                    txtLfKey.Enabled = false;
                    txtLfSecKey.Enabled = false;
                }
                #endregion
                // ShowAlways false means the tooltip appears only while the form is active.
                ToolTip toolTip = new ToolTip();
                toolTip.ShowAlways = false;
                /*设置提示按钮和提示内容*/
                toolTip.SetToolTip(txtFormHanleMoney, "在识别不到的情况下，假如收银软件含有特殊字符，可以试试输入特殊字符后在识别一次。");

                //根据相关开关显示或者隐藏

                this.ckbOpenRecvieFixedQRCodePushMsg.Checked = GlobalCacheService.Instance.ProgramConfig.ReceiveFixedQRcodePaymentPushMessge;
                this.ckbPlayFiexdQRCodeVoice.Checked = GlobalCacheService.Instance.ProgramConfig.PlayFixedQRcodePaymentVoice;
                this.ckbFiexdQRCode_ShowInfor.Checked = GlobalCacheService.Instance.ProgramConfig.FiexdQRCode_IsShowInforFrom;
                this.ckbFiexdQRCodeVoucher_Shop.Checked = GlobalCacheService.Instance.PrintConfig.FixedQRcode_IsShoper;
                this.ckbFiexdQRCodeVoucher_Customer.Checked = GlobalCacheService.Instance.PrintConfig.FixedQRcode_IsCustomer;
                this.ckbFiexdQRCodeVoucher_UserDefined.Checked = GlobalCacheService.Instance.PrintConfig.FixedQRcode_IsPrintHeader;
                this.txtFiexdQRCodeVoucher_CustomerTitle.Text = GlobalCacheService.Instance.PrintConfig.FixedQRcode_PrintHeaderContent;


                // The handlers are called with null arguments so that the dependent controls match
                // the values just loaded, and they must accept a null sender and null event args.
                ckbOpenRecvieFixedQRCodePushMsg_CheckedChanged(null, null);
                txtFiexdQRCodeVoucher_CustomerTitle_Leave(null, null);
                ckbFiexdQRCodeVoucher_UserDefined_CheckedChanged(null, null);

            }
        }

        /// <summary>
        /// 根据枚举设置相应的选项
        /// </summary>
        /// <param name="payActionType"></param>
        private void SelectPayActionIntoRbControl(PayActionType payActionType)
        {
            // Each PayActionType checks one radio button; any value not listed leaves the radios
            // unchanged.
            switch (payActionType)
            {
                case PayActionType.ActionToDefault:
                    rbPayActionDefault0.Checked = true;
                    break;
                case PayActionType.ActionToCamera:
                    rbPayActionCamera1.Checked = true;
                    break;
                case PayActionType.ActionToQrCode:
                    rbPayActionQrCode2.Checked = true;
                    break;
                case PayActionType.ActionToCash:
                    rbPayActionCash3.Checked = true;
                    break;
            }
        }



        /// <summary>
        /// 设置系统纸张宽度
        /// </summary>
        /// <param name="pConfig"></param>
        private void SetSysPaper(ProgramConfig pConfig)
        {
            // "58" selects index 0, "80" selects index 1, any other non-empty value leaves the
            // selection unchanged, and an empty value selects index 0.
            if (!string.IsNullOrEmpty(pConfig.PaperWidth))
            {
                switch (pConfig.PaperWidth)
                {

                    case "58":
                        cmbPaperWidthAllSet.SelectedIndex = 0;
                        break;
                    case "80":
                        cmbPaperWidthAllSet.SelectedIndex = 1;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                cmbPaperWidthAllSet.SelectedIndex = 0;
            }
        }
        #endregion



    }
}
