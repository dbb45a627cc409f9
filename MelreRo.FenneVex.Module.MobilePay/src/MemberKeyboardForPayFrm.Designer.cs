namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class MemberKeyboardForPayFrm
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
            this.plInputContainer = new System.Windows.Forms.Panel();
            this.lblMoney = new System.Windows.Forms.Label();
            this.pbCalc = new System.Windows.Forms.PictureBox();
            this.lblK2 = new System.Windows.Forms.Label();
            this.lblK1 = new System.Windows.Forms.Label();
            this.lblKDot = new System.Windows.Forms.Label();
            this.lblK00 = new System.Windows.Forms.Label();
            this.lblK9 = new System.Windows.Forms.Label();
            this.lblK6 = new System.Windows.Forms.Label();
            this.lblK8 = new System.Windows.Forms.Label();
            this.lblK3 = new System.Windows.Forms.Label();
            this.lblK0 = new System.Windows.Forms.Label();
            this.lblK5 = new System.Windows.Forms.Label();
            this.lblK7 = new System.Windows.Forms.Label();
            this.lblK4 = new System.Windows.Forms.Label();
            this.lblEnter = new System.Windows.Forms.Label();
            this.lblReset = new System.Windows.Forms.Label();
            this.plKeyborderContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbAmount = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblFormTitle = new System.Windows.Forms.Label();
            this.plInputContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCalc)).BeginInit();
            this.plKeyborderContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAmount)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // plInputContainer
            // 
            this.plInputContainer.Controls.Add(this.lblMoney);
            this.plInputContainer.Controls.Add(this.pbCalc);
            this.plInputContainer.Location = new System.Drawing.Point(20, 125);
            this.plInputContainer.Name = "plInputContainer";
            this.plInputContainer.Size = new System.Drawing.Size(330, 56);
            this.plInputContainer.TabIndex = 11;
            // 
            // lblMoney
            // 
            this.lblMoney.BackColor = System.Drawing.Color.Transparent;
            this.lblMoney.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMoney.ForeColor = System.Drawing.Color.White;
            this.lblMoney.Location = new System.Drawing.Point(77, 13);
            this.lblMoney.Name = "lblMoney";
            this.lblMoney.Size = new System.Drawing.Size(239, 33);
            this.lblMoney.TabIndex = 1;
            this.lblMoney.Text = "0";
            this.lblMoney.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbCalc
            // 
            this.pbCalc.BackColor = System.Drawing.Color.Transparent;
            this.pbCalc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCalc.Location = new System.Drawing.Point(22, 15);
            this.pbCalc.Name = "pbCalc";
            this.pbCalc.Size = new System.Drawing.Size(22, 28);
            this.pbCalc.TabIndex = 0;
            this.pbCalc.TabStop = false;
            this.pbCalc.Tag = "calculator_{0}.png";
            // 
            // lblK2
            // 
            this.lblK2.BackColor = System.Drawing.Color.Transparent;
            this.lblK2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK2.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK2.Location = new System.Drawing.Point(88, 142);
            this.lblK2.Name = "lblK2";
            this.lblK2.Size = new System.Drawing.Size(82, 66);
            this.lblK2.TabIndex = 0;
            this.lblK2.Tag = "98";
            this.lblK2.Text = "2";
            this.lblK2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK2.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK2.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK1
            // 
            this.lblK1.BackColor = System.Drawing.Color.Transparent;
            this.lblK1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK1.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK1.Location = new System.Drawing.Point(5, 142);
            this.lblK1.Name = "lblK1";
            this.lblK1.Size = new System.Drawing.Size(82, 66);
            this.lblK1.TabIndex = 0;
            this.lblK1.Tag = "97";
            this.lblK1.Text = "1";
            this.lblK1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK1.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK1.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblKDot
            // 
            this.lblKDot.BackColor = System.Drawing.Color.Transparent;
            this.lblKDot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblKDot.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblKDot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblKDot.Location = new System.Drawing.Point(88, 211);
            this.lblKDot.Name = "lblKDot";
            this.lblKDot.Size = new System.Drawing.Size(81, 67);
            this.lblKDot.TabIndex = 0;
            this.lblKDot.Tag = "110";
            this.lblKDot.Text = ".";
            this.lblKDot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblKDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblKDot.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblKDot.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblKDot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK00
            // 
            this.lblK00.BackColor = System.Drawing.Color.Transparent;
            this.lblK00.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK00.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK00.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK00.Location = new System.Drawing.Point(171, 211);
            this.lblK00.Name = "lblK00";
            this.lblK00.Size = new System.Drawing.Size(82, 67);
            this.lblK00.TabIndex = 0;
            this.lblK00.Text = "00";
            this.lblK00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK00.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK00.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK00.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK00.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK9
            // 
            this.lblK9.BackColor = System.Drawing.Color.Transparent;
            this.lblK9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK9.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK9.Location = new System.Drawing.Point(171, 6);
            this.lblK9.Name = "lblK9";
            this.lblK9.Size = new System.Drawing.Size(81, 68);
            this.lblK9.TabIndex = 0;
            this.lblK9.Tag = "105";
            this.lblK9.Text = "9";
            this.lblK9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK9.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK9.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK6
            // 
            this.lblK6.BackColor = System.Drawing.Color.Transparent;
            this.lblK6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK6.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK6.Location = new System.Drawing.Point(171, 73);
            this.lblK6.Name = "lblK6";
            this.lblK6.Size = new System.Drawing.Size(81, 68);
            this.lblK6.TabIndex = 0;
            this.lblK6.Tag = "102";
            this.lblK6.Text = "6";
            this.lblK6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK6.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK6.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK8
            // 
            this.lblK8.BackColor = System.Drawing.Color.Transparent;
            this.lblK8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK8.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK8.Location = new System.Drawing.Point(88, 6);
            this.lblK8.Name = "lblK8";
            this.lblK8.Size = new System.Drawing.Size(82, 68);
            this.lblK8.TabIndex = 0;
            this.lblK8.Tag = "104";
            this.lblK8.Text = "8";
            this.lblK8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK8.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK8.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK3
            // 
            this.lblK3.BackColor = System.Drawing.Color.Transparent;
            this.lblK3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK3.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK3.Location = new System.Drawing.Point(171, 142);
            this.lblK3.Name = "lblK3";
            this.lblK3.Size = new System.Drawing.Size(81, 66);
            this.lblK3.TabIndex = 0;
            this.lblK3.Tag = "99";
            this.lblK3.Text = "3";
            this.lblK3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK3.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK3.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK0
            // 
            this.lblK0.BackColor = System.Drawing.Color.Transparent;
            this.lblK0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK0.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK0.Location = new System.Drawing.Point(5, 211);
            this.lblK0.Name = "lblK0";
            this.lblK0.Size = new System.Drawing.Size(82, 67);
            this.lblK0.TabIndex = 0;
            this.lblK0.Tag = "96";
            this.lblK0.Text = "0";
            this.lblK0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK0.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK0.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK5
            // 
            this.lblK5.BackColor = System.Drawing.Color.Transparent;
            this.lblK5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK5.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK5.Location = new System.Drawing.Point(88, 73);
            this.lblK5.Name = "lblK5";
            this.lblK5.Size = new System.Drawing.Size(82, 68);
            this.lblK5.TabIndex = 0;
            this.lblK5.Tag = "101";
            this.lblK5.Text = "5";
            this.lblK5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK5.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK5.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK7
            // 
            this.lblK7.BackColor = System.Drawing.Color.Transparent;
            this.lblK7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK7.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK7.Location = new System.Drawing.Point(5, 6);
            this.lblK7.Name = "lblK7";
            this.lblK7.Size = new System.Drawing.Size(82, 68);
            this.lblK7.TabIndex = 0;
            this.lblK7.Tag = "103";
            this.lblK7.Text = "7";
            this.lblK7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK7.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK7.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblK4
            // 
            this.lblK4.BackColor = System.Drawing.Color.Transparent;
            this.lblK4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblK4.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblK4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblK4.Location = new System.Drawing.Point(5, 73);
            this.lblK4.Name = "lblK4";
            this.lblK4.Size = new System.Drawing.Size(82, 68);
            this.lblK4.TabIndex = 0;
            this.lblK4.Tag = "100";
            this.lblK4.Text = "4";
            this.lblK4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblK4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblK4.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblK4.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblK4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblEnter
            // 
            this.lblEnter.BackColor = System.Drawing.Color.Transparent;
            this.lblEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEnter.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblEnter.Location = new System.Drawing.Point(253, 142);
            this.lblEnter.Name = "lblEnter";
            this.lblEnter.Size = new System.Drawing.Size(82, 135);
            this.lblEnter.TabIndex = 0;
            this.lblEnter.Tag = "13";
            this.lblEnter.Text = "确认Enter";
            this.lblEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblEnter.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblEnter.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // lblReset
            // 
            this.lblReset.BackColor = System.Drawing.Color.Transparent;
            this.lblReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReset.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(54)))), ((int)(((byte)(42)))));
            this.lblReset.Location = new System.Drawing.Point(253, 6);
            this.lblReset.Name = "lblReset";
            this.lblReset.Size = new System.Drawing.Size(82, 135);
            this.lblReset.TabIndex = 0;
            this.lblReset.Tag = "27";
            this.lblReset.Text = "重置Esc";
            this.lblReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.lblReset.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.lblReset.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.lblReset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // plKeyborderContainer
            // 
            this.plKeyborderContainer.BackColor = System.Drawing.Color.Transparent;
            this.plKeyborderContainer.Controls.Add(this.lblK2);
            this.plKeyborderContainer.Controls.Add(this.lblK1);
            this.plKeyborderContainer.Controls.Add(this.lblKDot);
            this.plKeyborderContainer.Controls.Add(this.lblK9);
            this.plKeyborderContainer.Controls.Add(this.lblK00);
            this.plKeyborderContainer.Controls.Add(this.lblK6);
            this.plKeyborderContainer.Controls.Add(this.lblK8);
            this.plKeyborderContainer.Controls.Add(this.lblK3);
            this.plKeyborderContainer.Controls.Add(this.lblK0);
            this.plKeyborderContainer.Controls.Add(this.lblK5);
            this.plKeyborderContainer.Controls.Add(this.lblK7);
            this.plKeyborderContainer.Controls.Add(this.lblK4);
            this.plKeyborderContainer.Controls.Add(this.lblEnter);
            this.plKeyborderContainer.Controls.Add(this.lblReset);
            this.plKeyborderContainer.Location = new System.Drawing.Point(15, 188);
            this.plKeyborderContainer.Name = "plKeyborderContainer";
            this.plKeyborderContainer.Size = new System.Drawing.Size(340, 280);
            this.plKeyborderContainer.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbAmount);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(15, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 66);
            this.panel1.TabIndex = 13;
            // 
            // pbAmount
            // 
            this.pbAmount.Location = new System.Drawing.Point(70, 11);
            this.pbAmount.Name = "pbAmount";
            this.pbAmount.Size = new System.Drawing.Size(252, 45);
            this.pbAmount.TabIndex = 1;
            this.pbAmount.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "金额图片：";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.pbClose);
            this.pnlHeader.Controls.Add(this.lblFormTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(370, 38);
            this.pnlHeader.TabIndex = 14;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(340, 0);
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
            this.lblFormTitle.Size = new System.Drawing.Size(321, 21);
            this.lblFormTitle.TabIndex = 1;
            this.lblFormTitle.Text = "会员快捷消费-抓取金额失败－手动输入金额";
            // 
            // MemberKeyboardForPayFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(370, 487);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.plInputContainer);
            this.Controls.Add(this.plKeyborderContainer);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MemberKeyboardForPayFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MemberKeyboardForPayFrm";
            this.TopMost = true;
            this.plInputContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCalc)).EndInit();
            this.plKeyborderContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAmount)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plInputContainer;
        private System.Windows.Forms.Label lblMoney;
        private System.Windows.Forms.PictureBox pbCalc;
        private System.Windows.Forms.Label lblK2;
        private System.Windows.Forms.Label lblK1;
        private System.Windows.Forms.Label lblKDot;
        private System.Windows.Forms.Label lblK00;
        private System.Windows.Forms.Label lblK9;
        private System.Windows.Forms.Label lblK6;
        private System.Windows.Forms.Label lblK8;
        private System.Windows.Forms.Label lblK3;
        private System.Windows.Forms.Label lblK0;
        private System.Windows.Forms.Label lblK5;
        private System.Windows.Forms.Label lblK7;
        private System.Windows.Forms.Label lblK4;
        private System.Windows.Forms.Label lblEnter;
        private System.Windows.Forms.Label lblReset;
        private System.Windows.Forms.Panel plKeyborderContainer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbAmount;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblFormTitle;
    }
}
