namespace MelreRo.FenneVex.App
{
    partial class WelcomFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomFrm));
            this.plFirst = new System.Windows.Forms.Panel();
            this.cbServer = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtSecretKey = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblKeyResult = new System.Windows.Forms.Label();
            this.btnSaveKey = new System.Windows.Forms.Button();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.plLoad = new System.Windows.Forms.Panel();
            this.lblLoadingStatus = new System.Windows.Forms.Label();
            this.lblProxySet = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.pnlProxySet = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.btnCancelProxySet = new System.Windows.Forms.Button();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnProxySet = new System.Windows.Forms.Button();
            this.txtProxyAddress = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.plFirst.SuspendLayout();
            this.plLoad.SuspendLayout();
            this.pnlProxySet.SuspendLayout();
            this.SuspendLayout();
            // 
            // plFirst
            // 
            this.plFirst.BackColor = System.Drawing.Color.Transparent;
            this.plFirst.Controls.Add(this.cbServer);
            this.plFirst.Controls.Add(this.label7);
            this.plFirst.Controls.Add(this.btnCancel);
            this.plFirst.Controls.Add(this.txtSecretKey);
            this.plFirst.Controls.Add(this.label2);
            this.plFirst.Controls.Add(this.lblKeyResult);
            this.plFirst.Controls.Add(this.btnSaveKey);
            this.plFirst.Controls.Add(this.txtKey);
            this.plFirst.Controls.Add(this.label1);
            this.plFirst.Location = new System.Drawing.Point(38, 89);
            this.plFirst.Name = "plFirst";
            this.plFirst.Size = new System.Drawing.Size(500, 155);
            this.plFirst.TabIndex = 0;
            this.plFirst.Visible = false;
            // 
            // cbServer
            // 
            this.cbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServer.FormattingEnabled = true;
            this.cbServer.Items.AddRange(new object[] {
            "主选服务器",
            "备选服务器1",
            "备选服务器2"});
            this.cbServer.Location = new System.Drawing.Point(89, 10);
            this.cbServer.Name = "cbServer";
            this.cbServer.Size = new System.Drawing.Size(163, 25);
            this.cbServer.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(35, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 17);
            this.label7.TabIndex = 6;
            this.label7.Text = "服务器：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(177, 99);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtSecretKey
            // 
            this.txtSecretKey.Location = new System.Drawing.Point(89, 67);
            this.txtSecretKey.Name = "txtSecretKey";
            this.txtSecretKey.Size = new System.Drawing.Size(163, 23);
            this.txtSecretKey.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "收款加密key：";
            // 
            // lblKeyResult
            // 
            this.lblKeyResult.ForeColor = System.Drawing.Color.Red;
            this.lblKeyResult.Location = new System.Drawing.Point(6, 127);
            this.lblKeyResult.Name = "lblKeyResult";
            this.lblKeyResult.Size = new System.Drawing.Size(488, 17);
            this.lblKeyResult.TabIndex = 3;
            // 
            // btnSaveKey
            // 
            this.btnSaveKey.Location = new System.Drawing.Point(88, 99);
            this.btnSaveKey.Name = "btnSaveKey";
            this.btnSaveKey.Size = new System.Drawing.Size(75, 25);
            this.btnSaveKey.TabIndex = 3;
            this.btnSaveKey.Text = "确定(&S)";
            this.btnSaveKey.UseVisualStyleBackColor = true;
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(89, 40);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(163, 23);
            this.txtKey.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(26, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "收款Key：";
            // 
            // plLoad
            // 
            this.plLoad.BackColor = System.Drawing.Color.Transparent;
            this.plLoad.Controls.Add(this.lblLoadingStatus);
            this.plLoad.Location = new System.Drawing.Point(63, 141);
            this.plLoad.Name = "plLoad";
            this.plLoad.Size = new System.Drawing.Size(450, 63);
            this.plLoad.TabIndex = 1;
            // 
            // lblLoadingStatus
            // 
            this.lblLoadingStatus.AutoSize = true;
            this.lblLoadingStatus.ForeColor = System.Drawing.Color.White;
            this.lblLoadingStatus.Location = new System.Drawing.Point(21, 35);
            this.lblLoadingStatus.Name = "lblLoadingStatus";
            this.lblLoadingStatus.Size = new System.Drawing.Size(89, 17);
            this.lblLoadingStatus.TabIndex = 0;
            this.lblLoadingStatus.Text = "初始化加载中...";
            // 
            // lblProxySet
            // 
            this.lblProxySet.BackColor = System.Drawing.Color.Transparent;
            this.lblProxySet.Location = new System.Drawing.Point(478, 9);
            this.lblProxySet.Name = "lblProxySet";
            this.lblProxySet.Size = new System.Drawing.Size(60, 30);
            this.lblProxySet.TabIndex = 2;
            this.lblProxySet.Click += new System.EventHandler(this.lblProxySet_Click);
            this.lblProxySet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblProxySet_MouseDown);
            this.lblProxySet.MouseEnter += new System.EventHandler(this.lblProxySet_MouseEnter);
            this.lblProxySet.MouseLeave += new System.EventHandler(this.lblProxySet_MouseLeave);
            this.lblProxySet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblProxySet_MouseUp);
            // 
            // lblClose
            // 
            this.lblClose.BackColor = System.Drawing.Color.Transparent;
            this.lblClose.Location = new System.Drawing.Point(543, 9);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(30, 30);
            this.lblClose.TabIndex = 3;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            this.lblClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseDown);
            this.lblClose.MouseEnter += new System.EventHandler(this.lblClose_MouseEnter);
            this.lblClose.MouseLeave += new System.EventHandler(this.lblClose_MouseLeave);
            this.lblClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseUp);
            // 
            // pnlProxySet
            // 
            this.pnlProxySet.BackColor = System.Drawing.Color.Transparent;
            this.pnlProxySet.Controls.Add(this.label6);
            this.pnlProxySet.Controls.Add(this.btnCancelProxySet);
            this.pnlProxySet.Controls.Add(this.txtProxyPort);
            this.pnlProxySet.Controls.Add(this.label3);
            this.pnlProxySet.Controls.Add(this.label4);
            this.pnlProxySet.Controls.Add(this.btnProxySet);
            this.pnlProxySet.Controls.Add(this.txtProxyAddress);
            this.pnlProxySet.Controls.Add(this.label5);
            this.pnlProxySet.Location = new System.Drawing.Point(18, 113);
            this.pnlProxySet.Name = "pnlProxySet";
            this.pnlProxySet.Size = new System.Drawing.Size(495, 128);
            this.pnlProxySet.TabIndex = 6;
            this.pnlProxySet.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(38, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 17);
            this.label6.TabIndex = 6;
            this.label6.Text = "备注：代理设置保存后下次启动生效";
            // 
            // btnCancelProxySet
            // 
            this.btnCancelProxySet.Location = new System.Drawing.Point(197, 69);
            this.btnCancelProxySet.Name = "btnCancelProxySet";
            this.btnCancelProxySet.Size = new System.Drawing.Size(75, 25);
            this.btnCancelProxySet.TabIndex = 5;
            this.btnCancelProxySet.Text = "取消(&C)";
            this.btnCancelProxySet.UseVisualStyleBackColor = true;
            this.btnCancelProxySet.Click += new System.EventHandler(this.btnCancelProxySet_Click);
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(108, 37);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(163, 23);
            this.txtProxyPort.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(67, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "端口：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(321, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 17);
            this.label4.TabIndex = 3;
            // 
            // btnProxySet
            // 
            this.btnProxySet.Location = new System.Drawing.Point(108, 69);
            this.btnProxySet.Name = "btnProxySet";
            this.btnProxySet.Size = new System.Drawing.Size(75, 25);
            this.btnProxySet.TabIndex = 3;
            this.btnProxySet.Text = "确定(&S)";
            this.btnProxySet.UseVisualStyleBackColor = true;
            this.btnProxySet.Click += new System.EventHandler(this.btnProxySet_Click);
            // 
            // txtProxyAddress
            // 
            this.txtProxyAddress.Location = new System.Drawing.Point(108, 9);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new System.Drawing.Size(163, 23);
            this.txtProxyAddress.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(7, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "代理服务器地址：";
            // 
            // WelcomFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(169)))), ((int)(((byte)(40)))));
            this.ClientSize = new System.Drawing.Size(580, 300);
            this.Controls.Add(this.pnlProxySet);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblProxySet);
            this.Controls.Add(this.plFirst);
            this.Controls.Add(this.plLoad);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WelcomFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管理助手-欢迎界面";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(169)))), ((int)(((byte)(40)))));
            this.Load += new System.EventHandler(this.WelcomFrm_Load);
            this.plFirst.ResumeLayout(false);
            this.plFirst.PerformLayout();
            this.plLoad.ResumeLayout(false);
            this.plLoad.PerformLayout();
            this.pnlProxySet.ResumeLayout(false);
            this.pnlProxySet.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel plFirst;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnSaveKey;
        private System.Windows.Forms.Panel plLoad;
        private System.Windows.Forms.Label lblLoadingStatus;
        private System.Windows.Forms.Label lblKeyResult;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSecretKey;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblProxySet;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Panel pnlProxySet;
        private System.Windows.Forms.Button btnCancelProxySet;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnProxySet;
        private System.Windows.Forms.TextBox txtProxyAddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbServer;
        private System.Windows.Forms.Label label7;
    }
}
