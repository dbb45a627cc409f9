/*
 * Runs the customer-facing payment screen: a large amount label, one picture and a tip line inside
 * a centred panel. Callers drive it through states: Reset clears it, SetResult shows the amount
 * with either a scan background or a QR-code thumbnail, and Success, Failure or Cancel swap in a
 * status icon. On Load, the container panel is centred in the maximised, borderless window.
 */
using System.Windows.Forms;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.App
{
    public partial class CustomerFrm : Form
    {
        public CustomerFrm()
        {
            // Controls must exist before Init touches them.
            this.InitializeComponent();

            this.Init();
        }

        /// <summary>
        /// The designer sets lblTip to a prompt, so Init blanks it and the image to start empty; it
        /// does the same as Reset.
        /// </summary>
        private void Init()
        {
            this.lblMoney.Text = "0";
            this.pbResult.Image = null;
            this.lblTip.Text = string.Empty;
        }

        public void Reset()
        {
            this.lblMoney.Text = "0";
            this.pbResult.Image = null;
            this.lblTip.Text = string.Empty;
        }

        public void SetResult(string money, string qrCodeImagePath)
        {
            this.lblMoney.Text = money;
            // There are three cases for qrCodeImagePath: null or empty shows the scan background
            // with a barcode prompt, "0" only clears the tip, and any other value is read as an
            // image file.
            if (string.IsNullOrEmpty(qrCodeImagePath))
            {
                this.pbResult.Image = ImagesContainer.GetImage("scan_bg.gif");
                this.lblTip.Text = "请出示手机付款条码";
            }
            else if (qrCodeImagePath == "0")
            {
                // The "0" case leaves whatever image is already in pbResult.
                this.lblTip.Text = "";
            }
            else
            {
                // The thumbnail is a separate image, so it stays valid after the full image is
                // disposed at the end of the using block; 231 matches pbResult's width.
                using (System.Drawing.Image fullImage = System.Drawing.Image.FromFile(qrCodeImagePath))
                {
                    this.pbResult.Image = fullImage.GetThumbnailImage(231, 231, null, new System.IntPtr());
                }
                this.lblTip.Text = "请扫描当前屏幕二维码";
            }
        }

        public void Success()
        {
            // lblMoney keeps the amount from SetResult; Failure and Cancel follow the same pattern
            // with their own icons.
            this.pbResult.Image = ImagesContainer.GetImage("icon_tipsuccess.png");
            this.lblTip.Text = string.Empty;
        }

        public void Failure()
        {
            this.pbResult.Image = ImagesContainer.GetImage("icon_tiperror.png");
            this.lblTip.Text = string.Empty;
        }

        public void Cancel()
        {
            this.pbResult.Image = ImagesContainer.GetImage("icon_tipcancel.png");
            this.lblTip.Text = string.Empty;
        }

        private void CustomerFrm_Load(object sender, System.EventArgs e)
        {
            // This centres the panel and clamps to 0 when the form is narrower. Example: a
            // 1920-wide form and a 523-wide panel give (1920 - 523) / 2 = 698 with integer
            // division.
            int x = this.Width - this.plContainer.Width;
            if (x > 0)
            {
                x /= 2;
            }
            else
            {
                x = 0;
            }

            int y = this.Height - this.plContainer.Height;
            if (y > 0)
            {
                y /= 2;
            }
            else
            {
                y = 0;
            }

            this.plContainer.Location = new System.Drawing.Point(x, y);
        }
    }
}
