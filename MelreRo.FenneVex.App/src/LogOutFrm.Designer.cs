namespace MelreRo.FenneVex.App
{
    partial class LogOutFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plTitle = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.plPwd = new System.Windows.Forms.Panel();
            this.tbPwd = new System.Windows.Forms.TextBox();
            this.plName = new System.Windows.Forms.Panel();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblBtnLogin = new System.Windows.Forms.Label();
            this.lblPwd = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.btnHideLogin = new System.Windows.Forms.Button();
            this.plTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.plPwd.SuspendLayout();
            this.plName.SuspendLayout();
            this.SuspendLayout();
            // 
            // plTitle
            // 
            this.plTitle.Controls.Add(this.pbClose);
            this.plTitle.Controls.Add(this.lblApplicationName);
            this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTitle.Location = new System.Drawing.Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(442, 40);
            this.plTitle.TabIndex = 7;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(402, 0);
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
            this.lblApplicationName.Size = new System.Drawing.Size(74, 22);
            this.lblApplicationName.TabIndex = 1;
            this.lblApplicationName.Text = "切换账号";
            // 
            // plPwd
            // 
            this.plPwd.BackColor = System.Drawing.Color.White;
            this.plPwd.Controls.Add(this.tbPwd);
            this.plPwd.Location = new System.Drawing.Point(161, 128);
            this.plPwd.Name = "plPwd";
            this.plPwd.Size = new System.Drawing.Size(204, 32);
            this.plPwd.TabIndex = 14;
            // 
            // tbPwd
            // 
            this.tbPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPwd.Location = new System.Drawing.Point(6, 9);
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.Size = new System.Drawing.Size(186, 14);
            this.tbPwd.TabIndex = 1;
            this.tbPwd.Tag = "pwd";
            this.tbPwd.Text = "请输入密码";
            // 
            // plName
            // 
            this.plName.BackColor = System.Drawing.Color.White;
            this.plName.Controls.Add(this.tbName);
            this.plName.Location = new System.Drawing.Point(161, 83);
            this.plName.Name = "plName";
            this.plName.Size = new System.Drawing.Size(204, 32);
            this.plName.TabIndex = 13;
            // 
            // tbName
            // 
            this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbName.Location = new System.Drawing.Point(6, 8);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(186, 14);
            this.tbName.TabIndex = 0;
            this.tbName.Tag = "name";
            this.tbName.Text = "请输入用户名";
            // 
            // lblBtnLogin
            // 
            this.lblBtnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBtnLogin.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBtnLogin.Location = new System.Drawing.Point(157, 193);
            this.lblBtnLogin.Name = "lblBtnLogin";
            this.lblBtnLogin.Size = new System.Drawing.Size(133, 37);
            this.lblBtnLogin.TabIndex = 12;
            this.lblBtnLogin.Text = "确认切换";
            this.lblBtnLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPwd
            // 
            this.lblPwd.AutoSize = true;
            this.lblPwd.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPwd.Location = new System.Drawing.Point(74, 134);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(84, 20);
            this.lblPwd.TabIndex = 8;
            this.lblPwd.Text = "店员密码：";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(74, 87);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(84, 20);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "店员账号：";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(124, 241);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(204, 17);
            this.lblTip.TabIndex = 15;
            this.lblTip.Text = "切换账号将结算当前当账号数据";
            // 
            // btnHideLogin
            // 
            this.btnHideLogin.Location = new System.Drawing.Point(-80, 195);
            this.btnHideLogin.Name = "btnHideLogin";
            this.btnHideLogin.Size = new System.Drawing.Size(75, 23);
            this.btnHideLogin.TabIndex = 16;
            this.btnHideLogin.Text = "切换";
            this.btnHideLogin.UseVisualStyleBackColor = true;
            // 
            // LogOutFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 278);
            this.Controls.Add(this.btnHideLogin);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.plPwd);
            this.Controls.Add(this.plName);
            this.Controls.Add(this.lblBtnLogin);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.plTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LogOutFrm";
            this.Text = "LogOutFrm";
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.plPwd.ResumeLayout(false);
            this.plPwd.PerformLayout();
            this.plName.ResumeLayout(false);
            this.plName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel plTitle;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblApplicationName;
        private System.Windows.Forms.Panel plPwd;
        private System.Windows.Forms.Panel plName;
        private System.Windows.Forms.Label lblBtnLogin;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.TextBox tbPwd;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button btnHideLogin;
    }
}
