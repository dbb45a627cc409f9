using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;

namespace MelreRo.FenneVex.App.PrinterFrm
{
    /// <summary>
    /// 手动添加打印机：名称可从系统打印机中选或直接输入，类型为本地或网络打印机，
    /// 确定后加入打开着的自定义打印机列表（ConfPrinterFrm）
    /// </summary>
    public class AddPrinterFrm : Form
    {
        private Panel plTitle;
        private Label lblTitle;
        private Label lblClose;
        private Label lblName;
        private ComboBox cbPrinterName;
        private Label lblType;
        private ComboBox cbPrinterType;
        private Label lblNotify;
        private Label lblSave;

        /// <summary>
        /// cbPrinterName keeps the default editable style, so installed printers are only
        /// suggestions and any typed name is accepted.
        /// </summary>
        public AddPrinterFrm()
        {
            InitializeComponent();
            plTitle.BackColor = ColorService.Instance.NormalColor;
            lblSave.BackColor = ColorService.Instance.NormalColor;
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cbPrinterName.Items.Add(printer);
            }
            // 网络打印机的名称形如 \\服务器\打印机
            cbPrinterName.TextChanged += (sender, e) =>
            {
                // Index 1 is 网络打印机 and 0 is 本地打印机, following the item order set in
                // InitializeComponent.
                cbPrinterType.SelectedIndex = cbPrinterName.Text.Contains("\\") ? 1 : 0;
            };
            lblClose.Click += (sender, e) => Close();
            lblSave.Click += lblSave_Click;
        }

        private void lblSave_Click(object sender, EventArgs e)
        {
            string printer = cbPrinterName.Text.Trim();
            if (printer.Length == 0)
            {
                lblNotify.Text = "提示：打印机名称不能为空!";
                cbPrinterName.Focus();
                return;
            }
            ConfPrinterFrm confPrinterFrm = System.Windows.Forms.Application.OpenForms.OfType<ConfPrinterFrm>().FirstOrDefault();
            if (confPrinterFrm == null)
            {
                lblNotify.Text = "提示：自定义打印机窗口已关闭!";
                return;
            }
            // The type is passed as the shown text, which is never empty, so add_dy_printRow does
            // no lookup by name.
            confPrinterFrm.add_dy_printRow(printer, cbPrinterType.Text);
            // The form closes even when the name was a duplicate and no row was added.
            Close();
        }

        private void InitializeComponent()
        {
            this.plTitle = new Panel();
            this.lblTitle = new Label();
            this.lblClose = new Label();
            this.lblName = new Label();
            this.cbPrinterName = new ComboBox();
            this.lblType = new Label();
            this.cbPrinterType = new ComboBox();
            this.lblNotify = new Label();
            this.lblSave = new Label();
            this.plTitle.SuspendLayout();
            this.SuspendLayout();
            // plTitle
            this.plTitle.Controls.Add(this.lblTitle);
            this.plTitle.Controls.Add(this.lblClose);
            this.plTitle.Dock = DockStyle.Top;
            this.plTitle.Size = new Size(360, 36);
            // lblTitle
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("微软雅黑", 11F);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Text = "添加打印机";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // lblClose
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Dock = DockStyle.Right;
            this.lblClose.Font = new Font("微软雅黑", 12F);
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Size = new Size(36, 36);
            this.lblClose.Text = "×";
            this.lblClose.TextAlign = ContentAlignment.MiddleCenter;
            // lblName
            this.lblName.Location = new Point(20, 54);
            this.lblName.Size = new Size(80, 24);
            this.lblName.Text = "打印机名称：";
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            // cbPrinterName
            this.cbPrinterName.Location = new Point(105, 54);
            this.cbPrinterName.Size = new Size(230, 24);
            // lblType
            this.lblType.Location = new Point(20, 90);
            this.lblType.Size = new Size(80, 24);
            this.lblType.Text = "打印机类型：";
            this.lblType.TextAlign = ContentAlignment.MiddleLeft;
            // cbPrinterType
            this.cbPrinterType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPrinterType.Items.AddRange(new object[] { "本地打印机", "网络打印机" });
            this.cbPrinterType.Location = new Point(105, 90);
            this.cbPrinterType.SelectedIndex = 0;
            this.cbPrinterType.Size = new Size(230, 24);
            // lblNotify
            this.lblNotify.ForeColor = Color.Red;
            this.lblNotify.Location = new Point(20, 122);
            this.lblNotify.Size = new Size(315, 22);
            // lblSave
            this.lblSave.Cursor = Cursors.Hand;
            this.lblSave.Font = new Font("微软雅黑", 11F);
            this.lblSave.ForeColor = Color.White;
            this.lblSave.Location = new Point(105, 150);
            this.lblSave.Size = new Size(230, 34);
            this.lblSave.Text = "确定";
            this.lblSave.TextAlign = ContentAlignment.MiddleCenter;
            // AddPrinterFrm
            this.BackColor = Color.White;
            this.ClientSize = new Size(360, 204);
            this.Controls.Add(this.lblSave);
            this.Controls.Add(this.lblNotify);
            this.Controls.Add(this.cbPrinterType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cbPrinterName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.plTitle);
            this.Font = new Font("微软雅黑", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AddPrinterFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AddPrinterFrm";
            this.plTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
