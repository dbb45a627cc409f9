/*
 * Builds the strip of module buttons in plNavigate and switches the plContent panel between
 * plug-in forms. Each button is a PictureBox named "navigate_" plus the module name, and its Tag
 * holds a format string for its icon file. A click calls Navigate, which hides the visible form
 * and either reuses a cached form from _plugInForms or loads the plug-in assembly through
 * LoadAssembly; NavigateStyle then swaps the icons. _currentPlugInFormName is the _plugInForms key
 * of the visible form, and both are shared by every method here. UpdateNavigateSort keeps the
 * button array in step after the navigation config is re-sorted, extended, shrunk or a plug-in is
 * replaced.
 */
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {
        private void InitNavigate()
        {
            // One button is created per configured module, in ascending Sort order, stacked top to
            // bottom with no gaps.
            var navigates = GlobalCacheService.Instance.NavigateConfig.Navigates.OrderBy(item => item.Sort).ToArray();
            _navigateItems = new PictureBox[navigates.Length];
            // Each button is 46 pixels tall, so button i sits at y = 46 * i; the third button (i =
            // 2) starts at y = 92.
            int venueY = 46;
            for (int i = 0; i < navigates.Length; i++)
            {
                _navigateItems[i] = new System.Windows.Forms.PictureBox();
                ((System.ComponentModel.ISupportInitialize)(_navigateItems[i])).BeginInit();
                this.plNavigate.Controls.Add(_navigateItems[i]);
                _navigateItems[i].Location = new System.Drawing.Point(0, venueY * i);
                // UpdateNavigateSort and NavigateStyle find a button again by this name, so it
                // must be unique per module.
                _navigateItems[i].Name = string.Format("navigate_{0}", navigates[i].Name);
                _navigateItems[i].Size = new System.Drawing.Size(112, venueY);
                _navigateItems[i].TabIndex = 0;
                _navigateItems[i].TabStop = false;
                _navigateItems[i].Cursor = Cursors.Hand;
                // Tag keeps the icon file name pattern; its {0} is filled with "active" or
                // "normal" here and again in NavigateStyle.
                _navigateItems[i].Tag = navigates[i].Tag;
                // Icon path is <plug-in path>\PlugIns\<module name>\<formatted Tag>, and the
                // starting state comes from the config's Active flag.
                var imageFile = string.Format("{0}\\PlugIns\\{1}\\{2}", this._plugInPath, navigates[i].Name, string.Format(navigates[i].Tag, navigates[i].Active ? "active" : "normal"));
                _navigateItems[i].Image = imageFile.GetImageFromFile();
                // Copied to a local so each click handler captures its own module instead of the
                // shared loop index.
                var navigateItem = navigates[i];
                _navigateItems[i].Click += (sender, e) =>
                {
                    // Navigate returns true only when the visible module changed, so clicking the
                    // current module skips Show, Focus and the icon refresh.
                    if (Navigate(navigateItem))
                    {
                        _plugInForms[_currentPlugInFormName].Show();
                        _plugInForms[_currentPlugInFormName].Focus();
                        NavigateStyle(string.Format("navigate_{0}", navigateItem.Name));
                    }
                    // These three modules are excluded; any other cached form is called late-bound
                    // and must expose a txtFocus method, or the dynamic call throws at run time.
                    if (_currentPlugInFormName != "Cash" && _currentPlugInFormName != "PlugIn" && _currentPlugInFormName != "PrePay" && _plugInForms.ContainsKey(_currentPlugInFormName))
                    {
                        ((dynamic)_plugInForms[_currentPlugInFormName]).txtFocus();
                    }
                };
                _navigateItems[i].Text = navigates[i].Name;
                ((System.ComponentModel.ISupportInitialize)(_navigateItems[i])).EndInit();
            }
        }
        /// <summary>
        /// 更新模块
        /// </summary>
        /// <param name="type"></param>
        private void UpdateNavigateSort(int type)
        {
            int venueY = 46;
            // type selects the change: 0 re-sorts, 1 appends the newest module, 2 drops a removed
            // module and 3 reloads a replaced plug-in; other values do nothing.
            switch (type)
            {
                case 0:/*更新排序*/
                    var navigateList = GlobalCacheService.Instance.NavigateConfig.Navigates.OrderBy(item => item.Sort).ToArray();
                    // The new array keeps the old length, and a config entry with no matching
                    // button leaves its slot null.
                    var newNavigate = new PictureBox[_navigateItems.Length];
                    for (int i = 0; i < navigateList.Count(); i++)
                    {
                        var picInfo = _navigateItems.FirstOrDefault(p => p.Name == "navigate_" + navigateList[i].Name);
                        if (picInfo != null)
                        {
                            newNavigate[i] = picInfo;
                            ((System.ComponentModel.ISupportInitialize)(newNavigate[i])).BeginInit();
                            // Only positions change; the buttons are reused, so their click
                            // handlers and images stay as they were.
                            newNavigate[i].Location = new System.Drawing.Point(0, venueY * i);
                            ((System.ComponentModel.ISupportInitialize)(newNavigate[i])).EndInit();
                        }
                    }
                    _navigateItems = newNavigate;
                    break;
                case 1:/*新增*/
                    // The config list is read by index and unsorted here, so the new module must
                    // sit at the index just after the existing buttons.
                    var temp = new PictureBox[GlobalCacheService.Instance.NavigateConfig.Navigates.Count];
                    int m = 0;
                    for (; m < _navigateItems.Length; m++)
                    {
                        temp[m] = _navigateItems[m];
                    }
                    // m now equals the old button count, so with 4 buttons the new one goes to
                    // index 4 at y = 46 * 4 = 184.
                    temp[m] = new System.Windows.Forms.PictureBox();
                    ((System.ComponentModel.ISupportInitialize)(temp[m])).BeginInit();
                    this.plNavigate.Controls.Add(temp[m]);
                    temp[m].Location = new System.Drawing.Point(0, venueY * (m));
                    temp[m].Name = string.Format("navigate_{0}", GlobalCacheService.Instance.NavigateConfig.Navigates[m].Name);
                    temp[m].Size = new System.Drawing.Size(112, 46);
                    temp[m].TabIndex = 0;
                    temp[m].TabStop = false;
                    temp[m].Cursor = Cursors.Hand;
                    temp[m].Tag = GlobalCacheService.Instance.NavigateConfig.Navigates[m].Tag;
                    var imageFile = string.Format("{0}\\PlugIns\\{1}\\{2}", this._plugInPath, GlobalCacheService.Instance.NavigateConfig.Navigates[m].Name, string.Format(GlobalCacheService.Instance.NavigateConfig.Navigates[m].Tag, GlobalCacheService.Instance.NavigateConfig.Navigates[m].Active ? "active" : "normal"));
                    temp[m].Image = imageFile.GetImageFromFile();
                    // Captured as a local so the handler keeps this module rather than reading the
                    // config again on click.
                    var navigateItem = GlobalCacheService.Instance.NavigateConfig.Navigates[m];
                    temp[m].Click += (sender, e) =>
                    {
                        if (Navigate(navigateItem))
                        {
                            _plugInForms[_currentPlugInFormName].Show();
                            _plugInForms[_currentPlugInFormName].Focus();
                            NavigateStyle(string.Format("navigate_{0}", navigateItem.Name));
                        }
                        if (_currentPlugInFormName != "Cash" && _currentPlugInFormName != "PlugIn" && _currentPlugInFormName != "PrePay" && _plugInForms.ContainsKey(_currentPlugInFormName))
                        {
                            ((dynamic)_plugInForms[_currentPlugInFormName]).txtFocus();
                        }
                    };
                    temp[m].Text = navigateItem.Name;
                    ((System.ComponentModel.ISupportInitialize)(temp[m])).EndInit();
                    _navigateItems = temp;
                    break;
                case 2:/*删除*/
                    int updateCount = 0;
                    // The loop finds the first button whose module is no longer in the config;
                    // updateCount ends as its index, or as the button count if every button still
                    // has a module.
                    for (; updateCount < _navigateItems.Length; updateCount++)
                    {
                        var delModule = GlobalCacheService.Instance.NavigateConfig.Navigates.FirstOrDefault(c => "navigate_" + c.Name == _navigateItems[updateCount].Name);
                        if (delModule == null)
                        {
                            _navigateItems[updateCount].Dispose();
                            // Substring(9) strips the 9-character "navigate_" prefix, leaving the
                            // module key used in _plugInForms.
                            var controlName = _navigateItems[updateCount].Name.Substring(9);
                            // A module whose form was never opened has nothing to close; either
                            // way the search stops after the first match.
                            if (!_plugInForms.ContainsKey(controlName))
                            {
                                break;
                            }
                            _plugInForms[controlName].Close();
                            _plugInForms.Remove(controlName);
                            break;
                        }
                    }
                    // Sized to the new config count, which is one less than the button count when
                    // one module was removed.
                    var temp2 = new PictureBox[GlobalCacheService.Instance.NavigateConfig.Navigates.Count];
                    int n = 0;
                    for (; n < updateCount; n++)
                    {
                        temp2[n] = _navigateItems[n];
                    }
                    // Buttons after the removed one move up one slot and 46 pixels; removing index
                    // 1 of 4 moves the button at y = 92 to y = 46.
                    for (int j = updateCount + 1; j < _navigateItems.Length; j++)
                    {
                        temp2[n] = _navigateItems[j];
                        ((System.ComponentModel.ISupportInitialize)(temp2[n])).BeginInit();
                        temp2[n].Location = new System.Drawing.Point(0, temp2[n].Location.Y - venueY);
                        ((System.ComponentModel.ISupportInitialize)(temp2[n])).EndInit();
                        n++;
                    }
                    _navigateItems = temp2;
                    break;
                case 3:/*更新*/
                    // TemporaryObject is read as the name of the module whose plug-in was
                    // replaced.
                    var navigateNameObj = GlobalCacheService.Instance.TemporaryObject;
                    if (navigateNameObj != null && _plugInForms.ContainsKey(navigateNameObj.ToString()))
                    {
                        // The old form is disposed before the new assembly is loaded, so its cache
                        // entry must then be replaced or removed.
                        _plugInForms[navigateNameObj.ToString()].Dispose();
                        var updateModule = GlobalCacheService.Instance.NavigateConfig.Navigates.FirstOrDefault(r => r.Name == GlobalCacheService.Instance.TemporaryObject.ToString());
                        if (updateModule != null)
                        {
                            var updateForm = LoadAssembly(updateModule);
                            if (updateForm != null)
                            {
                                _plugInForms[navigateNameObj.ToString()] = updateForm;
                                // Returning here skips the restart notice, because the new form is
                                // cached and usable at once.
                                return;
                            }
                        }
                        // If the reload failed and this module was visible, the name is cleared so
                        // Navigate will not try to hide a disposed form.
                        if (_currentPlugInFormName == navigateNameObj.ToString())
                        {
                            _currentPlugInFormName = string.Empty;
                        }
                        _plugInForms.Remove(GlobalCacheService.Instance.TemporaryObject.ToString());
                    }
                    // Reached when no cached form existed or when the reload failed.
                    LFMessageBox.Show("提示：更新完毕，您需要重启软件才能使用当前插件功能！", "提示");
                    break;
            }
        }

        /// <summary>
        /// 导航事件===========================================================
        /// </summary>
        /// <param name="navigateModel"></param>
        /// <returns></returns>
        #region 导航事件
        private bool Navigate(Navigate navigateModel)
        {
            ///插件管理单独处理
            if (navigateModel == null)
            {
                // A null model creates the plug-in manager form on first use but returns false, so
                // the caller does not show it and the previous form is not hidden.
                _currentPlugInFormName = "PlugIn";
                if (!_plugInForms.ContainsKey(_currentPlugInFormName))
                {
                    _plugInForms[_currentPlugInFormName] = new PlugInFrm(this)
                    {
                        MdiParent = this,
                        Parent = plContent,
                        PlugInName = _currentPlugInFormName
                    };
                }
                return false;
            }
            // The plug-in manager is built in rather than loaded from an assembly, so it is
            // created directly and cached under "PlugIn".
            if (navigateModel.Name == "PlugIn")
            {
                ///隐藏其他模块界面
                if (!string.IsNullOrEmpty(_currentPlugInFormName) && _plugInForms.ContainsKey(_currentPlugInFormName))
                {
                    _plugInForms[_currentPlugInFormName].Hide();
                }
                _currentPlugInFormName = navigateModel.Name;
                if (!_plugInForms.ContainsKey(_currentPlugInFormName))
                {
                    _plugInForms[_currentPlugInFormName] = new PlugInFrm(this);
                    _plugInForms[_currentPlugInFormName].MdiParent = this;
                    _plugInForms[_currentPlugInFormName].Parent = plContent;
                    _plugInForms[_currentPlugInFormName].PlugInName = navigateModel.Name;
                }
                return true;
            }

            // Clicking the module already shown is a no-op that returns false.
            if (!string.IsNullOrEmpty(_currentPlugInFormName) && _currentPlugInFormName == navigateModel.Name)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(navigateModel.Name))
            {
                // An action code is queued for every other named module before switching.
                SetMenuActionCode(navigateModel.Name);
            }
            //直接调出已加进缓存插件想
            if (_plugInForms.ContainsKey(navigateModel.Name))
            {
                ///隐藏其他模块界面
                if (!string.IsNullOrEmpty(_currentPlugInFormName) && _plugInForms.ContainsKey(_currentPlugInFormName))
                {
                    // The old form is hidden before the name changes, since afterwards it can no
                    // longer be reached by key.
                    _plugInForms[_currentPlugInFormName].Hide();
                }
                _currentPlugInFormName = navigateModel.Name;
                return true;
            }

            // Not cached yet, so the plug-in is loaded from disk; on failure the visible form and
            // current name stay unchanged.
            var pulginForm = LoadAssembly(navigateModel);
            if (pulginForm == null)
            {
                LFMessageBox.Show("加载插件失败!");
                return false;
            }
            ///隐藏其他模块界面，并添加新插件加入缓存
            if (!string.IsNullOrEmpty(_currentPlugInFormName) && _plugInForms.ContainsKey(_currentPlugInFormName))
            {
                _plugInForms[_currentPlugInFormName].Hide();
            }
            _currentPlugInFormName = navigateModel.Name;
            // Cached so later clicks on this module skip the assembly load.
            _plugInForms[_currentPlugInFormName] = pulginForm;
            return true;
        }



        /// <summary>
        /// 添加操作编码
        /// </summary>
        /// <param name="moduleName"></param>
        private void SetMenuActionCode(string moduleName = "")
        {
            if (!string.IsNullOrEmpty(moduleName))
            {
                string code = string.Empty;
                // Only the six listed names map to codes; any other non-empty name still enqueues
                // an empty string.
                switch (moduleName.Trim())
                {
                    case "PlugIn":
                        code = "Pl1";
                        break;
                    case "Member":
                        code = "M1";
                        break;
                    case "CheckIn":
                        code = "S1";
                        break;
                    case "OnlineOrder":
                        code = "O1";
                        break;
                    case "CardCoupon":
                        code = "C1";
                        break;
                    case "Cash":
                        code = "P1";
                        break;
                }
                AddMenuActQueue(code);
            }
        }
        /// <summary>
        /// 添加业务处理队列
        /// </summary>
        /// <param name="code"></param>
        private void AddMenuActQueue(string code = "")
        {
            // No check is made here for duplicate or empty codes.
            _menuActQueue.Enqueue(code);
        }
        private void CheckMenuActionNum()
        {
        }
        /// <summary>
        /// 检测并向服务器发送用户在线状态
        /// </summary>
        private void CheckOnline()
        {
            // Sends the "behav.soft.on" report with MAC address, version and system type on a pool
            // thread so the UI thread is not blocked; the 3-second sleep holds that worker after
            // the call.
            Task.Factory.StartNew(() =>
            {
                this._otherService.Behavior(this._macAddress, GlobalCacheService.Instance.Version,this._systemtype, "behav.soft.on");
                Thread.Sleep(3000);
            }).ContinueWith((t) =>
            {
                // Reading Exception marks the fault as observed, so a failed report is dropped
                // quietly rather than raised as an unobserved task exception.
                var x = t.Exception;
            }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith((t) =>
            {
                // t is the fault-only continuation, which ends canceled when the report succeeded;
                // this step runs in both cases and disposes it.
                t.Dispose();
            });
        }
        #endregion
        /// <summary>
        /// 重载插件===========================================================
        /// </summary>
        /// <param name="navigateModel"></param>
        /// <returns></returns>
        private BaseForm LoadAssembly(Navigate navigateModel)
        {
            Assembly assembly;
            try
            {
                // Same folder layout as the icons: <plug-in path>\PlugIns\<module
                // name>\<configured Path>.
                string fileNmae = string.Format("{0}\\PlugIns\\{1}\\{2}", this._plugInPath, navigateModel.Name, navigateModel.Path);
                if (!File.Exists(fileNmae))
                {
                    return null;
                }
                // The file is read into memory and loaded from bytes, so the file on disk is not
                // held by the load and a fresh copy is loaded each call, as case 3 of
                // UpdateNavigateSort needs.
                using (var fs = new System.IO.FileStream(fileNmae, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryReader br = new BinaryReader(fs);
                    var temp = br.ReadBytes((int)fs.Length);
                    br.Close();
                    assembly = System.Reflection.Assembly.Load(temp);
                }
            }
            catch (Exception ex)
            {
                // A missing file, a read error and an invalid image all yield null, which callers
                // treat as a failed load.
                LogUtil.ErrorLog("加载插件异常", ex);
                return null;
            }

            Type[] types = assembly.GetTypes();
            foreach (Type type in types)
            {
                // The first type in the configured namespace implementing an interface named
                // IPlugIn is used; the interface is matched by name, not by type identity.
                if (type.Namespace == navigateModel.NameSpace && type.GetInterface("IPlugIn") != null)
                {
                    IPlugIn plugIn = (IPlugIn)Activator.CreateInstance(type);
                    // AppContext is set before CreatePlugInForm is called, so the plug-in already
                    // has the host when it builds its form.
                    plugIn.AppContext = this;
                    BaseForm form = plugIn.CreatePlugInForm();
                    // The form becomes an MDI child shown inside plContent and carries the module
                    // name that is its cache key.
                    form.MdiParent = this;
                    form.Parent = plContent;
                    form.PlugInName = navigateModel.Name;
                    return form;
                }
            }

            // No matching type gives null, the same as a failed load.
            return null;
        }
        /// <summary>
        /// 导航样式=======================================================================
        /// </summary>
        /// <param name="navigateName"></param>
        /// <returns></returns>
        private void NavigateStyle(string navigateName)
        {
            // Every button's icon is rewritten: the one named navigateName gets its "active"
            // image, every other "navigate_" button its "normal" image.
            var controls = this.plNavigate.Controls;
            foreach (Control item in controls)
            {
                if (item.Name.Contains("navigate_"))
                {
                    // The text after the first underscore is the module name and the icon folder;
                    // "navigate_Member" gives "Member".
                    var updateModuleName = item.Name.Substring(item.Name.IndexOf('_') + 1);
                    var pictureBox = (System.Windows.Forms.PictureBox)item;
                    // The Tag pattern decides the file name, so a Tag of "m_{0}.png" yields
                    // "m_active.png" for the selected button and "m_normal.png" for the rest.
                    pictureBox.Image =
                        string.Format("{0}\\PlugIns\\{1}\\{2}", this._plugInPath, updateModuleName,
                        item.Name == navigateName ? string.Format(pictureBox.Tag.ToString(), "active") : string.Format(pictureBox.Tag.ToString(), "normal")).GetImageFromFile();
                }
            }
        }

        //检测是否打开了会员支付或者会员卡Mini-pos
        string checkNotExitsMemberFrm()
        {
            // The top-level window is looked up by its exact title; Control.FromHandle returns a
            // control only when that window belongs to a WinForms control of this process, so the
            // result is that form's Name or an empty string.
            var memberfrmHander = Win32Api.FindWindow(null, "MemberPayTypeFrm");
            var sb = new StringBuilder(256);
            if (memberfrmHander != IntPtr.Zero)
            {
                var memberControl = Control.FromHandle(memberfrmHander);
                if (memberControl != null)
                {
                    sb.Append(memberControl.Name);
                }
            }
            return sb.ToString();
        }
        bool checkNotExitsMemberKeyFrm()
        {
            // True when any top-level window with this title exists, whichever process owns it.
            var memberfrmHander = Win32Api.FindWindow(null, "MemberKeyboardForPayFrm");
            if (memberfrmHander != IntPtr.Zero)
            {
                return true;
            }
            return false;
        }
    }
}
