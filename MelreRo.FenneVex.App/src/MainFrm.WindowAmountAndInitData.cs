/*
 * Builds the main form's startup state and, in window-handle mode, polls another application's
 * window five times a second for an amount, which it normalizes to a two-decimal string for the
 * global cache and the mini form. InitData creates the shared helpers (including win32) before it
 * starts HandleChange, so the timer's first tick already has a Win32 helper to read with. Each
 * tick reads the configured handle from ProgramConfig. When the saved handle no longer yields a
 * number, it finds a new one from stored screen points and writes it back into that same config.
 * Reads go through ContainMoney and fiterCharIfHasCoin, and the amount is published from the last
 * one.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Ocr;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {
        /// <summary>
        /// Each call creates a new timer and stores it in handletimer. The tick stops that timer
        /// while it reads and starts it again afterwards, so the 200 ms gap is counted from the end
        /// of each read. If the mode is no longer WindowHandle, the tick stops and disposes the
        /// timer.
        /// </summary>
        private void HandleChange()
        {
            handletimer = new System.Windows.Forms.Timer();
            handletimer.Interval = 200;//0.2s运行一次，也就是1秒5次
            handletimer.Tick += (arg1, arg2) =>
            {
                try
                {
                    if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.WindowHandle)
                    {
                        if (handletimer != null)
                        {
                            handletimer.Stop();
                        }
                        string jr_money = "0.00";
                        // The handle is kept in the config as an int and is turned back into an
                        // IntPtr for the Win32 calls.
                        IntPtr _IntPtr = new IntPtr(GlobalCacheService.Instance.ProgramConfig.FormHanleWindowHandle);
                        string findPreControlText = GlobalCacheService.Instance.ProgramConfig.FormHanleFindPreControlText;
                        //修改为通过控件ID和父类标题进行抓取，解决在线收银模式无法抓取问题
                        if (!string.IsNullOrEmpty(findPreControlText))
                        {

                            // Looks up a child of the saved window by the configured money-control
                            // text; the result carries its handle in _IntPtr.
                            var _valInp = win32.GetControlIntPtrEumnAllWindowsIntPtr(_IntPtr, GlobalCacheService.Instance.ProgramConfig.FormHanleFindMoneyText);
                            if (_valInp != null && _valInp._IntPtr != IntPtr.Zero)
                            {
                                if (_valInp._IntPtr != IntPtr.Zero)
                                {
                                    jr_money = win32.GetWindowTextByHandle(_valInp._IntPtr);//不兼容Citrix客户机
                                }
                            }
                            // Text read by SendMessage from the saved handle takes priority. If
                            // that is empty, the window is found again by its title and the text
                            // of the control before the amount, and that text is used.
                            string currentContent = win32.GetWindowTextBySendMessage(_IntPtr);//兼容Citrix客户机
                            if (!string.IsNullOrEmpty(currentContent))
                            {
                                jr_money = currentContent;
                            }
                            else
                            {
                                jr_money = win32.GetWindowTextBySendMessage(win32.GetSaveConfigIntPtrByWindowTitleAndPrewControlText(GlobalCacheService.Instance.ProgramConfig.FormHanleWindowTitle, GlobalCacheService.Instance.ProgramConfig.FormHanleFindPreControlText));
                            }
                            fiterCharIfHasCoin(jr_money);

                        }
                        else if (_IntPtr != IntPtr.Zero)
                        {
                            //否者通过窗体位置抓取
                            Win32Api.POINT p = new Win32Api.POINT();
                            IntPtr desktopPtr = IntPtr.Zero;
                            string findTextPoint = GlobalCacheService.Instance.ProgramConfig.FormHanleFindTextPoint;
                            // FormHanleFindTextPoint must hold four comma-separated integers, with
                            // no comma as the first character; only fields 1 and 3 are used, as X
                            // and Y plus 2. For example, "5,100,9,200" gives point (102,202). A
                            // non-numeric field makes int.Parse throw, and the catch below
                            // restarts the timer.
                            if (!string.IsNullOrEmpty(findTextPoint) && findTextPoint.IndexOf(',') > 0)
                            {
                                string[] points = findTextPoint.Split(',');
                                if (points.Length == 4)
                                {
                                    p.X = int.Parse(points[1]) + 2;
                                    p.Y = int.Parse(points[3]) + 2;
                                    desktopPtr = Win32Api.WindowFromPoint(p);
                                    WindowInfo findTextWinformInfo = Win32Api.GetWindowInfo(desktopPtr, m_byTextBuffer);
                                    string findTextTitle = findTextWinformInfo.WindowText;

                                    // Re-anchoring happens only when the window under that point
                                    // shows exactly FormHanleFindTextText. Its handle is recorded,
                                    // and then FormHanleFindPoint is resolved the same way to find
                                    // the amount window.
                                    if (((desktopPtr != IntPtr.Zero) && (findTextTitle == GlobalCacheService.Instance.ProgramConfig.FormHanleFindTextText)))
                                    {
                                        // The handle is compared as the int parsed from its
                                        // decimal string; a value outside Int32 range throws
                                        // OverflowException, which lands in the catch.
                                        if (int.Parse(desktopPtr.ToString()) != GlobalCacheService.Instance.ProgramConfig.FormHanleTextHandle)
                                        {
                                            GlobalCacheService.Instance.ProgramConfig.FormHanleTextHandle = int.Parse(desktopPtr.ToString());
                                        }
                                        findTextPoint = GlobalCacheService.Instance.ProgramConfig.FormHanleFindPoint;
                                        if (findTextPoint.IndexOf(',') > 0)
                                        {
                                            string[] funPoints = findTextPoint.Split(',');
                                            if (funPoints.Length == 4)
                                            {
                                                p.X = int.Parse(funPoints[1]) + 2;
                                                p.Y = int.Parse(funPoints[3]) + 2;
                                                desktopPtr = Win32Api.WindowFromPoint(p);

                                                // A new amount window is adopted only if one exists
                                                // at the point and it differs from the current one;
                                                // it is saved to disk at once with SaveConfig.
                                                if (((desktopPtr != IntPtr.Zero) && ((IntPtr)desktopPtr != _IntPtr)))
                                                {
                                                    _IntPtr = desktopPtr;
                                                    GlobalCacheService.Instance.ProgramConfig.FormHanleWindowHandle = int.Parse(desktopPtr.ToString());
                                                    GlobalCacheService.Instance.SaveConfig();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Reads from _IntPtr, which may have just been replaced above.
                            jr_money = win32.GetWindowTextByHandle(_IntPtr);//不兼容Citrix客户机
                            //判断取得的金额的值是否为null或者空或者不包含数字的时候就动态的重新获取
                            if (string.IsNullOrEmpty(jr_money) || !(ContainMoney(jr_money)))
                            {
                                Win32Api.POINT pp = GlobalCacheService.Instance.ProgramConfig.FormHanleWindowHandle_Point;
                                IntPtr desktopPtrs = Win32Api.WindowFromPoint(pp);

                                if (desktopPtrs != IntPtr.Zero)
                                {
                                    GlobalCacheService.Instance.ProgramConfig.FormHanleWindowHandle = int.Parse(desktopPtrs.ToString());
                                    isEditProgramConfig = true;
                                    jr_money = win32.GetWindowTextByHandle(desktopPtrs);//不兼容Citrix客户机
                                }
                            }
                            fiterCharIfHasCoin(jr_money);
                        }
                        if (handletimer != null)
                        {
                            handletimer.Start();
                        }
                    }
                    // Checked on every tick, so switching away from WindowHandle mode in the
                    // config ends polling at the next tick.
                    if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode != DistinguishMode.WindowHandle && handletimer != null)
                    {
                        handletimer.Stop();
                        handletimer.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in a tick, such as parse errors or lookup failures, is dropped
                    // and the timer is restarted, so a single bad read does not end polling.
                    if (handletimer != null)
                    {
                        handletimer.Start();
                    }
                }
            };
            handletimer.Start();
        }
        /// <summary>
        /// The character class keeps only digits and '.', so signs and every other character are
        /// removed first. The pattern then allows at most one dot. For example, "¥12.50元" becomes
        /// "12.50" and returns true, "1.2.3" returns false, and "abc" becomes "" and returns false.
        /// </summary>
        private bool ContainMoney(string dat)
        {
            string result = Regex.Replace(dat, @"[^\d.\d]", "");
            if (!string.IsNullOrEmpty(result) && Regex.IsMatch(result, @"^[+-]?\d*[.]?\d*$"))
            {
                return true;

            }
            return false;
        }
        /// <summary>
        /// 过滤窗体内容中的非数字和数字字符(通过Compare Parse转Decimal 转为两位小数最后再转String)
        /// </summary>
        /// <param name="result"></param>
        private void fiterCharIfHasCoin(string result)
        {
            // Null or empty input leaves "0.00", which is still published below.
            string money = "0.00";
            if (!string.IsNullOrEmpty(result))
            {
                if (RegexUtil.IsMoney(result))
                {
                    // A dot after the first character means the text is parsed and formatted to
                    // two decimals, e.g. "12.5" gives "12.50". Otherwise ".00" is appended to the
                    // raw text, e.g. "12" gives "12.00".
                    if (result.IndexOf('.') > 0)
                    {
                        decimal jr_money = decimal.Parse(result.Trim());
                        money = jr_money.ToString("f2");
                    }
                    else
                    {
                        money = string.Format("{0}.00", result);
                    }
                }
                else
                {
                    //过滤出数字
                    money = result;
                    // Same stripping and check as ContainMoney. For example, "合计:38.8元" becomes
                    // "38.8" and then "38.80", while text with no digits, or with two dots, gives
                    // "0.00".
                    money = Regex.Replace(money, @"[^\d.\d]", "");
                    if (!string.IsNullOrEmpty(money) && Regex.IsMatch(money, @"^[+-]?\d*[.]?\d*$"))
                    {
                        decimal jr_money = decimal.Parse(money.Trim());
                        money = jr_money.ToString("f2");
                    }
                    else
                    {
                        money = "0.00";
                    }
                }
            }
            // The cache value and the mini form always receive the same string.
            GlobalCacheService.Instance.WinHandleMoneyValue = money;
            SetMiniFrmMoney(money);
        }

        /// <summary>
        /// Runs once at startup and in dependency order. The helpers come first because later steps
        /// use them (HandleChange uses win32). Then the forms and config-driven UI, hotkeys, the
        /// input source (serial port, hook or window polling), plugin navigation, and finally the
        /// background services.
        /// </summary>
        private void InitData()
        {
            //抓取句柄	
            win32 = new Win32Api();
            _ocrUtils = new OcrUtils();
            _otherService = new OtherService(new OtherRespository(new MelreRo.FenneVex.Infrastructure.Repository.CommonResultRepository()));
            _menuActQueue = new ConcurrentQueue<string>();//已设置抓取菜单栈
            //-MacAdress
            _macAddress = ComputerUtil.Instance.GetMacAddress();//获取MAC地址
            _systemtype = ComputerUtil.Instance.GetOSystem();//获取操作版本
            // The title gets the nickname and shop name before it is copied into
            // lblApplicationName, so the label shows them too.
            this.Text = this.Text + "(" + GlobalCacheService.Instance.ShopConfig.NickName + ")-" + GlobalCacheService.Instance.ShopConfig.ShopName;

            lblUser.Text = GlobalCacheService.Instance.Session.UserName;
            lblApplicationName.Text = this.Text;
            //当前版本号
            lblVersion.Text = string.Format("当前版本：V{0}", GlobalCacheService.Instance.Version);
            //初始化初始化悬浮窗体
            _miniFrm = new MiniFrm
            {
                MainFrm = this
            };

            // The customer form goes to the working area of the second entry in Screen.AllScreens
            // when there is more than one screen, otherwise the first entry.
            _customerFrm = new CustomerFrm
            {
                //主窗口与客户窗口的位置
                Location = Screen.AllScreens[Screen.AllScreens.Length > 1 ? 1 : 0].WorkingArea.Location
            };

            //自定义初始化
            var programConfig = GlobalCacheService.Instance.ProgramConfig;
            if (programConfig.IsTop)
            {
                FixStatus = true;
                this.TopMost = true;
                // The tag holds a file-name pattern; "normal" fills the placeholder, giving
                // "icon_fix_normal.png".
                this.btnFix.Tag = "icon_fix_{0}.png";
                this.btnFix.BackgroundImage = ImagesContainer.GetImage(string.Format(this.btnFix.Tag.ToString(), "normal"));
            }
            if (programConfig.IsShowSuperficialForm)
            {
                _miniFrm.Show();
                _miniFrm.BringToFront();
                _miniFrm.TopMost = true;
                tsmiNHideMiniForm.Visible = true;
                tsmiNShowMiniForm.Visible = false;
            }
            else
            {
                _miniFrm.Hide();
                tsmiNHideMiniForm.Visible = false;
                tsmiNShowMiniForm.Visible = true;
            }

            Action hideWork = null;
            if (programConfig.IsStartMin)
            {
                if (hideWork == null)
                {
                    hideWork = () =>
                    {
                        //不知道什么原因，不加延迟代码，也是可以执行下面的隐藏代码的，但裁剪的时候会引发异常
                        //所以在这里增加一个延迟执行的方法，等初始化完后再执行后面的代码
                        System.Threading.Thread.Sleep(10);
                        this.Hide();
                    };
                }
                // BeginInvoke posts the hide to the form's message queue, so it runs after
                // InitData and the current message finish, not in the middle of initialization.
                this.BeginInvoke(hideWork);
            }

            if (programConfig.IsAnotherScreen)
            {
                _customerFrm.Show();
            }

            // Each SetHotKey call returns error text, and an empty result is treated as success.
            // The texts are joined into errHks for the startup balloon. The last argument is the
            // hotkey id: 0–4 and 6–9 are registered here, and 5 is not used.
            var errHks = string.Empty;//注册用于热键，包括改变窗口大小，抓取金额
            errHks = HotKeysUtil.SetHotKey(GlobalCacheService.Instance.ProgramConfig.BossKey, this.Handle, 0);
            errHks += HotKeysUtil.SetHotKey(GlobalCacheService.Instance.ProgramConfig.ScreenBossKey, this.Handle, 1);
            errHks += HotKeysUtil.SetHotKey(GlobalCacheService.Instance.ProgramConfig.PrintLastCashKey, this.Handle, 2);
            errHks += HotKeysUtil.SetHotKey(MemberService.Instance.MemberConfig.QuickConsume, this.Handle, 3);
            //更改为快捷键查单 20190305 增加 
            errHks += HotKeysUtil.SetHotKey(GlobalCacheService.Instance.ProgramConfig.GoodsKey, this.Handle, 4);
            //扫码全额结账 20190810 增加 
            errHks += HotKeysUtil.SetHotKey(GlobalCacheService.Instance.ProgramConfig.SettlementKey, this.Handle, 6);
            //扫码预支结算 20190813 增加 
            errHks += HotKeysUtil.SetHotKey(GlobalCacheService.Instance.ProgramConfig.PrePaySettlementKey, this.Handle, 7);
            //扫码预支透支 20190813 增加 
            errHks += HotKeysUtil.SetHotKey(GlobalCacheService.Instance.ProgramConfig.PrePayAccountKey, this.Handle, 8);
            //扫码进房 20190815 增加 
            errHks += HotKeysUtil.SetHotKey(GlobalCacheService.Instance.ProgramConfig.ReceivablesKey, this.Handle, 9);

            // The balloon reports either plain success or every hotkey error collected above.
            notifyIcon.ShowBalloonTip(5, "启动提示", string.IsNullOrEmpty(errHks) ? "软件启动成功，可正常使用!" : string.Format("软件启动成功，快捷键异常\r\n{0}", errHks), ToolTipIcon.Info);

            // The serial port is listened to only in UtoU or ScanCom mode, and only when that
            // mode's port name is set. Any other case stops listening, so a port left open by a
            // previous setting is closed.
            if ((GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.UtoU
                    && !string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.UToUPortName))
                || (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.ScanCom
                    && !string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.ReadPortName)))
            {
                if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.UtoU)
                {
                    SerialPortService.Instance.ListenSerialPort(GlobalCacheService.Instance.ProgramConfig.UToUPortName);
                }
                else
                {
                    SerialPortService.Instance.ListenSerialPort(GlobalCacheService.Instance.ProgramConfig.ReadPortName);
                }
            }
            //停止串口监听
            else
            {
                SerialPortService.Instance.StopListenSerialPort();
            }

            //智付通道识别支付码：扫码枪钩子，与设置保存时一致
            if (GlobalCacheService.Instance.ProgramConfig.AutoIdentifyingPaymentCodes)
            {
                // The hook's install result is written to the behavior log as text.
                LogUtil.BehaviorLog("install hook " + mainInstallHook());
            }

            //监测是否选中窗体句柄抓取
            if (GlobalCacheService.Instance.ProgramConfig.DistinguishMode == DistinguishMode.WindowHandle)
            {
                // Polling is started only if the mode is WindowHandle at startup.
                HandleChange();
            }

            // The dictionary must exist before Navigate. The next lines index it by
            // _currentPlugInFormName, and if no entry for that name exists the indexer throws
            // KeyNotFoundException. FirstOrDefault passes null when no navigate entry is marked
            // Active.
            _plugInForms = new Dictionary<string, BaseForm>();
            //始始化导航
            Navigate(GlobalCacheService.Instance.NavigateConfig.Navigates.FirstOrDefault(item => item.Active));
            _plugInForms[_currentPlugInFormName].Show();
            InitNavigate();
            // Every navigate entry marked IsDeamon is loaded and kept by name, even if it is not
            // shown; null loads are skipped. An entry with the same name as the active one
            // replaces it in the dictionary.
            var deamons = GlobalCacheService.Instance.NavigateConfig.Navigates.FindAll(item => item.IsDeamon);
            foreach (var navigate in deamons)
            {
                BaseForm baseForm = LoadAssembly(navigate);
                if (baseForm != null)
                {
                    _plugInForms[navigate.Name] = baseForm;
                }
            }
            CheckMenuActionNum();
            //检测是否在线
            CheckOnline();
            //全额支付更新服务
            Settlement();
            //预支后结算更新服务
            PrePaySettlement();
            //内存存储ActionResult窗体
            if (GlobalCacheService.Instance.WindFrmIntPtrs.Where(title => title.Key == "mainfrm_dy").Count() <= 0)
            {
                GlobalCacheService.Instance.WindFrmIntPtrs.Add("mainfrm_dy", this.Handle);
            }
            //map绑定
            BindCmsLogOut();
            //MQTT 连接
            InitMQTT();
        }
    }
}
