namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class uc_Goods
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblAddGood = new System.Windows.Forms.Label();
            this.lblRefreshData = new System.Windows.Forms.Label();
            this.lblTipMsg = new System.Windows.Forms.Label();
            this.pnlGoodsList = new System.Windows.Forms.Panel();
            this.pnlNotifyContainer = new System.Windows.Forms.Panel();
            this.lblNotify = new System.Windows.Forms.Label();
            this.flpnlList = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.txtGoodCode = new System.Windows.Forms.TextBox();
            this.lblSure = new System.Windows.Forms.Label();
            this.pnlTip = new System.Windows.Forms.Panel();
            this.btnCmd = new System.Windows.Forms.Button();
            this.lblKey = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            this.pnlGoodsList.SuspendLayout();
            this.pnlNotifyContainer.SuspendLayout();
            this.pnlInput.SuspendLayout();
            this.pnlTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblAddGood);
            this.pnlTop.Controls.Add(this.lblRefreshData);
            this.pnlTop.Controls.Add(this.lblTipMsg);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(285, 29);
            this.pnlTop.TabIndex = 0;
            // 
            // lblAddGood
            // 
            this.lblAddGood.BackColor = System.Drawing.Color.FromArgb(52, 162, 32);
            this.lblAddGood.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddGood.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblAddGood.ForeColor = System.Drawing.Color.White;
            this.lblAddGood.Location = new System.Drawing.Point(126, 1);
            this.lblAddGood.Name = "lblAddGood";
            this.lblAddGood.Size = new System.Drawing.Size(69, 23);
            this.lblAddGood.TabIndex = 53;
            this.lblAddGood.Tag = "ok";
            this.lblAddGood.Text = "增加单品";
            this.lblAddGood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRefreshData
            // 
            this.lblRefreshData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefreshData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRefreshData.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRefreshData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRefreshData.Location = new System.Drawing.Point(197, 1);
            this.lblRefreshData.Name = "lblRefreshData";
            this.lblRefreshData.Size = new System.Drawing.Size(88, 23);
            this.lblRefreshData.TabIndex = 52;
            this.lblRefreshData.Tag = "refresh";
            this.lblRefreshData.Text = "同步数据";
            this.lblRefreshData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTipMsg
            // 
            this.lblTipMsg.AutoSize = true;
            this.lblTipMsg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTipMsg.Location = new System.Drawing.Point(-3, 0);
            this.lblTipMsg.Name = "lblTipMsg";
            this.lblTipMsg.Size = new System.Drawing.Size(106, 21);
            this.lblTipMsg.TabIndex = 2;
            this.lblTipMsg.Text = "参与优惠单品";
            // 
            // pnlGoodsList
            // 
            this.pnlGoodsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGoodsList.Controls.Add(this.pnlNotifyContainer);
            this.pnlGoodsList.Controls.Add(this.flpnlList);
            this.pnlGoodsList.Location = new System.Drawing.Point(0, 30);
            this.pnlGoodsList.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.pnlGoodsList.Name = "pnlGoodsList";
            this.pnlGoodsList.Size = new System.Drawing.Size(285, 224);
            this.pnlGoodsList.TabIndex = 2;
            // 
            // pnlNotifyContainer
            // 
            this.pnlNotifyContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNotifyContainer.Controls.Add(this.lblNotify);
            this.pnlNotifyContainer.Location = new System.Drawing.Point(2, 7);
            this.pnlNotifyContainer.Name = "pnlNotifyContainer";
            this.pnlNotifyContainer.Size = new System.Drawing.Size(280, 215);
            this.pnlNotifyContainer.TabIndex = 57;
            // 
            // lblNotify
            // 
            this.lblNotify.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotify.BackColor = System.Drawing.Color.Transparent;
            this.lblNotify.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblNotify.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.lblNotify.Location = new System.Drawing.Point(45, 0);
            this.lblNotify.Name = "lblNotify";
            this.lblNotify.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.lblNotify.Size = new System.Drawing.Size(190, 215);
            this.lblNotify.TabIndex = 52;
            this.lblNotify.Text = "请添加参与活动的商品";
            this.lblNotify.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // flpnlList
            // 
            this.flpnlList.AutoScroll = true;
            this.flpnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpnlList.Location = new System.Drawing.Point(0, 0);
            this.flpnlList.Name = "flpnlList";
            this.flpnlList.Size = new System.Drawing.Size(285, 224);
            this.flpnlList.TabIndex = 0;
            // 
            // pnlInput
            // 
            this.pnlInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInput.BackColor = System.Drawing.SystemColors.Control;
            this.pnlInput.Controls.Add(this.txtGoodCode);
            this.pnlInput.Location = new System.Drawing.Point(0, 29);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(285, 48);
            this.pnlInput.TabIndex = 4;
            this.pnlInput.Visible = false;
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
            this.txtGoodCode.Size = new System.Drawing.Size(283, 46);
            this.txtGoodCode.TabIndex = 0;
            // 
            // lblSure
            // 
            this.lblSure.BackColor = System.Drawing.Color.FromArgb(52, 162, 32);
            this.lblSure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSure.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblSure.ForeColor = System.Drawing.Color.White;
            this.lblSure.Location = new System.Drawing.Point(78, 307);
            this.lblSure.Name = "lblSure";
            this.lblSure.Size = new System.Drawing.Size(117, 32);
            this.lblSure.TabIndex = 5;
            this.lblSure.Tag = "13";
            this.lblSure.Text = "确认(Enter)";
            this.lblSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTip
            // 
            this.pnlTip.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlTip.Controls.Add(this.btnCmd);
            this.pnlTip.Controls.Add(this.lblKey);
            this.pnlTip.Controls.Add(this.label4);
            this.pnlTip.Controls.Add(this.label3);
            this.pnlTip.Controls.Add(this.label2);
            this.pnlTip.Location = new System.Drawing.Point(1, 256);
            this.pnlTip.Name = "pnlTip";
            this.pnlTip.Size = new System.Drawing.Size(284, 48);
            this.pnlTip.TabIndex = 6;
            // 
            // btnCmd
            // 
            this.btnCmd.Location = new System.Drawing.Point(-100, 4);
            this.btnCmd.Name = "btnCmd";
            this.btnCmd.Size = new System.Drawing.Size(75, 23);
            this.btnCmd.TabIndex = 7;
            this.btnCmd.Text = "{CMD}";
            this.btnCmd.UseVisualStyleBackColor = true;
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblKey.Location = new System.Drawing.Point(161, 3);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(52, 19);
            this.lblKey.TabIndex = 11;
            this.lblKey.Text = "ALT+Z";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label4.Location = new System.Drawing.Point(106, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(154, 17);
            this.label4.TabIndex = 13;
            this.label4.Text = "选择单品, 按Del键删除单品";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label3.Location = new System.Drawing.Point(19, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "使用键盘上下键";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label2.Location = new System.Drawing.Point(47, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "Tip: 增加单品快捷键";
            // 
            // uc_Goods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSure);
            this.Controls.Add(this.pnlTip);
            this.Controls.Add(this.pnlGoodsList);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlInput);
            this.Name = "uc_Goods";
            this.Size = new System.Drawing.Size(285, 346);
            this.Load += new System.EventHandler(this.uc_Goods_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlGoodsList.ResumeLayout(false);
            this.pnlNotifyContainer.ResumeLayout(false);
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.pnlTip.ResumeLayout(false);
            this.pnlTip.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTipMsg;
        private System.Windows.Forms.Panel pnlGoodsList;
        private System.Windows.Forms.FlowLayoutPanel flpnlList;
        private System.Windows.Forms.Panel pnlInput;
        private System.Windows.Forms.TextBox txtGoodCode;
        private System.Windows.Forms.Panel pnlNotifyContainer;
        private System.Windows.Forms.Label lblNotify;
        public System.Windows.Forms.Label lblSure;
        public System.Windows.Forms.Label lblAddGood;
        public System.Windows.Forms.Panel pnlTip;
        public System.Windows.Forms.Label lblKey;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lblRefreshData;
        private System.Windows.Forms.Button btnCmd;
    }
}
