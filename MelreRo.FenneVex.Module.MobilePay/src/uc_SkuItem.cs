/*
 * Shows one coupon as a clickable row with its item name, SKU name and a check image. A click on
 * the row or any of its labels flips IsChecked, whose setter repaints through SetChecked, and
 * OnCheckedChanged then reports the coupon and its new state. Hover shading and the app colour
 * listener only repaint the background and leave the checked state alone.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_SkuItem : UserControl
    {
        AliCouponInfo info;
        bool isChecked = false;

        public AliCouponInfo Info {
            get { return info; }
            set { info = value; }
        }

        /// <summary>
        /// The repaint runs only on a real change, and setting this from code never raises
        /// OnCheckedChanged; only a click does.
        /// </summary>
        public bool IsChecked {
            get { return isChecked; }
            set {
                if (isChecked != value) {
                    isChecked = value; 
                    SetChecked(IsChecked);
                }
            }
        }

        public event EventHandler<SkuItemCheckedChanged> OnCheckedChanged;

        /// <summary>
        /// info is read at once for its names, so a null argument throws here.
        /// </summary>
        public uc_SkuItem(AliCouponInfo info)
        {
            InitializeComponent();
            this.info = info;
            this.BackColor = Color.White;

            lblChk.Image = ImagesContainer.GetImage("checkbox_frame.png");
            lblName.Text = info.ItemName;
            lblBrandName.Text = info.SkuName ;

            lblChk.Image = ImagesContainer.GetImage("icon_check.png");
            // The labels cover most of the row, so their clicks go to the same toggle as the row
            // itself.
            lblChk.Click += uc_SkuItem_Click;
            lblName.Click += uc_SkuItem_Click;
            lblBrandName.Click += uc_SkuItem_Click;
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // Unsubscribing on dispose stops the shared ColorService from calling into a disposed
            // row.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        /// <summary>
        /// The toggle runs before the event, so the args carry the new state, e.g. clicking a
        /// checked row reports IsChecked false.
        /// </summary>
        void uc_SkuItem_Click(object sender, EventArgs e)
        {
            IsChecked = !IsChecked;
            if (OnCheckedChanged != null)
            {
                SkuItemCheckedChanged args = new SkuItemCheckedChanged();
                args.Data = info;
                args.IsChecked = isChecked;

                OnCheckedChanged(this, args);
            }
        }

        private void SetChecked(bool isChecked)
        {
            if (isChecked)
            {
                this.lblChk.Image = ImagesContainer.GetImage("icon_checked.png");
                this.BackColor = ColorService.Instance.NormalColor;
                lblName.ForeColor = Color.White;
                lblBrandName.ForeColor = Color.White;
            }
            else
            {
                this.lblChk.Image = ImagesContainer.GetImage("icon_check.png");
                this.BackColor = Color.White;
                lblName.ForeColor = Color.Black;
                lblBrandName.ForeColor = Color.Black;
            }
        }

        private void uc_SkuItem_MouseEnter(object sender, EventArgs e)
        {
            // Hover shading applies only to unchecked rows so the selected colour stays visible.
            if (!IsChecked)
            {
                this.BackColor = Color.FromArgb(248, 248, 248);
            }
        }

        private void uc_SkuItem_MouseLeave(object sender, EventArgs e)
        {
            if (!IsChecked)
            {
                this.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Only a checked row takes NormalColor here; it reruns on an app colour change so a
        /// selected row follows the new colour.
        /// </summary>
        private void InitControlColor()
        {
            if (isChecked)
            {
                this.BackColor = ColorService.Instance.NormalColor;
            }
        }

        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }
    }

    public class SkuItemCheckedChanged : EventArgs
    {
        AliCouponInfo data;
        bool isChecked = false;

        public AliCouponInfo Data {
            get { return data; }
            set { data = value; }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }
    }
}
