namespace MelreRo.FenneVex.App
{
    partial class PlugInFrm
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.plPlugInContainer = new System.Windows.Forms.Panel();
            this.plPlugInContentContainer = new System.Windows.Forms.Panel();
            this.plTitle = new System.Windows.Forms.Panel();
            this.lblSetting = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.plPlugInContainer.SuspendLayout();
            this.plTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // plPlugInContainer
            // 
            this.plPlugInContainer.Controls.Add(this.plPlugInContentContainer);
            this.plPlugInContainer.Controls.Add(this.plTitle);
            this.plPlugInContainer.Location = new System.Drawing.Point(25, 0);
            this.plPlugInContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.plPlugInContainer.Name = "plPlugInContainer";
            this.plPlugInContainer.Size = new System.Drawing.Size(638, 545);
            this.plPlugInContainer.TabIndex = 0;
            // 
            // plPlugInContentContainer
            // 
            this.plPlugInContentContainer.AutoScroll = true;
            this.plPlugInContentContainer.Location = new System.Drawing.Point(0, 50);
            this.plPlugInContentContainer.Name = "plPlugInContentContainer";
            this.plPlugInContentContainer.Size = new System.Drawing.Size(638, 494);
            this.plPlugInContentContainer.TabIndex = 2;
            // 
            // plTitle
            // 
            this.plTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.plTitle.Controls.Add(this.lblSetting);
            this.plTitle.Controls.Add(this.lblTitle);
            this.plTitle.Location = new System.Drawing.Point(-13, -23);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(689, 72);
            this.plTitle.TabIndex = 1;
            // 
            // lblSetting
            // 
            this.lblSetting.AutoSize = true;
            this.lblSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(171)))), ((int)(((byte)(35)))));
            this.lblSetting.Location = new System.Drawing.Point(592, 44);
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Size = new System.Drawing.Size(56, 17);
            this.lblSetting.TabIndex = 2;
            this.lblSetting.Text = "排序设置";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(171)))), ((int)(((byte)(35)))));
            this.lblTitle.Location = new System.Drawing.Point(29, 41);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(74, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Tag = "";
            this.lblTitle.Text = "插件中心";
            // 
            // PlugInFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(688, 560);
            this.Controls.Add(this.plPlugInContainer);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PlugInFrm";
            this.Text = "插件中心";
            this.plPlugInContainer.ResumeLayout(false);
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plPlugInContainer;
        private System.Windows.Forms.Panel plTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel plPlugInContentContainer;
        private System.Windows.Forms.Label lblSetting;
    }
}
