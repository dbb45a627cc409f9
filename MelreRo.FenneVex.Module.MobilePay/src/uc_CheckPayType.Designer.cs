namespace MelreRo.FenneVex.Module.MobilePay {
    partial class uc_CheckPayType {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlQrCodePayType;
        private System.Windows.Forms.Panel pnlScanPayType;
        private System.Windows.Forms.Panel cashPanel;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.pnlQrCodePayType = new System.Windows.Forms.Panel();
            this.pnlScanPayType = new System.Windows.Forms.Panel();
            this.cashPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlQrCodePayType
            // 
            this.pnlQrCodePayType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlQrCodePayType.Location = new System.Drawing.Point(0, 117);
            this.pnlQrCodePayType.Name = "pnlQrCodePayType";
            this.pnlQrCodePayType.Size = new System.Drawing.Size(290, 115);
            this.pnlQrCodePayType.TabIndex = 14;
            this.pnlQrCodePayType.Tag = "qrcode_{0}.jpg";
            // 
            // pnlScanPayType
            // 
            this.pnlScanPayType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlScanPayType.Location = new System.Drawing.Point(0, 0);
            this.pnlScanPayType.Name = "pnlScanPayType";
            this.pnlScanPayType.Size = new System.Drawing.Size(290, 115);
            this.pnlScanPayType.TabIndex = 13;
            this.pnlScanPayType.Tag = "scan_{0}.jpg";
            // 
            // cashPanel
            // 
            this.cashPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cashPanel.Location = new System.Drawing.Point(0, 234);
            this.cashPanel.Name = "cashPanel";
            this.cashPanel.Size = new System.Drawing.Size(290, 115);
            this.cashPanel.TabIndex = 15;
            this.cashPanel.Tag = "cash_{0}.jpg";
            // 
            // uc_CheckPayType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.Controls.Add(this.cashPanel);
            this.Controls.Add(this.pnlQrCodePayType);
            this.Controls.Add(this.pnlScanPayType);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "uc_CheckPayType";
            this.Size = new System.Drawing.Size(290, 340);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
