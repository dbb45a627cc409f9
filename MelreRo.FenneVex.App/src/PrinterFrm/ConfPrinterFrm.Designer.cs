namespace MelreRo.FenneVex.App.PrinterFrm
{
    partial class ConfPrinterFrm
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
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.flpPrinters = new System.Windows.Forms.FlowLayoutPanel();
            this.lblAutoScanPrinter = new System.Windows.Forms.Label();
            this.lblAddPrinter = new System.Windows.Forms.Label();
            this.plTitle = new System.Windows.Forms.Panel();
            this.lblSave = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.plTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblSave);
            this.pnlMain.Controls.Add(this.flpPrinters);
            this.pnlMain.Controls.Add(this.lblAutoScanPrinter);
            this.pnlMain.Controls.Add(this.lblAddPrinter);
            this.pnlMain.Controls.Add(this.plTitle);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(440, 510);
            this.pnlMain.TabIndex = 0;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(400, 0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(40, 40);
            this.pbClose.TabIndex = 2;
            this.pbClose.TabStop = false;
            this.pbClose.Tag = "btn_close_{0}.png";
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.AutoSize = true;
            this.lblApplicationName.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicationName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblApplicationName.ForeColor = System.Drawing.Color.White;
            this.lblApplicationName.Location = new System.Drawing.Point(8, 8);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new System.Drawing.Size(90, 22);
            this.lblApplicationName.TabIndex = 1;
            this.lblApplicationName.Text = "配置打印机";
            // 
            // flpPrinters
            // 
            this.flpPrinters.Location = new System.Drawing.Point(28, 118);
            this.flpPrinters.Margin = new System.Windows.Forms.Padding(0);
            this.flpPrinters.Name = "flpPrinters";
            this.flpPrinters.Size = new System.Drawing.Size(383, 386);
            this.flpPrinters.TabIndex = 67;
            // 
            // lblAutoScanPrinter
            // 
            this.lblAutoScanPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblAutoScanPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAutoScanPrinter.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAutoScanPrinter.ForeColor = System.Drawing.Color.White;
            this.lblAutoScanPrinter.Location = new System.Drawing.Point(202, 64);
            this.lblAutoScanPrinter.Name = "lblAutoScanPrinter";
            this.lblAutoScanPrinter.Size = new System.Drawing.Size(106, 36);
            this.lblAutoScanPrinter.TabIndex = 66;
            this.lblAutoScanPrinter.Tag = "auto";
            this.lblAutoScanPrinter.Text = "自动检测";
            this.lblAutoScanPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAddPrinter
            // 
            this.lblAddPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblAddPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddPrinter.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAddPrinter.ForeColor = System.Drawing.Color.White;
            this.lblAddPrinter.Location = new System.Drawing.Point(28, 64);
            this.lblAddPrinter.Name = "lblAddPrinter";
            this.lblAddPrinter.Size = new System.Drawing.Size(116, 36);
            this.lblAddPrinter.TabIndex = 65;
            this.lblAddPrinter.Tag = "save";
            this.lblAddPrinter.Text = "新增打印机";
            this.lblAddPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plTitle
            // 
            this.plTitle.Controls.Add(this.pbClose);
            this.plTitle.Controls.Add(this.lblApplicationName);
            this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTitle.Location = new System.Drawing.Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(440, 40);
            this.plTitle.TabIndex = 64;
            // 
            // lblSave
            // 
            this.lblSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSave.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSave.ForeColor = System.Drawing.Color.White;
            this.lblSave.Location = new System.Drawing.Point(314, 64);
            this.lblSave.Name = "lblSave";
            this.lblSave.Size = new System.Drawing.Size(106, 36);
            this.lblSave.TabIndex = 68;
            this.lblSave.Tag = "save";
            this.lblSave.Text = "保 存(&S)";
            this.lblSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ConfPrinterFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 510);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ConfPrinterFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ConfPrinterFrm";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.FlowLayoutPanel flpPrinters;
        private System.Windows.Forms.Label lblAutoScanPrinter;
        private System.Windows.Forms.Label lblAddPrinter;
        private System.Windows.Forms.Panel plTitle;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblApplicationName;
        private System.Windows.Forms.Label lblSave;
    }
}
