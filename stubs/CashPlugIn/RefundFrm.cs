// Stand-in for the maker's cash module (see CashPlugIn.cs): its refund dialog, opened by the
// refund hotkey through CashPlugInFrm.SelectOderInfor.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Module.MobilePay;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin.Cash
{
    /// <summary>
    /// 退款：订单号 → 查询订单 → 退款金额（空为全额）、店员账号和密码 → 退款
    /// </summary>
    public class RefundFrm : Form
    {
        private readonly CashService _cashService;
        private readonly TextBox txtOrderId = new TextBox();
        private readonly TextBox txtMoney = new TextBox();
        private readonly TextBox txtAccount = new TextBox { Text = GlobalCacheService.Instance.Session.UserName };
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly Label lblOrder = new Label();
        private readonly Button btnRefund = new Button { Text = "退款", Enabled = false };
        private string _payment;

        public RefundFrm(CashService cashService)
        {
            _cashService = cashService;
            Text = "退款";
            ClientSize = new System.Drawing.Size(360, 230);
            StartPosition = FormStartPosition.CenterParent;
            TopMost = true;
            var btnQuery = new Button { Text = "查询" };
            string[] captions = { "订单号", "退款金额", "店员账号", "店员密码" };
            Control[] boxes = { txtOrderId, txtMoney, txtAccount, txtPassword };
            for (int i = 0; i < captions.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Left = 15, Top = 18 + i * 36, Width = 70 });
                boxes[i].SetBounds(90, 15 + i * 36, 170, 24);
                Controls.Add(boxes[i]);
            }
            btnQuery.SetBounds(270, 13, 75, 28);
            lblOrder.SetBounds(15, 160, 330, 24);
            btnRefund.SetBounds(270, 190, 75, 28);
            Controls.AddRange(new Control[] { btnQuery, lblOrder, btnRefund });
            btnQuery.Click += (sender, e) => Query();
            btnRefund.Click += (sender, e) => Refund();
        }

        private void Query()
        {
            btnRefund.Enabled = false;
            string orderId = txtOrderId.Text.Trim();
            dynamic result = JsonHelper.Deserialize(_cashService.NewGetOrderDetailByOrderId(orderId, PayTypeEnum.None));
            dynamic order = result != null && result.status == "10000" ? ((List<object>)result.lists).Cast<dynamic>().FirstOrDefault(o => o.orderid == orderId) : null;
            if (order == null)
            {
                lblOrder.Text = "没有找到该订单";
                return;
            }
            _payment = order.payment;
            lblOrder.Text = string.Format("{0} 金额 {1} 元，已退 {2} 元{3}", _payment, order.paymoney, order.refundmoney, order.paystatus == "1" ? "" : "（未支付）");
            btnRefund.Enabled = order.paystatus == "1";
        }

        private void Refund()
        {
            var result = _cashService.Refund(txtOrderId.Text.Trim(), txtMoney.Text.Trim(), "收银台退款", txtAccount.Text.Trim(), txtPassword.Text,
                _payment == "cash" ? PayTypeEnum.CashPay : PayTypeEnum.AliPay);
            if (result.Result == ResultCode.Success)
            {
                LFMessageBox.Show(this, "退款成功");
                Close();
            }
            else
            {
                LFMessageBox.Show(this, result.Message);
            }
        }
    }
}
