/*
 * A small borderless, topmost notice that shows one pushed fixed-QR-code payment. The amount is on
 * top; pay type, status, local pay time, buyer account, order id and shop are listed below. On
 * `Load` it places itself in the bottom-right corner of the primary screen's working area and
 * starts a 10-second timer. Either that timer or the close label closes it.
 * `ShowWithoutActivation` keeps focus in whatever window the user is in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Model.MQTT;

namespace MelreRo.FenneVex.App
{
    /// <summary>
    /// 固定二维码收款提示：在屏幕右下角显示一笔推送来的固定二维码收款，10 秒后自动关闭
    /// </summary>
    public class FixedQRCodePaymentMessge : Form
    {
        private Panel plTitle;
        private Label lblTitle;
        private Label lblClose;
        private Label lblMoney;
        private Label lblDetail;
        private Timer closeTimer;

        public FixedQRCodePaymentMessge(FixcodeOrderInfor orderInfor)
        {
            InitializeComponent();
            plTitle.BackColor = ColorService.Instance.NormalColor;
            lblMoney.ForeColor = ColorService.Instance.NormalColor;

            // `paymoney` is shown exactly as received, with only the currency sign added.
            lblMoney.Text = string.Format("￥{0}", orderInfor.paymoney);
            // A null `m_paytype` becomes an empty string before the name lookup. `paytime` goes
            // through `UnixTimeText`.
            lblDetail.Text = string.Format("付款方式：{0}\r\n付款状态：{1}\r\n付款时间：{2}\r\n付款账号：{3}\r\n订单号：{4}\r\n门店：{5}",
                FixedQRcodePaymentService.GetPayTypeName(orderInfor.m_paytype ?? string.Empty),
                FixedQRcodePaymentService.GetPayStatusName(orderInfor.paystatus),
                UnixTimeText(orderInfor.paytime),
                orderInfor.buyer_account,
                orderInfor.orderid,
                orderInfor.shopname);

            lblClose.Click += (sender, e) => Close();
            closeTimer.Tick += (sender, e) =>
            {
                // The timer is stopped first so a second tick cannot call `Close` again.
                closeTimer.Stop();
                Close();
            };
            this.Load += (sender, e) =>
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                // Size is already set at `Load`, so the right and bottom edges line up with the
                // working area rather than the full screen.
                this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
                closeTimer.Start();
            };
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// 推送中的时间为 Unix 秒数，按本地时间显示；不是数字时原样显示
        /// </summary>
        private static string UnixTimeText(string unixTime)
        {
            long seconds;
            // A null, empty or non-numeric value such as "abc" fails `TryParse` and is returned
            // unchanged.
            if (!long.TryParse(unixTime, out seconds))
                return unixTime;
            // Seconds are counted from the UTC epoch and then converted to local time. A value
            // outside the `DateTime` range makes `AddSeconds` throw.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not added to a components container, so it is disposed here
                // explicitly.
                closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.plTitle = new Panel();
            this.lblTitle = new Label();
            this.lblClose = new Label();
            this.lblMoney = new Label();
            this.lblDetail = new Label();
            this.closeTimer = new Timer();
            this.plTitle.SuspendLayout();
            this.SuspendLayout();
            // plTitle
            this.plTitle.Controls.Add(this.lblTitle);
            this.plTitle.Controls.Add(this.lblClose);
            this.plTitle.Dock = DockStyle.Top;
            this.plTitle.Size = new Size(300, 32);
            // lblTitle
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("微软雅黑", 10F);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Text = "固定二维码收款";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // lblClose
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Dock = DockStyle.Right;
            this.lblClose.Font = new Font("微软雅黑", 11F);
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Size = new Size(32, 32);
            this.lblClose.Text = "×";
            this.lblClose.TextAlign = ContentAlignment.MiddleCenter;
            // lblMoney
            this.lblMoney.Font = new Font("微软雅黑", 20F, FontStyle.Bold);
            this.lblMoney.Location = new Point(0, 40);
            this.lblMoney.Size = new Size(300, 40);
            this.lblMoney.TextAlign = ContentAlignment.MiddleCenter;
            // lblDetail
            this.lblDetail.Font = new Font("微软雅黑", 9F);
            this.lblDetail.Location = new Point(16, 88);
            this.lblDetail.Size = new Size(272, 112);
            // closeTimer
            this.closeTimer.Interval = 10000;
            // FixedQRCodePaymentMessge
            this.BackColor = Color.White;
            this.ClientSize = new Size(300, 210);
            this.Controls.Add(this.lblDetail);
            this.Controls.Add(this.lblMoney);
            this.Controls.Add(this.plTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FixedQRCodePaymentMessge";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "FixedQRCodePaymentMessge";
            this.TopMost = true;
            this.plTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
