namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class PayGoodsFrm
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
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblFormTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPayMoney = new System.Windows.Forms.Label();
            this.uc_Goods1 = new uc_Goods();
            this.lblEnter = new System.Windows.Forms.Label();
            this.lblAddGood = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.pbClose);
            this.pnlHeader.Controls.Add(this.lblFormTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(450, 38);
            this.pnlHeader.TabIndex = 16;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(420, 0);
            this.pbClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(30, 38);
            this.pbClose.TabIndex = 6;
            this.pbClose.TabStop = false;
            this.pbClose.Tag = "icon_close_{0}.png";
            // 
            // lblFormTitle
            // 
            this.lblFormTitle.AutoSize = true;
            this.lblFormTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblFormTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFormTitle.ForeColor = System.Drawing.Color.White;
            this.lblFormTitle.Location = new System.Drawing.Point(12, 9);
            this.lblFormTitle.Name = "lblFormTitle";
            this.lblFormTitle.Size = new System.Drawing.Size(138, 21);
            this.lblFormTitle.TabIndex = 1;
            this.lblFormTitle.Text = "扫描单品商品条码";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 26);
            this.label1.TabIndex = 17;
            this.label1.Text = "当前付款金:";
            // 
            // lblPayMoney
            // 
            this.lblPayMoney.AutoSize = true;
            this.lblPayMoney.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayMoney.ForeColor = System.Drawing.Color.Red;
            this.lblPayMoney.Location = new System.Drawing.Point(130, 60);
            this.lblPayMoney.Name = "lblPayMoney";
            this.lblPayMoney.Size = new System.Drawing.Size(57, 39);
            this.lblPayMoney.TabIndex = 18;
            this.lblPayMoney.Text = "{1}";
            // 
            // uc_Goods1
            // 
            this.uc_Goods1.BackColor = System.Drawing.Color.White;
            this.uc_Goods1.BorderColor = System.Drawing.Color.Empty;
            this.uc_Goods1.Location = new System.Drawing.Point(25, 102);
            this.uc_Goods1.Name = "uc_Goods1";
            this.uc_Goods1.Size = new System.Drawing.Size(400, 335);
            this.uc_Goods1.TabIndex = 0;
            // 
            // lblEnter
            // 
            this.lblEnter.BackColor = System.Drawing.Color.White;
            this.lblEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEnter.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnter.Location = new System.Drawing.Point(172, 449);
            this.lblEnter.Name = "lblEnter";
            this.lblEnter.Size = new System.Drawing.Size(107, 32);
            this.lblEnter.TabIndex = 24;
            this.lblEnter.Text = "确认(Ctrl + Tab)";
            this.lblEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAddGood
            // 
            this.lblAddGood.BackColor = System.Drawing.Color.White;
            this.lblAddGood.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddGood.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAddGood.Location = new System.Drawing.Point(212, 199);
            this.lblAddGood.Name = "lblAddGood";
            this.lblAddGood.Size = new System.Drawing.Size(107, 32);
            this.lblAddGood.TabIndex = 24;
            this.lblAddGood.Text = "增加单品";
            this.lblAddGood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAddGood.Visible = false;
            // 
            // PayGoodsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 490);
            this.Controls.Add(this.lblEnter);
            this.Controls.Add(this.lblAddGood);
            this.Controls.Add(this.uc_Goods1);
            this.Controls.Add(this.lblPayMoney);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PayGoodsFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PayGoodsFrm";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblFormTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPayMoney;
        public uc_Goods uc_Goods1;
        private System.Windows.Forms.Label lblEnter;
        private System.Windows.Forms.Label lblAddGood;
    }
}
