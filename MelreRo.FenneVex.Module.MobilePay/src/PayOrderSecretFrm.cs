/*
 * Shows the member's name and card number with a password box, and sets DialogResult from the
 * check. Enter or the confirm label starts CheckPassword, which disables the inputs and runs
 * IMemberService.MemberPaypwd on a worker task. The outcome comes back to the UI thread through
 * BeginInvoke: success sets OK, and anything else re-enables the box with the server message or a
 * generic one. Esc or the × label sets Cancel.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 会员消费密码验证：密码经 IMemberService.MemberPaypwd 校验通过后以 DialogResult.OK 关闭，
    /// 取消或关闭为 DialogResult.Cancel
    /// </summary>
    public class PayOrderSecretFrm : Form
    {
        private readonly IMemberService _memberService;
        private readonly MemberInfo _memberInfo;

        private Panel pnlHeader;
        private Label lblFormTitle;
        private Label lblClose;
        private Label lblMember;
        private TextBox txtPassword;
        private Label lblMessage;
        private Label lblSure;

        public PayOrderSecretFrm(IMemberService memberService, MemberInfo memberInfo)
        {
            _memberService = memberService;
            _memberInfo = memberInfo;
            InitializeComponent();
            // memberInfo is dereferenced here, so it must not be null. Its Id is sent later with
            // the password.
            lblMember.Text = string.Format("会员：{0}  卡号：{1}", memberInfo.Truename, memberInfo.CardNum);
            pnlHeader.BackColor = ColorService.Instance.NormalColor;
            lblSure.BackColor = ColorService.Instance.NormalColor;

            lblSure.Click += (sender, e) => CheckPassword();
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            lblClose.Click += (sender, e) => { DialogResult = DialogResult.Cancel; };
            txtPassword.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // SuppressKeyPress stops the Enter from also being handled as a character by
                    // the TextBox.
                    e.SuppressKeyPress = true;
                    CheckPassword();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                }
            };
            // Focus is set on Shown, once the window is visible and able to take it.
            Shown += (sender, e) => txtPassword.Focus();
        }

        /// <summary>
        /// 校验密码；服务端调用在后台线程，结果回到界面线程处理
        /// </summary>
        private void CheckPassword()
        {
            string password = txtPassword.Text;
            // An empty password is refused locally, without a server call.
            if (password.Length == 0)
            {
                lblMessage.Text = "请输入会员密码";
                return;
            }
            // The inputs stay disabled while the request runs, so Enter or a click cannot start a
            // second check.
            txtPassword.Enabled = false;
            lblSure.Enabled = false;
            lblMessage.Text = "正在验证…";
            Task.Factory.StartNew(() => _memberService.MemberPaypwd(_memberInfo.Id, password)).ContinueWith(t =>
            {
                // The dialog may be closed while waiting, and BeginInvoke on a disposed form would
                // throw.
                if (IsDisposed) return;
                BeginInvoke(new Action(() =>
                {
                    // A faulted task and a null result are treated alike, giving the generic retry
                    // message. Reading t.Result on a faulted task would rethrow its exception.
                    ResultModel<string> result = t.IsFaulted ? null : t.Result;
                    if (result != null && result.Result == ResultCode.Success)
                    {
                        DialogResult = DialogResult.OK;
                        return;
                    }
                    lblMessage.Text = result == null ? "密码验证失败，请重试" : result.Message;
                    txtPassword.Enabled = true;
                    lblSure.Enabled = true;
                    txtPassword.SelectAll();
                    txtPassword.Focus();
                }));
            });
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblFormTitle = new Label();
            this.lblClose = new Label();
            this.lblMember = new Label();
            this.txtPassword = new TextBox();
            this.lblMessage = new Label();
            this.lblSure = new Label();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // pnlHeader
            this.pnlHeader.Controls.Add(this.lblFormTitle);
            this.pnlHeader.Controls.Add(this.lblClose);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Size = new Size(360, 36);
            // lblFormTitle
            this.lblFormTitle.Dock = DockStyle.Fill;
            this.lblFormTitle.ForeColor = Color.White;
            this.lblFormTitle.Font = new Font("微软雅黑", 11F);
            this.lblFormTitle.Text = "会员密码验证";
            this.lblFormTitle.TextAlign = ContentAlignment.MiddleLeft;
            // lblClose
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Dock = DockStyle.Right;
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Font = new Font("微软雅黑", 12F);
            this.lblClose.Size = new Size(36, 36);
            this.lblClose.Text = "×";
            this.lblClose.TextAlign = ContentAlignment.MiddleCenter;
            // lblMember
            this.lblMember.Font = new Font("微软雅黑", 10F);
            this.lblMember.Location = new Point(30, 52);
            this.lblMember.Size = new Size(300, 24);
            // txtPassword
            this.txtPassword.Font = new Font("微软雅黑", 14F);
            this.txtPassword.Location = new Point(30, 82);
            this.txtPassword.Size = new Size(300, 32);
            this.txtPassword.UseSystemPasswordChar = true;
            // lblMessage
            this.lblMessage.Font = new Font("微软雅黑", 9F);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(30, 122);
            this.lblMessage.Size = new Size(300, 22);
            // lblSure
            this.lblSure.Cursor = Cursors.Hand;
            this.lblSure.Font = new Font("微软雅黑", 11F);
            this.lblSure.ForeColor = Color.White;
            this.lblSure.Location = new Point(30, 150);
            this.lblSure.Size = new Size(300, 36);
            this.lblSure.Text = "确定";
            this.lblSure.TextAlign = ContentAlignment.MiddleCenter;
            // PayOrderSecretFrm
            this.BackColor = Color.White;
            this.ClientSize = new Size(360, 210);
            this.Controls.Add(this.lblSure);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblMember);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PayOrderSecretFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PayOrderSecretFrm";
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
