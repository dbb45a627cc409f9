namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class uc_SkuItem
    {
        /// <summary>
        ///  必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  清理所有正在使用的资源。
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
        ///  设计器支持所需的方法 - 不要
        ///  使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblBrandName = new System.Windows.Forms.Label();
            this.lblChk = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblName.Location = new System.Drawing.Point(5, 4);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(97, 14);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "西红柿炒鸡蛋";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBrandName
            // 
            this.lblBrandName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBrandName.Location = new System.Drawing.Point(6, 25);
            this.lblBrandName.Name = "lblBrandName";
            this.lblBrandName.Size = new System.Drawing.Size(193, 13);
            this.lblBrandName.TabIndex = 1;
            this.lblBrandName.Text = "折扣券抵2元，最低消费10元可用";
            this.lblBrandName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChk
            // 
            this.lblChk.Location = new System.Drawing.Point(200, 10);
            this.lblChk.Name = "lblChk";
            this.lblChk.Size = new System.Drawing.Size(20, 20);
            this.lblChk.TabIndex = 2;
            // 
            // uc_SkuItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblChk);
            this.Controls.Add(this.lblBrandName);
            this.Controls.Add(this.lblName);
            this.Name = "uc_SkuItem";
            this.Size = new System.Drawing.Size(228, 40);
            this.Click += new System.EventHandler(this.uc_SkuItem_Click);
            this.MouseEnter += new System.EventHandler(this.uc_SkuItem_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.uc_SkuItem_MouseLeave);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblBrandName;
        private System.Windows.Forms.Label lblChk;
    }
}
