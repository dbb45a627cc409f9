/*
 * A WinForms tile that shows one plugin from a PlugInModel and lets the user install or uninstall
 * it by editing the shared navigation list in GlobalCacheService. The caller sets PlugInModel and
 * then calls InitData, which fills the picture, the name label and the install/uninstall panels
 * from the model. Install adds a Navigate entry, saves the navigation config and sends Load and
 * ClickFirst notifications to the main window handle. Uninstall removes that entry, sends Close
 * and clears the config of the matching Wang* service. Clicking the picture or the name opens a
 * help page chosen from the label text.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.App.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App.UControl
{
    public partial class PlugInControl : UserControl
    {
        public PlugInControl(IntPtr mainHandle)
        {
            // InitializeComponent must run before InitEvent, because InitEvent attaches handlers
            // to the labels and picture box it creates.
            InitializeComponent();
            _mainHandle = mainHandle;
            _winformNotifyService = new WinformNotifyService();
            InitEvent();
            InitStyle();
        }

        /// <summary>
        /// Most handlers dereference this model without a null check, so it must be assigned before
        /// the user can click Install or Uninstall.
        /// </summary>
        private PlugInModel _plugInModel;

        public PlugInModel PlugInModel
        {
            get { return _plugInModel; }
            set { _plugInModel = value; }
        }

        /// <summary>
        /// Base folder under which Install creates a PlugIns\&lt;Name&gt; directory.
        /// </summary>
        private readonly string _plugInPath = System.Windows.Forms.Application.StartupPath;

        /// <summary>
        /// Holds at most one ToolTip: lblPlugInName_MouseEnter adds to it only while the list is
        /// empty and otherwise reuses the last entry.
        /// </summary>
        private List<ToolTip> toolTipCollection = new List<ToolTip>();

        /// <summary>
        /// 消息窗口句柄
        /// </summary>
        private IntPtr _mainHandle;

        /// <summary>
        /// 窗体通知服务
        /// </summary>
        private IWinformNotifyService _winformNotifyService;

        #region UI事件

        private void InitStyle()
        {

        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            lblInstall.Click += lblInstall_Click;
            lblUninstall.Click += lblUninstall_Click;
            pbPlugInImage.Click += pbPlugInImage_Click;
            lblPlugInName.Click += lblPlugInName_Click;
        }

        /// <summary>
        /// 链接处理
        /// </summary>
        /// <returns></returns>
        private string UrlCovent()
        {
            string urlStr = "";
            // Chooses the help path from the label's displayed text, not from the model's Name.
            // Text that matches no case returns an empty string.
            switch (lblPlugInName.Text)
            {
                case "收款助手": urlStr = "Home/Help/index/cid/3/id/409"; break;

                case "会员签到": urlStr = "Home/Help/index/cid/3/id/229"; break;

                case "卡券营销": urlStr = "Home/Help/index/cid/3/id/247"; break;

                case "在线订单": urlStr = "Home/Help/index/cid/3/id/251"; break;

                case "旺商商品": urlStr = "Home/Help/index/cid/3/id/254"; break;

                case "旺商点单": urlStr = "Home/Help/index/cid/3/id/257"; break;

                case "旺商预订": urlStr = "Home/Help/index/cid/3/id/261"; break;

                case "会员管理": urlStr = "Home/Help/index/cid/3/id/231"; break;

                case "押金收款": urlStr = "Home/Help/index/cid/3/id/409"; break;




            }
            return urlStr;
        }

        /// <summary>
        /// 打开对应插件说明
        /// </summary>
        private void pbPlugInImage_Click(object sender, EventArgs e)
        {
            // The relative path from UrlCovent is passed together with a fixed base address.
            ProcessUtil.Instance.StartBrower(UrlCovent(), "http://www.vendor-help.example/");
        }
        /// <summary>
        /// 设置鼠标离开样式
        /// </summary>
        private void lblPlugInName_MouseLeave(object sender, EventArgs e)
        {
            // Puts back the bold, non-underlined font that the designer sets and MouseEnter
            // replaced.
            Font font = new Font("宋体", 9, (FontStyle.Bold));
            lblPlugInName.Font = font;
        }

        /// <summary>
        /// 设置鼠标进入样式
        /// </summary>
        private void lblPlugInName_MouseEnter(object sender, EventArgs e)
        {
            lblPlugInName.Cursor = Cursors.Hand;
            // The underline plus the hand cursor make the name look like a link while the mouse is
            // over it.
            Font font = new Font("宋体", 9, (FontStyle.Bold | FontStyle.Underline));
            lblPlugInName.Font = font;
            string message = "查看" + lblPlugInName.Text + "简介";
            //save tooltip
            if (this.Controls.Find("newTootTip", true).Count() > 0)
                this.Controls.Find("newTootTip", true).ToList().ForEach(x => x.Dispose());
            // After the first hover, this only updates the message on the existing ToolTip, so
            // repeated hovers do not pile up new ToolTip instances.
            if (toolTipCollection.Count() > 0)
                toolTipCollection.Last().SetToolTip(lblPlugInName, message);
            else
            {
                ToolTip newTootTip = new ToolTip();
                newTootTip.ToolTipTitle = "";
                newTootTip.SetToolTip(lblPlugInName, message);
                toolTipCollection.Add(newTootTip);
            }

        }

        private void lblPlugInName_Click(object sender, EventArgs e)
        {
            ProcessUtil.Instance.StartBrower(UrlCovent(), "http://www.vendor-help.example/");
        }

        /// <summary>
        /// 安装插件
        /// </summary>
        private void lblInstall_Click(object sender, EventArgs e)
        {

            //***********设置插件权限，那个插件需要填lfkey已经lfsecretkey***************//
            if (string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.LfKey) || string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.LfSecretKey))
            {
                // The key check applies only when LfKey or LfSecretKey is empty. Even then, the
                // plugins Cash, WangCommodity, WangOrder, WangReserve and PrePay skip it and
                // install without keys.
                if (_plugInModel.Name != "Cash" && _plugInModel.Name != "WangCommodity" && _plugInModel.Name != "WangOrder" && _plugInModel.Name != "WangReserve" && _plugInModel.Name != "PrePay")
                {
                    if (LFMessageBox.Show(this, "安装此插件需要商家KEY与商家加密KEY支持\r\n是否马上填写?", "安装插件提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The settings form gets the main handle and is forced to the top. Install
                        // is not attempted, so the user must click again after entering the keys.
                        SettingFrm settingFrm = new SettingFrm(_mainHandle);
                        settingFrm.Show();
                        settingFrm.BringToFront();
                        settingFrm.TopMost = true;
                    }
                    return;
                }
            }
            // The install panel is hidden before Install runs. Install shows the uninstall panel
            // on success and shows this panel again on failure.
            plInstallContainer.Visible = false;
            Install();
        }

        /// <summary>
        /// 卸载插件
        /// </summary>
        private void lblUninstall_Click(object sender, EventArgs e)
        {
            var result = LFMessageBox.Show(this, "确定卸载此插件", "卸载", MessageBoxButtons.OKCancel);
            if (result != DialogResult.OK)
                return;

            plUninstallContainer.Visible = false;
            Uninstall();
        }

        #endregion

        #region Private Method
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // With no model the tile keeps its designer defaults: both action panels stay hidden.
            if (_plugInModel == null)
                return;

            pbPlugInImage.ImageLocation = _plugInModel.DisplayPicture;
            lblPlugInName.Text = _plugInModel.DisplayName;
            // The two panels share one location, so making exactly one visible decides which
            // action the tile offers.
            plInstallContainer.Visible = !_plugInModel.HasInstall;
            plUninstallContainer.Visible = _plugInModel.HasInstall;
        }

        /// <summary>
        /// 卸载
        /// </summary>
        private void Uninstall()
        {
            try
            {
                // Only the first entry whose Name equals the plugin name is removed.
                var item = GlobalCacheService.Instance.NavigateConfig.Navigates.Where(navigate => navigate.Name == _plugInModel.Name).FirstOrDefault();

                if (item != null)
                {
                    GlobalCacheService.Instance.NavigateConfig.Navigates.Remove(item);
                    // The config is saved and the main window told to close the page only when an
                    // entry was actually removed. The service cleanup below runs either way.
                    GlobalCacheService.Instance.SaveConfig(Domain.Enum.SaveConfigEnum.SaveNavigateConfig);

                    //通知窗体显示导航选中
                    _winformNotifyService.NotifyUpdateNavigate(_mainHandle,  Domain.Enum.UpdateFrmFlag.Close);
                }
                // Only these three plugin names have per-service config to clear. The other
                // plugins just lose their navigation entry.
                if (_plugInModel.Name == "WangCommodity")
                {
                    WangCommodityService.Instance.ClearConfig();
                }
                else if (_plugInModel.Name == "WangOrder")
                {
                    WangOrderService.Instance.ClearConfig();
                }
                else if (_plugInModel.Name == "WangReserve")
                {
                    WangReserveService.Instance.ClearConfig();
                }
     
                // The model is updated too, so a later InitData on the same model shows the
                // install panel.
                _plugInModel.HasInstall = false;
                plInstallContainer.Visible = true;
                plUninstallContainer.Visible = false;
            }
            catch (Exception ex)
            {
                // On failure the model keeps HasInstall unchanged and the error is logged and
                // shown.
                LogUtil.ErrorLog("卸载插件异常", ex);

                LFMessageBox.Show("卸载插件失败！");

                plUninstallContainer.Visible = false;
                plUninstallContainer.Visible = true;
            }
        }

        /// <summary>
        /// 安装
        /// </summary>
        private void Install()
        {
            try
            {
                // For example, a plugin named WangOrder gets <StartupPath>\PlugIns\WangOrder. The
                // directory is created only if it is not there yet.
                var pluginPath = _plugInPath + "\\PlugIns" + "\\" + _plugInModel.Name;
                if (!Directory.Exists(pluginPath))
                {
                    Directory.CreateDirectory(pluginPath);
                }

                // The default position is the end of the list. If an entry named PlugIn or shown
                // as 增值插件 exists, the new plugin takes that entry's Sort and that entry moves up
                // by one. For example, with 5 entries and PlugIn at Sort 3, the plugin gets Sort 3
                // and PlugIn gets 4. With no such entry it gets Sort 5.
                var count = GlobalCacheService.Instance.NavigateConfig.Navigates.Count;
                foreach (var item in GlobalCacheService.Instance.NavigateConfig.Navigates)
                {
                    if (item.Name == "PlugIn" || item.ShowName == "增值插件")
                    {
                        count = item.Sort;
                        item.Sort = item.Sort + 1;
                        break;
                    }
                }

                // Active is false, so adding the entry does not select it. Selection is left to
                // the notifications sent after the save.
                GlobalCacheService.Instance.NavigateConfig.Navigates.Add(
                    new Domain.Config.Navigate()
                    {
                        Name = _plugInModel.Name,
                        ShowName = _plugInModel.DisplayName,
                        NameSpace = _plugInModel.NameSpace,
                        Path = _plugInModel.AssemblyName,
                        Tag = _plugInModel.Tag,
                        Sort = count,
                        Active = false
                    });

                // The save happens before the notifications, so the main window reloads from the
                // stored list. Load rebuilds the navigation, then ClickFirst selects its first
                // item.
                GlobalCacheService.Instance.SaveConfig(Domain.Enum.SaveConfigEnum.SaveNavigateConfig);
                _winformNotifyService.NotifyUpdateNavigate(_mainHandle,  Domain.Enum.UpdateFrmFlag.Load);
                _winformNotifyService.NotifyUpdateNavigate(_mainHandle,  Domain.Enum.UpdateFrmFlag.ClickFirst);

                _plugInModel.HasInstall = true;
                plInstallContainer.Visible = false;
                plUninstallContainer.Visible = true;
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("安装插件异常", ex);
                LFMessageBox.Show(string.Format("安装插件出错了!"));
                // Any entry already added to the in-memory list before the exception stays there.
                // Only the install panel is shown again.
                plInstallContainer.Visible = true;
            }
        }

        #endregion

        #region 窗体生成代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer's components container. ToolTips made in MouseEnter are
            // held in toolTipCollection, not in components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pbPlugInImage = new System.Windows.Forms.PictureBox();
            this.plInstallContainer = new System.Windows.Forms.Panel();
            this.lblInstall = new System.Windows.Forms.Label();
            this.plUninstallContainer = new System.Windows.Forms.Panel();
            this.lblUninstall = new System.Windows.Forms.Label();
            this.plPlugInInfoContainer = new System.Windows.Forms.Panel();
            this.lblPlugInName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlugInImage)).BeginInit();
            this.plInstallContainer.SuspendLayout();
            this.plUninstallContainer.SuspendLayout();
            this.plPlugInInfoContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbPlugInImage
            // 
            this.pbPlugInImage.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbPlugInImage.Location = new System.Drawing.Point(10, 10);
            this.pbPlugInImage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbPlugInImage.Name = "pbPlugInImage";
            this.pbPlugInImage.Size = new System.Drawing.Size(120, 50);
            this.pbPlugInImage.TabIndex = 0;
            this.pbPlugInImage.TabStop = false;
            // 
            // plInstallContainer
            // 
            this.plInstallContainer.Controls.Add(this.lblInstall);
            this.plInstallContainer.Location = new System.Drawing.Point(10, 116);
            this.plInstallContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.plInstallContainer.Name = "plInstallContainer";
            this.plInstallContainer.Size = new System.Drawing.Size(120, 30);
            this.plInstallContainer.TabIndex = 1;
            this.plInstallContainer.Visible = false;
            // 
            // lblInstall
            // 
            this.lblInstall.AutoSize = true;
            this.lblInstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblInstall.ForeColor = System.Drawing.Color.Blue;
            this.lblInstall.Location = new System.Drawing.Point(29, 6);
            this.lblInstall.Name = "lblInstall";
            this.lblInstall.Size = new System.Drawing.Size(56, 17);
            this.lblInstall.TabIndex = 0;
            this.lblInstall.Text = "安装插件";
            // 
            // plUninstallContainer
            // 
            this.plUninstallContainer.Controls.Add(this.lblUninstall);
            this.plUninstallContainer.Location = new System.Drawing.Point(10, 116);
            this.plUninstallContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.plUninstallContainer.Name = "plUninstallContainer";
            this.plUninstallContainer.Size = new System.Drawing.Size(120, 30);
            this.plUninstallContainer.TabIndex = 2;
            this.plUninstallContainer.Visible = false;
            // 
            // lblUninstall
            // 
            this.lblUninstall.AutoSize = true;
            this.lblUninstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUninstall.ForeColor = System.Drawing.Color.Blue;
            this.lblUninstall.Location = new System.Drawing.Point(29, 6);
            this.lblUninstall.Name = "lblUninstall";
            this.lblUninstall.Size = new System.Drawing.Size(56, 17);
            this.lblUninstall.TabIndex = 0;
            this.lblUninstall.Text = "卸载插件";
            // 
            // plPlugInInfoContainer
            // 
            this.plPlugInInfoContainer.Controls.Add(this.lblPlugInName);
            this.plPlugInInfoContainer.Location = new System.Drawing.Point(10, 59);
            this.plPlugInInfoContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.plPlugInInfoContainer.Name = "plPlugInInfoContainer";
            this.plPlugInInfoContainer.Size = new System.Drawing.Size(120, 58);
            this.plPlugInInfoContainer.TabIndex = 4;
            // 
            // lblPlugInName
            // 
            this.lblPlugInName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPlugInName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPlugInName.Location = new System.Drawing.Point(3, 3);
            this.lblPlugInName.Name = "lblPlugInName";
            this.lblPlugInName.Size = new System.Drawing.Size(114, 55);
            this.lblPlugInName.TabIndex = 0;
            this.lblPlugInName.Text = "卡券营销";
            this.lblPlugInName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PlugInControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.Controls.Add(this.plPlugInInfoContainer);
            this.Controls.Add(this.pbPlugInImage);
            this.Controls.Add(this.plInstallContainer);
            this.Controls.Add(this.plUninstallContainer);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PlugInControl";
            this.Size = new System.Drawing.Size(140, 152);
            ((System.ComponentModel.ISupportInitialize)(this.pbPlugInImage)).EndInit();
            this.plInstallContainer.ResumeLayout(false);
            this.plInstallContainer.PerformLayout();
            this.plUninstallContainer.ResumeLayout(false);
            this.plUninstallContainer.PerformLayout();
            this.plPlugInInfoContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbPlugInImage;
        /// <summary>
        /// The install and uninstall panels occupy the same spot at (10,116), and both start hidden
        /// until InitData runs.
        /// </summary>
        private System.Windows.Forms.Panel plInstallContainer;
        private System.Windows.Forms.Label lblInstall;
        private System.Windows.Forms.Panel plUninstallContainer;
        private System.Windows.Forms.Label lblUninstall;
        private System.Windows.Forms.Panel plPlugInInfoContainer;
        private System.Windows.Forms.Label lblPlugInName;
        #endregion
    }
}
