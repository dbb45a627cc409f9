/*
 * Saves the settings form back into the cached program, print and proxy configuration objects. It
 * first checks the two print text boxes and clears two local tables when either Lf key changes. It
 * then copies every control into config fields and registers or unregisters the global hotkeys
 * against the main window handle. Finally it persists the configs and pushes the new state to the
 * main and mini windows. A changed Key is not applied directly: it and the program config are
 * written only after the user confirms a data wipe, which then runs the welcome and login dialogs.
 * A failed hotkey registration returns before anything is persisted.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Infrastructure.Repository;
using System.Threading;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 设置界面
    /// </summary>
    public partial class SettingFrm : Form
    {

        #region 保存
        /// <summary>
        /// Button handler; steps run in a fixed order, and any early return leaves the later fields
        /// unassigned and no config written to disk.
        /// </summary>
        private void Save(object sender, EventArgs e)
        {
            //验证 
            if (string.IsNullOrEmpty(txtCustomer.Text.Trim()))
            {
                // The customer print text must be non-blank after trimming; otherwise the whole
                // save is abandoned before any config is touched.
                LFMessageBox.Show("打印客户联内容不能为空!");
                return;
            }
   
            if (string.IsNullOrEmpty(txtShoper.Text.Trim()))
            {
                // Same rule for the merchant print text; both checks run before any state changes.
                LFMessageBox.Show("打印商户联内容不能为空!");
                return;
            }


            //程序配置
            var program = GlobalCacheService.Instance.ProgramConfig;
            //打印配置
            var print = GlobalCacheService.Instance.PrintConfig;

            //Key改变清除缓存
            if (!program.LfKey.Equals(txtLfKey.Text.Trim()) || !program.LfSecretKey.Equals(txtLfSecKey.Text.Trim()))
            {
                // Runs as soon as LfKey or LfSecretKey differs from the trimmed text boxes. It
                // runs before the hotkey checks, so the two tables are cleared even if a later
                // registration fails and the method returns.
                var clientdbservice = new  MelreRo.FenneVex.Application.ClientDBService(new ClientDBRepository());
                
                clientdbservice.ClearTableData("OnlineOrderItem");
                clientdbservice.ClearTableData("OrderItem");
            }

            // Set when the collection Key changes; it defers writing Key/SecretKey and saving the
            // program config until the user confirms the data wipe in the try block below.
            bool NeedRstart = false;
            // With an unchanged Key, the else branch still writes SecretKey, so a secret-only
            // change is applied and saved immediately without the wipe prompt.
            if (program.Key != txtKey.Text.Trim())
            {
                NeedRstart = true;
            }
            else
            {
                program.Key = txtKey.Text.Trim();
                program.SecretKey = txtSecKey.Text.Trim();
            }
            
            program.LfKey = txtLfKey.Text.Trim();
            program.LfSecretKey = txtLfSecKey.Text.Trim();
            // Needs a selected item: a null SelectedItem throws here, outside the try block, so
            // the error is not caught by the handler at the end.
            program.TimeOut = cbTimeOut.SelectedItem.ToString().Trim();//检测超时时间
            program.IsTop = cbIsTopMost.Checked;//总在最前端显示
            program.IsStartMin = cbIsStartMin.Checked;//自动开启迷你窗口
            program.IsShowSuperficialForm = cbIsSuperficialForm.Checked;//开启二维码界面
            program.isautoupdate = cbautoupdate.Checked; //开启自动更新开关
            
            program.IsAnotherScreen = cbIsAnotherScreen.Checked;//开启第二屏
            program.IsAutoStart = cbIsAutoStart.Checked;//开机启动
            program.OcrType = cbFontLibType.SelectedIndex;
            program.isOcrMoneyCorrectDecimalPoint = ckOcrMoneyCorrectDecimalPoint.Checked;
            // int.Parse throws on non-numeric combo text; like the timeout above, this sits
            // outside the try block.
            program.OcrMoney_DecimalPointLength = int.Parse(cbOcrMoneyDecimalPointLength.Text);
            program.UseSingleVoucher = radioSingleVoucherYes.Checked;
            program.UserLongTouchYes = radioLongTouchYes.Checked;

            // Only stored here; the hook is installed or removed from this flag near the end of
            // the method.
            program.AutoIdentifyingPaymentCodes = cbbIdentifying.Checked;//设置自动识别支付码

            //是否使用优惠
            program.UseDiscount = radioDiscountYes.Checked;

            //结算播报是否启用新规则
            program.UseSettlementNotifyNew = 1;

            //固定二维码收款推送
            bool fixedQRCodePushChanged = false;
            // The change flag is raised only when the checkbox differs from the stored value; it
            // later decides whether EditMqttConfigEvn is raised.
            if (program.ReceiveFixedQRcodePaymentPushMessge != ckbOpenRecvieFixedQRCodePushMsg.Checked)
            {
                program.ReceiveFixedQRcodePaymentPushMessge = ckbOpenRecvieFixedQRCodePushMsg.Checked;
                fixedQRCodePushChanged = true;
            }

            // These fixed-QR options are stored unconditionally, unlike the push flag above.
            program.FiexdQRCode_IsShowInforFrom = ckbFiexdQRCode_ShowInfor.Checked;
            program.PlayFixedQRcodePaymentVoice = ckbPlayFiexdQRCodeVoice.Checked;

            print.FixedQRcode_IsShoper = ckbFiexdQRCodeVoucher_Shop.Checked;
            print.FixedQRcode_IsCustomer = ckbFiexdQRCodeVoucher_Customer.Checked;
            print.FixedQRcode_IsPrintHeader = ckbFiexdQRCodeVoucher_UserDefined.Checked;
            print.FixedQRcode_PrintHeaderContent = txtFiexdQRCodeVoucher_CustomerTitle.Text;

            //纸张宽度
            program.PaperWidth = cmbPaperWidthAllSet.SelectedIndex == 0 ? "58" : "80";

            #region 支付验证

            // Taken straight from the numeric control's Value.
            program.PayCompleteSecond = nsPayCompAction.Value;

            // UseSettlementNotifyNew was set to 1 above and is overridden here: the "No" radio
            // gives 0 and the second radio gives 2. If neither is checked, it stays 1.
            if (radioSettlementNotifyNo.Checked)
            {
                program.UseSettlementNotifyNew = 0;
            }
            if (radioSettlementNotifyNo1.Checked)
            {
                program.UseSettlementNotifyNew = 2;
            }

            #endregion

            //快捷键
            if (!string.IsNullOrEmpty(txtQuickKey.Text))
            {
                // Registration is attempted only when the text differs from the stored key, so
                // saving with an unchanged key does not re-register. The last argument (0) is the
                // hotkey id that UnregHotKey uses to remove the same slot.
                if (txtQuickKey.Text != program.BossKey)
                {
                    // StringToHotKey turns the display text into an array; only its first two
                    // elements are passed on to RegHotKey.
                    uint[] hotkey = HotKeysUtil.StringToHotKey(txtQuickKey.Text);
                    LogUtil.BehaviorLog(string.Format("RegHotKey BossKey result is {0}", txtQuickKey.Text));
                    if (!HotKeysUtil.RegHotKey(_mainHandle, hotkey[0], hotkey[1], 0))
                    {
                        // A failed registration aborts the save before BossKey is stored, so the
                        // old text stays in config.
                        LFMessageBox.Show("新软件快捷键注册失败,请更换热键!");
                        return;
                    }
                }
            }
            else
            {
                // An empty box removes hotkey id 0 and stores an empty BossKey below.
                LogUtil.BehaviorLog("UnregHotKey BossKey");
                HotKeysUtil.UnregHotKey(_mainHandle, 0);
            }
            // Reached only after a successful registration, an unchanged key or an unregister.
            program.BossKey = txtQuickKey.Text;

            //打印客户联并退款
            if (!string.IsNullOrEmpty(txtQuickPrintLastCashKey.Text))
            {
                // Same pattern as the boss key, using hotkey id 2.
                if (txtQuickPrintLastCashKey.Text != program.PrintLastCashKey)
                {
                    uint[] hotkey = HotKeysUtil.StringToHotKey(txtQuickPrintLastCashKey.Text);
                    LogUtil.BehaviorLog(string.Format("RegHotKey PrintLastCashKey result is {0}", txtQuickPrintLastCashKey.Text));
                    // On failure the method returns, skipping every later setting and the final
                    // save.
                    if (!HotKeysUtil.RegHotKey(_mainHandle, hotkey[0], hotkey[1], 2))
                    {
                        LFMessageBox.Show("打印最近交易订单快捷键注册失败,请更换热键!");
                        return;
                    }
                }
            }
            else
            {
                // An empty box releases id 2; no log line is written for this one.
                HotKeysUtil.UnregHotKey(_mainHandle, 2);
            }
            program.PrintLastCashKey = txtQuickPrintLastCashKey.Text;

            //结算
            if (!string.IsNullOrEmpty(txtjiesuan.Text))
            {
                // Settlement shortcut, using hotkey id 6, with the same compare, register, store
                // sequence.
                if (txtjiesuan.Text != program.SettlementKey)
                {
                    uint[] hotkey = HotKeysUtil.StringToHotKey(txtjiesuan.Text);
                    LogUtil.BehaviorLog(string.Format("RegHotKey SettlementKey result is {0}", txtjiesuan.Text));
                    if (!HotKeysUtil.RegHotKey(_mainHandle, hotkey[0], hotkey[1], 6))
                    {
                        LFMessageBox.Show("结算快捷键注册失败,请更换热键!");
                        return;
                    }
                }
            }
            else
            {
                HotKeysUtil.UnregHotKey(_mainHandle, 6);
            }
            program.SettlementKey = txtjiesuan.Text;

            //新的收款
            if (!string.IsNullOrEmpty(txtReceivablesKey.Text))
            {
                // Receivables shortcut, using hotkey id 9; it shares the settlement failure
                // message below.
                if (txtReceivablesKey.Text != program.ReceivablesKey)
                {
                    uint[] hotkey = HotKeysUtil.StringToHotKey(txtReceivablesKey.Text);
                    LogUtil.BehaviorLog(string.Format("RegHotKey ReceivablesKey result is {0}", txtReceivablesKey.Text));
                    if (!HotKeysUtil.RegHotKey(_mainHandle, hotkey[0], hotkey[1], 9))
                    {
                        LFMessageBox.Show("结算快捷键注册失败,请更换热键!");
                        return;
                    }
                }
            }
            else
            {
                // An empty box releases id 9.
                HotKeysUtil.UnregHotKey(_mainHandle, 9);
            }

            program.ReceivablesKey = txtReceivablesKey.Text;


            //识别模式
            switch (cmbDistinguishMode.SelectedIndex)
            {
                // Combo index to mode: 0 ScreenShot, 1 ScanCom, 2 Intelligent, 3 WindowHandle, 4
                // NotGetMoney, 5 UtoU. Later index checks (1 and 5) rely on this order.
                case 0: program.DistinguishMode = DistinguishMode.ScreenShot; break;
                case 1: program.DistinguishMode = DistinguishMode.ScanCom; break;
                case 2: program.DistinguishMode = DistinguishMode.Intelligent; break;
                case 3: program.DistinguishMode = DistinguishMode.WindowHandle; break;
                case 4: program.DistinguishMode = DistinguishMode.NotGetMoney; break;
                case 5: program.DistinguishMode = DistinguishMode.UtoU; break;
                // Covers -1 (no selection) and any extra item, falling back to ScreenShot.
                default: program.DistinguishMode = DistinguishMode.ScreenShot; break;
            }

            //屏幕快捷键
            if (!string.IsNullOrEmpty(txtScreenBossKey.Text))
            {
                if (txtScreenBossKey.Text != program.ScreenBossKey)
                {
                    // Unlike the keys above, the screen key first releases the old id 1
                    // registration and then registers the new combination.
                    HotKeysUtil.UnregHotKey(_mainHandle, 1);
                    LogUtil.BehaviorLog(string.Format("UnregHotKey ScreenBossKey result is {0}", program.ScreenBossKey));
                    uint[] hotkey = HotKeysUtil.StringToHotKey(txtScreenBossKey.Text);
                    LogUtil.BehaviorLog(string.Format("RegHotKey ScreenBossKey result is {0}", txtScreenBossKey.Text));
                    if (!HotKeysUtil.RegHotKey(_mainHandle, hotkey[0], hotkey[1], 1))
                    { 
                        // Id 1 has already been released at this point, so a failed registration
                        // leaves no screen hotkey active until the next successful save.
                        LFMessageBox.Show("新屏幕快捷键注册失败,请更换热键!");
                        return;
                    }
                }
            }
            else
            {
                LogUtil.BehaviorLog("UnregHotKey ScreenBossKey");
                // An empty box releases id 1 and stores an empty ScreenBossKey.
                HotKeysUtil.UnregHotKey(_mainHandle, 1);
            }
            program.ScreenBossKey = txtScreenBossKey.Text;


            string goodskey = txtAddGoodsKey.Text;
            if (string.IsNullOrEmpty(goodskey))
            {
                // An empty goods key falls back to "Alt + Z", so id 4 is never simply unregistered
                // here. It is always re-registered whenever the effective text changes.
                goodskey = "Alt + Z";
            }


            if (goodskey != program.GoodsKey)
            {
                // Old id 4 is released before the new key is registered, the same as the screen
                // key.
                HotKeysUtil.UnregHotKey(_mainHandle, 4);
                LogUtil.BehaviorLog(string.Format("UnregHotKey GoodsKey result is {0}", program.GoodsKey));
                uint[] hotkey = HotKeysUtil.StringToHotKey(goodskey);
                LogUtil.BehaviorLog(string.Format("RegHotKey GoodsKey result is {0}", goodskey));
                if (!HotKeysUtil.RegHotKey(_mainHandle, hotkey[0], hotkey[1], 4))
                {
                    LFMessageBox.Show("新屏幕快捷键注册失败,请更换热键!");
                    return;
                }
            }

            program.GoodsKey = goodskey;
            // Passes the effective key, including the fallback, on to changeMainData on every
            // save, even when unchanged.
            changeMainData("goodskey", goodskey);


            // Stored as trimmed free text; no format check is made here.
            program.XYWH = txtXYWH.Text.Trim();//输入侧识别窗口的坐标

            //串口
            if (cmbDistinguishMode.SelectedIndex == 1)//单位置模式下的串口监控
            {
                // Mode index 1 (ScanCom) reads the first checkbox; any other mode reads the second
                // one.
                program.UseCustomScreenPort = chkUseCustomScreen.Checked;//为外接显示屏单独监控串口
            }
            else//外设模式下的屏幕串口
            {
                program.UseCustomScreenPort = chkUseCustomScreen1.Checked;//为外接显示屏单独监控串口
            }
            
            // A null selection is stored as an empty string rather than failing; the same applies
            // to the next two ports.
            program.ReceivePortName = cmbReceivePort.SelectedItem != null ? cmbReceivePort.SelectedItem.ToString() : string.Empty;
            program.ReadPortName = cmbReadPort.SelectedItem != null ? cmbReadPort.SelectedItem.ToString() : string.Empty;
            program.UToUPortName = cmbUToUPort.SelectedItem != null ? cmbUToUPort.SelectedItem.ToString() : string.Empty;

            //外接显示屏
            if (cmbCustomScreenPort.SelectedItem != null &&  cmbDistinguishMode.SelectedIndex == 1)//单位置模式
            {
                // Index 1 (ScanCom) reads the first combo and index 5 (UtoU) reads the second. Any
                // other mode, or a null selection in the combo that applies, falls to the
                // empty-string branch.
                program.CustomScreenPortName = cmbCustomScreenPort.SelectedItem.ToString();
            }
            else if (cmbCustomScreenPort1.SelectedItem != null && cmbDistinguishMode.SelectedIndex == 5)//外设模式
            {
                program.CustomScreenPortName = cmbCustomScreenPort1.SelectedItem.ToString();
            }
            else
            {
                program.CustomScreenPortName = string.Empty;
            }

            // Baud rate follows the same mode-to-combo rule as the port name above.
            if (cmbCustomScreenBaudRate.SelectedItem != null && cmbDistinguishMode.SelectedIndex == 1)
            {
                program.CustomScreenPortBaudRate = cmbCustomScreenBaudRate.SelectedItem.ToString();
            }
            else if (cmbCustomScreenBaudRate1.SelectedItem != null && cmbDistinguishMode.SelectedIndex==5)
            {
                program.CustomScreenPortBaudRate = cmbCustomScreenBaudRate1.SelectedItem.ToString();
            }
            else
            {
                program.CustomScreenPortBaudRate = string.Empty;
            }

            //应用程序监控
            if (cbproname.SelectedItem != null)
            {
                // Items are expected in the form desc[name](flag). A missing '[' makes IndexOf
                // return -1, so Substring(0, -1) throws outside the try block.
                string name = cbproname.SelectedItem.ToString();

                string ProcessDesc = name.Substring(0, name.IndexOf('['));

                // Length is the ']' index minus the '[' index minus 1. For "Cashier[pos.exe](1)":
                // '[' is at 7 and ']' at 15, so Substring(8, 7) gives "pos.exe".
                string ProcessName = name.Substring(name.IndexOf('[') + 1, name.IndexOf(']') - name.IndexOf('[') - 1);

                // Same arithmetic with parentheses. In the same example '(' is at 16 and ')' at
                // 18, so Substring(17, 1) gives "1"; ProcessDesc is Substring(0, 7), "Cashier".
                string IsSingleProcess = name.Substring(name.IndexOf('(') + 1, name.IndexOf(')') - name.IndexOf('(') - 1);

                program.ProcessDesc = ProcessDesc;
                program.ProcessName = ProcessName;
                program.IsSingleProcess = IsSingleProcess;
            }
            else
            {
                // No selection clears the description and name but sets IsSingleProcess to "1",
                // not empty.
                program.ProcessDesc = string.Empty;
                program.ProcessName = string.Empty;
                program.IsSingleProcess = "1";
            }

            program.IsScanGoodsNo = ccbAutoGoodNo.Checked;


            program.PayActionType = getPayActionTypeByRbControls();
            //服务器选择
            ServerUrlConfig.CleanData();
            // CleanData runs first. The chosen index then copies one URL pair into both the
            // program config and the static ServerUrlConfig fields, so both agree.
            switch (cbServer.SelectedIndex)
            {
                case 0:
                    GlobalCacheService.Instance.ProgramConfig.ServerUrl = ServerUrlConfig.ServerUrl0;
                    GlobalCacheService.Instance.ProgramConfig.NewServerUrl = ServerUrlConfig.NewServerUrl0;

                    ServerUrlConfig.ServerUrl = ServerUrlConfig.ServerUrl0;
                    ServerUrlConfig.NewServerUrl = ServerUrlConfig.NewServerUrl0;

                    break;
                case 1:
                    GlobalCacheService.Instance.ProgramConfig.ServerUrl = ServerUrlConfig.ServerUrl1;
                    GlobalCacheService.Instance.ProgramConfig.NewServerUrl = ServerUrlConfig.NewServerUrl1;

                    ServerUrlConfig.ServerUrl = ServerUrlConfig.ServerUrl1;
                    ServerUrlConfig.NewServerUrl = ServerUrlConfig.NewServerUrl1;

                    break;
                case 2:
                    GlobalCacheService.Instance.ProgramConfig.ServerUrl = ServerUrlConfig.ServerUrl2;
                    GlobalCacheService.Instance.ProgramConfig.NewServerUrl = ServerUrlConfig.NewServerUrl2;

                    ServerUrlConfig.ServerUrl = ServerUrlConfig.ServerUrl2;
                    ServerUrlConfig.NewServerUrl = ServerUrlConfig.NewServerUrl2;

                    break;
                case 3:
                    GlobalCacheService.Instance.ProgramConfig.ServerUrl = ServerUrlConfig.ServerUrl3;
                    GlobalCacheService.Instance.ProgramConfig.NewServerUrl = ServerUrlConfig.NewServerUrl3;

                    ServerUrlConfig.ServerUrl = ServerUrlConfig.ServerUrl3;
                    ServerUrlConfig.NewServerUrl = ServerUrlConfig.NewServerUrl3;

                    break;
                default://默认的是cbServer.SelectedIndex=0即是配置1
                    // Any index outside 0–3, including -1, uses the same pair as index 0.
                    GlobalCacheService.Instance.ProgramConfig.ServerUrl = ServerUrlConfig.ServerUrl0;
                    GlobalCacheService.Instance.ProgramConfig.NewServerUrl = ServerUrlConfig.NewServerUrl0;

                    ServerUrlConfig.ServerUrl = ServerUrlConfig.ServerUrl0;
                    ServerUrlConfig.NewServerUrl = ServerUrlConfig.NewServerUrl0;

                    break;
            }

            #region 打印配置

            // A null or empty printer selection stores a fixed placeholder name instead of an
            // empty string.
            if (cbPrinter.SelectedItem != null && cbPrinter.SelectedItem.ToString() != "")
            {
                print.PrintName = cbPrinter.SelectedItem.ToString();
            }
            else
            {
                print.PrintName = "关闭打印功能";
            }

            print.IsCustomer = cbCustomer.Checked;
            print.IsShoper = cbShoper.Checked;
            print.IsQrCode = cbCode.Checked;
            print.IsBarCode = cbBarcode.Checked;
            print.BarCodeType = cmbBarcode.SelectedIndex;
            print.IsLogo = cbLogo.Checked;
            print.IsFootAd = cbNotice.Checked;
            print.AdContent = txtNotice.Text;
            // The image location is kept only while its checkbox is ticked; otherwise it is
            // cleared.
            print.AdImage = cbNoticeImg.Checked ? pbNoticeImg.ImageLocation : string.Empty;
            print.IsPrintNullLine = cbPrintLine.Checked;
            // When the line option is off, the count is stored as "0". When it is on, a selected
            // item is required, or ToString throws on null.
            print.PrintNullNum = cbPrintLine.Checked ? cbPrintLineNum.SelectedItem.ToString().Trim() : "0";
            print.IsPrintHeader = cbPrintHeader.Checked;
            print.PrintCustomer = txtCustomer.Text.Trim();
            print.PrintShoper = txtShoper.Text.Trim();
            print.IsShopName = cbShopName.Checked;

            // The header content depends on the textboxHasText field rather than on the box's
            // current text.
            if (this.textboxHasText)
                print.PrintHeaderContent = txtPrintHeader.Text.Trim();
            else
                print.PrintHeaderContent = "";

            print.FontName = cbPrintFontName.Text;

            #endregion

            #region 代理商设置

            // An invalid address or port is blanked in the text box itself. The blank is then
            // compared with the stored value, so a previously set proxy counts as changed and is
            // cleared.
            if (!this.CheckIsIPAddress(this.txtProxyAddress.Text))
            {
                this.txtProxyAddress.Text = string.Empty;
            }

            if (!this.CheckIsNumber(this.txtProxyPort.Text))
            {
                this.txtProxyPort.Text = string.Empty;
            }

            // Drives the restart prompt at the end of the try block.
            bool liIsChange = false;

            // Both fields are written together whenever either one differs.
            ProxyConfig loProxyConfig = GlobalCacheService.Instance.ProxyConfig;
            if (loProxyConfig.ProxyAddress != this.txtProxyAddress.Text.Trim()
                || loProxyConfig.ProxyPort != this.txtProxyPort.Text.Trim())
            {
                loProxyConfig.ProxyAddress = this.txtProxyAddress.Text.Trim();
                loProxyConfig.ProxyPort = this.txtProxyPort.Text.Trim();
                liIsChange = true;
            }

            #endregion

            #region 固定金额配置

            // Each entry is indexed: [0] a handle value, [1] the handle passed to
            // GetWindowTextByHandle, [2] a RECT, and [3] a preceding control text.
            if (findWindowHandleInfo != null)
            {
                // Exactly one entry uses the first; two or more use the last.
                if (findWindowHandleInfo.Count() == 1)
                {
                    program.FormHanleWindowTitle = new Win32Api().GetWindowTextByHandle(findWindowHandleInfo.FirstOrDefault()[1]);
                    // The handle is round-tripped through its string form into an int.
                    program.FormHanleWindowHandle = int.Parse(findWindowHandleInfo.FirstOrDefault()[0].ToString());
                    program.FormHanleFindMoneyText = txtFormHanleMoney.Text;
                    Win32Api.RECT moneyRect = findWindowHandleInfo.FirstOrDefault()[2];
                    // The point is stored as Bottom,Left,Right,Top. For Left 10, Top 20, Right
                    // 110, Bottom 40 this gives "40,10,110,20"; any reader must parse the same
                    // order.
                    program.FormHanleFindPoint = string.Format("{0},{1},{2},{3}", moneyRect.Bottom, moneyRect.Left, moneyRect.Right, moneyRect.Top);
                    program.FormHanleFindPreControlText = findWindowHandleInfo.FirstOrDefault()[3];
                }
                else if (findWindowHandleInfo.Count() != 0)
                {
                    // The multi-entry branch stores the same fields as the single-entry one, taken
                    // from the last entry; neither branch sets FormHanleWindowHandle_Point.
                    program.FormHanleWindowTitle = new Win32Api().GetWindowTextByHandle(findWindowHandleInfo.LastOrDefault()[1]);
                    program.FormHanleWindowHandle = int.Parse(findWindowHandleInfo.LastOrDefault()[0].ToString());
                    program.FormHanleFindMoneyText = txtFormHanleMoney.Text;
                    Win32Api.RECT moneyRect = findWindowHandleInfo.LastOrDefault()[2];
                    program.FormHanleFindPoint = string.Format("{0},{1},{2},{3}", moneyRect.Bottom, moneyRect.Left, moneyRect.Right, moneyRect.Top);
                    program.FormHanleFindPreControlText = findWindowHandleInfo.LastOrDefault()[3];
                }
            }

            #endregion

            #region 固定金额配置(默认配置)
            // The fallback runs only when the list is null or empty, so the two blocks never both
            // write.
            if (findWindowHandleInfo == null || findWindowHandleInfo.Count == 0)
            {
                // It uses the handle and rect in _intptr/_rect; a zero handle leaves the previous
                // money-window settings untouched.
                if (_intptr != IntPtr.Zero)
                {
                    program.FormHanleWindowTitle = new Win32Api().GetWindowTextByHandle(_intptr);
                    program.FormHanleWindowHandle = int.Parse(_intptr.ToString());
                    program.FormHanleFindMoneyText = txtFormHanleMoney.Text;
                    program.FormHanleFindPoint = string.Format("{0},{1},{2},{3}", _rect.Bottom, _rect.Left, _rect.Right, _rect.Top);
                    program.FormHanleFindPreControlText = string.Empty;
                    // FormHanleWindowHandle_Point is set only in this fallback branch.
                    program.FormHanleWindowHandle_Point = GetMoneyHanle_pt;
                }
            }

            #endregion

            #region 固定文本配置

            // Only a list with exactly one entry is used. With two or more, neither this block nor
            // the fallback runs, and the stored text-window values stay as they were.
            if (findTextHandleInfo != null && findTextHandleInfo.Count() == 1)
            {
                //设置收银台编号
                program.FormHanleTextHandle = int.Parse(findTextHandleInfo.FirstOrDefault()[0].ToString());
                // The text-window point below uses the same Bottom,Left,Right,Top order as the
                // money window.
                program.FormHanleFindTextText = txtFormHanleText.Text;
                Win32Api.RECT textRect = findTextHandleInfo.FirstOrDefault()[2];
                program.FormHanleFindTextPoint = string.Format("{0},{1},{2},{3}", textRect.Bottom, textRect.Left, textRect.Right, textRect.Top);
            }

            #endregion

            #region 固定文本配置(默认配置)

            // The fallback uses _intptr1/_rect1; a zero handle changes nothing.
            if (findTextHandleInfo == null || findTextHandleInfo.Count == 0)
            {
                if (_intptr1 != IntPtr.Zero)
                {
                    program.FormHanleTextHandle = int.Parse(_intptr1.ToString());
                    program.FormHanleFindTextText = txtFormHanleText.Text;
                    program.FormHanleFindTextPoint = string.Format("{0},{1},{2},{3}", _rect1.Bottom, _rect1.Left, _rect1.Right, _rect1.Top);
                }
            }

            #endregion

            // Only persistence and the window updates are guarded; parse and selection errors
            // earlier in the method are not caught here.
            try
            {
                //保存数据
                if (!NeedRstart)
                {
                    // When the Key changed, the program config is not saved here. It is saved only
                    // after the wipe is confirmed below, so cancelling skips that save.
                    GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);
                }
                GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SavePrintConfig);
                // Print and proxy configs are saved regardless of the Key prompt.
                GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProxyConfig);
                

                if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode != DistinguishMode.Intelligent)
                {
                    // The keyboard monitor is stopped for every mode except Intelligent, and the
                    // result is logged.
                    var result = ComputerUtil.Instance.StopMonitor(); //关闭键盘监控
                    LogUtil.BehaviorLog(string.Format("setfrm StopMonitor result is {0}", result));
                }


                // Booleans are sent as 1/0 flags to the main window handle.
                _winformNotifyService.NotifyCustomerFrmStatus(_mainHandle, program.IsAnotherScreen ? 1 : 0);
                _winformNotifyService.NotifyMiniFrmStatus(_mainHandle, program.IsShowSuperficialForm ? 1 : 0);

                

                // Uses the checkbox directly, matching program.IsAutoStart.
                SetAutoStart(cbIsAutoStart.Checked);//开机启动

                // Cleared only when the user cancels the Key-change prompt, so the settings form
                // stays open.
                bool needclose = true;

                #region 收款key改变
                if (NeedRstart)
                {
                    // Only OK runs the wipe: orders are cleaned, the new Key/SecretKey are written
                    // and the program config is saved. The welcome and login dialogs follow.
                    if (LFMessageBox.Show(this, "修改收款key将会清除当前流水和结算数据, 请确保您已完成当前结算再进行修改", "清空数据", MessageBoxButtons.OKCancel, false) == DialogResult.OK)
                    {
                        // The order list is cleared before the new key is written, so no data
                        // remains under either key.
                        ICashWaterService cashWaterService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
                        cashWaterService.CleanOrderList();
                        program.Key = txtKey.Text.Trim();
                        program.SecretKey = txtSecKey.Text.Trim();
                        GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);

                        var frm = new WelcomFrm();
                        this.Dispose();
                        dynamic yy = null;
                        if (_mainHandle != IntPtr.Zero)
                        {
                            // The main form is reached through its handle as a dynamic object;
                            // Hide and SetOpaqueLayerFrmHide are resolved at run time.
                            yy = Control.FromHandle(_mainHandle);
                        }
                        yy.Hide();
                        yy.SetOpaqueLayerFrmHide();

                        // The welcome form receives the key and secret from the text boxes before
                        // InitDataByMainSaveAction runs.
                        frm.transfData = new[] { txtKey.Text, txtSecKey.Text };
                        frm.InitDataByMainSaveAction();
                        frm.BringToFront();
                        frm.TopMost = true;
                        frm.ShowDialog();
                        var GGs = frm.DialogResult;
                        GGs = DialogResult.Yes;
                        if (GGs == DialogResult.Yes)
                        {
                            // The login form is shown modally with is_logout set.
                            LoginFrm ttm = new LoginFrm();
                            ttm.is_logout = true;
                            ttm.ShowDialog();
                            ttm.BringToFront();
                            ttm.TopMost = true;

                        }
                    }
                    else
                    {
                        // Cancelling keeps the form open, and neither Key nor SecretKey is
                        // written.
                        needclose = false;
                    }
                }
                #endregion

                //二维码弹框配置
                if (fixedQRCodePushChanged || NeedRstart)
                {
                    // The event is raised only when subscribed. It receives the current push flag
                    // and whether the Key changed.
                    if (EditMqttConfigEvn != null)
                    {
                        EditMqttConfigEvn(GlobalCacheService.Instance.ProgramConfig.ReceiveFixedQRcodePaymentPushMessge, NeedRstart);
                    }
                }

                // For these four modes the mini window shows the current amount drawn onto an
                // image; every other mode gets a fixed icon.
                if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.Intelligent 
                    || GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.ScanCom 
                    || GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.WindowHandle 
                    || GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.UtoU)
                {
                    if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.Intelligent)
                    {
                        // Intelligent mode draws the cached smart money value at size 13, centred.
                        MainFrm._miniFrm.SetBitmap(ImagesContainer.AddWord(
                            Properties.Resources.fix_data1,
                            GlobalCacheService.Instance.SmartMoneyValue,
                            ImagePosition.OnCenter,
                            13), true);
                    }
                    else if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.ScanCom)
                    {
                        // ScanCom formats the serial-port value with "f2", so 12.5 is drawn as
                        // "12.50".
                        MainFrm._miniFrm.SetBitmap(ImagesContainer.AddWord(
                            Properties.Resources.fix_data1,
                            SerialPortService.Instance.GetSerialPortValue().ToString("f2"),
                            ImagePosition.OnCenter,
                            13), true);
                    }
                    else
                    {
                        // WindowHandle and UtoU both draw the cached window-handle money value.
                        MainFrm._miniFrm.SetBitmap(ImagesContainer.AddWord(
                           Properties.Resources.fix_data1,
                           GlobalCacheService.Instance.WinHandleMoneyValue == "0.00" ? "0.00" : GlobalCacheService.Instance.WinHandleMoneyValue,
                           ImagePosition.OnCenter,
                           13), true);
                    }
                    // Repaints the main form so the new mini image is picked up.
                    Control.FromHandle(_mainHandle).Invalidate();
                }
                else
                {
                    MainFrm._miniFrm.SetBitmap(new Bitmap(ImagesContainer.GetImage("icon_fix.png")));
                }

                // FixForm receives the saved topmost flag through a cast of the main form to
                // MainFrm.
                if (program.IsTop)
                {
                    (Control.FromHandle(_mainHandle) as MainFrm).FixForm(true);
                }
                else
                {
                    (Control.FromHandle(_mainHandle) as MainFrm).FixForm(false);
                }

                if (needclose)
                {
                    // The form closes before the hook and proxy steps below, and those steps still
                    // run afterwards.
                    CloseForm(sender, e);
                }


                //智付通道是否识别支付码
                var autoindentify = GlobalCacheService.Instance.ProgramConfig.AutoIdentifyingPaymentCodes;
                // The hook is installed or removed through dynamic calls on the main form. Each
                // returns an int that is written to the log.
                if (autoindentify)
                {
                    if (_mainHandle != IntPtr.Zero)
                    {
                        int inthook = ((dynamic)Control.FromHandle(_mainHandle)).mainInstallHook();
                        LogUtil.BehaviorLog("install hook " + inthook);
                    }
                }
                else
                {
                    if (_mainHandle != IntPtr.Zero)
                    {
                        int inthook = ((dynamic)Control.FromHandle(_mainHandle)).mainUnHook();
                        LogUtil.BehaviorLog("unhook " + inthook);
                    }
                }

                //值已经改变时，提示重新启动
                if (liIsChange && LFMessageBox.Show("代理商服务器设置发生了变动，需要重新启动商家助手后才能生效，是否重启？", "重新启动", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //重启程序
                    System.Windows.Forms.Application.ExitThread();
                    // Restart sequence: ExitThread ends this thread's message loop, the calling
                    // thread sleeps 500 ms, and then a new thread starts a new process from the
                    // executable path.
                    Thread thThread = new Thread(new ParameterizedThreadStart(obj =>
                    {
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        p.StartInfo.FileName = obj.ToString();
                        p.Start(); return;
                    }));
                    // Boxed as object because ParameterizedThreadStart takes an object argument.
                    object exepath = System.Windows.Forms.Application.ExecutablePath;
                    System.Threading.Thread.Sleep(500);
                    thThread.Start(exepath);
                }
            }
            catch (Exception ex)
            {
                // Any exception from saving onward is logged and a generic failure message is
                // shown. If it occurs before CloseForm, the form stays open.
                LogUtil.ErrorLog("保存配置异常", ex);
                LFMessageBox.Show("保存失败!");
            }

        }
        #endregion


    }
}
