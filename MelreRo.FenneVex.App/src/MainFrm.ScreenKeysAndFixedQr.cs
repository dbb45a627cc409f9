/*
 * Reads an amount from a captured screen image by OCR, places the main and customer windows across
 * monitors, and maps keyboard shortcuts to window and navigation actions. It also runs the MQTT
 * client that receives fixed QR code payment pushes, and it announces, prints and displays each
 * push. The MQTT members share the fields _fixcode, _mqttConfig and fixeServer. InitMQTT sets
 * fixeServer, and the payment handler later uses it to print. The settings handler decides whether
 * to keep, reconnect or drop the connection before it calls InitMQTT.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Config;
using Message = System.Windows.Forms.Message;
using System.Net.Security;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Domain.Model.MQTT;
using MelreRo.FenneVex.MQTT;
using MelreRo.FenneVex.Module.MobilePay;
using MelreRo.FenneVex.TesseractOcr;
using LFMessageBox = MelreRo.FenneVex.App.Controls.LFMessageBox;

namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {
        /// <summary>
        /// Picks the OCR engine from OcrType. Values 0 and 2 use local Tesseract with the tessdata
        /// folder under the startup path. Values 1 and 3–6 use Baidu. Any other value leaves the
        /// result empty. An empty OcrLang falls back to "eng". The optional ocrImage is read only
        /// on the Tesseract path; the Baidu path always reads ScreenPicTarget.
        /// </summary>
        private static string GetScreenPointCResult(Bitmap ocrImage = null)
        {
            string result = string.Empty;
            var ocrType = GlobalCacheService.Instance.ProgramConfig.OcrType; //0 纯离线  1 百度 2 混合
            var lang = string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.OcrLang) ? "eng" : GlobalCacheService.Instance.ProgramConfig.OcrLang;

            switch (ocrType)
            {
                case 0:
                case 2:
                    var tessdataPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "tessdata");
                    if (ocrImage != null)
                    {
                        result = TesseractUtil.PicToString(ocrImage, tessdataPath, lang, GlobalCacheService.Instance.ProgramConfig.OCRImageEditOptionStr);
                    }
                    else
                    {
                        result = TesseractUtil.PicToString(GlobalCacheService.Instance.ScreenPicTarget, tessdataPath, lang, GlobalCacheService.Instance.ProgramConfig.OCRImageEditOptionStr);
                    }
                    break;
                case 1:
                case 3:
                case 4:
                case 5:
                case 6:
                    // The is_high_precision flag is read by parsing the commercial pay list as
                    // JSON. A value of 0 calls GetPicStr plainly; any other value passes 2 as a
                    // second argument. int.Parse throws if the flag is not an integer.
                    if (int.Parse(JsonHelper.Deserialize(GlobalCacheService.Instance.CommercialPayList.ToString())
                          .is_high_precision.ToString()) == 0)
                    {
                        result = BaiduOCRUtil.Instance.GetPicStr(GlobalCacheService.Instance.ScreenPicTarget);
                        // Only the Baidu path updates SmartMoneyValue, and it stores "0.00" in
                        // place of an empty result.
                        GlobalCacheService.Instance.SmartMoneyValue = result == "" ? "0.00" : result;
                    }
                    else
                    {
                        result = BaiduOCRUtil.Instance.GetPicStr(GlobalCacheService.Instance.ScreenPicTarget, 2);
                        GlobalCacheService.Instance.SmartMoneyValue = result == "" ? "0.00" : result;
                    }
                    break;

            }

            // 是否开启[修正小数点]
            if (GlobalCacheService.Instance.ProgramConfig.isOcrMoneyCorrectDecimalPoint)
            {
                // The correction runs after either engine, so it also changes the Baidu result
                // that is returned, but not the copy already stored in SmartMoneyValue.
                result = CorrectDecimalPoint(
                        result,
                        GlobalCacheService.Instance.ProgramConfig.OcrMoney_DecimalPointLength
                        );
            }
            return result;
        }

        /// <summary>
        /// Inserts a dot so that the last decimalPointLength characters become the fraction. The
        /// input comes back unchanged when it is null or empty, already has a dot, or is no longer
        /// than decimalPointLength. Example: "1234" with 2 gives insertIndex 4−2=2, so the result
        /// is "12.34". "12" with 2 stays "12". "123" with 0 becomes "123.".
        /// </summary>
        public static string CorrectDecimalPoint(string dat, int decimalPointLength)
        {
            if (string.IsNullOrEmpty(dat))
            {
                return dat;
            }
            if (dat.Contains('.'))
            {
                return dat;
            }
            if (dat.Length <= decimalPointLength)
            {
                return dat;
            }
            StringBuilder DotStr = new StringBuilder(dat);
            var insertIndex = 1;
            if (dat.Length - decimalPointLength > 0)
            {
                insertIndex = dat.Length - decimalPointLength;
            }
            DotStr.Insert(insertIndex, ".");
            return DotStr.ToString();
        }


        /// <summary>
        /// 屏幕管理模块
        /// </summary>
        private void ScreenInMain()
        {
            //判断是否有多屏
            if (Screen.AllScreens.Length > 1)
            {
                //副屏上初始化
                int SecondScreen;
                //判断多屏中的主屏
                if (Screen.AllScreens[0].WorkingArea.Location.X < Screen.AllScreens[1].WorkingArea.Location.X)
                {
                    // Only the first two screens are compared; the one whose working area starts
                    // further right is treated as the second screen.
                    SecondScreen = 1;
                }
                else
                {
                    SecondScreen = 0;
                }

                // If the form's left edge is right of the second screen's left edge, it is moved
                // back by Display. Display uses only the working area's size, so the new position
                // is measured from the desktop origin.
                if (this.Location.X > Screen.AllScreens[SecondScreen].WorkingArea.Location.X) //this的位置在第二屏里面；
                {
                    Display(Screen.PrimaryScreen);
                }
                //判断副屏启用状态是否开启
                if (GlobalCacheService.Instance.ProgramConfig.IsAnotherScreen)
                {
                    // The customer window opens only when IsAnotherScreen is on. It is placed at
                    // the second screen's top-left corner, shown without a border, and then
                    // maximized.
                    CustomerFrm Cus = new CustomerFrm();
                    Cus.Location = Screen.AllScreens[SecondScreen].WorkingArea.Location;
                    Cus.FormBorderStyle = FormBorderStyle.None;
                    Cus.Show();
                    Cus.WindowState = FormWindowState.Maximized;
                    Cus.BringToFront();
                }
            }
        }

        /// <summary>
        /// 多屏设置窗口在主机中间显示
        /// </summary>
        /// <param name="screen"></param>
        public void Display(Screen screen)
        {
            if (this != null)
            {
                this.Top = screen.WorkingArea.Height / 2 - this.Height / 2;
                this.Left = screen.WorkingArea.Width / 2 - this.Width / 2;
            }
        }

        /// <summary>
        /// Alt+1~9绑定切换功能菜单；
        /// Shift + B 最大化还原；
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Shift+B only toggles between Normal and Maximized. The key is not consumed and still
            // passes through the switch and the base call.
            if (keyData == (Keys.B | Keys.Shift))
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            // Each navigation slot accepts two key combinations: Alt with the numpad digit, and
            // Alt with the flag set whose bits equal the top-row digit key. For example,
            // LButton(0x01)|ShiftKey(0x10)|Space(0x20) is 0x31, the value of Keys.D1, and
            // Back(0x08)|ShiftKey|Space is 0x38, Keys.D8.
            var barCode = keyData;
            switch (barCode)
            {
                case Keys.LButton | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad1 | Keys.Alt:
                    AtlKeySwitchNavigate(1);
                    break;
                case Keys.RButton | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad2 | Keys.Alt:
                    AtlKeySwitchNavigate(2);
                    break;
                case Keys.LButton | Keys.RButton | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad3 | Keys.Alt:
                    AtlKeySwitchNavigate(3);
                    break;
                case Keys.MButton | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad4 | Keys.Alt:
                    AtlKeySwitchNavigate(4);
                    break;
                case Keys.LButton | Keys.MButton | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad5 | Keys.Alt:
                    AtlKeySwitchNavigate(5);
                    break;
                case Keys.RButton | Keys.MButton | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad6 | Keys.Alt:
                    AtlKeySwitchNavigate(6);
                    break;
                case Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad7 | Keys.Alt:
                    AtlKeySwitchNavigate(7);
                    break;
                case Keys.Back | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad8 | Keys.Alt:
                    AtlKeySwitchNavigate(8);
                    break;
                case Keys.LButton | Keys.Back | Keys.Space | Keys.ShiftKey | Keys.Alt:
                case Keys.NumPad9 | Keys.Alt:
                    AtlKeySwitchNavigate(9);
                    break;
                default:
                    break;
            }
            // Always returns the base result, so a matched shortcut is not marked as handled here.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// 切换功能菜单
        /// </summary>
        /// <param name="NavigateIndex"></param>
        private void AtlKeySwitchNavigate(int NavigateIndex)
        {
            // Converts the 1-based key number to a 0-based index. The field navigateIndex is
            // updated before the bounds check, so it changes even when the method returns early.
            var index = NavigateIndex - 1;
            navigateIndex = NavigateIndex - 1;
            var navigateConfig = GlobalCacheService.Instance.NavigateConfig.Navigates;
            if (NavigateIndex > navigateConfig.Count)
            {
                return;
            }
            // The order comes from the PictureBox controls in plNavigate that have text, in
            // control-collection order. "PlugIn" is then moved to the end. If "PlugIn" is absent,
            // Add still appends it.
            var sortlist = new List<string>();
            foreach (Control item in plNavigate.Controls)
            {
                if (item is PictureBox && !string.IsNullOrEmpty(item.Text))
                {
                    sortlist.Add(item.Text);
                }
            }
            sortlist.Remove("PlugIn");
            sortlist.Add("PlugIn");
            // The entry is matched by Name to the chosen button text. FirstOrDefault passes null
            // to Navigate when no entry has that name.
            var datamodle = navigateConfig.Where(s => s.Name == sortlist[index]).FirstOrDefault();
            Navigate(datamodle);
            // This relies on Navigate having set _currentPlugInFormName to a key of _plugInForms;
            // otherwise the dictionary lookup throws KeyNotFoundException.
            _plugInForms[_currentPlugInFormName].Show();
            _plugInForms[_currentPlugInFormName].Focus();
            NavigateStyle(string.Format("navigate_{0}", sortlist[index]));

            // Cash, PlugIn and PrePay are excluded. The other forms get txtFocus through dynamic
            // dispatch, which is bound at run time and throws RuntimeBinderException if the form
            // has no such method.
            if (_currentPlugInFormName != "Cash" && _currentPlugInFormName != "PlugIn" && _currentPlugInFormName != "PrePay")
            {
                ((dynamic)_plugInForms[_currentPlugInFormName]).txtFocus();
            }
            if (navigateIndex >= GlobalCacheService.Instance.NavigateConfig.Navigates.Count)
            {
                index = 0;
                navigateIndex = 0;
            }
        }

        #region

        /// <summary>
        /// When pushes are enabled and RestConnetion is false, a connected client is kept and
        /// nothing else happens. When RestConnetion is true, a connected client is closed first. In
        /// every other enabled case a new client is built by InitMQTT. When pushes are disabled,
        /// the client is closed if connected, released, and a garbage collection is forced.
        /// </summary>
        private void setFrm_ReceiveFixedQRcodePaymentPushMessgeEvn(bool ReceiveFixedQRcodePaymentPushMessge, bool RestConnetion)
        {
            if (ReceiveFixedQRcodePaymentPushMessge)
            {
                if (_fixcode != null)
                {
                    if (RestConnetion)
                    {
                        if (_fixcode.IsConnected)
                        {
                            _fixcode.CloseConnect();
                        }
                    }
                    else
                    {
                        if (_fixcode.IsConnected)
                        {
                            return;
                        }
                    }
                }

                if (RestConnetion)
                {
                    // Clearing the cached config makes InitMQTT fetch a fresh one with
                    // GetMQTTConfig instead of reusing the old one.
                    _mqttConfig = null;
                }
                InitMQTT();
            }
            else
            {
                if (_fixcode != null)
                {
                    if (_fixcode.IsConnected)
                    {
                        _fixcode.CloseConnect();
                    }
                    _fixcode = null;
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// 固码付款mqtt服务器连接初始化
        /// </summary>
        private void InitMQTT()
        {
            // The setting is checked again here, so this method does nothing while pushes are
            // disabled. Each call creates a new FixedQRcodePaymentService and a new client, then
            // subscribes the three handlers on that client. Any exception is logged and not
            // rethrown.
            try
            {
                if (GlobalCacheService.Instance.ProgramConfig.ReceiveFixedQRcodePaymentPushMessge)
                {
                    fixeServer = new FixedQRcodePaymentService();
                    if (_mqttConfig == null)
                    {
                        _mqttConfig = fixeServer.GetMQTTConfig();
                    }
                    _fixcode = new AliCloudMQTT(_mqttConfig);
                    this._fixcode.FixedQRcoderPaymentEvent += _fixcode_FixedQRcoderPaymentEvent;
                    this._fixcode.RunLogEvn += _fixcode_RunLogEvn;
                    this._fixcode.AccidentLoseConnectionEvn += _fixcode_AccidentLoseConnectionEvn;
                    // IsConnected is read right after construction. The log records only whether
                    // the client reports a connection at that moment.
                    if (_fixcode.IsConnected)
                    {
                        LogUtil.BehaviorLog("启用接收固码推送成功。", null);
                    }
                    else
                    {
                        LogUtil.ErrorLog("启用接收固码推送失败。", null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog(string.Format("初始化MQTT异常，异常信息：{0}", ex.Message), ex);
            }
        }

        void _fixcode_AccidentLoseConnectionEvn(MQTTConfigInfor oldConfig)
        {

        }

        /// <summary>
        /// Warning messages also go to the error log. Over messages go to the behaviour log. Any
        /// other RunLogType value is not logged.
        /// </summary>
        void _fixcode_RunLogEvn(string msg, RunLogType type)
        {
            switch (type)
            {
                case RunLogType.Error:
                    LogUtil.ErrorLog(string.Format("MQTT运行错误记录：{0}", msg), null);
                    break;
                case RunLogType.Warning:
                    LogUtil.ErrorLog(string.Format("MQTT运行警告记录：{0}", msg), null);
                    break;
                case RunLogType.Over:
                    LogUtil.BehaviorLog(string.Format("MQTT运行信息记录：{0}", msg), null);
                    break;
            }
        }



        /// <summary>
        /// 固定二维码收款推送
        /// </summary>
        /// <param name="item"></param>
        public void _fixcode_FixedQRcoderPaymentEvent(FixcodeOrderInfor item)
        {
            // The work runs through Invoke, so it executes on the form's thread whichever thread
            // raises the event. Invoke waits for the work to finish. A null item does nothing.
            try
            {
                Action action = () =>
                {
                    if (item != null)
                    {
                        // Nickname, shop name and paytype "3" are written into the pushed order
                        // before it is announced, printed or displayed, so the voucher and the
                        // message form see these values.
                        item.nickname = GlobalCacheService.Instance.ShopConfig.NickName;
                        item.shopname = GlobalCacheService.Instance.ShopConfig.ShopName;
                        item.paytype = "3";
                        //推送语音；
                        if (GlobalCacheService.Instance.ProgramConfig.PlayFixedQRcodePaymentVoice)
                        {
                            // The spoken text combines the payment type's Chinese name and the
                            // amount. SpeechPaySuccess receives two callbacks: one plays an mp3 in
                            // SpeechSound named after that exact text (the path is quoted), the
                            // other plays the custom cash sound if enabled, or else
                            // Sound\CashSuccess.wav. SpeechPaySuccess decides which callback runs.
                            var playContent = string.Format("固定二维码{0}收款{1}元, 请注意查收",
                                PayType.GetPayChinese(PayType.GetPayTypeEnum(item.m_paytype)),
                                item.paymoney);
                            SpeechHelper.Instance.SpeechPaySuccess(playContent, () =>
                            {
                                var mp3Path = Path.Combine(System.Windows.Forms.Application.StartupPath, "SpeechSound", playContent + ".mp3");
                                MP3Player player = new MP3Player() { FilePath = "\"" + mp3Path + "\"" };
                                player.Play();
                            }, () =>
                            {
                                if (GlobalCacheService.Instance.ProgramConfig.UseCustomCashSound)
                                {
                                    SoundService.Instance.PlaySound(
                                        GlobalCacheService.Instance.ProgramConfig.CustomCashSoundPath);
                                    return;
                                }
                                SoundService.Instance.PlaySound(string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, @"\Sound\CashSuccess.wav"));
                            });
                        }
                        //收款打印 
                        if (GlobalCacheService.Instance.PrintConfig.FixedQRcode_IsShoper ||
                            GlobalCacheService.Instance.PrintConfig.FixedQRcode_IsCustomer ||
                            GlobalCacheService.Instance.PrintConfig.FixedQRcode_IsPrintHeader)
                        {
                            // Printing runs when any one of the three print flags is set. A failed
                            // result is shown to the user in a message box and is not logged.
                            var msg = fixeServer.PrintFixedQRcodVoucher(item);
                            if (msg.Result != ResultCode.Success)
                            {
                                LFMessageBox.Show(msg.Message, "提示", MessageBoxButtons.OK);
                            }
                        }
                        if (GlobalCacheService.Instance.ProgramConfig.FiexdQRCode_IsShowInforFrom)
                        {
                            // A new non-modal message form is opened for every push that arrives
                            // while the option is on.
                            FixedQRCodePaymentMessge resut = new FixedQRCodePaymentMessge(item);
                            resut.Show();
                        }
                    }
                };
                Invoke(action);
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the invoked action come back through Invoke and are
                // logged here, so one bad push does not stop later ones.
                LogUtil.ErrorLog(string.Format("处理固码付款推送的消息异常，异常信息：{0}。", ex.Message), ex);
            }
        }
        #endregion

        /// <summary>
        /// 释放所有使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here before the base class
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
