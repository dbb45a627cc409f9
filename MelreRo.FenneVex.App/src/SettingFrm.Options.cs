/*
 * Holds the option-page logic of the settings form: it reads the chosen pay action from a radio
 * group, pushes a goods-key value to a running cash plug-in window, writes or removes a startup
 * entry in the machine-wide registry Run key, and clears proxy inputs that do not parse. It also
 * shows the group box that matches the recognition mode, fills and restores serial-port lists,
 * sends test strings and starts port listening through SerialPortService, and switches between
 * three tab panels. Shared state comes from GlobalCacheService.Instance (saved port names,
 * navigation config, window handles, simulated payments) and from
 * cmbDistinguishMode.SelectedIndex, which decides which port lists may act or be restored. Panel
 * visibility set by the tab handlers is read again by InitControlColor when the theme color
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using Microsoft.Win32;


namespace MelreRo.FenneVex.App
{
    public partial class SettingFrm : Form
    {
        #region 设置保存

        #region 保存支付方式

        /// <summary>
        /// Walks the direct child controls of groupBox4 and turns the Tag of a checked RadioButton
        /// into a PayActionType through PayActionTranslate.Convert, so each radio button's Tag must
        /// hold a value that converter understands.
        /// </summary>
        private PayActionType getPayActionTypeByRbControls()
        {
            PayActionType payActionType = PayActionType.ActionToDefault;
            // When no radio button in groupBox4 is checked the result stays ActionToDefault. If more than one
            // were checked, the last one in control order would win.
            foreach (Control radioControl in this.groupBox4.Controls)
            {
                var rtl = radioControl as RadioButton;
                // Non-radio children of the group box, such as labels, fail the cast and are
                // skipped.
                if (rtl != null)
                {
                    var radioButton = rtl;
                    if (radioButton.Checked)
                    {
                        payActionType = PayActionTranslate.Convert(radioControl.Tag);
                    }
                }
            }
            return payActionType;
        }

        #endregion

        #region 与主程序数据同步
        /// <summary>
        /// Forwards a changed value to the cash plug-in form; only the "goodskey" data type is
        /// handled, and any other type does nothing.
        /// </summary>
        private void changeMainData(string dataType, string value)
        {
            if (dataType == "goodskey")//菜单标识
            {
                // The push only happens when the navigation config has an entry named "Cash" and a
                // window handle has been registered under "CashPlugInFrm"; if either is missing
                // the call silently does nothing.
                if (GlobalCacheService.Instance.NavigateConfig.Navigates.Count(x => x.Name == "Cash") > 0)
                {
                    if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "CashPlugInFrm").Count() > 0)
                    {
                        IntPtr value2 = GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];


                        // The control is reached through dynamic, so changeGoodsKeyText is bound
                        // at run time on whatever control owns the stored handle, and the handle
                        // must still be created before the call is made.
                        if (((dynamic)Control.FromHandle(value2)).IsHandleCreated)
                        {
                            ((dynamic)Control.FromHandle(value2)).changeGoodsKeyText(value);
                        }
                    }
                }
            }
        }

        #endregion

        #region 开机自动启动设置

        /// <summary> 
        /// 设置程序为开机自动运行 
        /// </summary> 
        /// <param name="isAutoStart">是否为自动启动</param> 
        private void SetAutoStart(bool isAutoStart = false)
        {
            // Both branches work on HKEY_LOCAL_MACHINE, which normally needs elevated rights;
            // every exception, including access denied, falls into the empty catch, so the caller
            // gets no sign of failure.
            try
            {
                // The full executable path becomes the value data, and ProductName becomes the
                // value name, so enabling and disabling must use the same product name to find the
                // entry.
                string path = System.Windows.Forms.Application.ExecutablePath; //获取程序的存放路径


                string name = System.Windows.Forms.Application.ProductName; //获取项目名


                if (isAutoStart == false)
                {
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\microsoft\windows\currentversion\run", true);
                    // The value is removed only when it exists, so disabling a product that was
                    // never registered leaves the key untouched.
                    object obj = rk.GetValue(name);
                    if (obj != null)
                    {
                        rk.DeleteValue(name);
                    }
                    rk.Close();
                }
                else
                {
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\microsoft\windows\currentversion\run", true);


                    // When the Run key is opened for writing, the executable path is written under
                    // the product name and the key is closed; when it is missing, the key is
                    // created.
                    if (rk == null)
                    {
                        rk = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    }
                    else
                    {
                        rk.SetValue(name, path);
                        rk.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        #endregion

        #region 代理地址设置

        /// <summary>
        /// Runs on every text change and either keeps a trimmed integer or wipes the box, so typing
        /// "80a" clears the whole entry rather than only the last character.
        /// </summary>
        private void txtProxyPort_TextChanged(object sender, EventArgs e)
        {
            bool proxyPort = false;
            string proxyP = txtProxyPort.Text.Trim();
            // int.TryParse accepts a sign, so "-1" passes and is kept; an empty or whitespace-only
            // entry is cleared.
            if (!string.IsNullOrWhiteSpace(proxyP) && CheckIsNumber(proxyP))
            {
                proxyPort = true;
                if (proxyP != txtProxyPort.Text)
                {
                    // Assigning Text inside its own TextChanged handler fires the handler again,
                    // but the second pass sees already-trimmed text and makes no further change,
                    // so the recursion stops after one step.
                    txtProxyPort.Text = proxyP;
                }
            }
            if (!proxyPort)
            {
                txtProxyPort.Text = string.Empty;
            }

        }
        /// <summary>
        /// Checks the address only when focus leaves the box; any text that IPAddress.TryParse
        /// rejects, such as a host name, is replaced by an empty string.
        /// </summary>
        private void txtProxyAddress_Leave(object sender, EventArgs e)
        {
            bool proxyAddress = false;
            string proxyA = txtProxyAddress.Text.Trim();
            // IPAddress.TryParse accepts IPv6 forms and short numeric forms as well, so for
            // example "1" passes as an address.
            if (!string.IsNullOrWhiteSpace(proxyA) && CheckIsIPAddress(proxyA))
            {
                proxyAddress = true;
                if (proxyA != txtProxyAddress.Text)
                {
                    txtProxyAddress.Text = proxyA;
                }
            }
            if (!proxyAddress)
            {
                txtProxyAddress.Text = string.Empty;
            }
        }

        //检查字符串是否是数字
        private bool CheckIsNumber(string strPort)
        {
            // The parsed value is thrown away; only whether the text fits in an int matters, so
            // "99999999999" fails as overflow while "70000" passes even though it lies above the
            // port range.
            int port = 0;
            return int.TryParse(strPort, out port);

        }

        //检查字符串是否是ip地址
        private bool CheckIsIPAddress(string strAddress)
        {
            IPAddress address = null;
            return (IPAddress.TryParse(strAddress, out address));
        }

        #endregion

        #region 识别方式
        /// <summary>
        /// 识别方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDistinguishMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each mode shows at most one of the five option groups: 0 screenshot, 1 serial port,
            // 2 intelligent, 3 form handle, 5 U2U, while 4 hides them all.
            switch (cmbDistinguishMode.SelectedIndex)
            {
                case 0://截屏识别
                    this.groupScreenShot.Visible = true;
                    this.groupSerialPort.Visible = false;
                    this.groupIntelligent.Visible = false;
                    this.groupFormHanle.Visible = false;
                    this.groupUToU.Visible = false;
                    break;
                case 1://收款机识别
                    this.groupSerialPort.Visible = true;
                    this.groupScreenShot.Visible = false;
                    this.groupIntelligent.Visible = false;
                    this.groupFormHanle.Visible = false;
                    this.groupUToU.Visible = false;
                    break;
                case 2://智能识别
                    this.groupSerialPort.Visible = false;
                    this.groupScreenShot.Visible = false;
                    this.groupIntelligent.Visible = true;
                    this.groupFormHanle.Visible = false;
                    this.groupUToU.Visible = false;
                    break;
                case 3://表单操作
                    this.groupSerialPort.Visible = false;
                    this.groupScreenShot.Visible = false;
                    this.groupIntelligent.Visible = false;
                    this.groupFormHanle.Visible = true;
                    this.groupUToU.Visible = false;
                    break;
                case 4://测试模式
                    this.groupSerialPort.Visible = false;
                    this.groupScreenShot.Visible = false;
                    this.groupIntelligent.Visible = false;
                    this.groupFormHanle.Visible = false;
                    this.groupUToU.Visible = false;
                    break;
                case 5://U2U模式
                    this.groupSerialPort.Visible = false;
                    this.groupScreenShot.Visible = false;
                    this.groupIntelligent.Visible = false;
                    this.groupFormHanle.Visible = false;
                    this.groupUToU.Visible = true;
                    break;
                default:
                    // Any other index, including -1 when nothing is selected, falls back to the
                    // screenshot layout of case 0.
                    this.groupScreenShot.Visible = true;
                    this.groupSerialPort.Visible = false;
                    this.groupIntelligent.Visible = false;
                    this.groupFormHanle.Visible = false;
                    this.groupUToU.Visible = false;
                    break;
            }
        }


        #endregion

        #region com口识别设置

        /// <summary>
        /// 串口测试-简易版
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTestChange_Click(object sender, EventArgs e)
        {
            // The four test labels share the same guard: custom-screen output must be switched on
            // and both a port and a baud rate chosen, so SendSerialPortValue can dereference both
            // SelectedItem values without a null check.
            if (this.chkUseCustomScreen.Checked == true && cmbCustomScreenPort.SelectedItem != null && cmbCustomScreenBaudRate.SelectedItem != null)
            {
                // The four test handlers differ only in this fixed literal, which is passed as-is
                // to the serial service.
                string strSendData = "\f\x1bQA7.89\r\x1bs4";
                this.SendSerialPortValue(strSendData);
            }
        }

        private void lblTestCash_Click(object sender, EventArgs e)
        {
            if (this.chkUseCustomScreen.Checked == true && cmbCustomScreenPort.SelectedItem != null && cmbCustomScreenBaudRate.SelectedItem != null)
            {
                string strSendData = "\f\x1bQA6.78\r\x1bs3";
                this.SendSerialPortValue(strSendData);
            }
        }

        private void lblTestTotal_Click(object sender, EventArgs e)
        {
            if (this.chkUseCustomScreen.Checked == true && cmbCustomScreenPort.SelectedItem != null && cmbCustomScreenBaudRate.SelectedItem != null)
            {
                string strSendData = "\f\x1bQA3.45\r\x1bs2";
               this.SendSerialPortValue(strSendData);
            }
        }

        private void lblTestPrice_Click(object sender, EventArgs e)
        {
            if (this.chkUseCustomScreen.Checked == true && cmbCustomScreenPort.SelectedItem != null && cmbCustomScreenBaudRate.SelectedItem != null)
            {
                string strSendData = "\f\x1bQA1.23\r\x1bs1";
                this.SendSerialPortValue(strSendData);
            }
        }

        /// <summary>
        /// 串口发送数据
        /// </summary>
        /// <param name="strSendData">传输的数据</param>
        private void SendSerialPortValue(string strSendData)
        {
            // SelectedItem is assumed to be set here; every caller in this file checks it before
            // calling.
            string baudRate = cmbCustomScreenBaudRate.SelectedItem.ToString();

            if (!string.IsNullOrEmpty(baudRate))
            {
                int currentBaudRate = 9600;
                // int.TryParse always overwrites currentBaudRate, so the 9600 start value is never
                // what gets sent; when the item text does not parse, nothing is sent at all.
                if (int.TryParse(baudRate, out currentBaudRate))
                {
                    SerialPortService.Instance.SendSerialPortValue(this.cmbCustomScreenPort.SelectedItem.ToString(), currentBaudRate, strSendData); //波特率
                }
            }
        }

        /// <summary>
        /// 收款机识别串口选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbReadPort_SelectedValueChanged(object sender, EventArgs e)
        {
            // Listening on the chosen port only starts while the recognition mode is 1; choosing a
            // port in any other mode changes nothing until the selection changes again in that
            // mode.
            if (cmbReadPort.SelectedItem != null && cmbDistinguishMode.SelectedIndex == 1)//如果是收款机识别模式
            {
                string im = cmbReadPort.SelectedItem.ToString();
                SerialPortService.Instance.ListenSerialPort(im);
            }
        }

        /// <summary>
        /// U2U串口选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbUToUPort_SelectedValueChanged(object sender, EventArgs e)
        {
            // Same rule as the register-port handler, but gated on mode 5, so both lists feed the
            // same ListenSerialPort call and whichever fires last sets the port being listened to.
            if (cmbUToUPort.SelectedItem != null && cmbDistinguishMode.SelectedIndex == 5)//如果是U2U对接模式
            {
                string ttx = cmbUToUPort.SelectedItem.ToString();
                SerialPortService.Instance.ListenSerialPort(ttx);
            }
        }

        /// <summary>
        /// 读卡器的COM口测试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblReadTest_Click(object sender, EventArgs e)
        {
            // Any value above zero counts as a working reading and is shown in the message; zero
            // or a negative value gives the check-settings message instead.
            float flRes = SerialPortService.Instance.GetSerialPortValue();
            if (flRes > 0f)
            {
                LFMessageBox.Show(this, string.Format("当前金额为{0}元，测试正常！", flRes), "提示");
            }
            else
            {
                LFMessageBox.Show(this, "当前com口无金额，请检查设置后再测试！", "提示");
            }
        }

        /// <summary>
        /// 扫描Com口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblScanSerialPorts_Click(object sender, EventArgs e)
        {
            // Each click re-reads the port names from the service and rebuilds every port list, so
            // ports that have gone away disappear from the choices.
            string[] strData = SerialPortService.Instance.GetSerialPorts();

            BindComList(strData);
        }

        /// <summary>
        /// 绑定串口列表
        /// </summary>
        /// <param name="listSerialPorts">串口列表</param>
        private void BindComList(string[] listSerialPorts)
        {
            // All five lists are cleared before refilling, which also drops their current
            // selections; a null or empty port array leaves them all empty.
            this.cmbReceivePort.Items.Clear();
            this.cmbReadPort.Items.Clear();
            this.cmbUToUPort.Items.Clear();
            this.cmbCustomScreenPort.Items.Clear();
            this.cmbCustomScreenPort1.Items.Clear();
            if (listSerialPorts != null && listSerialPorts.Length > 0)
            {
                foreach (var portName in listSerialPorts)
                {
                    this.cmbReceivePort.Items.Add(portName);//打印机
                    this.cmbReadPort.Items.Add(portName);//收款机
                    this.cmbCustomScreenPort.Items.Add(portName);//写屏模拟
                    this.cmbUToUPort.Items.Add(portName);//U to U
                    this.cmbCustomScreenPort1.Items.Add(portName);//客视模拟
                }
            }

            // A saved port name is reselected only when the fresh scan still contains it; a saved
            // "COM3" that is no longer present leaves that list with no selection.
            if (!string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.ReceivePortName))
            {
                if (this.cmbReceivePort.Items.Contains(GlobalCacheService.Instance.ProgramConfig.ReceivePortName))
                {
                    // Setting SelectedItem here can raise the list's selection-changed handler, so
                    // rebinding while in mode 1 or 5 may restart listening on the saved read or
                    // U2U port.
                    this.cmbReceivePort.SelectedItem = GlobalCacheService.Instance.ProgramConfig.ReceivePortName;
                }
            }
            if (!string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.ReadPortName))
            {
                if (this.cmbReadPort.Items.Contains(GlobalCacheService.Instance.ProgramConfig.ReadPortName))
                {
                    this.cmbReadPort.SelectedItem = GlobalCacheService.Instance.ProgramConfig.ReadPortName;
                }
            }
            if (!string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.UToUPortName))
            {
                if (this.cmbUToUPort.Items.Contains(GlobalCacheService.Instance.ProgramConfig.UToUPortName))
                {
                    this.cmbUToUPort.SelectedItem = GlobalCacheService.Instance.ProgramConfig.UToUPortName;
                }
            }
            // The one saved custom-screen port is restored into cmbCustomScreenPort in mode 1 and
            // into cmbCustomScreenPort1 in mode 5; in every other mode neither list gets a
            // selection.
            if (!string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.CustomScreenPortName))
            {
                if (this.cmbDistinguishMode.SelectedIndex == 1)
                {
                    if (this.cmbCustomScreenPort.Items.Contains(GlobalCacheService.Instance.ProgramConfig.CustomScreenPortName))
                    {
                        this.cmbCustomScreenPort.SelectedItem = GlobalCacheService.Instance.ProgramConfig.CustomScreenPortName;
                    }
                }
                if (this.cmbDistinguishMode.SelectedIndex == 5)
                {
                    if (this.cmbCustomScreenPort1.Items.Contains(GlobalCacheService.Instance.ProgramConfig.CustomScreenPortName))
                    {
                        this.cmbCustomScreenPort1.SelectedItem = GlobalCacheService.Instance.ProgramConfig.CustomScreenPortName;
                    }
                }
            }

        }



        #endregion

        #region 菜单切换
        /// <summary>
        /// 程序配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTabProgram_Click(object sender, EventArgs e)
        {
            // Each tab handler gives the active tab's underline the theme color and a height of 2,
            // resets the other two underlines to Silver with height 1, and leaves exactly one
            // content panel visible.
            this.lblTabProgrameNotify.BackColor = ColorService.Instance.NormalColor;
            this.lblTabProgrameNotify.Height = 2;
            this.lblTabPrintNotify.BackColor = Color.Silver;
            this.lblTabPrintNotify.Height = 1;
            // The screenshot-tab underline is also hidden when it is not active, while the other
            // two underlines stay visible in their inactive style.
            this.lblTabScreenShotNotify.Visible = false;
            this.lblTabScreenShotNotify.BackColor = Color.Silver;
            this.lblTabScreenShotNotify.Height = 1;
            this.pnlContentScreenShot.Visible = false;
            this.pnlContentPrint.Visible = false;
            this.pnlContentPrograme.Visible = true;
        }

        /// <summary>
        /// 识别配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTabScreenShot_Click(object sender, EventArgs e)
        {
            this.lblTabScreenShotNotify.BackColor = ColorService.Instance.NormalColor;
            this.lblTabScreenShotNotify.Height = 2;
            this.lblTabScreenShotNotify.Visible = true;
            this.lblTabProgrameNotify.BackColor = Color.Silver;
            this.lblTabProgrameNotify.Height = 1;
            this.lblTabPrintNotify.BackColor = Color.Silver;
            this.lblTabPrintNotify.Height = 1;
            this.pnlContentPrograme.Visible = false;
            this.pnlContentPrint.Visible = false;
            this.pnlContentScreenShot.Visible = true;
        }

        /// <summary>
        /// 打印机配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTabPrint_Click(object sender, EventArgs e)
        {
            this.lblTabPrintNotify.BackColor = ColorService.Instance.NormalColor;
            this.lblTabPrintNotify.Height = 2;
            this.lblTabProgrameNotify.BackColor = Color.Silver;
            this.lblTabProgrameNotify.Height = 1;
            this.lblTabScreenShotNotify.BackColor = Color.Silver;
            this.lblTabScreenShotNotify.Height = 1;
            this.lblTabScreenShotNotify.Visible = false;
            this.pnlContentScreenShot.Visible = false;
            this.pnlContentPrograme.Visible = false;
            this.pnlContentPrint.Visible = true;
        }
        #endregion

        #region 虚拟双向串口软件
        private void linkVirtualSoft_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the configured address straight to Process.Start, which hands it to the shell
            // to open in the default handler for that kind of address.
            System.Diagnostics.Process.Start(ServerUrlConfig.VirtualSerialPortSoftUrl);
        }
        #endregion

        #region 响应

        private void ckbOpenRecvieFixedQRCodePushMsg_CheckedChanged(object sender, EventArgs e)
        {
            // The child panel of fixed-QR-code options is usable only while receiving its push
            // messages is turned on.
            this.plFixeQRCodeSet_child.Enabled = this.ckbOpenRecvieFixedQRCodePushMsg.Checked;
        }

        private void txtFiexdQRCodeVoucher_CustomerTitle_Enter(object sender, EventArgs e)
        {
            // The gray text "自定义联" acts as a placeholder: entering the box clears it and switches
            // to black, so a title typed exactly as that text is also cleared on the next focus.
            if (this.txtFiexdQRCodeVoucher_CustomerTitle.Text == "自定义联")
            {
                this.txtFiexdQRCodeVoucher_CustomerTitle.Text = "";
                this.txtFiexdQRCodeVoucher_CustomerTitle.ForeColor = Color.Black;
            }
        }

        private void txtFiexdQRCodeVoucher_CustomerTitle_Leave(object sender, EventArgs e)
        {
            // Leaving the box empty puts the gray placeholder back; any other text stays in black.
            if (this.txtFiexdQRCodeVoucher_CustomerTitle.Text == "")
            {
                this.txtFiexdQRCodeVoucher_CustomerTitle.Text = "自定义联";
                this.txtFiexdQRCodeVoucher_CustomerTitle.ForeColor = Color.Gray;
            }
            else
            {
                this.txtFiexdQRCodeVoucher_CustomerTitle.ForeColor = Color.Black;
            }

        }

        private void ckbFiexdQRCodeVoucher_UserDefined_CheckedChanged(object sender, EventArgs e)
        {
            this.txtFiexdQRCodeVoucher_CustomerTitle.Enabled = this.ckbFiexdQRCodeVoucher_UserDefined.Checked;
        }

        #endregion

        #region 颜色设置

        /// <summary>
        /// Reapplies the current theme color to buttons, labels, the title bar and the
        /// connection-status control; an underline is recolored only when its panel is visible, so
        /// inactive tabs keep the Silver set by the tab handlers.
        /// </summary>
        private void InitControlColor()
        {
            this.lblPrintTestTip.ForeColor = ColorService.Instance.NormalColor;

            this.lblPrinterConf.BackColor = ColorService.Instance.NormalColor;
            this.lblTaskEdit.BackColor = ColorService.Instance.NormalColor;
            this.lblReadTest.BackColor = ColorService.Instance.NormalColor;
            this.lblScanSerialPorts.BackColor = ColorService.Instance.NormalColor;
            this.lblRefreshProc.BackColor = ColorService.Instance.NormalColor;
            this.lblPrintTest.BackColor = ColorService.Instance.NormalColor;
            this.lblSave.BackColor = ColorService.Instance.NormalColor;
            this.plTitle.BackColor = ColorService.Instance.NormalColor;
            if (this.pnlContentPrint.Visible)
            {
                this.lblTabPrintNotify.BackColor = ColorService.Instance.NormalColor;
            }
            if (this.pnlContentPrograme.Visible)
            {
                this.lblTabProgrameNotify.BackColor = ColorService.Instance.NormalColor;
            }

            if (this.pnlContentScreenShot.Visible)
            {
                this.lblTabScreenShotNotify.BackColor = ColorService.Instance.NormalColor;
            }
            this.lbxCheckIntnetConnStatue.BackColor = ColorService.Instance.NormalColor;
            this.lbxCheckIntnetConnStatue.PaintForeColor = ColorService.Instance.NormalColor;
            this.lbxCheckIntnetConnStatue.PaintBorderColor = ColorService.Instance.NormalColor;

            this.lblSyncGoods.ForeColor = ColorService.Instance.NormalColor;
            this.lblGetScreenPoint.BackColor = ColorService.Instance.NormalColor;
            this.lblGetMoneyFromHanle.BackColor = ColorService.Instance.NormalColor;
            this.lblHanleMsg.ForeColor = ColorService.Instance.NormalColor;
        }

        /// <summary>
        /// Hooked to the app-wide color change so the form follows a theme switch without being
        /// reopened.
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }
        #endregion

        #region 模拟支付订单设置
        //复核模拟支付配置
        public void readSimulations()
        {
            // Rebuilds the review list from scratch each call, so calling it again does not
            // duplicate entries.
            txtPayCompleteTaskList.Clear();    //清空复核任务
            int index = 0;    //计数用

            List<SimulationConfig> simulateConfigs = GlobalCacheService.Instance.SimulateConfigInfo;
            if (simulateConfigs != null)   //复核非空
            {
                simulateConfigs.ForEach(t =>
                {
                    string Remark = string.Empty;//复核备注
                    // The counter rises before an entry is checked, so a skipped entry still uses
                    // up a number; if the first entry is skipped the first listed line begins with
                    // "2.".
                    index++;    //计数加1
                    //判断模拟支付的类型：1微信支付，2支付宝支付，3牡丹卡，4信用卡，5银联卡，6现金，7餐卡
                    if (!string.IsNullOrEmpty(t.SimulationType))
                    {
                        // int.Parse throws on non-numeric text; a number outside 1 to 7 leaves the
                        // remark empty.
                        switch (int.Parse(t.SimulationType))
                        {
                            case 1:
                                Remark = "微信支付";
                                break;
                            case 2://支付宝支付
                                Remark = "支付宝支付";
                                break;
                            case 3://牡丹卡
                                Remark = "牡丹卡支付";
                                break;
                            case 4://信用卡
                                Remark = "信用卡支付";
                                break;
                            case 5://银联卡
                                Remark = "银联卡支付";
                                break;
                            case 6://现金
                                Remark = "现金支付";
                                break;
                            case 7://餐卡
                                Remark = "餐卡支付";
                                break;
                        }
                    }

                    StringBuilder stringTask = new StringBuilder();     //builder拼接字符串


                    //判断内容是否存在
                    bool filter = t != null && t.SimulationMoney != null && t.SimulationGoods != null && t.SimulationType != null;


                    if (filter == true)   //如果存在进行拼装字符串
                    {
                        // For money "5", type "1", repeat 2 and goods "A3" this builds "金额：5元
                        // 备注：微信支付   数量：2个   摇杆号：A3   ", which is then prefixed with the entry
                        // number.
                        stringTask.Append("金额：" + t.SimulationMoney + "元   ");//复核金额
                        stringTask.Append("备注：" + Remark + "   ");//复核备注
                        stringTask.Append("数量：" + t.Repeat + "个   ");//复核数量
                        stringTask.Append("摇杆号：" + t.SimulationGoods + "   ");//复核摇杆号                
                    }
                    else
                    {
                        return;//否则返回
                    }

                    string task = string.Format("{0}.{1}", index, stringTask);

                    // Each entry is followed by a blank line so the entries show as separate
                    // blocks in the text box.
                    txtPayCompleteTaskList.AppendText((task + "\r\n\r\n"));
                });
            }


        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit dispose, not during
            // finalization, and the base Form still runs its own disposal in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
