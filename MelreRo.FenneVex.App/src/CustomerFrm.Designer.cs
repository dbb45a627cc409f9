namespace MelreRo.FenneVex.App
{
    partial class CustomerFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerFrm));
            this.label1 = new System.Windows.Forms.Label();
            this.plTitle = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblMoney = new System.Windows.Forms.Label();
            this.plContent = new System.Windows.Forms.Panel();
            this.lblTip = new System.Windows.Forms.Label();
            this.pbResult = new System.Windows.Forms.PictureBox();
            this.plContainer = new System.Windows.Forms.Panel();
            this.plTitle.SuspendLayout();
            this.plContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbResult)).BeginInit();
            this.plContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 45);
            this.label1.TabIndex = 0;
            this.label1.Text = "消费金额：";
            // 
            // plTitle
            // 
            this.plTitle.Controls.Add(this.label3);
            this.plTitle.Controls.Add(this.lblMoney);
            this.plTitle.Controls.Add(this.label1);
            this.plTitle.Location = new System.Drawing.Point(13, 19);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(496, 53);
            this.plTitle.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(230, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 45);
            this.label3.TabIndex = 2;
            this.label3.Text = "元";
            // 
            // lblMoney
            // 
            this.lblMoney.AutoSize = true;
            this.lblMoney.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMoney.Font = new System.Drawing.Font("微软雅黑", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMoney.Location = new System.Drawing.Point(190, 0);
            this.lblMoney.Name = "lblMoney";
            this.lblMoney.Size = new System.Drawing.Size(40, 45);
            this.lblMoney.TabIndex = 1;
            this.lblMoney.Text = "0";
            // 
            // plContent
            // 
            this.plContent.Controls.Add(this.lblTip);
            this.plContent.Controls.Add(this.pbResult);
            this.plContent.Location = new System.Drawing.Point(122, 109);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(288, 333);
            this.plContent.TabIndex = 4;
            // 
            // lblTip
            // 
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.Location = new System.Drawing.Point(26, 280);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(231, 48);
            this.lblTip.TabIndex = 1;
            this.lblTip.Text = "请出示手机付款条码";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbResult
            // 
            this.pbResult.Location = new System.Drawing.Point(26, 13);
            this.pbResult.Name = "pbResult";
            this.pbResult.Size = new System.Drawing.Size(231, 264);
            this.pbResult.TabIndex = 0;
            this.pbResult.TabStop = false;
            // 
            // plContainer
            // 
            this.plContainer.Controls.Add(this.plContent);
            this.plContainer.Controls.Add(this.plTitle);
            this.plContainer.Location = new System.Drawing.Point(86, 72);
            this.plContainer.Name = "plContainer";
            this.plContainer.Size = new System.Drawing.Size(523, 464);
            this.plContainer.TabIndex = 5;
            // 
            // CustomerFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(743, 618);
            this.Controls.Add(this.plContainer);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CustomerFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "管理助手(客显屏)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.CustomerFrm_Load);
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            this.plContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbResult)).EndInit();
            this.plContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel plTitle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblMoney;
        private System.Windows.Forms.Panel plContent;
        private System.Windows.Forms.PictureBox pbResult;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Panel plContainer;
    }
}
