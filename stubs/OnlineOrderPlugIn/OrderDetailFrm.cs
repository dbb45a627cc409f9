// Stand-in for the maker's online-order module (see OnlineOrderPlugIn.cs): the two order detail
// windows that the main window's refund alert NotifyFrm creates by reflection, with the constructor
// (program context, service, owner, order type, order id) and the field _isSetOpaqueLayerFrmShow
// that it uses. Each shows the order and its refund request and agrees to or refuses the refund.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin.OnlineOrder
{
    /// <summary>
    /// 订单详情：订单、商品、退款申请，同意或拒绝退款
    /// </summary>
    public class OrderDetailFrm : Form
    {
        /// <summary>
        /// 是否显示主窗体的透明层；NotifyFrm 打开详情时设为 false（这个替身不显示透明层）
        /// </summary>
        public bool _isSetOpaqueLayerFrmShow;

        private readonly IOnlineOrderService _onlineOrderService;
        private readonly string _orderId;
        private readonly ListBox lstDetail = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };

        protected OrderDetailFrm(string title, IOnlineOrderService onlineOrderService, OnlineOrderTypeEnum orderType, string orderId)
        {
            _onlineOrderService = onlineOrderService;
            _orderId = orderId;
            // 关闭后 NotifyFrm 按它关闭退款申请
            GlobalCacheService.Instance.CurrentRefundOrderID = orderId;
            Text = title;
            Size = new Size(520, 460);
            StartPosition = FormStartPosition.CenterScreen;
            var txtReason = new TextBox { Width = 200 };
            var btnAgree = new Button { Text = "同意退款", AutoSize = true };
            var btnRefuse = new Button { Text = "拒绝退款", AutoSize = true };
            var btnClose = new Button { Text = "关闭", AutoSize = true, DialogResult = DialogResult.Cancel };
            CancelButton = btnClose;
            var plChoice = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            plChoice.Controls.AddRange(new Control[] { new Label { Text = "原因", AutoSize = true, Margin = new Padding(3, 8, 0, 0) }, txtReason, btnAgree, btnRefuse, btnClose });
            Controls.Add(lstDetail);
            Controls.Add(plChoice);
            btnAgree.Click += (sender, e) => Decide(1, txtReason.Text.Trim(), btnAgree, btnRefuse);
            btnRefuse.Click += (sender, e) => Decide(0, txtReason.Text.Trim(), btnAgree, btnRefuse);

            var detail = onlineOrderService.GetOrderDetail(orderType, orderId);
            var order = detail.Data;
            if (order == null)
            {
                lstDetail.Items.Add("订单 " + orderId + "：" + detail.Message);
            }
            else
            {
                lstDetail.Items.Add("订单号：" + order.OrderId);
                lstDetail.Items.Add(string.Format("下单人：{0} {1}", order.TrueName, order.Tel));
                lstDetail.Items.Add(string.Format("桌号：{0}  地址：{1}", order.TableNo, order.Address));
                lstDetail.Items.Add(string.Format("总价：{0}  实付：{1}  支付：{2}", order.TotalPrice, order.ActualPrice, order.PaId == 1 ? "已支付" : "未支付"));
                lstDetail.Items.Add("备注：" + order.Des);
                foreach (var product in order.Info ?? new List<OnlineOrderProduct>())
                    lstDetail.Items.Add(string.Format("  {0} × {1}  {2}", product.Name, product.Count, product.Price));
            }
            ShowRefund();
        }

        private void ShowRefund()
        {
            var log = _onlineOrderService.GetRefundlog(_orderId);
            var handle = log.Data == null ? null : log.Data.handle;
            lstDetail.Items.Add(handle == null
                ? "退款申请：" + log.Message
                : string.Format("退款申请：{0} 元  原因：{1}  {2}", handle.refundmoney, handle.refundreason, handle.status == 0 ? "待处理" : handle.status == 1 ? "已同意" : "已拒绝"));
        }

        private void Decide(int agree, string reason, params Button[] buttons)
        {
            lstDetail.Items.Add(DecideRefund(_onlineOrderService, _orderId, agree, reason));
            ShowRefund();
            foreach (var button in buttons)
                button.Enabled = false;
        }

        /// <summary>
        /// 同意（1）或拒绝（0）订单的退款申请：从退款记录取申请，交给服务器，成功后本地订单也改
        /// </summary>
        public static string DecideRefund(IOnlineOrderService onlineOrderService, string orderId, int agree, string reason)
        {
            var log = onlineOrderService.GetRefundlog(orderId);
            if (log.Data == null || log.Data.handle == null)
                return "退款申请：" + log.Message;
            var result = onlineOrderService.RefundMoney(log.Data.handle.id, agree, reason);
            if (result.Result == ResultCode.Success)
                UpdateClientOrder(onlineOrderService, orderId);
            return (agree == 1 ? "同意退款：" : "拒绝退款：") + (result.Result == ResultCode.Success ? "成功" : result.Message);
        }

        /// <summary>
        /// 本地订单照服务器上的订单改（含退款状态），按本地订单记的类型去问
        /// </summary>
        private static void UpdateClientOrder(IOnlineOrderService onlineOrderService, string orderId)
        {
            var clientService = (IOnlineOrderClientService)onlineOrderService;
            foreach (var row in clientService.GetOrderList(new List<string> { orderId }) ?? new List<OnlineOrderItem>())
            {
                var type = (OnlineOrderTypeEnum)Enum.Parse(typeof(OnlineOrderTypeEnum), row.Order_type, true);
                var order = onlineOrderService.GetOrderDetail(type, orderId).Data;
                if (order != null)
                    clientService.UpdateClientOrderStatus(type, orderId, order.TableId, order.TableNo, order.Din_Status, order.Sent, order.PaId,
                        order.Logistics, order.Logisticsid, order.TotalPrice, order.ActualPrice, order.rfdstatus, order.orderstatus);
            }
        }
    }

    /// <summary>
    /// 堂食订单详情（NotifyFrm 对就餐类型 1 打开）
    /// </summary>
    public class OnlineOrderDetailFrm : OrderDetailFrm
    {
        public OnlineOrderDetailFrm(IAppContext appContext, IOnlineOrderService onlineOrderService, Form owner, OnlineOrderTypeEnum orderType, string orderId)
            : base("堂食订单详情", onlineOrderService, orderType, orderId)
        {
        }
    }

    /// <summary>
    /// 外卖订单详情（NotifyFrm 对其它就餐类型打开）
    /// </summary>
    public class TakeoutOrderDetailFrm : OrderDetailFrm
    {
        public TakeoutOrderDetailFrm(IAppContext appContext, IOnlineOrderService onlineOrderService, Form owner, OnlineOrderTypeEnum orderType, string orderId)
            : base("外卖订单详情", onlineOrderService, orderType, orderId)
        {
        }
    }
}
