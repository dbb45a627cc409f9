/*
 * Hosts the plug-in centre: a fixed header with a sort-settings link above a scrolling panel of
 * plug-in tiles. On Load it closes the plug-in update tip for the main window and asks
 * PluginManager to load plug-ins; each OnPluginModelLoaded event adds one tile in a four-column
 * grid. Header colours follow ColorService and are reapplied when the application colour changes.
 */
using MelreRo.FenneVex.App.UControl;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;

namespace MelreRo.FenneVex.App
{
    public partial class PlugInFrm : BaseForm
    {
        #region 私有变量
        private IAppContext _appContext;
        private IPlugInService _plugInService = null;
        /// <summary>
        /// Tiles added so far; its count decides where the next tile goes.
        /// </summary>
        private List<PlugInControl> _plugInControls = new List<PlugInControl>();
        private readonly string _plugInPath = System.Windows.Forms.Application.StartupPath;
        #endregion

        public PlugInFrm(IAppContext appContext)
        {
            InitializeComponent();
            this._appContext = appContext;
            _plugInService = new PlugInService(new Infrastructure.Repository.PlugInRepository());
            InitEvent();

            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;

        }
        #region 事件处理

        private void InitEvent()
        {
            lblSetting.Click += (object sender, EventArgs e) =>
            {
                // Opens the sort-settings dialog for the main window handle and blocks until it
                // closes.
                PlugInNavigateFrm setFrm = new PlugInNavigateFrm(_appContext.MainHandle);
                setFrm.TopMost = true;
                setFrm.ShowDialog();
                // Disposed once closed: disposed inside its modal loop, under Mono it left the
                // owner disabled.
                setFrm.Dispose();
            };

            this.Load += new EventHandler(LoadForm);
            // Subscribes to the singleton manager; tiles are only added while this form is
            // listening.
            PluginManager.Instance.OnPluginModelLoaded += Instance_OnPluginModelLoaded;
        }

        void Instance_OnPluginModelLoaded(object sender, PluginModelLoadArgs e)
        {
            // Four tiles per row; example: with five tiles already added, row = 5/4+1 = 2 and col
            // = 5%4+1 = 2.
            int row = this._plugInControls.Count/4 + 1;
            int col = this._plugInControls.Count%4 + 1;
            PlugInControl pil = new PlugInControl(_appContext.MainHandle);
            pil.Name = "PlugInControl";
            pil.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            pil.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // Each column step is 140 wide plus 15 gap and each row step is 152 tall plus 1 gap;
            // row 2, column 2 lands at (161, 160).
            pil.Location = new System.Drawing.Point(6 + (col - 1)*140 + (col - 1)*15, 7 + (row - 1)*152 + (row - 1)*1);
            pil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            pil.PlugInModel = e.PluginModel;
            pil.Size = new System.Drawing.Size(140, 152);
            pil.TabIndex = 1;

            this.plPlugInContentContainer.Controls.Add(pil);
            // InitData runs after the tile is added to the container and its PlugInModel is set.
            pil.InitData();
            this._plugInControls.Add(pil);
        }

        #endregion


        #region 加载插件

        private void LoadForm(object sender, EventArgs e)
        {
            //关闭插件更新提示
            WinformNotifyService wns = new WinformNotifyService();
            // The update tip is closed before loading so it is not left open over the plug-in
            // centre.
            wns.NotifyPluginUpdateTipClose(this._appContext.MainHandle, 0);
            PluginManager.Instance.LoadPlugins();
        }

        #endregion

        /// <summary>
        /// 设置程序配色
        /// </summary>
        private void InitControlColor()
        {
            lblTitle.ForeColor = ColorService.Instance.NormalColor;
            lblSetting.ForeColor = ColorService.Instance.NormalColor;
        }

        /// <summary>
        /// 系统配色改变后的事件
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }
    }
}
