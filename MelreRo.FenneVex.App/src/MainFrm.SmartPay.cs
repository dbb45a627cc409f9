/*
 * Starts a quick payment by getting an amount in one of several ways and opening a window to
 * collect it. smartPay checks a collect permission and then branches on the configured
 * DistinguishMode. The modes are manual keypad entry, a screen capture passed to recognition, a
 * serial-port reading, a value cached from another window, or text held by the static form field.
 * A positive amount opens PayGoodsFrm when the cloned config enables single voucher, otherwise
 * PayTypeFrm; the serial-port and window-handle paths make this choice through
 * ShowGoodFrmOrPayFrm. The live UseSingleVoucher flag is forced off while smartPay runs and
 * written back before each return.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Module.MobilePay;
using MelreRo.FenneVex.PluginApi;
using GlobalServiceXmlType = MelreRo.FenneVex.Application.GlobalServiceXmlType;
using LFMessageBox = MelreRo.FenneVex.App.Controls.LFMessageBox;

namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {

        /// <summary>
        /// Shared mini form. After a goods or payment window opens, or when no amount is found, its
        /// _mouseSpeed is set to 100, its mouse hook is unloaded and its mouse timer is stopped.
        /// </summary>
        public static MiniFrm _miniFrm;

        /// <summary>
        /// Static, so all MainFrm instances share one PayTypeFrm reference. Each path that opens a
        /// new payment window first closes, or drops, the one held here.
        /// </summary>
        static PayTypeFrm _payTypeFrm;

        /// <summary>
        /// Manual amount keypad. Each path that builds a new one first closes and disposes any
        /// previous instance held here, so only one is kept.
        /// </summary>
        KeyboardForPayFrm _keyboardForPayFrm;

        //根据text 查找windows 窗口
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        #region 截图 - 私有方法
        /// <summary>
        /// auto together with a non-empty barstr marks a quick-scan call. PayTypeFrm gets the
        /// barcode written in and confirmed with Enter. The keypad stores it in Bar and gets canPay
        /// after Show. PayGoodsFrm receives barstr whether or not auto is set.
        /// </summary>
        public void smartPay(bool auto = false, string barstr = "")
        {
            // 载入限制三种券功能
            var useVoucher = GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher;
            // Forced off for the whole call. The saved useVoucher is written back at the end and
            // before every early return, so any new early exit must also restore it.
            GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = false;

            // Without this permission only a message is shown and no window opens.
            var isPower = MelreRo.FenneVex.Common.StrUtil.IsPower(
                GlobalCacheService.Instance.Session.Job,
                GlobalCacheService.Instance.Session.rule_id, "1");
            if (isPower)
            {
                // No automatic reading in this mode: the keypad opens at once for manual entry.
                // The third constructor argument is false here, while the failure fallbacks pass
                // true.
                if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.NotGetMoney)
                {
                    if (_keyboardForPayFrm != null)
                    {
                        _keyboardForPayFrm.Close();
                        _keyboardForPayFrm.Dispose();
                        _keyboardForPayFrm = null;
                    }
                    _keyboardForPayFrm = new KeyboardForPayFrm(this.Handle, GlobalCacheService.Instance.ScreenPicTarget, false, "快捷支付-手动输入金额");//为执行穿透达到功能
                    _keyboardForPayFrm.TopMost = true;
                    //快捷扫码时
                    if (auto && !string.IsNullOrEmpty(barstr))
                    {
                        _keyboardForPayFrm.Bar = barstr;
                    }

                    //确定屏幕显示位置
                    Point point = ComputerUtil.GetSystemPoint();

                    //水平居中 
                    point.X = (point.X - _keyboardForPayFrm.Width) / 2;

                    //垂直居中
                    point.Y = (point.Y - _keyboardForPayFrm.Height) / 2;

                    //设置坐标
                    _keyboardForPayFrm.Location = point;
                    // Manual must be set before Show, or WinForms places the form by its start
                    // position and ignores the computed Location. The point centers the form
                    // within the extent from GetSystemPoint, using integer division. Example:
                    // (1920,1080) with a 400x300 form gives (760,390).
                    _keyboardForPayFrm.StartPosition = FormStartPosition.Manual;
                    _keyboardForPayFrm.canEscVisEdit = true;
                    _keyboardForPayFrm.Show();
                
                        //快捷扫码时
                        if (auto && !string.IsNullOrEmpty(barstr))
                        {
                            // Set only after the keypad is shown, and only on quick-scan calls.
                            _keyboardForPayFrm.canPay = true;
                        }
                        }
                else if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.ScreenShot)
                {
                    // Any payment or keypad window still open is looked up by window title, then
                    // closed and disposed, before a new capture is taken.
                    LogUtil.BehaviorLog("进入截图快捷支付", null);
                    // FindWindow with a null class matches a top-level window by title.
                    // Control.FromHandle maps the handle back to a managed form only for windows
                    // of this process.
                    IntPtr ptr = Win32Api.FindWindow(null, "PayTypeFrm");
                    if (ptr != IntPtr.Zero)
                    {
                        //这是Window窗体的类名

                        _payTypeFrm = Control.FromHandle(ptr) as PayTypeFrm;
                        _payTypeFrm.Close();
                        _payTypeFrm.Dispose();
                        _payTypeFrm = null;
                    }
                    else
                    {
                        _payTypeFrm = null;
                    }
                    IntPtr ptr2 = Win32Api.FindWindow(null, "KeyboardForPayFrm");
                    if (ptr2 != IntPtr.Zero)
                    {
                        //这是Window窗体的类名
                        _keyboardForPayFrm = Control.FromHandle(ptr2) as KeyboardForPayFrm;
                        _keyboardForPayFrm.Close();
                        _keyboardForPayFrm.Dispose();
                        _keyboardForPayFrm = null;
                    }
                    else
                    {
                        _keyboardForPayFrm = null;
                    }

                    var squareStr = GlobalCacheService.Instance.ProgramConfig.XYWH;
                    // XYWH holds "x,y,width,height" as comma-separated text. An empty value or
                    // "0,0,0,0" means no capture region is set, so only a hint is shown.
                    if (string.IsNullOrEmpty(squareStr) || squareStr == "0,0,0,0")
                    {
                        LFMessageBox.Show(this, "请到参数设置-抓屏设置中修改识别类型后再次抓取", "提示");
                    }
                    else
                    {
                        LogUtil.BehaviorLog("进入截图快捷支付", null);
                        string[] squareArr = squareStr.Split(',');

                        // With any part count other than four, nothing is captured and the method
                        // falls through to the final flag restore.
                        if (squareArr.Length == 4)
                        {
                            try
                            {
                                string money = string.Empty;
                                // Parts 2 and 3 give the bitmap size and parts 0 and 1 the screen
                                // origin. For example, "100,200,80,30" copies an 80x30 pixel block
                                // whose top-left is (100,200). A non-numeric part makes
                                // Convert.ToInt32 throw and a zero size makes the Bitmap
                                // constructor throw; both end in the catch and its manual keypad.
                                Bitmap bitmap = new Bitmap(Convert.ToInt32(squareArr[2]), Convert.ToInt32(squareArr[3]));
                                using (Graphics g = Graphics.FromImage(bitmap))
                                {
                                    g.CopyFromScreen(Convert.ToInt32(squareArr[0]), Convert.ToInt32(squareArr[1]), 0, 0, bitmap.Size);
                                    g.Dispose();
                                }
                                //保存文件
                                string path = GlobalCacheService.Instance.ScreenPicTarget;
                                // The capture is written to ScreenPicTarget before recognition;
                                // the same path is passed to every KeyboardForPayFrm.
                                bitmap.Save(path);

                                //识别成功后将Bitmap对象Dispose掉 目前只能识别RGB(255,255,255)和RGB(49,49,49)的字体
                                money = GetScreenPointCResult(bitmap);

                                // Disposed only after recognition has used it.
                                bitmap.Dispose();

                                //金额不为空
                                if (!string.IsNullOrEmpty(money) && money.IsMoney())
                                {
                                    // Reached only when recognition gave non-empty text accepted
                                    // by IsMoney. Any other result opens the keypad with the
                                    // failure title.
                                    LogUtil.BehaviorLog($"得到金额{money}", null);
                                    if (_payTypeFrm != null)
                                        _payTypeFrm = null;
                                    // Only these three spellings of zero are caught. The method
                                    // returns before any window opens.
                                    if (money == "0" || money == "0.0" || money == "0.00")
                                    {
                                        LFMessageBox.Show(this, "当前金额为0, 请确认后再收款。");
                                        GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = useVoucher;
                                        return;
                                    }

                                    // Read from a Clone of the program config, not from the live
                                    // ProgramConfig, whose flag this method forced to false on
                                    // entry.
                                    var useSingleVoucher =
                                      (GlobalCacheService.Instance.Clone(GlobalServiceXmlType._PROGRAM_CONFIG) as ProgramConfig).UseSingleVoucher;
                                    if (useSingleVoucher)
                                    {
                                        // An open PayGoodsFrm ends the call, so a second goods
                                        // window is not opened; the flag is restored first.
                                        IntPtr ptr3 = Win32Api.FindWindow(null, "PayGoodsFrm");
                                        if (ptr3 != IntPtr.Zero)
                                        {
                                            GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = useVoucher;
                                            return;
                                        }
                                        else
                                        {
                                            // The recognized text is passed unchanged as the
                                            // amount.
                                            PayGoodsFrm frm = new PayGoodsFrm(money);
                                            frm.barstr = barstr;
                                            frm.BringToFront();
                                            frm.TopMost = true;
                                            frm.Show();

                                            frm.uc_Goods1.ItremHeight = 50;
                                            frm.uc_Goods1.ItemSpiltY = -5;

                                            // Brings the new goods window to the foreground and
                                            // activates it, so the next input goes to it.
                                            Win32Api.SetForegroundWindow(frm.Handle);
                                            Win32Api.SetActiveWindow(frm.Handle);
                                            //关闭鼠标钩子
                                            _miniFrm._mouseSpeed = 100;
                                            // The same mouse-hook and timer shutdown follows each
                                            // goods or payment window opened in this file.
                                            if (_miniFrm != null && _miniFrm.m_MHook != null)
                                                _miniFrm.m_MHook.UnLoadHook();

                                            if (_miniFrm != null && _miniFrm._mouseTimer != null)
                                                _miniFrm._mouseTimer.Stop();
                                        }
                                    }
                                    else
                                    {
                                        LogUtil.BehaviorLog("开始new快捷支付窗体", null);

                                        GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = false;
                                        // Passes -1 as the last argument, while the serial-port,
                                        // window-handle and process paths pass totType.
                                        _payTypeFrm = new PayTypeFrm(money, Handle, false, -1);

                                        LogUtil.BehaviorLog("完成new快捷支付窗体", null);

                                        _payTypeFrm._controlEscEnable = true;

                                        //确定屏幕显示位置
                                        Point point = ComputerUtil.GetSystemPoint();
                                        //水平居中 
                                        point.X = (point.X - _payTypeFrm.Width) / 2;

                                        //垂直居中
                                        point.Y = (point.Y - _payTypeFrm.Height) / 2;

                                        //设置坐标
                                        _payTypeFrm.Location = point;
                                        // Manual is set before Show so the computed centered
                                        // Location is used.
                                        _payTypeFrm.StartPosition = FormStartPosition.Manual;

                                        _payTypeFrm.SelfAction("13");

                                        _payTypeFrm.payChannelControl.canAutoUnistall = false;
                                        LogUtil.BehaviorLog("开始Show快捷支付窗体", null);
                                        // The mini form's mouse hook is turned off only after the
                                        // payment window is shown.
                                        _payTypeFrm.Show();
                                        LogUtil.BehaviorLog("完成Show快捷支付窗体", null);
                                        //关闭鼠标钩子
                                        _miniFrm._mouseSpeed = 100;
                                        if (_miniFrm != null && _miniFrm.m_MHook != null)
                                            _miniFrm.m_MHook.UnLoadHook();

                                        if (_miniFrm != null && _miniFrm._mouseTimer != null)
                                            _miniFrm._mouseTimer.Stop();

                                        _payTypeFrm.BringToFront();
                                        _payTypeFrm.TopMost = true;

                                        //快捷扫码时
                                        if (auto && !string.IsNullOrEmpty(barstr))
                                        {
                                            // writeBarText runs through Invoke on this form's
                                            // thread. The window is then focused and brought to
                                            // the foreground before SendKeys, because SendKeys
                                            // types into whichever window is active. The Enter
                                            // confirms the barcode.
                                            Invoke(new Action(() =>
                                            {
                                                _payTypeFrm.writeBarText(barstr);
                                            }));
                                            _payTypeFrm.Focus();
                                            Win32Api.SetForegroundWindow(_payTypeFrm.Handle);
                                            SendKeys.Send("{enter}");
                                        }
                                    }

                                }
                                else
                                {
                                    // Recognition gave nothing usable, so the manual keypad opens
                                    // instead of a payment window.
                                    if (_keyboardForPayFrm != null)
                                    {
                                        _keyboardForPayFrm.Close();
                                        _keyboardForPayFrm.Dispose();
                                        _keyboardForPayFrm = null;
                                    }
                                    // A true third argument and the failure title mark this as a
                                    // fallback after automatic reading.
                                    _keyboardForPayFrm = new KeyboardForPayFrm(this.Handle, GlobalCacheService.Instance.ScreenPicTarget, true, "金额获取失败－手动输入");//为执行穿透达到功能
                                    _keyboardForPayFrm.TopMost = true;
                                    //快捷扫码时
                                    if (auto && !string.IsNullOrEmpty(barstr))
                                    {
                                        _keyboardForPayFrm.Bar = barstr;
                                    }

                                    //确定屏幕显示位置
                                    Point point = ComputerUtil.GetSystemPoint();

                                    //水平居中 
                                    point.X = (point.X - _keyboardForPayFrm.Width) / 2;

                                    //垂直居中
                                    point.Y = (point.Y - _keyboardForPayFrm.Height) / 2;

                                    //设置坐标
                                    _keyboardForPayFrm.Location = point;
                                    _keyboardForPayFrm.StartPosition = FormStartPosition.Manual;
                                    _keyboardForPayFrm.canEscVisEdit = true;
                                    _keyboardForPayFrm.Show();

                                    //快捷扫码时
                                    if (auto && !string.IsNullOrEmpty(barstr))
                                    {
                                        _keyboardForPayFrm.canPay = true;
                                    }
                                }
                            }
                            catch (Exception ee)
                            {
                                // Any exception from parsing XYWH, capturing, saving, recognition
                                // or window setup is logged here. The same failure keypad as the
                                // unusable-amount path then opens.
                                LogUtil.ErrorLog("执行快捷支付异常", ee);
                                if (_keyboardForPayFrm != null)
                                {
                                    _keyboardForPayFrm.Close();
                                    _keyboardForPayFrm.Dispose();
                                    _keyboardForPayFrm = null;
                                }
                                _keyboardForPayFrm = new KeyboardForPayFrm(this.Handle, GlobalCacheService.Instance.ScreenPicTarget, true, "金额获取失败－手动输入");//为执行穿透达到功能
                                _keyboardForPayFrm.TopMost = true;

                                //快捷扫码时
                                if (auto && !string.IsNullOrEmpty(barstr))
                                {
                                    _keyboardForPayFrm.Bar = barstr;
                                }

                                // Set before positioning and Show, with the same value the other
                                // keypad paths set after positioning.
                                _keyboardForPayFrm.canEscVisEdit = true;

                                //确定屏幕显示位置
                                Point point = ComputerUtil.GetSystemPoint();

                                //水平居中 
                                point.X = (point.X - _keyboardForPayFrm.Width) / 2;

                                //垂直居中
                                point.Y = (point.Y - _keyboardForPayFrm.Height) / 2;

                                //设置坐标
                                _keyboardForPayFrm.Location = point;
                                _keyboardForPayFrm.StartPosition = FormStartPosition.Manual;
                                _keyboardForPayFrm.Show();

                                //快捷扫码时
                                if (auto && !string.IsNullOrEmpty(barstr))
                                {
                                    _keyboardForPayFrm.canPay = true;
                                }
                            }
                        }
                    }
                }
                else if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.ScanCom ||
                         GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.UtoU)
                {
                    // An open payment window ends the call at once, with the flag restored.
                    if (Win32Api.FindWindow(null, "PayTypeFrm") != IntPtr.Zero)
                    {
                        GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = useVoucher;
                        return;
                    }

                    //尝试从串口获取
                    float money2 = SerialPortService.Instance.GetSerialPortValue();
                    // SmartMoneyValue keeps the reading as text. 0 is stored as "0.00" and any
                    // other value through float.ToString; for example 12.5 becomes "12.5".
                    GlobalCacheService.Instance.SmartMoneyValue = money2 == 0 ? "0.00" : money2.ToString();
                    // Only a positive reading opens a window. Zero or a negative value shows the
                    // no-data message and turns off the mouse hook and timer.
                    if (money2 > 0)
                        ShowGoodFrmOrPayFrm(auto, barstr, money2);
                    else
                    {
                        LFMessageBox.Show(this, "COM口无金额数据", "提示");
                        //关闭鼠标钩子
                        _miniFrm._mouseSpeed = 100;
                        if (_miniFrm != null && _miniFrm.m_MHook != null)
                            _miniFrm.m_MHook.UnLoadHook();

                        if (_miniFrm != null && _miniFrm._mouseTimer != null)
                            _miniFrm._mouseTimer.Stop();
                    }
                }
                else if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.WindowHandle)
                {
                    // AlertWindowHandleBox returns true only when a payment window is already
                    // open. Otherwise it has already handled the amount, and the method falls
                    // through to the final restore.
                    if (AlertWindowHandleBox(auto, barstr))
                    {
                        GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = useVoucher;
                        return;
                    }

                }
                else
                {
                    // Covers every DistinguishMode not matched above. The amount comes from
                    // commoney on the static form field, and a ProcessName must be set.
                    if (Win32Api.FindWindow(null, "PayTypeFrm") != IntPtr.Zero)
                    {
                        GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = useVoucher;
                        return;
                    }
                    if (!string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.ProcessName))
                    {
                        // An empty commoney shows the no-data message without parsing.
                        if (!string.IsNullOrEmpty(form.commoney))
                        {
                            // Text that is not a number is read as zero and shows the no-data
                            // message.
                            float totMoney;
                            float.TryParse(form.commoney, out totMoney);
                            if (totMoney > 0)
                            {
                                // Same Clone-based read as in the screenshot path, because the
                                // live flag is forced off.
                                var useSingleVoucher =
                                    (GlobalCacheService.Instance.Clone(GlobalServiceXmlType._PROGRAM_CONFIG) as ProgramConfig).UseSingleVoucher;
                                if (useSingleVoucher)
                                {
                                    IntPtr ptr3 = Win32Api.FindWindow(null, "PayGoodsFrm");
                                    // An open goods window ends the call, with the flag restored.
                                    if (ptr3 != IntPtr.Zero)
                                    {
                                        GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = useVoucher;
                                        return;
                                    }
                                    else
                                    {
                                        // The parsed float is turned back into text; for example
                                        // an input of "12.50" becomes "12.5".
                                        PayGoodsFrm frm = new PayGoodsFrm(totMoney.ToString());
                                        frm.barstr = barstr;
                                        frm.Show();
                                        frm.BringToFront();
                                        frm.TopMost = true;

                                        frm.uc_Goods1.ItremHeight = 50;
                                        frm.uc_Goods1.ItemSpiltY = -5;

                                        Win32Api.SetForegroundWindow(frm.Handle);
                                        Win32Api.SetActiveWindow(frm.Handle);
                                        //关闭鼠标钩子
                                        _miniFrm._mouseSpeed = 100;
                                        if (_miniFrm != null && _miniFrm.m_MHook != null)
                                            _miniFrm.m_MHook.UnLoadHook();

                                        if (_miniFrm != null && _miniFrm._mouseTimer != null)
                                            _miniFrm._mouseTimer.Stop();
                                    }
                                }
                                else
                                {
                                    //强制关闭快捷支付窗体
                                    if (_payTypeFrm != null)
                                    {
                                        // Closes and disposes the PayTypeFrm held in the static
                                        // field before it is replaced.
                                        _payTypeFrm.Close();
                                        _payTypeFrm.Dispose();
                                        _payTypeFrm = null;
                                    }

                                    // The last argument is totType, unlike the -1 passed in the
                                    // screenshot path.
                                    _payTypeFrm = new PayTypeFrm(totMoney.ToString(), this.Handle, false, totType);
                                    _payTypeFrm.TopMost = true;

                                    _payTypeFrm._controlEscEnable = true;
                                    //确定屏幕显示位置
                                    Point point = ComputerUtil.GetSystemPoint();

                                    //水平居中 
                                    point.X = (point.X - _payTypeFrm.Width) / 2;

                                    //垂直居中
                                    point.Y = (point.Y - _payTypeFrm.Height) / 2;

                                    //设置坐标
                                    _payTypeFrm.Location = point;
                                    // Manual start position makes the computed centered Location
                                    // apply on Show.
                                    _payTypeFrm.StartPosition = FormStartPosition.Manual;
                                    _payTypeFrm.SelfAction("13");
                                    _payTypeFrm.Show();
                                    _payTypeFrm.BringToFront();
                                    _payTypeFrm.TopMost = true;
                                    //关闭鼠标钩子
                                    _miniFrm._mouseSpeed = 100;
                                    if (_miniFrm != null && _miniFrm.m_MHook != null)
                                        _miniFrm.m_MHook.UnLoadHook();

                                    if (_miniFrm != null && _miniFrm._mouseTimer != null)
                                        _miniFrm._mouseTimer.Stop();

                                    //快捷扫码时
                                    if (auto && !string.IsNullOrEmpty(barstr))
                                    {
                                        // Same quick-scan sequence as in the screenshot path: the
                                        // barcode is written through Invoke, the window is brought
                                        // forward, then Enter is sent.
                                        Invoke(new Action(() =>
                                        {
                                            _payTypeFrm.writeBarText(barstr);
                                        }));
                                        _payTypeFrm.Focus();
                                        Win32Api.SetForegroundWindow(_payTypeFrm.Handle);
                                        SendKeys.Send("{enter}");
                                    }
                                }
                            }
                            else
                            {
                                // commoney was not a positive number; the mouse hook and timer are
                                // turned off as in the other no-amount cases.
                                LFMessageBox.Show(this, "无金额数据", "提示");
                                //关闭鼠标钩子
                                _miniFrm._mouseSpeed = 100;
                                if (_miniFrm != null && _miniFrm.m_MHook != null)
                                    _miniFrm.m_MHook.UnLoadHook();

                                if (_miniFrm != null && _miniFrm._mouseTimer != null)
                                    _miniFrm._mouseTimer.Stop();
                            }
                        }
                        else
                        {
                            LFMessageBox.Show(this, "无金额数据", "提示");
                            //关闭鼠标钩子
                            _miniFrm._mouseSpeed = 100;
                            if (_miniFrm != null && _miniFrm.m_MHook != null)
                                _miniFrm.m_MHook.UnLoadHook();

                            if (_miniFrm != null && _miniFrm._mouseTimer != null)
                                _miniFrm._mouseTimer.Stop();
                        }
                    }
                    else
                    {
                        // No process name is set, so no amount is read; the mouse hook is left as
                        // it is.
                        LFMessageBox.Show(this, "请到参数设置-智能识别设置中设置收银软件名称", "提示");

                    }
                }
            }
            else
            {
                // Only the permission message is shown before the flag is restored below.
                LFMessageBox.Show(this, "您还未拥有收款权限功能", "提示");
            }

            // Final restore for every path that did not return early.
            GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher = useVoucher;
        }

        /// <summary>
        /// 遍历查询窗口运行标题
        /// </summary>
        /// <param name="auto"></param>
        /// <param name="barstr"></param>
        /// <returns></returns>
        private bool AlertWindowHandleBox(bool auto, string barstr)
        {
            // Returns true, doing nothing else, when a PayTypeFrm window exists, and smartPay then
            // stops. Otherwise it reads WinHandleMoneyValue and returns false.
            IntPtr intPtr = Win32Api.FindWindow(null, "PayTypeFrm");
            if (intPtr != IntPtr.Zero)
            {
                return true;
            }
            // An empty or non-numeric WinHandleMoneyValue is read as zero.
            float money;
            float.TryParse(GlobalCacheService.Instance.WinHandleMoneyValue, out money);
            // A positive amount opens a window through ShowGoodFrmOrPayFrm. Zero or less only
            // shows a message with no owner window; the mouse hook and timer are not touched.
            if (money > 0)
                ShowGoodFrmOrPayFrm(auto, barstr, money);
            else
                LFMessageBox.Show("当前金额为0 ", "提示");

            return false;
        }

        /// <summary>
        /// Opens PayGoodsFrm or PayTypeFrm for an amount the caller has already checked to be
        /// positive. The choice uses UseSingleVoucher read from a Clone of the program config,
        /// because smartPay has forced the live flag off. This method does not restore that flag;
        /// the caller does.
        /// </summary>
        private void ShowGoodFrmOrPayFrm(bool auto, string barstr, float money2)
        {
            var useSingleVoucher =
                (GlobalCacheService.Instance.Clone(GlobalServiceXmlType._PROGRAM_CONFIG) as ProgramConfig).UseSingleVoucher;
            if (useSingleVoucher)
            {
                IntPtr ptr4 = Win32Api.FindWindow(null, "PayGoodsFrm");
                if (ptr4 != IntPtr.Zero)
                {
                    // An open goods window ends the call, so a second one is not opened.
                    return;
                }
                else
                {
                    // The float is turned into text here; for example 12.5 becomes "12.5".
                    PayGoodsFrm frm = new PayGoodsFrm(money2.ToString());
                    frm.barstr = barstr;
                    frm.Show();
                    frm.BringToFront();
                    frm.TopMost = true;

                    frm.uc_Goods1.ItremHeight = 50;
                    frm.uc_Goods1.ItemSpiltY = -5;

                    Win32Api.SetForegroundWindow(frm.Handle);
                    Win32Api.SetActiveWindow(frm.Handle);

                    //关闭鼠标钩子
                    _miniFrm._mouseSpeed = 100;
                    if (_miniFrm != null && _miniFrm.m_MHook != null)
                        _miniFrm.m_MHook.UnLoadHook();

                    if (_miniFrm != null && _miniFrm._mouseTimer != null)
                        _miniFrm._mouseTimer.Stop();
                }
            }
            else
            {
                //强制关闭快捷支付窗体
                if (_payTypeFrm != null)
                {
                    // Closes and disposes the PayTypeFrm held in the static field before replacing
                    // it.
                    _payTypeFrm.Close();
                    _payTypeFrm.Dispose();
                    _payTypeFrm = null;
                }
                _payTypeFrm = new PayTypeFrm(money2.ToString(), Handle, false, totType);
                _payTypeFrm.TopMost = true;
                _payTypeFrm._controlEscEnable = true;
                // CenterScreen lets WinForms center the window, where smartPay computes the
                // position itself.
                _payTypeFrm.StartPosition = FormStartPosition.CenterScreen;
                _payTypeFrm.SelfAction("13");
                _payTypeFrm.Show();
                _payTypeFrm.BringToFront();
                _payTypeFrm.TopMost = true;
                //关闭鼠标钩子
                _miniFrm._mouseSpeed = 100;
                if (_miniFrm != null && _miniFrm.m_MHook != null)
                    _miniFrm.m_MHook.UnLoadHook();

                if (_miniFrm != null && _miniFrm._mouseTimer != null)
                    _miniFrm._mouseTimer.Stop();

                //快捷扫码时
                if (auto && !string.IsNullOrEmpty(barstr))
                {
                    // Quick-scan sequence: the barcode is written through Invoke, the window is
                    // focused and brought to the foreground, and then Enter is sent to the active
                    // window.
                    Invoke(new Action(() =>
                    {
                        _payTypeFrm.writeBarText(barstr);
                    }));
                    _payTypeFrm.Focus();
                    Win32Api.SetForegroundWindow(_payTypeFrm.Handle);
                    SendKeys.Send("{enter}");
                }
            }
        }
        #endregion


        /// <summary>
        /// Static MainFrm whose commoney supplies the amount on smartPay's process-name path.
        /// </summary>
        private static MainFrm form;
        /// <summary>
        /// Starts at 0. It is passed as the last PayTypeFrm argument on the serial-port,
        /// window-handle and process paths.
        /// </summary>
        private static int totType = 0;



    }
}
