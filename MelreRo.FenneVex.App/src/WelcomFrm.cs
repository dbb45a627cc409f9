/*
 * Runs the startup sequence for the welcome dialog and reports the outcome through DialogResult.
 * The Load handler starts LoadingTask on a pool thread. It works through five numbered steps:
 * repair the config files, swap in a staged updater, check for an update, create or extend the
 * local tables, and validate the key with the server. Every control change from that thread goes
 * through InvokeAction, which marshals it to the UI thread. The steps share state through
 * GlobalCacheService.Instance, ServerUrlConfig and the flags isInProxySet, not_block and tip_cmd.
 * When no key is stored, the key panel takes over, and SaveKeyClick re-enters LoadingTask at step
 * 5. The caller gets Yes after a successful validation, No after a failure or exception, and
 * Cancel when the dialog is closed any other way.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.App.UpdateInfo;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace MelreRo.FenneVex.App
{
    public partial class WelcomFrm : Form
    {
        /// <summary>
        /// 是否处于代理设置模式
        /// </summary>
        private bool isInProxySet = false;
        /// <summary>
        /// Read only by InitDataByMainSaveAction, which casts it with "as string[]" and takes index
        /// 0 as the key and index 1 as the secret key. Assign it before calling that method.
        /// </summary>
        public object transfData;

        /// <summary>
        /// 升级文件路径
        /// </summary>
        private readonly string _filePath = string.Format("{0}\\Config\\{1}", System.Windows.Forms.Application.StartupPath, "updateinfo.ini");
        /// <summary>
        /// Backing field for not_block. When it is true, step 5 sends the stored key to the server
        /// through ValidateKey. When it is false, step 5 skips the server and the result depends on
        /// tip_cmd.
        /// </summary>
        private bool _not_block;
        public bool not_block { get { return _not_block; } set { _not_block = value; } }

        /// <summary>
        /// tip_cmd
        /// true:修改key 
        /// false : 首次
        /// </summary>
        public bool tip_cmd;
        /// <summary>
        /// InitializeComponent has to run before any handler is attached, because it is what
        /// creates the controls those handlers are attached to.
        /// </summary>
        public WelcomFrm()
        {
            // Starts in server-check mode. The caller can set not_block to false before showing
            // the dialog so that step 5 skips ValidateKey.
            _not_block = true;
            InitializeComponent();
            // The image container is initialised here, ahead of the GetImage calls further down
            // that load the icons and the background.
            ImagesContainer.InitImageContainer();
            // The Save button, and the Enter key in either key box, all go through the same
            // SaveKeyClick, so the validation and the restart of step 5 happen in one place.
            btnSaveKey.Click += SaveKeyClick;
            txtKey.KeyPress += (sender, e) =>
            {
                // KeyPress reports the Enter key as the carriage-return character, so this is what
                // turns Enter into a save.
                if (e.KeyChar == '\r')
                {
                    SaveKeyClick(sender, e);
                }
            };
            txtSecretKey.KeyPress += (sender, e) =>
            {
                if (e.KeyChar == '\r')
                {
                    SaveKeyClick(sender, e);
                }
            };
            // On a form shown with ShowDialog, setting DialogResult to anything other than None
            // closes the form. The caller therefore sees Cancel.
            btnCancel.Click += (sender, args) =>
            {
                DialogResult = DialogResult.Cancel;
            };
            // Every close that has not already set a result is reported as Cancel. For example,
            // CheckForUpdate sets None and then calls Close after launching the updater, and this
            // handler turns that None into Cancel.
            this.Closing += (sender, e) =>
            {
                if (this.DialogResult == DialogResult.None)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            };
            // These image names must exist in ImagesContainer. The close label changes between its
            // normal, hover and active images in the mouse handlers below.
            lblProxySet.Image = ImagesContainer.GetImage("icon_agentAndTitle.png");
            lblClose.Image = ImagesContainer.GetImage("btn_close_normal.png");
            BackgroundImage = ImagesContainer.GetImage("welcomeBG.png");
            // Takes the theme colour now, then follows later changes through the shared
            // ColorService event.
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // Unsubscribes on close so that the ColorService singleton stops holding a reference
            // to this form and no longer calls InitControlColor on a disposed window.
            this.FormClosed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;

            // The disk check runs on a pool thread so the constructor is not held up by it.
            Task.Factory.StartNew(() =>
            {
                // The value returned by GetAppCurrentDiskSizeWithM is logged on every start,
                // whether or not a warning follows.
                var size = ComputerUtil.Instance.GetAppCurrentDiskSizeWithM();
                LogUtil.BehaviorLog("welcomfrm disksize: " + size, null);
                // Any value below 200 brings up the low-resource warning. The warning is
                // marshalled through InvokeAction because this code is running on a pool thread.
                if (size < 200) InvokeAction(() => LFMessageBox.Show("系统资源不足, 请确认系统有足够资源以保证软件正常使用。", "提示"));
            }).ContinueWith(t =>
            {
                // Runs only if the disk check threw. Reading t.Exception marks the task's
                // exception as observed, so it is not raised later as an unobserved task
                // exception.
                var exception = t.Exception;
            }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t =>
            {
                // Here t is the previous continuation. That continuation is cancelled when the
                // disk check did not fault, and this one runs in either case to dispose it.
                t.Dispose();
            });
        }
        /// <summary>
        /// 根据主界面保存key的操作 传递过来的data 初始化textbox框
        /// </summary>
        public void InitDataByMainSaveAction()
        {
            // Leaves both text boxes unchanged when no data was passed in. Otherwise it expects at
            // least two strings: the key first, then the secret key.
            if (transfData != null)
            {
                var pair = transfData as string[];
                txtKey.Text = pair[0];
                txtSecretKey.Text = pair[1];
            }
        }

        
        /// <summary>
        /// Loading runs on a pool thread, so the form can paint and update the status label while
        /// the five steps run. Starting at the default step 1 runs every step.
        /// </summary>
        private void WelcomFrm_Load(object sender, EventArgs e)
        {
            // Same fault-observing and disposing chain as the disk check. LoadingTask already
            // catches its own exceptions, so this chain only deals with faults that escape it.
            Task.Factory.StartNew(() => { LoadingTask(); }).ContinueWith(t =>
            {
                var exception = t.Exception;
            }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t =>
            {
                t.Dispose();
            });
         }

        /// <summary>
        /// setup is the first step to run. Each region runs when setup is at most its step number,
        /// so LoadingTask(1) runs steps 1 to 5 and LoadingTask(5) runs only the key check. Step 3
        /// returns early when an updater was launched. Step 5 returns early when no key is stored.
        /// Any exception ends the dialog with No.
        /// </summary>
        private void LoadingTask(int setup = 1)
        {
            try
            {
                // The startup folder is the base for the backup and recovery paths in step 1.
                var startupPath = System.Windows.Forms.Application.StartupPath;

                #region "1 加载配置文件"
                // Step 1 repairs empty XML files, loads every config, recovers ProgramConfig if it
                // is missing, records the version, and fills the controls from the loaded values.
                if (setup <= 1)
                {
                    LogUtil.BehaviorLog("1 Loading configuration information");
                    InvokeAction(() =>
                    {
                        lblLoadingStatus.Text = string.Format("正在加载配置信息...(1/5)");
                    });

                    #region "config文件"

                    //如果备份文件夹存在，那么判断config文件是否为空，如果是则使用备份中的文件
                    if (Directory.Exists("Config_bak"))
                    {
                        // Directory.Exists("Config_bak") and Directory.GetFiles("Config") take
                        // relative paths, which are resolved against the process's current
                        // directory. The copy paths below are built from startupPath.
                        foreach (var filepath in Directory.GetFiles("Config"))
                        {
                            // IndexOf(".xml") > 0 accepts any path that contains ".xml" after its
                            // first character. "Config\ProgramConfig.xml" passes; a file with no
                            // ".xml" in its path is skipped.
                            if (filepath.IndexOf(".xml") > 0)
                            {
                                var filesize = new FileInfo(filepath).Length;//重新获取文件大小
                                // Only zero-length files are replaced. A non-empty file is left as
                                // it is, even if its content cannot be read.
                                if (filesize == 0)
                                {
                                    // Source and target use the same file name, so each empty
                                    // Config file is matched with the backup of the same name.
                                    var srcXmlPath = Path.Combine(startupPath, "Config_bak\\" + new FileInfo(filepath).Name);
                                    var desXmlpath = Path.Combine(startupPath, "Config\\" + new FileInfo(filepath).Name);

                                    // When no backup of that name exists, the empty file stays and
                                    // Init below receives it unchanged.
                                    if (File.Exists(srcXmlPath))
                                    {
                                        // The third argument lets the copy overwrite the empty
                                        // file that is already in Config.
                                        File.Copy(srcXmlPath, desXmlpath, true);
                                    }
                                }
                            }
                        }
                    }

                    // Init loads the configs from the startup folder. ProgramConfig can still be
                    // null afterwards, and that case is handled next.
                    GlobalCacheService.Instance.Init(startupPath);

                    // Recovery has two sources in order: first the XML backup in Config_bak, then
                    // the older ProgramConfig.ini. If neither exists, ProgramConfig stays null and
                    // step 5 shows the key panel.
                    if (GlobalCacheService.Instance.ProgramConfig == null)
                    {
                        //从备份目录中恢复 配置文件
                        var srcPrgConfigPath = Path.Combine(startupPath, "Config_bak\\ProgramConfig.xml");
                        var desPrgConfigpath = Path.Combine(startupPath, "Config\\ProgramConfig.xml");
                        // Once the backup has been copied, only the program config is loaded
                        // again; the other configs keep what Init read.
                        if (Directory.Exists("Config_bak") && File.Exists(srcPrgConfigPath))
                        {
                            File.Copy(srcPrgConfigPath, desPrgConfigpath, true);
                            GlobalCacheService.Instance.InitProgrameConfig(startupPath);
                        }
                        else
                        {
                            //从旧版的ProgramConfig.ini中恢复 配置文件
                            var oldPrgConfigPath = Path.Combine(startupPath, "Config\\ProgramConfig.ini");
                            // The .ini file is read as UTF-8 text and parsed as JSON. The result
                            // is then written out at once through SaveConfig, so the next start
                            // finds it through Init.
                            if (File.Exists(oldPrgConfigPath))
                            {
                                GlobalCacheService.Instance.ProgramConfig = JsonHelper.Deserialize<Domain.Config.ProgramConfig>(File.ReadAllText(oldPrgConfigPath, System.Text.Encoding.UTF8));
                                GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);
                            }
                        }
                    }

                    #endregion

                    var FileVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    GlobalCacheService.Instance.Version = FileVersion.Substring(0, FileVersion.LastIndexOf('.'));
                    // url stays empty when there is no config or no ServerUrl. Trimming it means a
                    // stored value with extra spaces still matches one of the known server URLs
                    // below.
                    var url = "";
                    if (GlobalCacheService.Instance.ProgramConfig != null && GlobalCacheService.Instance.ProgramConfig.ServerUrl != null)
                    {
                        url = GlobalCacheService.Instance.ProgramConfig.ServerUrl.Trim();
                    }
                    // This block reads GlobalCacheService on the UI thread, so the text boxes show
                    // what step 1 loaded. Each config may be null, so each field group is filled
                    // only when its config is present.
                    InvokeAction(() =>
                    {
                        if (GlobalCacheService.Instance.ProxyConfig != null)
                        {
                            txtProxyAddress.Text = GlobalCacheService.Instance.ProxyConfig.ProxyAddress;
                            txtProxyPort.Text = GlobalCacheService.Instance.ProxyConfig.ProxyPort;
                        }
                        if (GlobalCacheService.Instance.ProgramConfig != null)
                        {
                            txtKey.Text = GlobalCacheService.Instance.ProgramConfig.Key;
                            txtSecretKey.Text = GlobalCacheService.Instance.ProgramConfig.SecretKey;

                        }
                        // Maps the stored URL to a combo index: empty or ServerUrl0 gives 0,
                        // ServerUrl1 gives 1, ServerUrl2 gives 2. Any unrecognised URL also falls
                        // back to 0, the primary server.
                        if (url == "" || url == ServerUrlConfig.ServerUrl0)
                        {
                            cbServer.SelectedIndex = 0;
                        }
                        else if (url == ServerUrlConfig.ServerUrl1)
                        {
                            cbServer.SelectedIndex = 1;
                        }
                        else if (url == ServerUrlConfig.ServerUrl2)
                        {
                            cbServer.SelectedIndex = 2;
                        }
                        else cbServer.SelectedIndex = 0;
                    });
                }
                #endregion

                #region "2 更新升级文件"
                // Step 2 installs an updater that was staged as AutoUpdater.bak by deleting the
                // current AutoUpdater.exe and renaming the .bak file in its place.
                if (setup <= 2)
                {
                    LogUtil.BehaviorLog("2 Updating the upgrade file");
                    InvokeAction(() =>
                    {
                        lblLoadingStatus.Text = string.Format("正在更新升级文件...(2/5)");
                    });
                    //从备份文件中重新覆盖AutoUpdater
                    //如果升级成功之后
                    //那么自动升级程序名称需要为AutoUpdater.bak, 
                    //目录和
                    //程序都有一样的AutoUpdater.exe

                    //将AutoUpdater.bak文件名称修改为AutoUpdater.exe
                    //覆盖掉之前目录下的AutoUpdater.exe文件
                    //即可实现自动升级程序的升级

                    var bakAutoUpdateFile = string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, "AutoUpdater.bak");
                    var exeAutoUpdateFile = string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, "AutoUpdater.exe");

                    // Both files must be present. With only the .bak file present, nothing is
                    // renamed and it stays where it is.
                    if (File.Exists(bakAutoUpdateFile) && File.Exists(exeAutoUpdateFile))
                    {
                        // Errors from the delete or the rename are logged here and loading carries
                        // on with step 3.
                        try
                        {
                            File.Delete(exeAutoUpdateFile);
                            File.Move(bakAutoUpdateFile, exeAutoUpdateFile);
                        }
                        catch (Exception err)
                        {
                            // 假如重命名出错， 不影响 继续往下走
                            LogUtil.ErrorLog(string.Empty, err);
                        }

                        // 防止上述覆盖还没完成 就开始了下面的操作
                        Thread.Sleep(100);
                    }
                }
                #endregion

                #region "3 检查更新"
                // Step 3 asks the update server for a newer version. Steps 4 and 5 are skipped if
                // an updater gets launched.
                if (setup <= 3)
                {
                    LogUtil.BehaviorLog("3 Checking updates");
                    InvokeAction(() =>
                    {
                        lblLoadingStatus.Text = string.Format("正在检查更新...(3/5)");
                    });
                    // The result is one of four kinds. An empty string means no update, a failed
                    // request, or no updater executable. "todayno" or "allno" means the user has
                    // suppressed the prompt. Any other value is the updatecate of an updater that
                    // has already been started.
                    var result = CheckForUpdate();

                    // Only a launched updater stops loading. For example, a result of "1" returns
                    // here while the launched action closes the form; "todayno" falls through to
                    // step 4.
                    if (!string.IsNullOrEmpty(result) && result != "todayno" && result != "allno") return;
                }
                #endregion

                #region "4 更新本地缓存库"
                // Step 4 makes sure the local tables and columns exist before the key check and
                // the main program use them.
                if (setup <= 4)
                {
                    LogUtil.BehaviorLog("4 The local cache library is being updated");
                    InvokeAction(() =>
                    {
                        lblLoadingStatus.Text = string.Format("正在更新本地缓存库...(4/5)");
                    });
                    UpdateLocalDbInfo();
                }
                #endregion

                #region "5 获取授权"
                // Step 5 decides the outcome: either it shows the key panel or it ends the dialog.
                if (setup <= 5)
                {
                    LogUtil.BehaviorLog("5 Authorization information is being obtained");
                    InvokeAction(() =>
                    {
                        lblLoadingStatus.Text = string.Format("正在获取授权信息...(5/5)");
                    });

                    // The key panel is shown when ProgramConfig is missing or when either Key or
                    // SecretKey is empty. The user's save then runs this step again through
                    // SaveKeyClick.
                    if (GlobalCacheService.Instance.ProgramConfig == null || string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.Key) || string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.SecretKey)) //第一次使用
                    {
                        InvokeAction(() =>
                        {
                            // The key panel replaces the loading panel, and focus goes to the key
                            // box so the user can type straight away.
                            plFirst.Visible = true;
                            txtKey.Focus();
                            plLoad.Visible = false;
                            // Partial values, for example a stored key with an empty secret key,
                            // are shown in the boxes so the user only has to complete them.
                            if (GlobalCacheService.Instance.ProgramConfig != null)
                            {
                                txtKey.Text = GlobalCacheService.Instance.ProgramConfig.Key;
                                txtSecretKey.Text = GlobalCacheService.Instance.ProgramConfig.SecretKey;
                            }
                        });
                        // The return leaves the dialog open with no DialogResult set. It now waits
                        // for SaveKeyClick or for the dialog to be closed.
                        return;
                    }
                    else
                    {
                        // not_block false skips the server check. Config is backed up into
                        // Config_bak, then the result depends on tip_cmd.
                        if (not_block) ValidateKey();
                        else
                        {
                            KDirCopy.Copy("Config_bak", "Config");
                            InvokeAction(() =>
                            {
                                // tip_cmd false shows the key panel with the key selected for
                                // editing. tip_cmd true saves ProgramConfig and ends the dialog
                                // with Yes.
                                if (!tip_cmd)
                                {
                                    Focus();
                                    plFirst.Visible = true;
                                    plLoad.Visible = false;
                                    txtKey.SelectAll();
                                }
                                else
                                {
                                    // Setting Yes closes the dialog before the config is saved.
                                    // The save still runs inside the same marshalled action.
                                    DialogResult = System.Windows.Forms.DialogResult.Yes;
                                    GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);
                                }
                            });
                        }                        
                    }
                }
                #endregion
            }
            catch (Exception ext)
            {
                // Any exception thrown in steps 1 to 5 is logged, and the dialog then ends with No
                // on the UI thread.
                LogUtil.ErrorLog("欢迎引导异常", ext);
                InvokeAction(() =>
                {
                    Focus();
                    DialogResult = System.Windows.Forms.DialogResult.No;
                });
            }
        }

        /// <summary>
        /// Runs the action on the UI thread. From another thread it calls Invoke, which blocks the
        /// caller until the action has run; on the UI thread it runs the action directly. Nothing
        /// runs once the form is disposed.
        /// </summary>
        private void InvokeAction(Action action)
        {
            if (this != null && !IsDisposed)
            {
                try
                {
                    if (this.InvokeRequired)
                        this.Invoke(action);
                    else
                        action();
                }
                catch (Exception ex)
                {
                    // Exceptions from the action or from Invoke are logged and not rethrown. A
                    // failed UI update therefore does not stop the step that asked for it.
                    LogUtil.ErrorLog(string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// 验证授权key是否正确
        /// </summary>
        private void ValidateKey()
        {
            // The stored key and secret key are sent to the shop-info URL. Success needs Status 1
            // and non-empty Data. On success it saves ProgramConfig and ends with Yes, unless the
            // proxy panel is open. On failure it probes the network and either points the user to
            // a reachable server or reports an invalid key.
            var cm = new CommonResultRepository();
            var result = cm.Request(ServerUrlConfig.GetShopInfoUrl, cm.GetParameters(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey), true);
            if (result.Status == 1 && result.Data != null && !string.IsNullOrEmpty(result.Data.ToString()))
            {
                // The Data returned by the server becomes ShopConfig. If it cannot be
                // deserialized, the dialog ends with No and nothing is saved.
                GlobalCacheService.Instance.ShopConfig = JsonHelper.Deserialize<Domain.Config.ShopConfig>(result.Data);
                if (GlobalCacheService.Instance.ShopConfig == null)
                {
                    LogUtil.BehaviorLog("ShopConfig is null");
                    InvokeAction(() =>
                    {
                        Focus();
                        DialogResult = DialogResult.No;
                    });
                    return;
                }
                // SaveKeyClick only changes the key values in memory, so this is where entered
                // values reach disk, after the server has accepted them.
                GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProgramConfig);
                // If the user has opened the proxy panel, the dialog does not close, so the panel
                // they are working in stays on screen.
                if (!isInProxySet)
                {
                    InvokeAction(() =>
                    {
                        Focus();
                        DialogResult = DialogResult.Yes;
                    });
                }
                else
                {
                    InvokeAction(() =>
                    {
                        // isInProxySet is read again on the UI thread. While it is still true,
                        // nothing changes and the proxy panel stays in front.
                        if (!isInProxySet)
                        {
                            Focus();
                            plFirst.Visible = true;
                            txtKey.Focus();
                            plLoad.Visible = false;
                            txtKey.Text = GlobalCacheService.Instance.ProgramConfig.Key;
                            txtSecretKey.Text = GlobalCacheService.Instance.ProgramConfig.SecretKey;
                        }
                    });
                }
                return;
            }
            else
            {
                // Failure path. It checks a public site and the three server pairs, then explains
                // the failure according to which server is selected.
                InvokeAction(() =>
                {
                    // ping1 checks general internet access. Each of the other three flags is true
                    // only when both of its targets answer.
                    bool ping1 = InternetConnStatus.Tcping(new InternetConnStatus.PingReff() { Url = "www.baidu.com" });
                    bool wsping2 = InternetConnStatus.Tcping(new InternetConnStatus.PingReff() { Url = "api.payserver.example" })
                      && InternetConnStatus.Tcping(new InternetConnStatus.PingReff() { Url = "api2.payserver.example" });

                    bool wsping1 = InternetConnStatus.Tcping(new InternetConnStatus.PingReff() { Url = "203.0.113.10:91" })
                          && InternetConnStatus.Tcping(new InternetConnStatus.PingReff() { Url = "203.0.113.10:92" });

                    bool ping2 = InternetConnStatus.Tcping(new InternetConnStatus.PingReff() { Url = "api.payserver.example:91" })
                          && InternetConnStatus.Tcping(new InternetConnStatus.PingReff() { Url = "api2.payserver.example:91" });

                    // Without general internet access, the message is shown and the method
                    // returns. The loading panel stays visible and the key panel is not shown.
                    if (!ping1)
                    {
                        LFMessageBox.Show("外网无法访问, 请稍后再试;", "网络状态", true, this);
                        return;
                    }

                    // Each combo index is checked against its own probe: 0 uses wsping2, 1 uses
                    // wsping1, 2 uses ping2. If that server's probe fails, the user is pointed to
                    // the first reachable alternative. Example: index 0 with wsping2 false,
                    // wsping1 false and ping2 true gives "switch to backup server 2".
                    switch (cbServer.SelectedIndex)
                    {
                        case 0:
                            // The primary server is unreachable. The suggestion goes to backup 1,
                            // then backup 2, and if neither answers, to contacting support.
                            if (!wsping2)
                            {
                                if (wsping1)
                                {
                                    LFMessageBox.Show("外网访问正常，请改用备用1服务器;", "网络状态", true, this);
                                    return;
                                }
                                else if (ping2)
                                {
                                    LFMessageBox.Show("外网访问正常，请改用备用2服务器;", "网络状态", true, this);
                                    return;
                                }
                                else if (!wsping1 && !ping2)
                                {
                                    LFMessageBox.Show("外网访问正常，收款服务器无法访问，请联系客服处理;", "网络状态", true, this);
                                    return;
                                }
                            }
                            // The selected server answered its probe, so the failure is taken to
                            // be the key itself, and the code goes on to the invalid-key message.
                            break;
                        case 1:
                            // Backup 1 is unreachable. The suggestion goes to the primary server,
                            // then to backup 2, then to support.
                            if (!wsping1)
                            {
                                if (wsping2)
                                {
                                    LFMessageBox.Show("外网访问正常，请改用主服务器;", "网络状态", true, this);
                                    return;
                                }
                                else if (ping2)
                                {
                                    LFMessageBox.Show("外网访问正常，请改用备用2服务器;", "网络状态", true, this);
                                    return;
                                }
                                else if (!wsping2 && !ping2)
                                {
                                    LFMessageBox.Show("外网访问正常，收款服务器无法访问，请联系客服处理;", "网络状态", true, this);
                                    return;
                                }
                            }
                            break;
                        case 2:
                            // Backup 2 is unreachable. The suggestion goes to the primary server,
                            // then to backup 1, then to support.
                            if (!ping2)
                            {
                                if (wsping2)
                                {
                                    LFMessageBox.Show("外网访问正常，请改用主服务器;", "网络状态", true, this);
                                    return;
                                }
                                else if (wsping1)
                                {
                                    LFMessageBox.Show("外网访问正常，请改用备用1服务器;", "网络状态", true, this);
                                    return;
                                }
                                else if (!wsping2 && !wsping1)
                                {
                                    LFMessageBox.Show("外网访问正常，收款服务器无法访问，请联系客服处理;", "网络状态", true, this);
                                    return;
                                }
                            }
                            break;
                    }

                    // Reached when the selected server answered its probe, or when no combo index
                    // matched. The key panel comes back with an invalid-key message and the key
                    // text selected.
                    Focus();
                    lblKeyResult.Text = "Key/加密Key无效，请点击左上角图标初始化key后再登录";
                    plFirst.Visible = true;
                    plLoad.Visible = false;
                    txtKey.SelectAll();
                });            
              }
        }

        /// <summary>
        /// 保存key
        /// </summary>
        private void SaveKeyClick(object sender, EventArgs e)
        {
            // Both fields are required, and the key is checked first. An empty key shows its own
            // message and moves focus to that box. A value made only of spaces passes this check.
            if (string.IsNullOrEmpty(txtKey.Text))
            {
                lblKeyResult.Text = "Key不能为空!";
                txtKey.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtSecretKey.Text))
            {
                lblKeyResult.Text = "Key密钥不能为空!";
                txtSecretKey.Focus();
                return;
            }

            
            // Forces the server check in the step 5 started below, even if the caller opened the
            // dialog with not_block false.
            not_block = true;

            // ProgramConfig is created if it is missing, so the key and URL assignments below have
            // an object to write to. It is written to disk only after ValidateKey succeeds.
            if (GlobalCacheService.Instance.ProgramConfig == null) GlobalCacheService.Instance.ProgramConfig = new Domain.Config.ProgramConfig();
            // A key already on record marks this save as a key change. Nothing here sets tip_cmd
            // back to false.
            if (!string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.Key)) this.tip_cmd = true;
            // The loading panel replaces the key panel while step 5 runs in the background.
            plFirst.Visible = false;
            plLoad.Visible = true;

            // The values go into the shared in-memory config, and ValidateKey sends them to the
            // server.
            GlobalCacheService.Instance.ProgramConfig.Key = txtKey.Text;
            GlobalCacheService.Instance.ProgramConfig.SecretKey = txtSecretKey.Text;

            // CleanData runs before the static ServerUrl and NewServerUrl are reassigned for the
            // chosen server.
            ServerUrlConfig.CleanData();
            // Each case sets both the persisted ProgramConfig URLs and the static ServerUrlConfig
            // URLs, so the request in step 5 uses the chosen server straight away. With no
            // selection (index -1), the default branch picks the primary server.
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
                default:
                    GlobalCacheService.Instance.ProgramConfig.ServerUrl = ServerUrlConfig.ServerUrl0;
                    GlobalCacheService.Instance.ProgramConfig.NewServerUrl = ServerUrlConfig.NewServerUrl0;
                    ServerUrlConfig.ServerUrl = ServerUrlConfig.ServerUrl0;
                    ServerUrlConfig.NewServerUrl = ServerUrlConfig.NewServerUrl0;
                    break;
            }
            // Only step 5 runs. Exceptions are handled inside LoadingTask, which ends the dialog
            // with No.
            Task.Factory.StartNew(() => { LoadingTask(5); });
        }

        /// <summary>
        /// 更新本地缓存库
        /// </summary>
        private void UpdateLocalDbInfo()
        {
            // Runs on every start with the same column lists. New tables are declared with
            // CreateTableInfo, and extra columns for existing tables go through AddColumnInfo.
            // The database file is opened at |DataDirectory|\Data\data.db3, so the folder must exist.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
            // All table changes below go through this one service, one table definition at a time.
            var clientDBService = new ClientDBService(new ClientDBRepository());
            // Columns of a new OnlineOrderItem table, with an auto-increment integer Id as the
            // primary key.
            var Online_Order_Item = new List<ColumnItem>();
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = true,
                DefValue = "",
                IsPrimaryKey = true,
                IsNull = false,
                Len = 10,
                Name = "Id",
                Type = SqlDbTypeEnum.Integer,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "OrderId",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "TotalPrice",
                Type = SqlDbTypeEnum.Decimal,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "ActualPrice",
                Type = SqlDbTypeEnum.Decimal,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "Tel",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Time",
                Type = SqlDbTypeEnum.Int,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "Odate",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "Otime",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Num",
                Type = SqlDbTypeEnum.Int,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "PaId",
                Type = SqlDbTypeEnum.Int,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Din_Status",
                Type = SqlDbTypeEnum.Int,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "TrueName",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Sent",
                Type = SqlDbTypeEnum.Int,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 200,
                Name = "Address",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 500,
                Name = "Des",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "Logistics",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "Logisticsid",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "Order_Type",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "AddTime",
                Type = SqlDbTypeEnum.Int,
            });
            Online_Order_Item.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "TableId",
                Type = SqlDbTypeEnum.Int,
            });

            // The table is declared before AddColumnInfo at the end of this block adds its later
            // columns, so the table exists first.
            clientDBService.CreateTableInfo("OnlineOrderItem", Online_Order_Item);
            // These later columns are added to OnlineOrderItem itself, not to a separate table.
            var Online_Order = new List<ColumnItem>();
            Online_Order.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "RoomName",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Totalqty",
                Type = SqlDbTypeEnum.Int,
            });
            Online_Order.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Dc_adr_type",
                Type = SqlDbTypeEnum.Int,
            });
            Online_Order.Add(new ColumnItem()
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "TableNo",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "rfdstatus",
                Type = SqlDbTypeEnum.NVarChar,
            });
            Online_Order.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "orderstatus",
                Type = SqlDbTypeEnum.NVarChar,
            });
            // Added after CreateTableInfo for the same table; later columns for it belong in this
            // list.
            clientDBService.AddColumnInfo("OnlineOrderItem", Online_Order);
            // The OrderItem table with the columns the order records have always had; the later
            // columns follow through AddColumnInfo below.
            var Order_Item = new List<ColumnItem>
            {
                new ColumnItem { AutoIncrement = true, DefValue = "", IsPrimaryKey = true, IsNull = false, Len = 10, Name = "Id", Type = SqlDbTypeEnum.Integer },
                new ColumnItem { DefValue = "", IsNull = true, Len = 100, Name = "Company", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 100, Name = "NickName", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 100, Name = "ShopName", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "AddTime", Type = SqlDbTypeEnum.Int },
                new ColumnItem { DefValue = "", IsNull = true, Len = 100, Name = "Buyer_Account", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 100, Name = "Buyer_Id", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "Is_Refund", Type = SqlDbTypeEnum.Int },
                new ColumnItem { DefValue = "", IsNull = true, Len = 50, Name = "OrderId", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 50, Name = "Payment", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "PayMoney", Type = SqlDbTypeEnum.Decimal },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "PayStatus", Type = SqlDbTypeEnum.Int },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "PayTime", Type = SqlDbTypeEnum.Int },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "PayType", Type = SqlDbTypeEnum.Int },
                new ColumnItem { DefValue = "", IsNull = true, Len = 200, Name = "Reason", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "RefundMoney", Type = SqlDbTypeEnum.Decimal },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "RefundTime", Type = SqlDbTypeEnum.Int },
                new ColumnItem { DefValue = "", IsNull = true, Len = 100, Name = "TradeNo", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 0, Name = "Pri_Paymoney", Type = SqlDbTypeEnum.Decimal },
            };
            // The columns in this list leave AutoIncrement and IsPrimaryKey at their defaults;
            // only Id sets them.
            clientDBService.CreateTableInfo("OrderItem", Order_Item);
            // Later OrderItem columns. Count columns such as IsLocal, SuNum, FailNum, CancelNum
            // and RefundNum default to "0", while the money columns have an empty default.
            var orders = new List<ColumnItem>();
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 100,
                Name = "PreRemarks",
                Type = SqlDbTypeEnum.NVarChar
            });

            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 10,
                Name = "is_pre",
                Type = SqlDbTypeEnum.NVarChar
            });

            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 100,
                Name = "pretime",
                Type = SqlDbTypeEnum.NVarChar
            });

            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 100,
                Name = "mchnt_order_no",
                Type = SqlDbTypeEnum.NVarChar
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 100,
                Name = "auth_mid",
                Type = SqlDbTypeEnum.NVarChar
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 100,
                Name = "Bank_Type",
                Type = SqlDbTypeEnum.NVarChar
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "CouponDiscount",
                Type = SqlDbTypeEnum.Decimal
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "StoreDiscount",
                Type = SqlDbTypeEnum.Decimal
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 100,
                Name = "Dis_Name",
                Type = SqlDbTypeEnum.NVarChar
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "TotalMoney",
                Type = SqlDbTypeEnum.Decimal
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "0",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "IsLocal",
                Type = SqlDbTypeEnum.Int
            });

            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "0",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "SuNum",
                Type = SqlDbTypeEnum.Int
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "SuMoney",
                Type = SqlDbTypeEnum.Decimal
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "0",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "FailNum",
                Type = SqlDbTypeEnum.Int
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "FaliMoney",
                Type = SqlDbTypeEnum.Decimal
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "0",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "CancelNum",
                Type = SqlDbTypeEnum.Int
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "CancelMoney",
                Type = SqlDbTypeEnum.Decimal
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "0",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "RefundNum",
                Type = SqlDbTypeEnum.Int
            });
            orders.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 100,
                Name = "Remarks",
                Type = SqlDbTypeEnum.NVarChar
            });
            // Has to follow CreateTableInfo("OrderItem") above so that the table exists before
            // columns are added to it.
            clientDBService.AddColumnInfo("OrderItem", orders);

            // Settlement has one count column and one money column for each status (unpaid, paid,
            // failed, canceled, refunded), repeated for each payment type, plus the Id, GuidValue
            // and time range.
            var Settlement = new List<ColumnItem>();
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = true,
                DefValue = string.Empty,
                IsPrimaryKey = true,
                IsNull = false,
                Len = 10,
                Name = "Id",
                Type = SqlDbTypeEnum.Integer
            });

            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 40,
                Name = "GuidValue",
                Type = SqlDbTypeEnum.NVarChar
            });

            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "StartTime",
                Type = SqlDbTypeEnum.Int
            });

            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "EndTime",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_unpaid_num",
                Type = SqlDbTypeEnum.Int
            });

            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_unpaid_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_paid_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_paid_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_failed_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_failed_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_canceled_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_canceled_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_refunded_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "alipay_refunded_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_unpaid_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_unpaid_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_paid_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_paid_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_failed_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_failed_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_canceled_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_canceled_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_refunded_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "wxpay_refunded_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_unpaid_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_unpaid_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_paid_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_paid_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_failed_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_failed_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_canceled_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_canceled_money",
                Type = SqlDbTypeEnum.Decimal
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_refunded_num",
                Type = SqlDbTypeEnum.Int
            });
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "bdpay_refunded_money",
                Type = SqlDbTypeEnum.Decimal
            });   
            Settlement.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = string.Empty,
                IsPrimaryKey = false,
                IsNull = true,
                Len = 40,
                Name = "PrintStatus",
                Type = SqlDbTypeEnum.Int
            });
            // Creates Settlement from the list above. The columns added afterwards come from the
            // second list.
            clientDBService.CreateTableInfo("Settlement", Settlement);

            // Later Settlement columns: more payment types with the same per-status count and
            // money pattern, per-type and overall totals, and server fields. Of these, only mid
            // has a default, "0".
            var Settlement2 = new List<ColumnItem>();
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "serverid", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "is_pre", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "alipay_finish_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "alipay_finish_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "wxpay_finish_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "wxpay_finish_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = "0", IsPrimaryKey = false, IsNull = true, Len = 50, Name = "mid", Type = SqlDbTypeEnum.NVarChar });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_unpaid_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_unpaid_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_paid_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_paid_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_failed_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_failed_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_canceled_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_canceled_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_refunded_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_refunded_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "dgpay_total_pri_paymoney", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_unpaid_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_unpaid_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_paid_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_paid_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_failed_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_failed_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_canceled_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_canceled_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_refunded_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_refunded_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "unpay_total_pri_paymoney", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_unpaid_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_unpaid_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_paid_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_paid_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_failed_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_failed_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_canceled_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_canceled_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_refunded_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_refunded_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bestpay_total_pri_paymoney", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "alipay_total_pri_paymoney", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "wxpay_total_pri_paymoney", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "bdpay_total_pri_paymoney", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "total_paid_count", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "total_paymoney", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "total_pri_paymoney", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "total_cancel_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "total_refund_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_unpaid_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_unpaid_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_paid_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_paid_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_failed_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_failed_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_canceled_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_canceled_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_refunded_num", Type = SqlDbTypeEnum.Int });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_refunded_money", Type = SqlDbTypeEnum.Decimal });
            Settlement2.Add(new ColumnItem { AutoIncrement = false, DefValue = string.Empty, IsPrimaryKey = false, IsNull = true, Len = 0, Name = "cashpay_total_pri_paymoney", Type = SqlDbTypeEnum.Decimal });
            // Extends Settlement after the CreateTableInfo above; more Settlement columns go into
            // this list.
            clientDBService.AddColumnInfo("Settlement", Settlement2);
            // VerifyCode table with an auto-increment Id primary key, plus integer and text
            // columns.
            var Verify_Code = new List<ColumnItem>();
            Verify_Code.Add(new ColumnItem
            {
                AutoIncrement = true,
                DefValue = "",
                IsPrimaryKey = true,
                IsNull = false,
                Len = 10,
                Name = "Id",
                Type = SqlDbTypeEnum.Integer
            });
            Verify_Code.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Vcode",
                Type = SqlDbTypeEnum.Int
            });
            Verify_Code.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Status",
                Type = SqlDbTypeEnum.Int
            });
            Verify_Code.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 50,
                Name = "Passtype",
                Type = SqlDbTypeEnum.NVarChar
            });
            Verify_Code.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Usetime",
                Type = SqlDbTypeEnum.Int
            });
            Verify_Code.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "SNum",
                Type = SqlDbTypeEnum.Int
            });
            Verify_Code.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "FNum",
                Type = SqlDbTypeEnum.Int
            });
            Verify_Code.Add(new ColumnItem
            {
                AutoIncrement = false,
                DefValue = "",
                IsPrimaryKey = false,
                IsNull = true,
                Len = 0,
                Name = "Num",
                Type = SqlDbTypeEnum.Int
            });
            clientDBService.CreateTableInfo("VerifyCode", Verify_Code);
            // Discount goods kept by OrderRepository.AddOrUpdateGoodsItemBatch.
            var Discount_Goods = new List<ColumnItem>
            {
                new ColumnItem { DefValue = "", IsNull = true, Len = 50, Name = "goods_id", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 200, Name = "goods_name", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 100, Name = "goods_tag", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 50, Name = "price", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 50, Name = "type", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 50, Name = "addtime", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 200, Name = "coupon_name", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 50, Name = "vtime_s", Type = SqlDbTypeEnum.NVarChar },
                new ColumnItem { DefValue = "", IsNull = true, Len = 50, Name = "vtime_e", Type = SqlDbTypeEnum.NVarChar },
            };
            // DiscountGoods has no Id or primary-key column; every column in it is nullable text.
            clientDBService.CreateTableInfo("DiscountGoods", Discount_Goods);
        }
        /// <summary>
        ///  检查更新
        /// </summary>
        private string CheckForUpdate()
        {
            // Stays empty unless one of the branches below returns early, so any failure reaches
            // step 3 as "no update".
            var result = string.Empty;
            var cm = new CommonResultRepository();

            // The version is the shortened string set in step 1.
            var data = new Dictionary<string, string>
            {
                {"versionCode", GlobalCacheService.Instance.Version}
            };
            var commonResult = cm.RequestLog(ServerUrlConfig.UpdateUrl, data);
            // A failed request and an empty reply are both logged and give an empty result, and
            // loading continues.
            if (commonResult.Status != 1)
            {
                LogUtil.ErrorLog("welcomfrm 检查更新返回失败");
            }
            else if (commonResult.Data == null || string.IsNullOrEmpty(commonResult.Data.ToString()))
            {
                LogUtil.ErrorLog("welcomfrm 检查更新返回是最新版");
            }
            else
            {
                // An update needs deserialized info with a non-empty updatecate; otherwise the
                // result stays empty.
                var updateinfo = JsonHelper.Deserialize<AutoUpdaterInfo>(commonResult.Data);
                if (updateinfo != null && !string.IsNullOrEmpty(updateinfo.updatecate))
                {
                    // && binds tighter than ||, so this reads as (config present and isautoupdate)
                    // or updatecate "2". An updatecate of "2" goes ahead even with auto-update off
                    // or no config.
                    if (GlobalCacheService.Instance.ProgramConfig != null && GlobalCacheService.Instance.ProgramConfig.isautoupdate || updateinfo.updatecate == "2")
                    {
                        Action action = null;

                        // Only updatecate "0" consults updateinfo.ini, which holds "date,type".
                        // Type "0" suppresses this prompt for good. Type "1" suppresses it only on
                        // the day stored in the first field, in yyyyMMdd form.
                        if (updateinfo.updatecate == "0" && !string.IsNullOrEmpty(_filePath) && File.Exists(_filePath))
                        {
                            var content = File.ReadAllText(_filePath, System.Text.Encoding.UTF8);
                            if (!string.IsNullOrWhiteSpace(content) && content.Contains(","))
                            {
                                var arry = content.Split(',');
                                if (arry.Length >= 2)
                                {
                                    var date = arry[0];
                                    var type = arry[1];
                                    switch (type)
                                    {
                                        case "0"://已选择此更新包，下次不要继续提示
                                            return "allno";
                                        case "1"://只当前日期不进行提示，第二天继续提示
                                            // On any other day, or for any other type, the code
                                            // falls through and the updater is launched.
                                            if (DateTime.Now.ToString("yyyyMMdd") == date) return "todayno";
                                            break;
                                    }
                                }
                            }
                        }

                        // The updater path is built from the current directory.
                        var updateExePath = string.Format("{0}\\{1}", Directory.GetCurrentDirectory(), "AutoUpdater.exe");
                        LogUtil.ErrorLog("welcomfrm 检查更新返回有升级");
                        // If the updater is missing, nothing is launched and the empty result lets
                        // loading continue to step 4.
                        if (File.Exists(updateExePath))
                        {
                            action = () =>
                            {
                                // The updater is started with updatecate as its argument. The form
                                // then closes with None, and the Closing handler turns that None
                                // into Cancel.
                                CommandLineHelper.ShellExecute(updateExePath, updateinfo.updatecate);

                                Focus();
                                DialogResult = DialogResult.None;
                                Close();
                            };
                            InvokeAction(action);
                            // A non-empty updatecate, such as "0", "1" or "2", makes step 3
                            // return, so steps 4 and 5 do not run.
                            return updateinfo.updatecate;
                        }
                    }
                }
            }

            return result;
        }

        #region '关闭'

        private void lblClose_Click(object sender, EventArgs e)
        {
            // Cancel closes the dialog, and this works the same from the key panel or the loading
            // panel.
            InvokeAction(() =>
            {
                Focus();
                DialogResult = DialogResult.Cancel;
            });
        }

        private void lblClose_MouseEnter(object sender, EventArgs e)
        {
            // The hover image and the hand cursor are shown while the pointer is over the close
            // label; MouseLeave restores both.
            lblClose.Image = ImagesContainer.GetImage("btn_close_hover.png");
            this.Cursor = Cursors.Hand;
        }

        private void lblClose_MouseLeave(object sender, EventArgs e)
        {
            lblClose.Image = ImagesContainer.GetImage("btn_close_normal.png");
            this.Cursor = Cursors.Arrow;
        }

        private void lblClose_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed image is shown while the button is held; MouseUp puts back the normal
            // image even if the pointer is still over the label.
            lblClose.Image = ImagesContainer.GetImage("btn_close_active.png");
        }

        private void lblClose_MouseUp(object sender, MouseEventArgs e)
        {
            lblClose.Image = ImagesContainer.GetImage("btn_close_normal.png");
        }
        #endregion

        #region "代理设置"
        private void lblProxySet_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lblProxySet_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        private void lblProxySet_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void lblProxySet_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void lblProxySet_Click(object sender, EventArgs e)
        {
            // Sets the flag that stops ValidateKey from closing the dialog, and shows the proxy
            // panel instead of the key panel. The loading panel is not changed.
            pnlProxySet.Visible = isInProxySet = true;
            plFirst.Visible = false;
        }

        /// <summary>
        /// ProxyConfig must be non-null here. Only a changed address or port is saved. Saving starts
        /// a new copy of the executable after 500 ms and ends this process, so the proxy takes
        /// effect in the new process. Unchanged values just return to the key panel.
        /// </summary>
        private void btnProxySet_Click(object sender, EventArgs e)
        {
            // The proxy fields are compared as exact strings, so even a value that differs only by
            // a space counts as a change and causes a save and restart.
            if (GlobalCacheService.Instance.ProxyConfig.ProxyAddress != txtProxyAddress.Text || GlobalCacheService.Instance.ProxyConfig.ProxyPort != txtProxyPort.Text)
            {
                GlobalCacheService.Instance.ProxyConfig.ProxyAddress = txtProxyAddress.Text;
                GlobalCacheService.Instance.ProxyConfig.ProxyPort = txtProxyPort.Text;
                GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveProxyConfig);
                // Ends the message loop on this thread before the new copy of the executable is
                // started.
                System.Windows.Forms.Application.ExitThread();
                // The new process is started from a separate thread that runs the local function
                // shellStart, with the executable path passed as its object argument.
                Thread rt = new Thread(shellStart);
                object path = System.Windows.Forms.Application.ExecutablePath;
                Thread.Sleep(500);
                rt.Start(path);
                // Under Mono ExitThread ends only this dialog's loop, and a hidden login that
                // opened it would keep the old process alive, so it ends once the copy is started.
                rt.Join();
                // Ends this process with exit code 0 once the new copy has been started.
                Environment.Exit(0);
                void shellStart(object obj)
                {
                    Process myprocess = new System.Diagnostics.Process();
                    myprocess.StartInfo.FileName = obj.ToString();
                    myprocess.Start();
                }
            }
            // Nothing changed, so the code returns to the key panel and clears proxy mode. A later
            // ValidateKey success can then close the dialog again.
            pnlProxySet.Visible = isInProxySet = false;
            plFirst.Visible = true;
        }

        private void btnCancelProxySet_Click(object sender, EventArgs e)
        {
            // Leaves proxy mode without saving. Whatever was typed in the proxy fields stays there
            // until step 1 fills them again.
            pnlProxySet.Visible = isInProxySet = false;
            plFirst.Visible = true;
        }
        #endregion

        #region "初始化窗口主题初始颜色"
        /// <summary>
        ///初始化窗口主题初始颜色
        /// </summary>
        private void InitControlColor()
        {
            // The designer sets TransparencyKey to the same green as the original BackColor, so
            // areas painted in BackColor are see-through. A NormalColor other than that green is
            // drawn as a solid colour instead.
            BackColor = ColorService.Instance.NormalColor;
        }

        /// <summary>
        /// 窗口主题颜色改变事件
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            // Reapplies the theme colour whenever ColorService raises OnAppColorChanged, for as
            // long as the form is open.
            InitControlColor();
        }

        #endregion

        //change key
        internal void changeKey()
        {
            // Goes through InvokeAction so it can be called from any thread. The prompt texts are
            // ordinary text, so SaveKeyClick's empty-field checks accept them unless the user
            // replaces them.
            this.InvokeAction(() =>
            {
                this.txtKey.Text = "请输入新key";
                this.txtSecretKey.Text = "请输入新secretkey";
            });
        }
    }
}
