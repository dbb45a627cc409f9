namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class uc_GoodItem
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblGoodLongText = new System.Windows.Forms.Label();
            this.lblGoodName = new System.Windows.Forms.Label();
            this.lblGoodCount = new System.Windows.Forms.Label();
            this.lblDel = new System.Windows.Forms.Label();
            this.lbSpilt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblGoodLongText
            // 
            this.lblGoodLongText.AutoSize = true;
            this.lblGoodLongText.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGoodLongText.Location = new System.Drawing.Point(12, 1);
            this.lblGoodLongText.Name = "lblGoodLongText";
            this.lblGoodLongText.Size = new System.Drawing.Size(112, 17);
            this.lblGoodLongText.TabIndex = 0;
            this.lblGoodLongText.Text = "{可口可乐立减活动}";
            this.lblGoodLongText.Visible = false;
            // 
            // lblGoodName
            // 
            this.lblGoodName.AutoSize = true;
            this.lblGoodName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGoodName.Location = new System.Drawing.Point(12, 14);
            this.lblGoodName.Name = "lblGoodName";
            this.lblGoodName.Size = new System.Drawing.Size(64, 17);
            this.lblGoodName.TabIndex = 1;
            this.lblGoodName.Text = "{可口可乐}";
            // 
            // lblGoodCount
            // 
            this.lblGoodCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGoodCount.AutoSize = true;
            this.lblGoodCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGoodCount.Location = new System.Drawing.Point(180, 14);
            this.lblGoodCount.Name = "lblGoodCount";
            this.lblGoodCount.Size = new System.Drawing.Size(32, 17);
            this.lblGoodCount.TabIndex = 2;
            this.lblGoodCount.Text = "{×1}";
            // 
            // lblDel
            // 
            this.lblDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDel.AutoSize = true;
            this.lblDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDel.Location = new System.Drawing.Point(211, 14);
            this.lblDel.Name = "lblDel";
            this.lblDel.Size = new System.Drawing.Size(29, 12);
            this.lblDel.TabIndex = 3;
            this.lblDel.Text = "删除";
            this.lblDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSpilt
            // 
            this.lbSpilt.AutoSize = true;
            this.lbSpilt.Location = new System.Drawing.Point(13, 37);
            this.lbSpilt.Name = "lbSpilt";
            this.lbSpilt.Size = new System.Drawing.Size(365, 12);
            this.lbSpilt.TabIndex = 4;
            this.lbSpilt.Text = "------------------------------------------------------------";
            // 
            // uc_GoodItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDel);
            this.Controls.Add(this.lblGoodCount);
            this.Controls.Add(this.lblGoodName);
            this.Controls.Add(this.lblGoodLongText);
            this.Controls.Add(this.lbSpilt);
            this.Name = "uc_GoodItem";
            this.Size = new System.Drawing.Size(255, 45);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblGoodLongText;
        private System.Windows.Forms.Label lblGoodName;
        private System.Windows.Forms.Label lblGoodCount;
        public System.Windows.Forms.Label lblDel;
        public System.Windows.Forms.Label lbSpilt;
    }
}
