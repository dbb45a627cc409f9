namespace MelreRo.FenneVex.App.PrinterFrm
{
    partial class FindPrinterSetp
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plTitle = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.lblFindMsg = new System.Windows.Forms.Label();
            this.lblAddPrinter = new System.Windows.Forms.Label();
            this.lblAddPrinterErr = new System.Windows.Forms.Label();
            this.plTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // plTitle
            // 
            this.plTitle.Controls.Add(this.pbClose);
            this.plTitle.Controls.Add(this.lblApplicationName);
            this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTitle.Location = new System.Drawing.Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(628, 40);
            this.plTitle.TabIndex = 7;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(588, 0);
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
            this.lblApplicationName.Text = "查找打印机";
            // 
            // lblFindMsg
            // 
            this.lblFindMsg.AutoSize = true;
            this.lblFindMsg.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFindMsg.Location = new System.Drawing.Point(91, 114);
            this.lblFindMsg.Name = "lblFindMsg";
            this.lblFindMsg.Size = new System.Drawing.Size(453, 62);
            this.lblFindMsg.TabIndex = 8;
            this.lblFindMsg.Text = "正在通过【{0}】打印测试内容\r\n 请观察小票打印机是否正常打印测试内容\r\n";
            // 
            // lblAddPrinter
            // 
            this.lblAddPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblAddPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddPrinter.Enabled = false;
            this.lblAddPrinter.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAddPrinter.ForeColor = System.Drawing.Color.White;
            this.lblAddPrinter.Location = new System.Drawing.Point(93, 263);
            this.lblAddPrinter.Name = "lblAddPrinter";
            this.lblAddPrinter.Size = new System.Drawing.Size(162, 36);
            this.lblAddPrinter.TabIndex = 62;
            this.lblAddPrinter.Tag = "save";
            this.lblAddPrinter.Text = "正常，添加该打印机";
            this.lblAddPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAddPrinter.Visible = false;
            // 
            // lblAddPrinterErr
            // 
            this.lblAddPrinterErr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblAddPrinterErr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddPrinterErr.Enabled = false;
            this.lblAddPrinterErr.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAddPrinterErr.ForeColor = System.Drawing.Color.White;
            this.lblAddPrinterErr.Location = new System.Drawing.Point(410, 263);
            this.lblAddPrinterErr.Name = "lblAddPrinterErr";
            this.lblAddPrinterErr.Size = new System.Drawing.Size(150, 36);
            this.lblAddPrinterErr.TabIndex = 63;
            this.lblAddPrinterErr.Tag = "save";
            this.lblAddPrinterErr.Text = "异常，继续查找";
            this.lblAddPrinterErr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAddPrinterErr.Visible = false;
            // 
            // FindPrinterSetp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 303);
            this.Controls.Add(this.lblAddPrinterErr);
            this.Controls.Add(this.lblAddPrinter);
            this.Controls.Add(this.lblFindMsg);
            this.Controls.Add(this.plTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FindPrinterSetp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FindPrinterSetp";
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel plTitle;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblApplicationName;
        private System.Windows.Forms.Label lblFindMsg;
        private System.Windows.Forms.Label lblAddPrinter;
        private System.Windows.Forms.Label lblAddPrinterErr;
    }
}
