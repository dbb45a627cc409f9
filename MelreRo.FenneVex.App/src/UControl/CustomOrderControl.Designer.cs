namespace MelreRo.FenneVex.App.UControl
{
    partial class CustomOrderControl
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.plUpOrDown = new System.Windows.Forms.Panel();
            this.pbDown = new System.Windows.Forms.PictureBox();
            this.pbUp = new System.Windows.Forms.PictureBox();
            this.plUpOrDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUp)).BeginInit();
            this.SuspendLayout();
            // 
            // plUpOrDown
            // 
            this.plUpOrDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.plUpOrDown.Controls.Add(this.pbDown);
            this.plUpOrDown.Controls.Add(this.pbUp);
            this.plUpOrDown.Location = new System.Drawing.Point(183, 2);
            this.plUpOrDown.Name = "plUpOrDown";
            this.plUpOrDown.Size = new System.Drawing.Size(20, 45);
            this.plUpOrDown.TabIndex = 0;
            // 
            // pbDown
            // 
            this.pbDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDown.Location = new System.Drawing.Point(0, 25);
            this.pbDown.Name = "pbDown";
            this.pbDown.Size = new System.Drawing.Size(20, 20);
            this.pbDown.TabIndex = 1;
            this.pbDown.TabStop = false;
            // 
            // pbUp
            // 
            this.pbUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbUp.Location = new System.Drawing.Point(0, 0);
            this.pbUp.Name = "pbUp";
            this.pbUp.Size = new System.Drawing.Size(20, 20);
            this.pbUp.TabIndex = 0;
            this.pbUp.TabStop = false;
            // 
            // CustomOrderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.plUpOrDown);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CustomOrderControl";
            this.Size = new System.Drawing.Size(215, 50);
            this.plUpOrDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plUpOrDown;
        private System.Windows.Forms.PictureBox pbUp;
        private System.Windows.Forms.PictureBox pbDown;
    }
}
