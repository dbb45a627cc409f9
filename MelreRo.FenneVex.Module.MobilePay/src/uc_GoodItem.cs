/*
 * A WinForms user control that shows one goods line: a name, a count and a clickable delete label
 * above a dashed separator, plus a long-text label that starts hidden. Callers fill it through
 * Init or through the three string properties, which read and write the label texts directly.
 */
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_GoodItem : UserControl
    {
        /// <summary>
        /// Nothing in this class reads or sets this field; callers keep the goods record here.
        /// </summary>
        public GoodsItem Item;

        public uc_GoodItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this text does not make its label visible.
        /// </summary>
        public string LoogText
        {
            get
            {
                return lblGoodLongText.Text;
            }
            set
            {
                lblGoodLongText.Text = value;
            }
        }

        public string GoodName
        {
            get
            {
                return lblGoodName.Text;
            }
            set
            {
                lblGoodName.Text = value;
            }
        }

        public string GoodCount
        {
            get
            {
                return lblGoodCount.Text;
            }
            set
            {
                lblGoodCount.Text = value;
            }
        }

        /// <summary>
        /// Overwrites all three texts, so values set earlier through the properties are replaced.
        /// </summary>
        public void Init(string text, string name, string count)
        {
            lblGoodLongText.Text = text;
            lblGoodName.Text = name;
            lblGoodCount.Text = count;
            // The delete label takes the shared normal color, while the other labels get a fixed
            // dark gray of RGB 51,51,51.
            lblDel.ForeColor = ColorService.Instance.NormalColor;
            lbSpilt.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            lblGoodLongText.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            lblGoodName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            lblGoodCount.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }

        public void DelSelfControl()
        { 
            
        }
    }
}
