namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class uc_MemberScanCode
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel plPayTypeResultContainer;
        private System.Windows.Forms.Label lblPayTypeResultDescription;
        private ScanCodeTextBoxEx txtBarCode;
        private System.Windows.Forms.PictureBox pbPayTypeResult;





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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.plPayTypeResultContainer = new System.Windows.Forms.Panel();
            this.lblPayTypeResultDescription = new System.Windows.Forms.Label();
            this.pbPayTypeResult = new System.Windows.Forms.PictureBox();
            this.txtBarCode = new MelreRo.FenneVex.Module.MobilePay.ScanCodeTextBoxEx();
            this.plPayTypeResultContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPayTypeResult)).BeginInit();
            this.SuspendLayout();
            // 
            // plPayTypeResultContainer
            // 
            this.plPayTypeResultContainer.Controls.Add(this.lblPayTypeResultDescription);
            this.plPayTypeResultContainer.Controls.Add(this.txtBarCode);
            this.plPayTypeResultContainer.Controls.Add(this.pbPayTypeResult);
            this.plPayTypeResultContainer.Location = new System.Drawing.Point(0, 0);
            this.plPayTypeResultContainer.Name = "plPayTypeResultContainer";
            this.plPayTypeResultContainer.Size = new System.Drawing.Size(290, 340);
            this.plPayTypeResultContainer.TabIndex = 9;
            // 
            // lblPayTypeResultDescription
            // 
            this.lblPayTypeResultDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblPayTypeResultDescription.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayTypeResultDescription.Location = new System.Drawing.Point(5, 290);
            this.lblPayTypeResultDescription.Name = "lblPayTypeResultDescription";
            this.lblPayTypeResultDescription.Size = new System.Drawing.Size(280, 42);
            this.lblPayTypeResultDescription.TabIndex = 4;
            this.lblPayTypeResultDescription.Text = "请扫描/手动输入用户付款码";
            this.lblPayTypeResultDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // uc_MemberScanCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.Controls.Add(this.plPayTypeResultContainer);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "uc_MemberScanCode";
            this.Size = new System.Drawing.Size(290, 340);
            this.plPayTypeResultContainer.ResumeLayout(false);
            this.plPayTypeResultContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPayTypeResult)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
