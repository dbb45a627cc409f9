/*
 * A single 30-pixel-high row of a printer list showing name, type and an operation column as
 * borderless read-only text boxes. Two narrow panels between the columns paint as grey separators.
 * Callers set the three texts through the string properties and use the public pnlDo panel and its
 * edit and delete links, which start hidden, for the operation area.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App.Controls
{
    public class PrinterRow : UserControl
    {
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        public TextBox lblPrinterName;
        public TextBox lblPrinterType;
        public TextBox lbDoEvent;
        private Label label1;
        public Panel pnlDo;
        public LinkLabel linkLblDel;
        public LinkLabel linkLblEdit;

        public PrinterRow()
        {
            InitializeComponent();
            InitStyle();
            // HideSelection false keeps a selection in the name box drawn when it lacks focus, and
            // SelectionStart 0 puts the caret before the first character.
            lblPrinterName.SelectedText = "";
            lblPrinterName.HideSelection = false;
            lblPrinterName.SelectionStart = 0;
        }


        /// <summary>
        /// 初始化样式
        /// </summary>
        void InitStyle()
        {
            //绑定边框绘制
            this.Paint += (object sender, PaintEventArgs e) =>
            {
                //绘制边框
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.FromArgb(188, 188, 188), ButtonBorderStyle.Solid);
            };

            //两个Panel的边框绑定
            panel1.Paint += (object sender, PaintEventArgs e) =>
            {
                //绘制border 带参数方法
                ControlPaint.DrawBorder(e.Graphics,//用于绘制边框的Graphics对象引用
                    (sender as Panel).ClientRectangle,//将要划分的区域
                    Color.FromArgb(188, 188, 188),1,ButtonBorderStyle.Solid,//左方颜色边框
                    Color.FromArgb(188, 188, 188),1,ButtonBorderStyle.Solid,//上方颜色边框
                    Color.FromArgb(188, 188, 188),0,ButtonBorderStyle.Solid,//右方颜色边框
                    Color.FromArgb(188, 188, 188),1,ButtonBorderStyle.Solid);//下方颜色边框

            };
            // Both separators draw their left, top and bottom edges 1 px wide and the right edge
            // at 0 px, so each 10 px panel shows as a grey box open on its right side.
            panel2.Paint += (object sender, PaintEventArgs e) =>
            {
               //绘制border 带参数方法
                ControlPaint.DrawBorder(e.Graphics,//用于绘制边框的Graphics对象引用
                    (sender as Panel).ClientRectangle,//将要划分的区域
                    Color.FromArgb(188, 188, 188),1,ButtonBorderStyle.Solid,//左方颜色边框
                    Color.FromArgb(188, 188, 188),1,ButtonBorderStyle.Solid,//上方颜色边框
                    Color.FromArgb(188, 188, 188),0,ButtonBorderStyle.Solid,//右方颜色边框
                    Color.FromArgb(188, 188, 188),1,ButtonBorderStyle.Solid);//下方颜色边框
            };

            // Read-only text boxes still let the user select and copy a printer's text but not
            // edit it.
            lbDoEvent.ReadOnly = true;
            lblPrinterName.ReadOnly = true;
            lblPrinterType.ReadOnly = true;
        }


        /// <summary>
        /// Returns the designer position of the operation text, (297, 8), so callers can place
        /// their own controls in that column.
        /// </summary>
        [DescriptionAttribute("操作区域自定义控件初始位置信息")]
        public Point DoControlPoint
        {
            get
            {
                return this.lbDoEvent.Location;
            }
        }


        /// <summary>
        /// The three string properties pass straight through to their text boxes with no checks.
        /// </summary>
        public string PrinterName
        {
            get { return lblPrinterName.Text; }
            set
            {
                lblPrinterName.Text = value;
            }
        }

        public string PrinterType
        {
            get { return lblPrinterType.Text; }
            set
            {
                lblPrinterType.Text = value;
            }
        }

        public string DoEventStr
        {
            get { return lbDoEvent.Text; }
            set
            {
                lbDoEvent.Text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlDo, at (269, 5), covers the operation column and starts hidden; linkLblEdit and the
        /// separator label also start hidden, so only 删除 shows once pnlDo is made visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPrinterName = new TextBox();
            this.lblPrinterType = new TextBox();
            this.lbDoEvent = new TextBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.pnlDo = new Panel();
            this.label1 = new Label();
            this.linkLblDel = new LinkLabel();
            this.linkLblEdit = new LinkLabel();
            this.pnlDo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrinterName
            // 
            this.lblPrinterName.BorderStyle = BorderStyle.None;
            this.lblPrinterName.Font = new Font("宋体", 10F);
            this.lblPrinterName.ForeColor = Color.DimGray;
            this.lblPrinterName.Location = new Point(16, 8);
            this.lblPrinterName.Multiline = true;
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new Size(114, 14);
            this.lblPrinterName.TabIndex = 0;
            this.lblPrinterName.Text = "打印机名称";
            // 
            // lblPrinterType
            // 
            this.lblPrinterType.BorderStyle = BorderStyle.None;
            this.lblPrinterType.Font = new Font("宋体", 10F);
            this.lblPrinterType.ForeColor = Color.DimGray;
            this.lblPrinterType.Location = new Point(169, 8);
            this.lblPrinterType.Multiline = true;
            this.lblPrinterType.Name = "lblPrinterType";
            this.lblPrinterType.Size = new Size(72, 14);
            this.lblPrinterType.TabIndex = 3;
            this.lblPrinterType.Text = "类型";
            // 
            // lbDoEvent
            // 
            this.lbDoEvent.BorderStyle = BorderStyle.None;
            this.lbDoEvent.Font = new Font("宋体", 10F);
            this.lbDoEvent.ForeColor = Color.DimGray;
            this.lbDoEvent.Location = new Point(297, 8);
            this.lbDoEvent.Name = "lbDoEvent";
            this.lbDoEvent.Size = new Size(35, 16);
            this.lbDoEvent.TabIndex = 4;
            this.lbDoEvent.Text = "操作";
            // 
            // panel1
            // 
            this.panel1.Location = new Point(148, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(10, 30);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Location = new Point(247, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(10, 30);
            this.panel2.TabIndex = 6;
            // 
            // pnlDo
            // 
            this.pnlDo.Controls.Add(this.linkLblDel);
            this.pnlDo.Controls.Add(this.label1);
            this.pnlDo.Controls.Add(this.linkLblEdit);
            this.pnlDo.Location = new Point(269, 5);
            this.pnlDo.Name = "pnlDo";
            this.pnlDo.Size = new Size(90, 21);
            this.pnlDo.TabIndex = 7;
            this.pnlDo.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(188, 188, 188);
            this.label1.Location = new Point(39, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(11, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "|";
            this.label1.Visible = false;
            // 
            // linkLblDel
            // 
            this.linkLblDel.AutoSize = true;
            this.linkLblDel.LinkColor = Color.FromArgb(25, 158, 216);
            this.linkLblDel.Location = new Point(29, 4);
            this.linkLblDel.Name = "linkLblDel";
            this.linkLblDel.Size = new Size(29, 12);
            this.linkLblDel.TabIndex = 1;
            this.linkLblDel.TabStop = true;
            this.linkLblDel.Text = "删除";
            // 
            // linkLblEdit
            // 
            this.linkLblEdit.AutoSize = true;
            this.linkLblEdit.LinkColor = Color.FromArgb(25, 158, 216);
            this.linkLblEdit.Location = new Point(12, 4);
            this.linkLblEdit.Name = "linkLblEdit";
            this.linkLblEdit.Size = new Size(29, 12);
            this.linkLblEdit.TabIndex = 0;
            this.linkLblEdit.TabStop = true;
            this.linkLblEdit.Text = "编辑";
            this.linkLblEdit.Visible = false;
            // 
            // PrinterRow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlDo);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbDoEvent);
            this.Controls.Add(this.lblPrinterType);
            this.Controls.Add(this.lblPrinterName);
            this.Name = "PrinterRow";
            this.Size = new Size(376, 30);
            this.pnlDo.ResumeLayout(false);
            this.pnlDo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
