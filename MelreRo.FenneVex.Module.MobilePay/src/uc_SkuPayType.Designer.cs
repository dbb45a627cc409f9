namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class uc_SkuPayType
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
            this.pnlSkuContainer = new System.Windows.Forms.Panel();
            this.pnlSkuListContainer = new System.Windows.Forms.Panel();
            this.pnlNotifyContainer = new System.Windows.Forms.Panel();
            this.lblNotify = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDiscountAmount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.flowAliCouponInfos = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlUseSku = new System.Windows.Forms.Panel();
            this.lblChkUseSku = new System.Windows.Forms.Label();
            this.lblUseSku = new System.Windows.Forms.Label();
            this.lblRefreshData = new System.Windows.Forms.Label();
            this.lblSkuDisplay = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlSkuContainer.SuspendLayout();
            this.pnlSkuListContainer.SuspendLayout();
            this.pnlNotifyContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowAliCouponInfos.SuspendLayout();
            this.pnlUseSku.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSkuContainer
            // 
            this.pnlSkuContainer.BackColor = System.Drawing.Color.White;
            this.pnlSkuContainer.Controls.Add(this.pnlSkuListContainer);
            this.pnlSkuContainer.Location = new System.Drawing.Point(0, 45);
            this.pnlSkuContainer.Name = "pnlSkuContainer";
            this.pnlSkuContainer.Size = new System.Drawing.Size(290, 295);
            this.pnlSkuContainer.TabIndex = 3;
            // 
            // pnlSkuListContainer
            // 
            this.pnlSkuListContainer.Controls.Add(this.pnlNotifyContainer);
            this.pnlSkuListContainer.Controls.Add(this.panel1);
            this.pnlSkuListContainer.Controls.Add(this.flowAliCouponInfos);
            this.pnlSkuListContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSkuListContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlSkuListContainer.Name = "pnlSkuListContainer";
            this.pnlSkuListContainer.Size = new System.Drawing.Size(290, 295);
            this.pnlSkuListContainer.TabIndex = 55;
            // 
            // pnlNotifyContainer
            // 
            this.pnlNotifyContainer.Controls.Add(this.lblNotify);
            this.pnlNotifyContainer.Location = new System.Drawing.Point(0, 56);
            this.pnlNotifyContainer.Name = "pnlNotifyContainer";
            this.pnlNotifyContainer.Size = new System.Drawing.Size(290, 194);
            this.pnlNotifyContainer.TabIndex = 56;
            // 
            // lblNotify
            // 
            this.lblNotify.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotify.BackColor = System.Drawing.Color.Transparent;
            this.lblNotify.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNotify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.lblNotify.Location = new System.Drawing.Point(45, 0);
            this.lblNotify.Name = "lblNotify";
            this.lblNotify.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.lblNotify.Size = new System.Drawing.Size(200, 194);
            this.lblNotify.TabIndex = 52;
            this.lblNotify.Text = "当前没有单品优惠\\r\\n建议关闭单品优惠设置";
            this.lblNotify.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDiscountAmount);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(0, 250);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(290, 45);
            this.panel1.TabIndex = 55;
            // 
            // lblDiscountAmount
            // 
            this.lblDiscountAmount.AutoSize = true;
            this.lblDiscountAmount.ForeColor = System.Drawing.Color.Red;
            this.lblDiscountAmount.Location = new System.Drawing.Point(159, 13);
            this.lblDiscountAmount.Name = "lblDiscountAmount";
            this.lblDiscountAmount.Size = new System.Drawing.Size(15, 17);
            this.lblDiscountAmount.TabIndex = 1;
            this.lblDiscountAmount.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(13, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "优惠信息：单品优惠合计";
            // 
            // flowAliCouponInfos
            // 
            this.flowAliCouponInfos.AutoScroll = true;
            this.flowAliCouponInfos.BackColor = System.Drawing.Color.White;
            this.flowAliCouponInfos.Controls.Add(this.pnlUseSku);
            this.flowAliCouponInfos.Location = new System.Drawing.Point(0, 0);
            this.flowAliCouponInfos.Name = "flowAliCouponInfos";
            this.flowAliCouponInfos.Size = new System.Drawing.Size(290, 250);
            this.flowAliCouponInfos.TabIndex = 54;
            // 
            // pnlUseSku
            // 
            this.pnlUseSku.BackColor = System.Drawing.Color.White;
            this.pnlUseSku.Controls.Add(this.lblChkUseSku);
            this.pnlUseSku.Controls.Add(this.lblUseSku);
            this.pnlUseSku.Location = new System.Drawing.Point(3, 3);
            this.pnlUseSku.Name = "pnlUseSku";
            this.pnlUseSku.Size = new System.Drawing.Size(264, 50);
            this.pnlUseSku.TabIndex = 5;
            this.pnlUseSku.MouseEnter += new System.EventHandler(this.pnlUseSku_MouseEnter);
            this.pnlUseSku.MouseLeave += new System.EventHandler(this.pnlUseSku_MouseLeave);
            // 
            // lblChkUseSku
            // 
            this.lblChkUseSku.Location = new System.Drawing.Point(233, 14);
            this.lblChkUseSku.Name = "lblChkUseSku";
            this.lblChkUseSku.Size = new System.Drawing.Size(20, 20);
            this.lblChkUseSku.TabIndex = 1;
            // 
            // lblUseSku
            // 
            this.lblUseSku.AutoSize = true;
            this.lblUseSku.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUseSku.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.lblUseSku.Location = new System.Drawing.Point(12, 13);
            this.lblUseSku.Name = "lblUseSku";
            this.lblUseSku.Size = new System.Drawing.Size(90, 21);
            this.lblUseSku.TabIndex = 0;
            this.lblUseSku.Text = "不使用单品";
            // 
            // lblRefreshData
            // 
            this.lblRefreshData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRefreshData.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRefreshData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRefreshData.Location = new System.Drawing.Point(187, 11);
            this.lblRefreshData.Name = "lblRefreshData";
            this.lblRefreshData.Size = new System.Drawing.Size(100, 23);
            this.lblRefreshData.TabIndex = 51;
            this.lblRefreshData.Tag = "refresh";
            this.lblRefreshData.Text = "同步数据";
            this.lblRefreshData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRefreshData.Click += new System.EventHandler(this.lblRefreshData_Click);
            // 
            // lblSkuDisplay
            // 
            this.lblSkuDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSkuDisplay.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSkuDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSkuDisplay.Location = new System.Drawing.Point(10, 0);
            this.lblSkuDisplay.Name = "lblSkuDisplay";
            this.lblSkuDisplay.Size = new System.Drawing.Size(139, 45);
            this.lblSkuDisplay.TabIndex = 3;
            this.lblSkuDisplay.Text = "选择单品";
            this.lblSkuDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.lblSkuDisplay);
            this.panel2.Controls.Add(this.lblRefreshData);
            this.panel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(290, 45);
            this.panel2.TabIndex = 4;
            // 
            // uc_SkuPayType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlSkuContainer);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "uc_SkuPayType";
            this.Size = new System.Drawing.Size(290, 340);
            this.Load += new System.EventHandler(this.uc_SkuPayType_Load);
            this.pnlSkuContainer.ResumeLayout(false);
            this.pnlSkuListContainer.ResumeLayout(false);
            this.pnlNotifyContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowAliCouponInfos.ResumeLayout(false);
            this.pnlUseSku.ResumeLayout(false);
            this.pnlUseSku.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlSkuContainer;
        private System.Windows.Forms.Label lblSkuDisplay;
        private System.Windows.Forms.Label lblRefreshData;
        private System.Windows.Forms.Label lblNotify;
        private System.Windows.Forms.FlowLayoutPanel flowAliCouponInfos;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlUseSku;
        private System.Windows.Forms.Label lblUseSku;
        private System.Windows.Forms.Label lblChkUseSku;
        private System.Windows.Forms.Panel pnlSkuListContainer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDiscountAmount;
        private System.Windows.Forms.Panel pnlNotifyContainer;
    }
}
