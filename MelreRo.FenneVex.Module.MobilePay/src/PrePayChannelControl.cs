/*
 * Builds three 290x340 panels stacked at the same origin: the pay-type picker starts visible,
 * while the scan-code and QR-code panels start hidden and are shown one at a time by Enter, Esc
 * and Active in the other half of this class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class PrePayChannelControl : UserControl
    {
        private IContainer components = null;

        /// <summary>
        /// 二维码界面
        /// </summary>
        public uc_PrePayQrCode uc_QrCode;
        /// <summary>
        /// 支付类型选择界面
        /// </summary>
        public uc_CheckPrePayType uc_CheckPayType;
        /// <summary>
        /// 扫码模块界面
        /// </summary>
        public uc_PrePayScanCode uc_ScanCode;


        /// <summary>
        /// 清理组件资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base control also disposes the three child panels added to Controls.
            base.Dispose(disposing);
        }


		#region 组件设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
        {
            this.uc_QrCode = new uc_PrePayQrCode();
            this.uc_CheckPayType = new uc_CheckPrePayType();
            this.uc_ScanCode = new uc_PrePayScanCode();
            this.SuspendLayout();
            // 
            // uc_QrCode
            // 
            this.uc_QrCode.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.uc_QrCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_QrCode.Location = new System.Drawing.Point(0, 0);
            this.uc_QrCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_QrCode.Name = "uc_QrCode";
            this.uc_QrCode.Size = new System.Drawing.Size(290, 340);
            this.uc_QrCode.TabIndex = 1;
            this.uc_QrCode.Visible = false;
            // 
            // uc_CheckPayType
            // 
            this.uc_CheckPayType.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.uc_CheckPayType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_CheckPayType.Location = new System.Drawing.Point(0, 0);
            this.uc_CheckPayType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_CheckPayType.Name = "uc_CheckPayType";
            this.uc_CheckPayType.Size = new System.Drawing.Size(290, 340);
            this.uc_CheckPayType.TabIndex = 0;
            // 
            // uc_ScanCode
            // 
            this.uc_ScanCode.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.uc_ScanCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_ScanCode.Location = new System.Drawing.Point(0, 0);
            this.uc_ScanCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_ScanCode.Name = "uc_ScanCode";
            this.uc_ScanCode.Size = new System.Drawing.Size(290, 340);
            this.uc_ScanCode.TabIndex = 2;
            this.uc_ScanCode.Visible = false;
            // 
            // PrePayChannelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.Controls.Add(this.uc_CheckPayType);
            this.Controls.Add(this.uc_QrCode);
            this.Controls.Add(this.uc_ScanCode);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PrePayChannelControl";
            this.Size = new System.Drawing.Size(290, 340);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
