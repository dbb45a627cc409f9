namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class uc_PrePayScanCode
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

        private void InitializeComponent()
        {
            this.plPayTypeResultContainer = new System.Windows.Forms.Panel();
            this.pnlPaySupport = new System.Windows.Forms.Panel();
            this.lblPayTypeResultDescription = new System.Windows.Forms.Label();
            this.pbPayTypeResult = new System.Windows.Forms.PictureBox();
            this.txtBarCode = new ScanCodeTextBoxEx();
            this.plPayTypeResultContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPayTypeResult)).BeginInit();
            this.SuspendLayout();
            // 
            // plPayTypeResultContainer
            // 
            this.plPayTypeResultContainer.Controls.Add(this.pnlPaySupport);
            this.plPayTypeResultContainer.Controls.Add(this.lblPayTypeResultDescription);
            this.plPayTypeResultContainer.Controls.Add(this.txtBarCode);
            this.plPayTypeResultContainer.Controls.Add(this.pbPayTypeResult);
            this.plPayTypeResultContainer.Location = new System.Drawing.Point(0, 0);
            this.plPayTypeResultContainer.Name = "plPayTypeResultContainer";
            this.plPayTypeResultContainer.Size = new System.Drawing.Size(290, 340);
            this.plPayTypeResultContainer.TabIndex = 9;
            // 
            // pnlPaySupport
            // 
            this.pnlPaySupport.BackColor = System.Drawing.Color.Transparent;
            this.pnlPaySupport.Location = new System.Drawing.Point(12, 311);
            this.pnlPaySupport.Name = "pnlPaySupport";
            this.pnlPaySupport.Size = new System.Drawing.Size(262, 25);
            this.pnlPaySupport.TabIndex = 6;
            // 
            // lblPayTypeResultDescription
            // 
            this.lblPayTypeResultDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblPayTypeResultDescription.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayTypeResultDescription.Location = new System.Drawing.Point(5, 290);
            this.lblPayTypeResultDescription.Name = "lblPayTypeResultDescription";
            this.lblPayTypeResultDescription.Size = new System.Drawing.Size(280, 22);
            this.lblPayTypeResultDescription.TabIndex = 4;
            this.lblPayTypeResultDescription.Text = "请扫描/手动输入用户付款码";
            this.lblPayTypeResultDescription.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbPayTypeResult
            // 
            this.pbPayTypeResult.BackColor = System.Drawing.Color.Transparent;
            this.pbPayTypeResult.Location = new System.Drawing.Point(30, 20);
            this.pbPayTypeResult.Name = "pbPayTypeResult";
            this.pbPayTypeResult.Size = new System.Drawing.Size(231, 264);
            this.pbPayTypeResult.TabIndex = 3;
            this.pbPayTypeResult.TabStop = false;
            // 
            // txtBarCode
            // 
            this.txtBarCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBarCode.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarCode.Location = new System.Drawing.Point(41, 70);
            this.txtBarCode.Multiline = true;
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(210, 163);
            this.txtBarCode.TabIndex = 5;
            // 
            // uc_PrePayScanCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.Controls.Add(this.plPayTypeResultContainer);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "uc_PrePayScanCode";
            this.Size = new System.Drawing.Size(290, 340);
            this.plPayTypeResultContainer.ResumeLayout(false);
            this.plPayTypeResultContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPayTypeResult)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel plPayTypeResultContainer;
        private System.Windows.Forms.Label lblPayTypeResultDescription;
        private System.Windows.Forms.PictureBox pbPayTypeResult;
        private System.Windows.Forms.Panel pnlPaySupport;
        private ScanCodeTextBoxEx txtBarCode;
    }
}
