namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class AddGoodItem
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.plTitle = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.lblOut = new System.Windows.Forms.Label();
            this.txtGoodCode = new System.Windows.Forms.TextBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblSure = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.plTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.pnlInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.plTitle);
            this.pnlMain.Controls.Add(this.pnlInput);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblSure);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(455, 250);
            this.pnlMain.TabIndex = 0;
            // 
            // plTitle
            // 
            this.plTitle.Controls.Add(this.pbClose);
            this.plTitle.Controls.Add(this.lblApplicationName);
            this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTitle.Location = new System.Drawing.Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(455, 40);
            this.plTitle.TabIndex = 12;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(415, 0);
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
            this.lblApplicationName.Size = new System.Drawing.Size(138, 22);
            this.lblApplicationName.TabIndex = 1;
            this.lblApplicationName.Text = "扫描单品商品条码";
            // 
            // pnlInput
            // 
            this.pnlInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInput.BackColor = Application.ColorService.Instance.NormalColor;
            this.pnlInput.Controls.Add(this.lblOut);
            this.pnlInput.Controls.Add(this.txtGoodCode);
            this.pnlInput.Location = new System.Drawing.Point(27, 99);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(406, 48);
            this.pnlInput.TabIndex = 13;
            // 
            // lblOut
            // 
            this.lblOut.AutoSize = true;
            this.lblOut.BackColor = System.Drawing.Color.White;
            this.lblOut.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOut.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lblOut.Location = new System.Drawing.Point(49, 11);
            this.lblOut.Name = "lblOut";
            this.lblOut.Size = new System.Drawing.Size(252, 27);
            this.lblOut.TabIndex = 1;
            this.lblOut.Text = "请输入或扫描优惠商品条码";
            // 
            // txtGoodCode
            // 
            this.txtGoodCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGoodCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGoodCode.Font = new System.Drawing.Font("宋体", 33F);
            this.txtGoodCode.Location = new System.Drawing.Point(1, 1);
            this.txtGoodCode.Multiline = true;
            this.txtGoodCode.Name = "txtGoodCode";
            this.txtGoodCode.Size = new System.Drawing.Size(404, 46);
            this.txtGoodCode.TabIndex = 0;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(118, 220);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(212, 20);
            this.lblMsg.TabIndex = 15;
            this.lblMsg.Text = "该商品没有参加优惠, 请重新扫码";
            this.lblMsg.Visible = false;
            // 
            // lblSure
            // 
            this.lblSure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblSure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSure.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblSure.ForeColor = System.Drawing.Color.White;
            this.lblSure.Location = new System.Drawing.Point(149, 160);
            this.lblSure.Name = "lblSure";
            this.lblSure.Size = new System.Drawing.Size(148, 44);
            this.lblSure.TabIndex = 14;
            this.lblSure.Tag = "ok";
            this.lblSure.Text = "确认(Enter)";
            this.lblSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AddGoodItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 250);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AddGoodItem";
            this.Text = "AddGoodItem";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel plTitle;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblApplicationName;
        private System.Windows.Forms.Panel pnlInput;
        private System.Windows.Forms.Label lblOut;
        private System.Windows.Forms.TextBox txtGoodCode;
        private System.Windows.Forms.Label lblMsg;
        public System.Windows.Forms.Label lblSure;
    }
}
