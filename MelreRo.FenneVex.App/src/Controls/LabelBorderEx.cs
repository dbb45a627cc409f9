/*
 * Label that draws a rectangular border sized to its text. Changing the text measures it and
 * computes a width, a border rectangle and padding that centre the text, then repaints. Painting
 * applies those values to the label and draws the border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App.Controls {
    public class LabelBorderEx : Label {

        [System.ComponentModel.Browsable(true)]
        public string PaintText { get; set; }
        [System.ComponentModel.Browsable(true)]
        public System.Drawing.Size PaintSize { get; set; }
        [System.ComponentModel.Browsable(true)]
        public Rectangle PaintRectangle { get; set; }
        [System.ComponentModel.Browsable(true)]
        public int WordPaddingTop { get; set; }
        [System.ComponentModel.Browsable(true)]
        public int WordPaddingLeft { get; set; }
        [System.ComponentModel.Browsable(true)]
        public Color PaintForeColor { get; set; }
        [System.ComponentModel.Browsable(true)]
        public Color PaintBorderColor { get; set; }


        /// <summary>
        /// Size, padding and colours are set here on each paint, so values computed in
        /// OnTextChanged only take effect once the label is painted.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {

            base.OnPaint(e);
            this.AutoSize = false;
            this.ForeColor = PaintForeColor;
            this.BackColor = Color.Transparent;
            this.Size = PaintSize;
            this.Padding = new Padding(WordPaddingLeft,WordPaddingTop,this.Padding.Right,this.Padding.Bottom);
            Graphics g = e.Graphics;
            g.DrawRectangle(new Pen(new SolidBrush(PaintBorderColor)), PaintRectangle);
        }

        public LabelBorderEx() {
            InitializeComponent();
        }
        protected override void OnLayout(LayoutEventArgs levent) {
            base.OnLayout(levent);
        }

        /// <summary>
        /// Measures with a fixed 9-point font, not the label's Font. Example: a measured width of
        /// 40.7 gives 40, so the width is 48 and the rectangle width is 46. Left padding is then
        /// (46-40)/2+2 = 5. With a height of 20, the rectangle height is 18 and the top padding is
        /// 9-5 = 4.
        /// </summary>
        protected override void OnTextChanged(EventArgs e) {
            base.OnTextChanged(e);
            Graphics g1 = this.CreateGraphics();
            System.Drawing.SizeF siz = g1.MeasureString(Text,new Font("宋体", 9));
            var txwidth = siz.Width;
            string cuttingTxt = ((int)txwidth).ToString();
            PaintSize = new System.Drawing.Size(int.Parse(cuttingTxt) + 8, this.Size.Height);
            PaintRectangle = new Rectangle(0,0,PaintSize.Width-2,PaintSize.Height -2);
            WordPaddingTop = PaintRectangle.Height / 2 - 5;
            WordPaddingLeft = ((PaintRectangle.Width - int.Parse(cuttingTxt) )/2) + 2;
            this.Invalidate();
            g1.Dispose();
        }


        #region 组件设计器生成的代码
        private void InitializeComponent() {
            // 
            // LabelBorderEx
            // 
            this.SuspendLayout();
            this.Padding = new Padding(0,5,0,0);
            this.Text = "LabelBorderEx";
            this.PaintForeColor = System.Drawing.Color.FromArgb(255,58,170,36);
            this.PaintBorderColor = System.Drawing.Color.FromArgb(255,58,170,36);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
