namespace MelreRo.FenneVex.App
{
  partial class EditPasswordFrm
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
      this.plTitle = new System.Windows.Forms.Panel();
      this.pbClose = new System.Windows.Forms.PictureBox();
      this.lblApplicationName = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.plStore = new System.Windows.Forms.Panel();
      this.tbStore = new System.Windows.Forms.TextBox();
      this.pnlContent = new System.Windows.Forms.Panel();
      this.tbNewPassword = new System.Windows.Forms.TextBox();
      this.pnlLink = new System.Windows.Forms.Panel();
      this.tbLink = new System.Windows.Forms.TextBox();
      this.lblSave = new System.Windows.Forms.Label();
      this.lblNotify = new System.Windows.Forms.Label();
      this.plTitle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
      this.plStore.SuspendLayout();
      this.pnlContent.SuspendLayout();
      this.pnlLink.SuspendLayout();
      this.SuspendLayout();
      // 
      // plTitle
      // 
      this.plTitle.Controls.Add(this.pbClose);
      this.plTitle.Controls.Add(this.lblApplicationName);
      this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.plTitle.Location = new System.Drawing.Point(0, 0);
      this.plTitle.Name = "plTitle";
      this.plTitle.Size = new System.Drawing.Size(363, 40);
      this.plTitle.TabIndex = 4;
      // 
      // pbClose
      // 
      this.pbClose.BackColor = System.Drawing.Color.Transparent;
      this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
      this.pbClose.Location = new System.Drawing.Point(323, 0);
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
      this.lblApplicationName.Text = "设置密码";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(19, 69);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(80, 17);
      this.label2.TabIndex = 5;
      this.label2.Text = "输入旧密码：";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(19, 114);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(80, 17);
      this.label3.TabIndex = 5;
      this.label3.Text = "输入新密码：";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(19, 165);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(92, 17);
      this.label5.TabIndex = 5;
      this.label5.Text = "再输入新密码：";
      // 
      // plStore
      // 
      this.plStore.BackColor = System.Drawing.Color.White;
      this.plStore.Controls.Add(this.tbStore);
      this.plStore.Location = new System.Drawing.Point(117, 62);
      this.plStore.Name = "plStore";
      this.plStore.Size = new System.Drawing.Size(215, 32);
      this.plStore.TabIndex = 6;
      // 
      // tbStore
      // 
      this.tbStore.BackColor = System.Drawing.Color.White;
      this.tbStore.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbStore.Location = new System.Drawing.Point(6, 8);
      this.tbStore.Name = "tbStore";
      this.tbStore.PasswordChar = '*';
      this.tbStore.Size = new System.Drawing.Size(200, 16);
      this.tbStore.TabIndex = 0;
      this.tbStore.Tag = "name";
      // 
      // pnlContent
      // 
      this.pnlContent.BackColor = System.Drawing.Color.White;
      this.pnlContent.Controls.Add(this.tbNewPassword);
      this.pnlContent.Location = new System.Drawing.Point(117, 108);
      this.pnlContent.Name = "pnlContent";
      this.pnlContent.Size = new System.Drawing.Size(215, 32);
      this.pnlContent.TabIndex = 7;
      // 
      // tbNewPassword
      // 
      this.tbNewPassword.BackColor = System.Drawing.Color.White;
      this.tbNewPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbNewPassword.Location = new System.Drawing.Point(6, 8);
      this.tbNewPassword.Name = "tbNewPassword";
      this.tbNewPassword.PasswordChar = '*';
      this.tbNewPassword.Size = new System.Drawing.Size(200, 16);
      this.tbNewPassword.TabIndex = 1;
      this.tbNewPassword.Tag = "name";
      // 
      // pnlLink
      // 
      this.pnlLink.BackColor = System.Drawing.Color.White;
      this.pnlLink.Controls.Add(this.tbLink);
      this.pnlLink.Location = new System.Drawing.Point(117, 158);
      this.pnlLink.Name = "pnlLink";
      this.pnlLink.Size = new System.Drawing.Size(215, 32);
      this.pnlLink.TabIndex = 7;
      // 
      // tbLink
      // 
      this.tbLink.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbLink.Location = new System.Drawing.Point(6, 8);
      this.tbLink.Name = "tbLink";
      this.tbLink.PasswordChar = '*';
      this.tbLink.Size = new System.Drawing.Size(200, 16);
      this.tbLink.TabIndex = 0;
      this.tbLink.Tag = "name";
      // 
      // lblSave
      // 
      this.lblSave.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.lblSave.Location = new System.Drawing.Point(118, 220);
      this.lblSave.Name = "lblSave";
      this.lblSave.Size = new System.Drawing.Size(130, 35);
      this.lblSave.TabIndex = 9;
      this.lblSave.Text = "确认修改";
      this.lblSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblNotify
      // 
      this.lblNotify.ForeColor = System.Drawing.Color.Red;
      this.lblNotify.Location = new System.Drawing.Point(0, 265);
      this.lblNotify.Name = "lblNotify";
      this.lblNotify.Size = new System.Drawing.Size(363, 17);
      this.lblNotify.TabIndex = 10;
      this.lblNotify.Tag = "提示：{0}";
      this.lblNotify.Text = "                         ";
      this.lblNotify.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // EditPasswordFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
      this.ClientSize = new System.Drawing.Size(363, 291);
      this.Controls.Add(this.lblNotify);
      this.Controls.Add(this.lblSave);
      this.Controls.Add(this.pnlLink);
      this.Controls.Add(this.pnlContent);
      this.Controls.Add(this.plStore);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.plTitle);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.Name = "EditPasswordFrm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "FeedbackFrm";
      this.plTitle.ResumeLayout(false);
      this.plTitle.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
      this.plStore.ResumeLayout(false);
      this.plStore.PerformLayout();
      this.pnlContent.ResumeLayout(false);
      this.pnlContent.PerformLayout();
      this.pnlLink.ResumeLayout(false);
      this.pnlLink.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Panel plTitle;
    private System.Windows.Forms.PictureBox pbClose;
    private System.Windows.Forms.Label lblApplicationName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Panel plStore;
    private System.Windows.Forms.TextBox tbStore;
    private System.Windows.Forms.Panel pnlContent;
    private System.Windows.Forms.Panel pnlLink;
    private System.Windows.Forms.TextBox tbLink;
    private System.Windows.Forms.Label lblSave;
    private System.Windows.Forms.Label lblNotify;
    private System.Windows.Forms.TextBox tbNewPassword;
  }
}
