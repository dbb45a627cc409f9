using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Module.MobilePay
{
    partial class KeyboardFrm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            plKeyborderContainer = new Panel();
            lblClose = new Label();
            lblK2 = new Label();
            lblK1 = new Label();
            lblKDot = new Label();
            lblK9 = new Label();
            lblK00 = new Label();
            lblK6 = new Label();
            lblK8 = new Label();
            lblK3 = new Label();
            lblK0 = new Label();
            lblK5 = new Label();
            lblK7 = new Label();
            lblK4 = new Label();
            lblEnter = new Label();
            lblBackSpace = new Label();
            plKeyborderContainer.SuspendLayout();
            SuspendLayout();
            // 
            // plKeyborderContainer
            // 
            plKeyborderContainer.BackColor = Color.Gray;
            plKeyborderContainer.Controls.Add(lblClose);
            plKeyborderContainer.Controls.Add(lblK2);
            plKeyborderContainer.Controls.Add(lblK1);
            plKeyborderContainer.Controls.Add(lblKDot);
            plKeyborderContainer.Controls.Add(lblK9);
            plKeyborderContainer.Controls.Add(lblK00);
            plKeyborderContainer.Controls.Add(lblK6);
            plKeyborderContainer.Controls.Add(lblK8);
            plKeyborderContainer.Controls.Add(lblK3);
            plKeyborderContainer.Controls.Add(lblK0);
            plKeyborderContainer.Controls.Add(lblK5);
            plKeyborderContainer.Controls.Add(lblK7);
            plKeyborderContainer.Controls.Add(lblK4);
            plKeyborderContainer.Controls.Add(lblEnter);
            plKeyborderContainer.Controls.Add(lblBackSpace);
            plKeyborderContainer.Dock = DockStyle.Fill;
            plKeyborderContainer.Location = new Point(0, 0);
            plKeyborderContainer.Name = "plKeyborderContainer";
            plKeyborderContainer.Size = new Size(341, 279);
            plKeyborderContainer.TabIndex = 11;
            // 
            // lblClose
            // 
            lblClose.BackColor = Color.White;
            lblClose.Cursor = Cursors.Hand;
            lblClose.Font = new Font("微软雅黑", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblClose.ForeColor = Color.FromArgb(49, 54, 42);
            lblClose.Location = new Point(254, 6);
            lblClose.Name = "lblClose";
            lblClose.Size = new Size(82, 74);
            lblClose.TabIndex = 1;
            lblClose.Tag = "27";
            lblClose.Text = "关闭\r\nEsc";
            lblClose.TextAlign = ContentAlignment.MiddleCenter;
            lblClose.MouseDown += ButtonMouseDown;
            lblClose.MouseEnter += ButtonMouseEnter;
            lblClose.MouseHover += ButtonMouseLeave;
            lblClose.MouseUp += ButtonMouseUp;
            // 
            // lblK2
            // 
            lblK2.BackColor = Color.White;
            lblK2.Cursor = Cursors.Hand;
            lblK2.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK2.ForeColor = Color.FromArgb(49, 54, 42);
            lblK2.Location = new Point(88, 140);
            lblK2.Name = "lblK2";
            lblK2.Size = new Size(82, 66);
            lblK2.TabIndex = 0;
            lblK2.Tag = "98";
            lblK2.Text = "2";
            lblK2.TextAlign = ContentAlignment.MiddleCenter;
            lblK2.MouseDown += ButtonMouseDown;
            lblK2.MouseEnter += ButtonMouseEnter;
            lblK2.MouseLeave += ButtonMouseLeave;
            lblK2.MouseUp += ButtonMouseUp;
            // 
            // lblK1
            // 
            lblK1.BackColor = Color.White;
            lblK1.Cursor = Cursors.Hand;
            lblK1.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK1.ForeColor = Color.FromArgb(49, 54, 42);
            lblK1.Location = new Point(5, 140);
            lblK1.Name = "lblK1";
            lblK1.Size = new Size(82, 66);
            lblK1.TabIndex = 0;
            lblK1.Tag = "97";
            lblK1.Text = "1";
            lblK1.TextAlign = ContentAlignment.MiddleCenter;
            lblK1.MouseDown += ButtonMouseDown;
            lblK1.MouseEnter += ButtonMouseEnter;
            lblK1.MouseLeave += ButtonMouseLeave;
            lblK1.MouseUp += ButtonMouseUp;
            // 
            // lblKDot
            // 
            lblKDot.BackColor = Color.White;
            lblKDot.Cursor = Cursors.Hand;
            lblKDot.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblKDot.ForeColor = Color.FromArgb(49, 54, 42);
            lblKDot.Location = new Point(88, 207);
            lblKDot.Name = "lblKDot";
            lblKDot.Size = new Size(82, 66);
            lblKDot.TabIndex = 0;
            lblKDot.Tag = "110";
            lblKDot.Text = ".";
            lblKDot.TextAlign = ContentAlignment.MiddleCenter;
            lblKDot.MouseDown += ButtonMouseDown;
            lblKDot.MouseEnter += ButtonMouseEnter;
            lblKDot.MouseLeave += ButtonMouseLeave;
            lblKDot.MouseUp += ButtonMouseUp;
            // 
            // lblK9
            // 
            lblK9.BackColor = Color.White;
            lblK9.Cursor = Cursors.Hand;
            lblK9.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK9.ForeColor = Color.FromArgb(49, 54, 42);
            lblK9.Location = new Point(171, 6);
            lblK9.Name = "lblK9";
            lblK9.Size = new Size(82, 66);
            lblK9.TabIndex = 0;
            lblK9.Tag = "105";
            lblK9.Text = "9";
            lblK9.TextAlign = ContentAlignment.MiddleCenter;
            lblK9.MouseDown += ButtonMouseDown;
            lblK9.MouseEnter += ButtonMouseEnter;
            lblK9.MouseLeave += ButtonMouseLeave;
            lblK9.MouseUp += ButtonMouseUp;
            // 
            // lblK00
            // 
            lblK00.BackColor = Color.White;
            lblK00.Cursor = Cursors.Hand;
            lblK00.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK00.ForeColor = Color.FromArgb(49, 54, 42);
            lblK00.Location = new Point(171, 207);
            lblK00.Name = "lblK00";
            lblK00.Size = new Size(82, 66);
            lblK00.TabIndex = 0;
            lblK00.Text = "00";
            lblK00.TextAlign = ContentAlignment.MiddleCenter;
            lblK00.MouseDown += ButtonMouseDown;
            lblK00.MouseEnter += ButtonMouseEnter;
            lblK00.MouseLeave += ButtonMouseLeave;
            lblK00.MouseUp += ButtonMouseUp;
            // 
            // lblK6
            // 
            lblK6.BackColor = Color.White;
            lblK6.Cursor = Cursors.Hand;
            lblK6.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK6.ForeColor = Color.FromArgb(49, 54, 42);
            lblK6.Location = new Point(171, 73);
            lblK6.Name = "lblK6";
            lblK6.Size = new Size(82, 66);
            lblK6.TabIndex = 0;
            lblK6.Tag = "102";
            lblK6.Text = "6";
            lblK6.TextAlign = ContentAlignment.MiddleCenter;
            lblK6.MouseDown += ButtonMouseDown;
            lblK6.MouseEnter += ButtonMouseEnter;
            lblK6.MouseLeave += ButtonMouseLeave;
            lblK6.MouseUp += ButtonMouseUp;
            // 
            // lblK8
            // 
            lblK8.BackColor = Color.White;
            lblK8.Cursor = Cursors.Hand;
            lblK8.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK8.ForeColor = Color.FromArgb(49, 54, 42);
            lblK8.Location = new Point(88, 6);
            lblK8.Name = "lblK8";
            lblK8.Size = new Size(82, 66);
            lblK8.TabIndex = 0;
            lblK8.Tag = "104";
            lblK8.Text = "8";
            lblK8.TextAlign = ContentAlignment.MiddleCenter;
            lblK8.MouseDown += ButtonMouseDown;
            lblK8.MouseEnter += ButtonMouseEnter;
            lblK8.MouseLeave += ButtonMouseLeave;
            lblK8.MouseUp += ButtonMouseUp;
            // 
            // lblK3
            // 
            lblK3.BackColor = Color.White;
            lblK3.Cursor = Cursors.Hand;
            lblK3.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK3.ForeColor = Color.FromArgb(49, 54, 42);
            lblK3.Location = new Point(171, 140);
            lblK3.Name = "lblK3";
            lblK3.Size = new Size(82, 66);
            lblK3.TabIndex = 0;
            lblK3.Tag = "99";
            lblK3.Text = "3";
            lblK3.TextAlign = ContentAlignment.MiddleCenter;
            lblK3.MouseDown += ButtonMouseDown;
            lblK3.MouseEnter += ButtonMouseEnter;
            lblK3.MouseLeave += ButtonMouseLeave;
            lblK3.MouseUp += ButtonMouseUp;
            // 
            // lblK0
            // 
            lblK0.BackColor = Color.White;
            lblK0.Cursor = Cursors.Hand;
            lblK0.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK0.ForeColor = Color.FromArgb(49, 54, 42);
            lblK0.Location = new Point(5, 207);
            lblK0.Name = "lblK0";
            lblK0.Size = new Size(82, 66);
            lblK0.TabIndex = 0;
            lblK0.Tag = "96";
            lblK0.Text = "0";
            lblK0.TextAlign = ContentAlignment.MiddleCenter;
            lblK0.MouseDown += ButtonMouseDown;
            lblK0.MouseEnter += ButtonMouseEnter;
            lblK0.MouseLeave += ButtonMouseLeave;
            lblK0.MouseUp += ButtonMouseUp;
            // 
            // lblK5
            // 
            lblK5.BackColor = Color.White;
            lblK5.Cursor = Cursors.Hand;
            lblK5.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK5.ForeColor = Color.FromArgb(49, 54, 42);
            lblK5.Location = new Point(88, 73);
            lblK5.Name = "lblK5";
            lblK5.Size = new Size(82, 66);
            lblK5.TabIndex = 0;
            lblK5.Tag = "101";
            lblK5.Text = "5";
            lblK5.TextAlign = ContentAlignment.MiddleCenter;
            lblK5.MouseDown += ButtonMouseDown;
            lblK5.MouseEnter += ButtonMouseEnter;
            lblK5.MouseLeave += ButtonMouseLeave;
            lblK5.MouseUp += ButtonMouseUp;
            // 
            // lblK7
            // 
            lblK7.BackColor = Color.White;
            lblK7.Cursor = Cursors.Hand;
            lblK7.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK7.ForeColor = Color.FromArgb(49, 54, 42);
            lblK7.Location = new Point(5, 6);
            lblK7.Name = "lblK7";
            lblK7.Size = new Size(82, 66);
            lblK7.TabIndex = 0;
            lblK7.Tag = "103";
            lblK7.Text = "7";
            lblK7.TextAlign = ContentAlignment.MiddleCenter;
            lblK7.MouseDown += ButtonMouseDown;
            lblK7.MouseEnter += ButtonMouseEnter;
            lblK7.MouseLeave += ButtonMouseLeave;
            lblK7.MouseUp += ButtonMouseUp;
            // 
            // lblK4
            // 
            lblK4.BackColor = Color.White;
            lblK4.Cursor = Cursors.Hand;
            lblK4.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblK4.ForeColor = Color.FromArgb(49, 54, 42);
            lblK4.Location = new Point(5, 73);
            lblK4.Name = "lblK4";
            lblK4.Size = new Size(82, 66);
            lblK4.TabIndex = 0;
            lblK4.Tag = "100";
            lblK4.Text = "4";
            lblK4.TextAlign = ContentAlignment.MiddleCenter;
            lblK4.MouseDown += ButtonMouseDown;
            lblK4.MouseEnter += ButtonMouseEnter;
            lblK4.MouseLeave += ButtonMouseLeave;
            lblK4.MouseUp += ButtonMouseUp;
            // 
            // lblEnter
            // 
            lblEnter.BackColor = Color.White;
            lblEnter.Cursor = Cursors.Hand;
            lblEnter.Font = new Font("微软雅黑", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblEnter.ForeColor = Color.FromArgb(49, 54, 42);
            lblEnter.Location = new Point(254, 164);
            lblEnter.Name = "lblEnter";
            lblEnter.Size = new Size(82, 109);
            lblEnter.TabIndex = 0;
            lblEnter.Tag = "13";
            lblEnter.Text = "确认\r\nEnter";
            lblEnter.TextAlign = ContentAlignment.MiddleCenter;
            lblEnter.MouseDown += ButtonMouseDown;
            lblEnter.MouseEnter += ButtonMouseEnter;
            lblEnter.MouseLeave += ButtonMouseLeave;
            lblEnter.MouseUp += ButtonMouseUp;
            // 
            // lblBackSpace
            // 
            lblBackSpace.BackColor = Color.White;
            lblBackSpace.Cursor = Cursors.Hand;
            lblBackSpace.Font = new Font("微软雅黑", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblBackSpace.ForeColor = Color.FromArgb(49, 54, 42);
            lblBackSpace.Location = new Point(254, 81);
            lblBackSpace.Name = "lblBackSpace";
            lblBackSpace.Size = new Size(82, 82);
            lblBackSpace.TabIndex = 0;
            lblBackSpace.Tag = "8";
            lblBackSpace.Text = "退格\r\n←";
            lblBackSpace.TextAlign = ContentAlignment.MiddleCenter;
            lblBackSpace.MouseDown += ButtonMouseDown;
            lblBackSpace.MouseEnter += ButtonMouseEnter;
            lblBackSpace.MouseLeave += ButtonMouseLeave;
            lblBackSpace.MouseUp += ButtonMouseUp;
            // 
            // KeyboardFrm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(341, 279);
            Controls.Add(plKeyborderContainer);
            DoubleBuffered = true;
            Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Margin = new Padding(3, 4, 3, 4);
            Name = "KeyboardFrm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "KeyboardFrm";
            plKeyborderContainer.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Panel plKeyborderContainer;
        private Label lblK2;
        private Label lblK1;
        private Label lblKDot;
        private Label lblK9;
        private Label lblK00;
        private Label lblK6;
        private Label lblK8;
        private Label lblK3;
        private Label lblK0;
        private Label lblK5;
        private Label lblK7;
        private Label lblK4;
        private Label lblEnter;
        private Label lblClose;
        private Label lblBackSpace;
    }
}
