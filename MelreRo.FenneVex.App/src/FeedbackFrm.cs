/*
 * A borderless feedback dialog. It collects a type, some text and a phone number, and submits them
 * through the main form's `_otherService.Feedback` on a background task. While the dialog is open,
 * the main form shows its mask layer. `CloseForm` hides that mask, unsubscribes from theme color
 * changes and disposes the dialog, so every exit path goes through it. The title panel and title
 * label drag the window, and the title bar and submit button follow the current theme color.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 问题反馈：类型、内容和联系电话经主窗体的 IOtherService.Feedback 提交
    /// </summary>
    public class FeedbackFrm : Form
    {
        private readonly MainFrm _mainFrm;
        /// <summary>
        /// Cursor offset inside the title bar, recorded at mouse-down and used by `DragFormMove` to
        /// place the form.
        /// </summary>
        private int _formX;
        private int _formY;

        private Panel plTitle;
        private Label lblTitle;
        private Label lblClose;
        private Label lblType;
        private ComboBox cbType;
        private Label lblContent;
        private TextBox tbContent;
        private Label lblTel;
        private TextBox tbTel;
        private Label lblNotify;
        private Label lblSave;

        public FeedbackFrm(MainFrm mainFrm)
        {
            InitializeComponent();
            _mainFrm = mainFrm;
            InitControlColor();

            plTitle.MouseDown += DragFormDown;
            plTitle.MouseMove += DragFormMove;
            lblTitle.MouseDown += DragFormDown;
            lblTitle.MouseMove += DragFormMove;
            // The close label uses `CloseForm` instead of `Close`, so the mask layer and the color
            // subscription are both removed.
            lblClose.Click += (sender, e) => CloseForm();
            lblSave.Click += lblSave_Click;
            this.Load += (sender, e) =>
            {
                // 与其它对话框一样，打开时给主窗体加遮罩层，关闭时移除
                _mainFrm.SetOpaqueLayerFrmShow();
                tbContent.Focus();
            };
            // The singleton event holds a reference to this form until `CloseForm` removes the
            // handler.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
        }

        /// <summary>
        /// 提交反馈；类型按选项序号传 "1"～"3"
        /// </summary>
        private void lblSave_Click(object sender, EventArgs e)
        {
            // `SelectedIndex` 0..2 becomes "1".."3". For example, "程序问题" at index 1 is sent as
            // "2". The list style and the initial index of 0 keep a selection present.
            string type = (cbType.SelectedIndex + 1).ToString();
            string suggest = tbContent.Text.Trim();
            string tel = tbTel.Text.Trim();
            // Whitespace-only content trims to empty and is rejected before any request. The phone
            // number may be empty.
            if (suggest.Length == 0)
            {
                lblNotify.Text = "提示：反馈内容不能为空!";
                tbContent.Focus();
                return;
            }
            string company = GlobalCacheService.Instance.ShopConfig.ShopName;
            // Disabled so a second click cannot send a duplicate request. It is re-enabled only on
            // a non-success result.
            lblSave.Enabled = false;
            Task.Factory.StartNew(() =>
            {
                var result = _mainFrm._otherService.Feedback(type, suggest, tel, company);
                // The user may close the dialog while the request runs. This check skips the
                // `Invoke` calls on a disposed form.
                if (this.IsDisposed) return;
                if (result.Result == ResultCode.Success)
                {
                    this.Invoke(new Action(() => { lblNotify.Text = "提示：反馈成功，感谢您的意见!"; }));
                    // The sleep runs on the worker thread, so the UI keeps showing the success
                    // text for half a second before closing.
                    System.Threading.Thread.Sleep(500);
                    this.Invoke(new Action(CloseForm));
                }
                else
                {
                    this.Invoke(new Action(() =>
                    {
                        lblNotify.Text = "提示：" + result.Message;
                        lblSave.Enabled = true;
                    }));
                }
            }).ContinueWith(t =>
            {
                // Runs only when the task faulted, for example when `Feedback` throws. Reading
                // `t.Exception` marks the exception as observed, and nothing else is done.
                var exception = t.Exception;
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void CloseForm()
        {
            ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            _mainFrm.SetOpaqueLayerFrmHide();
            this.Dispose();
        }

        private void InitControlColor()
        {
            this.plTitle.BackColor = ColorService.Instance.NormalColor;
            this.lblSave.BackColor = ColorService.Instance.NormalColor;
        }

        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        private void DragFormDown(object sender, MouseEventArgs e)
        {
            // Example: pressing at (50, 10) in the title stores 49 and 9. If the cursor then moves
            // to screen X 650, `DragFormMove` sets `Left` to 601.
            _formX = e.X - 1;
            _formY = e.Y - 1;
        }

        private void DragFormMove(object sender, MouseEventArgs e)
        {
            // Only a move with the left button held drags the form.
            if (e.Button == MouseButtons.Left)
            {
                this.Left = Cursor.Position.X - _formX;
                this.Top = Cursor.Position.Y - _formY;
            }
        }

        private void InitializeComponent()
        {
            this.plTitle = new Panel();
            this.lblTitle = new Label();
            this.lblClose = new Label();
            this.lblType = new Label();
            this.cbType = new ComboBox();
            this.lblContent = new Label();
            this.tbContent = new TextBox();
            this.lblTel = new Label();
            this.tbTel = new TextBox();
            this.lblNotify = new Label();
            this.lblSave = new Label();
            this.plTitle.SuspendLayout();
            this.SuspendLayout();
            // plTitle
            this.plTitle.Controls.Add(this.lblTitle);
            this.plTitle.Controls.Add(this.lblClose);
            this.plTitle.Dock = DockStyle.Top;
            this.plTitle.Size = new Size(420, 36);
            // lblTitle
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("微软雅黑", 11F);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Text = "问题反馈";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // lblClose
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Dock = DockStyle.Right;
            this.lblClose.Font = new Font("微软雅黑", 12F);
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Size = new Size(36, 36);
            this.lblClose.Text = "×";
            this.lblClose.TextAlign = ContentAlignment.MiddleCenter;
            // lblType
            this.lblType.Location = new Point(20, 52);
            this.lblType.Size = new Size(70, 24);
            this.lblType.Text = "反馈类型：";
            this.lblType.TextAlign = ContentAlignment.MiddleLeft;
            // cbType
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(new object[] { "功能建议", "程序问题", "其他" });
            this.cbType.Location = new Point(95, 52);
            this.cbType.SelectedIndex = 0;
            this.cbType.Size = new Size(300, 24);
            // lblContent
            this.lblContent.Location = new Point(20, 86);
            this.lblContent.Size = new Size(70, 24);
            this.lblContent.Text = "反馈内容：";
            this.lblContent.TextAlign = ContentAlignment.MiddleLeft;
            // tbContent
            this.tbContent.Location = new Point(95, 86);
            this.tbContent.MaxLength = 500;
            this.tbContent.Multiline = true;
            this.tbContent.ScrollBars = ScrollBars.Vertical;
            this.tbContent.Size = new Size(300, 120);
            // lblTel
            this.lblTel.Location = new Point(20, 216);
            this.lblTel.Size = new Size(70, 24);
            this.lblTel.Text = "联系电话：";
            this.lblTel.TextAlign = ContentAlignment.MiddleLeft;
            // tbTel
            this.tbTel.Location = new Point(95, 216);
            this.tbTel.MaxLength = 20;
            this.tbTel.Size = new Size(300, 24);
            // lblNotify
            this.lblNotify.ForeColor = Color.Red;
            this.lblNotify.Location = new Point(20, 248);
            this.lblNotify.Size = new Size(375, 22);
            // lblSave
            this.lblSave.Cursor = Cursors.Hand;
            this.lblSave.Font = new Font("微软雅黑", 11F);
            this.lblSave.ForeColor = Color.White;
            this.lblSave.Location = new Point(95, 276);
            this.lblSave.Size = new Size(300, 34);
            this.lblSave.Text = "提交";
            this.lblSave.TextAlign = ContentAlignment.MiddleCenter;
            // FeedbackFrm
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 330);
            this.Controls.Add(this.lblSave);
            this.Controls.Add(this.lblNotify);
            this.Controls.Add(this.tbTel);
            this.Controls.Add(this.lblTel);
            this.Controls.Add(this.tbContent);
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.plTitle);
            this.Font = new Font("微软雅黑", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FeedbackFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FeedbackFrm";
            this.plTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
