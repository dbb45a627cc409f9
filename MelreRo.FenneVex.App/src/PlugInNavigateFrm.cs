/*
 * A borderless dialog lets the user reorder the navigation entries held in the global navigate
 * config. On load it sorts the cached entries by Sort ascending and hands them to the ordering
 * control. Save writes the control's result back into the cache and persists it with SaveConfig.
 * If the control reports that the main window is affected, Save also notifies the window handle
 * given to the constructor, then closes the dialog. Cancel and the close picture just close
 * without touching the config, and the Save and title colors follow the app-wide color service.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.App.UControl;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using System.Linq;
using MelreRo.FenneVex.Module.MobilePay;

namespace MelreRo.FenneVex.App
{
    public class PlugInNavigateFrm : Form
    {
        private const int CS_DropSHADOW = 0x20000;

        /// <summary>
        /// Handle of the main window, kept only so Save can tell it to refresh its navigation.
        /// </summary>
        nint _mainHandle;
        private System.ComponentModel.IContainer components;
        private Panel plTitle;
        private PictureBox pbClose;
        private Label lblApplicationName;
        private Label lblCancel;
        private Label lblSave;
        private CustomOrderControl cocNavigates;

        public PlugInNavigateFrm(nint mainHandle)
        {
            // InitializeComponent must run first, because the Init methods after it use the
            // controls it creates.
            InitializeComponent();
            _mainHandle = mainHandle;
            InitStyle();
            InitEvent();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // Unsubscribing on Disposed stops the singleton ColorService from keeping this form
            // alive and calling into it after disposal.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The form has no border, so the drop-shadow class style is what gives it a
                // visible edge.
                cp.ClassStyle |= CS_DropSHADOW;
                return cp;
            }
        }

        void InitStyle()
        {
            // The Tag holds a file-name pattern, so "btn_close_{0}.png" with "normal" becomes
            // "btn_close_normal.png".
            pbClose.Image = Resources.ImagesContainer.GetImage(string.Format(pbClose.Tag.ToString(), "normal"));
        }

        private void InitEvent()
        {
            // The cache is read when the form loads, not when it is constructed.
            this.Load += (sender, e) => { InitData(); };
            pbClose.Click += (sender, e) => { this.Close(); };

            // Cancel uses the cancel hover and press styles, while Save uses the general ones.
            lblCancel.MouseEnter += ControlCommStyle.CancelControlMouseEnter;
            lblCancel.MouseLeave += ControlCommStyle.CancelControlMouseLeave;
            lblCancel.MouseDown += ControlCommStyle.CancelControlMouseDown;
            lblCancel.MouseUp += ControlCommStyle.CancelControlMouseUp;
            lblCancel.Click += (sender, e) =>
            {
                this.Close();
            };
            lblSave.MouseEnter += ControlCommStyle.ControlMouseEnter;
            lblSave.MouseLeave += ControlCommStyle.ControlMouseLeave;
            lblSave.MouseDown += ControlCommStyle.ControlMouseDown;
            lblSave.MouseUp += ControlCommStyle.ControlMouseUp;
            lblSave.Click += (sender, e) =>
            {
                Save();
            };
        }

        void InitData()
        {
            // OrderBy is stable, so entries with equal Sort keep their order from the cache.
            var navigates = from item in GlobalCacheService.Instance.NavigateConfig.Navigates
                            orderby item.Sort ascending
                            select item;
            cocNavigates.Init(navigates.ToArray());
        }

        void Save()
        {
            bool needUpdateMainFrm;
            // The cache is replaced before SaveConfig runs, so the new order is what gets written.
            GlobalCacheService.Instance.NavigateConfig.Navigates = cocNavigates.GetResult(out needUpdateMainFrm);
            GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveNavigateConfig);//保存在本地
            if (needUpdateMainFrm)
            {
                WinformNotifyService service = new WinformNotifyService();
                service.NotifyUpdateNavigate(_mainHandle);//通知主窗口更新系统导航
            }
            this.Close();//关闭此窗口
        }

        void InitControlColor()
        {
            // Runs at construction and again on every app color change.
            lblSave.BackColor = ColorService.Instance.NormalColor;
            plTitle.BackColor = ColorService.Instance.NormalColor;
        }

        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.plTitle = new Panel();
            this.pbClose = new PictureBox();
            this.lblApplicationName = new Label();
            this.lblCancel = new Label();
            this.lblSave = new Label();
            this.cocNavigates = new CustomOrderControl();
            this.plTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // plTitle
            // 
            this.plTitle.Controls.Add(this.pbClose);
            this.plTitle.Controls.Add(this.lblApplicationName);
            this.plTitle.Dock = DockStyle.Top;
            this.plTitle.Location = new Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new Size(337, 40);
            this.plTitle.TabIndex = 4;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = Color.Transparent;
            this.pbClose.Cursor = Cursors.Hand;
            this.pbClose.Dock = DockStyle.Right;
            this.pbClose.Location = new Point(297, 0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new Size(40, 40);
            this.pbClose.TabIndex = 2;
            this.pbClose.TabStop = false;
            this.pbClose.Tag = "btn_close_{0}.png";
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.AutoSize = true;
            this.lblApplicationName.BackColor = Color.Transparent;
            this.lblApplicationName.Font = new Font("Microsoft YaHei", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblApplicationName.ForeColor = Color.White;
            this.lblApplicationName.Location = new Point(8, 8);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new Size(74, 22);
            this.lblApplicationName.TabIndex = 1;
            this.lblApplicationName.Text = "排序设置";
            // 
            // lblCancel
            // 
            this.lblCancel.BackColor = Color.FromArgb(106, 106, 106);
            this.lblCancel.Cursor = Cursors.Hand;
            this.lblCancel.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblCancel.ForeColor = Color.White;
            this.lblCancel.Location = new Point(240, 337);
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.Size = new Size(85, 32);
            this.lblCancel.TabIndex = 8;
            this.lblCancel.Tag = "cancel";
            this.lblCancel.Text = "取 消";
            this.lblCancel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSave
            // 
            this.lblSave.BackColor = Color.FromArgb(52, 162, 32);
            this.lblSave.Cursor = Cursors.Hand;
            this.lblSave.Font = new Font("Microsoft YaHei", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblSave.ForeColor = Color.White;
            this.lblSave.Location = new Point(136, 337);
            this.lblSave.Name = "lblSave";
            this.lblSave.Size = new Size(85, 32);
            this.lblSave.TabIndex = 7;
            this.lblSave.Tag = "save";
            this.lblSave.Text = "保 存";
            this.lblSave.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cocNavigates
            // 
            this.cocNavigates.BackColor = Color.White;
            this.cocNavigates.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cocNavigates.Location = new Point(62, 76);
            this.cocNavigates.Margin = new Padding(3, 4, 3, 4);
            this.cocNavigates.Name = "cocNavigates";
            this.cocNavigates.Size = new Size(215, 50);
            this.cocNavigates.TabIndex = 9;
            // 
            // PlugInNavigateFrm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(337, 378);
            this.Controls.Add(this.cocNavigates);
            this.Controls.Add(this.lblCancel);
            this.Controls.Add(this.lblSave);
            this.Controls.Add(this.plTitle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PlugInNavigateFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PlugInNavigateFrm";
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
