namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class LFAlertFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.midPanel = new System.Windows.Forms.Panel();
            this.lblContent = new System.Windows.Forms.Label();
            this.topPanel = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.lblNo = new System.Windows.Forms.Label();
            this.lblYes = new System.Windows.Forms.Label();
            this.lblSure = new System.Windows.Forms.Label();
            this.midPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // midPanel
            // 
            this.midPanel.BackColor = System.Drawing.Color.Transparent;
            this.midPanel.Controls.Add(this.lblContent);
            this.midPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.midPanel.Location = new System.Drawing.Point(0, 40);
            this.midPanel.Name = "midPanel";
            this.midPanel.Size = new System.Drawing.Size(340, 90);
            this.midPanel.TabIndex = 5;
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblContent.Location = new System.Drawing.Point(19, 8);
            this.lblContent.MaximumSize = new System.Drawing.Size(300, 0);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(0, 19);
            this.lblContent.TabIndex = 0;
            this.lblContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.lblTitle);
            this.topPanel.Controls.Add(this.pbClose);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(340, 40);
            this.topPanel.TabIndex = 3;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(3, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(35, 19);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "提示";
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(300, 0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(40, 40);
            this.pbClose.TabIndex = 0;
            this.pbClose.TabStop = false;
            this.pbClose.Tag = "btn_close_{0}.png";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.panelRight);
            this.bottomPanel.Controls.Add(this.lblSure);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 130);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(340, 50);
            this.bottomPanel.TabIndex = 4;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.lblNo);
            this.panelRight.Controls.Add(this.lblYes);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(148, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(192, 50);
            this.panelRight.TabIndex = 1;
            // 
            // lblNo
            // 
            this.lblNo.BackColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.lblNo.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblNo.ForeColor = System.Drawing.Color.White;
            this.lblNo.Location = new System.Drawing.Point(95, 9);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(85, 32);
            this.lblNo.TabIndex = 1;
            this.lblNo.Tag = "no";
            this.lblNo.Text = "否";
            this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblYes
            // 
            this.lblYes.BackColor = System.Drawing.Color.FromArgb(52, 162, 32);
            this.lblYes.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblYes.ForeColor = System.Drawing.Color.White;
            this.lblYes.Location = new System.Drawing.Point(4, 9);
            this.lblYes.Name = "lblYes";
            this.lblYes.Size = new System.Drawing.Size(85, 32);
            this.lblYes.TabIndex = 0;
            this.lblYes.Tag = "ok";
            this.lblYes.Text = "是";
            this.lblYes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSure
            // 
            this.lblSure.BackColor = System.Drawing.Color.FromArgb(52, 162, 32);
            this.lblSure.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblSure.ForeColor = System.Drawing.Color.White;
            this.lblSure.Location = new System.Drawing.Point(134, 9);
            this.lblSure.Name = "lblSure";
            this.lblSure.Size = new System.Drawing.Size(85, 32);
            this.lblSure.TabIndex = 0;
            this.lblSure.Tag = "ok";
            this.lblSure.Text = "确 定";
            this.lblSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LFAlertFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 180);
            this.Controls.Add(this.midPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LFAlertFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LFAlertFrm";
            this.midPanel.ResumeLayout(false);
            this.midPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel midPanel;
        private System.Windows.Forms.Label lblContent;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblYes;
        public System.Windows.Forms.Label lblSure;
    }
}
