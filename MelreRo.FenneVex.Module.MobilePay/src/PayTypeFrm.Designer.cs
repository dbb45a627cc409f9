namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class PayTypeFrm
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
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.lblPayResultRealMoney = new System.Windows.Forms.Label();
            this.lblEnter = new System.Windows.Forms.Label();
            this.lblReset = new System.Windows.Forms.Label();
            this.lblPayResultMoney = new System.Windows.Forms.Label();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblFormTitle = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblMsgIfTot = new System.Windows.Forms.Label();
            this.payChannelControl = new MelreRo.FenneVex.Module.MobilePay.PayChannelControl();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.lblMsgIfTot);
            this.pnlContainer.Controls.Add(this.lblPayResultRealMoney);
            this.pnlContainer.Controls.Add(this.lblEnter);
            this.pnlContainer.Controls.Add(this.lblReset);
            this.pnlContainer.Controls.Add(this.lblPayResultMoney);
            this.pnlContainer.Controls.Add(this.payChannelControl);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 38);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(450, 411);
            this.pnlContainer.TabIndex = 7;
            // 
            // lblPayResultRealMoney
            // 
            this.lblPayResultRealMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayResultRealMoney.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayResultRealMoney.ForeColor = System.Drawing.Color.Red;
            this.lblPayResultRealMoney.Location = new System.Drawing.Point(245, 9);
            this.lblPayResultRealMoney.Name = "lblPayResultRealMoney";
            this.lblPayResultRealMoney.Size = new System.Drawing.Size(180, 39);
            this.lblPayResultRealMoney.TabIndex = 24;
            this.lblPayResultRealMoney.Text = "{0}";
            this.lblPayResultRealMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnter
            // 
            this.lblEnter.BackColor = System.Drawing.Color.White;
            this.lblEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEnter.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblEnter.Location = new System.Drawing.Point(387, 356);
            this.lblEnter.Name = "lblEnter";
            this.lblEnter.Size = new System.Drawing.Size(48, 48);
            this.lblEnter.TabIndex = 22;
            this.lblEnter.Tag = "13";
            this.lblEnter.Text = "Enter";
            this.lblEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblEnter.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblEnter.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblReset
            // 
            this.lblReset.BackColor = System.Drawing.Color.White;
            this.lblReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReset.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblReset.Location = new System.Drawing.Point(387, 294);
            this.lblReset.Name = "lblReset";
            this.lblReset.Size = new System.Drawing.Size(48, 48);
            this.lblReset.TabIndex = 23;
            this.lblReset.Tag = "27";
            this.lblReset.Text = "Esc";
            this.lblReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblReset.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblReset.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblReset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblPayResultMoney
            // 
            this.lblPayResultMoney.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayResultMoney.Location = new System.Drawing.Point(80, 4);
            this.lblPayResultMoney.Name = "lblPayResultMoney";
            this.lblPayResultMoney.Size = new System.Drawing.Size(180, 54);
            this.lblPayResultMoney.TabIndex = 21;
            this.lblPayResultMoney.Text = "当前付款金额：￥";
            this.lblPayResultMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.lblFormTitle.Size = new System.Drawing.Size(74, 21);
            this.lblFormTitle.TabIndex = 1;
            this.lblFormTitle.Text = "移动支付";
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
            this.pnlHeader.TabIndex = 6;
            // 
            // lblMsgIfTot
            // 
            this.lblMsgIfTot.AutoSize = true;
            this.lblMsgIfTot.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsgIfTot.ForeColor = System.Drawing.Color.Red;
            this.lblMsgIfTot.Location = new System.Drawing.Point(112, 47);
            this.lblMsgIfTot.Name = "lblMsgIfTot";
            this.lblMsgIfTot.Size = new System.Drawing.Size(260, 20);
            this.lblMsgIfTot.TabIndex = 25;
            this.lblMsgIfTot.Text = "当前不是总价金额，请确认后再收款";
            // 
            // payChannelControl
            // 
            this.payChannelControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.payChannelControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.payChannelControl.Location = new System.Drawing.Point(80, 61);
            this.payChannelControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.payChannelControl.Name = "payChannelControl";
            this.payChannelControl.Size = new System.Drawing.Size(290, 340);
            this.payChannelControl.TabIndex = 24;
            // 
            // PayTypeFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(450, 449);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlHeader);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PayTypeFrm";
            this.ShowInTaskbar = false;
            this.Text = "PayTypeFrm";
            this.TopMost = true;
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblFormTitle;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblPayResultMoney;
        private System.Windows.Forms.Label lblEnter;
        private System.Windows.Forms.Label lblReset;
        public PayChannelControl payChannelControl;
        private System.Windows.Forms.Label lblPayResultRealMoney;
        private System.Windows.Forms.Label lblMsgIfTot;
    }
}
