// Stand-in for the maker's online-order business module "在线订单" (PlugIn.OnlineOrder.dll, namespace
// MelreRo.FenneVex.Plugin.OnlineOrder), outside code that is not in this repository: the main window
// loads it from PlugIns\OnlineOrder\ through IPlugIn and shows its screen, registered as
// "PrintAssistantFrm", which works the shop's online orders through the program's
// OnlineOrderService: every 10 s it fetches new orders into the local table, prints the unprinted
// ones, and shows waiter calls and refund requests in the main window's alert NotifyFrm, whose
// button opens the detail forms of OrderDetailFrm.cs.
using MelreRo.FenneVex.App;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin.OnlineOrder
{
    /// <summary>
    /// 在线订单插件入口
    /// </summary>
    public class OnlineOrderPlugIn : StandInPlugIn<PrintAssistantFrm>
    {
    }

    /// <summary>
    /// 在线订单：定时同步新订单、打印未打印的订单、提醒顾客呼叫和退款申请；接单改状态、配送员、核销码、退款处理、本地订单
    /// </summary>
    public class PrintAssistantFrm : StandInModuleFrm
    {
        private static readonly OnlineOrderRepository Repository = new OnlineOrderRepository(new CommonResultRepository());
        private readonly OnlineOrderService _onlineOrderService = new OnlineOrderService(Repository, Repository);
        private readonly Timer _timer = new Timer { Interval = 10000 };
        private readonly HashSet<string> _shown = new HashSet<string>();

        public PrintAssistantFrm(IAppContext appContext) : base(appContext, "PrintAssistantFrm")
        {
            // NotifyFrm 按标题找这个窗体
            Text = "PrintAssistantFrm";
            var cbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            cbType.Items.AddRange(Enum.GetValues(typeof(OnlineOrderTypeEnum)).Cast<object>().Where(t => (OnlineOrderTypeEnum)t != OnlineOrderTypeEnum.None).ToArray());
            cbType.SelectedItem = OnlineOrderTypeEnum.Food;
            Func<OnlineOrderTypeEnum> orderType = () => (OnlineOrderTypeEnum)cbType.SelectedItem;
            var txtOrderId = Box(170);
            var txtStatus = Box(40, "1");
            var txtName = Box();
            var txtTel = Box();
            var txtCode = Box(140);
            var txtReason = Box(140);
            var txtContent = Box(140);
            var page = new Page { CurrentPage = 1, PageSize = 50 };
            AddJob("订单", Caption("类型"), cbType, Caption("订单号"), txtOrderId, Caption("状态(1 接单)"), txtStatus,
                Act("改状态", () => UpdateStatus(orderType(), txtOrderId.Text.Trim(), int.Parse(txtStatus.Text.Trim()))),
                Act("关闭呼叫", () => Reply("关闭呼叫", _onlineOrderService.CloseCall(txtOrderId.Text.Trim()))));
            AddJob("配送员", Caption("姓名"), txtName, Caption("电话"), txtTel,
                Act("添加配送员", () => Reply("添加配送员", _onlineOrderService.AddDeliver(orderType(), txtName.Text.Trim(), txtTel.Text.Trim()))));
            AddJob("核销码", txtCode, Act("核销", () => Reply("核销", _onlineOrderService.VerifyCode(txtCode.Text.Trim()))));
            AddJob("退款申请（上面的订单号）", Caption("原因"), txtReason,
                Act("同意退款", () => DecideRefund(txtOrderId.Text.Trim(), 1, txtReason.Text.Trim())),
                Act("拒绝退款", () => DecideRefund(txtOrderId.Text.Trim(), 0, txtReason.Text.Trim())));
            AddJob("本地订单（上面的类型）", Caption("订单号/姓名/电话"), txtContent,
                Act("今日订单", () => ShowOrders("今日订单", _onlineOrderService.GetClientOrderList(orderType(), page, ""))),
                Act("搜索", () => ShowOrders("搜索", _onlineOrderService.SearchOrderList(orderType(), txtContent.Text.Trim(), -1, -1, page, ""))));
            _timer.Tick += (sender, e) =>
            {
                _timer.Stop();
                Task.Factory.StartNew(Poll).ContinueWith(t =>
                {
                    if (t.Exception != null)
                        LogUtil.ErrorLog("在线订单同步异常", t.Exception);
                    if (!IsDisposed)
                        BeginInvoke(new Action(_timer.Start));
                });
            };
            Load += (sender, e) => _timer.Start();
            Disposed += (sender, e) => _timer.Dispose();
        }

        /// <summary>
        /// 定时的工作（在后台线程）：新订单进本地库，打印未打印的新订单和已接单的订单，提醒顾客呼叫和退款申请
        /// </summary>
        public void Poll()
        {
            foreach (var pair in _onlineOrderService.SyncOrderData())
            {
                foreach (var order in pair.Value.List)
                    Report(string.Format("新订单 {0} {1} {2} {3} {4}元", pair.Key, order.OrderId, order.TrueName, order.Tel, order.ActualPrice));
            }
            var printConfig = GlobalCacheService.Instance.OnlineOrderPrintConfig;
            Print(_onlineOrderService.SyncPrintNewOrder(printConfig.AutoPrintNewOrderStartTime.ToString(), "", ""), 1);
            Print(_onlineOrderService.SyncPrintSuccessOrder(printConfig.AutoPrintSuccessOrderStartTime.ToString(), "", ""), 2);

            var calls = _onlineOrderService.PollCall();
            if (calls.Result == ResultCode.Success && calls.Data.List != null)
            {
                foreach (var call in calls.Data.List.Where(c => _shown.Add("call/" + c.OrderId + "/" + c.CallTime)))
                {
                    string message = string.Format("{0} 桌呼叫服务员\r\n订单 {1}", call.TableNo, call.OrderId);
                    Report("呼叫：" + message.Replace("\r\n", " "));
                    // 同主窗体消息 1132 的提醒；Mono 下那条消息的 DatalParam 带不过文字，所以直接显示
                    BeginInvoke(new Action(() => new NotifyFrm().ShowMessage(message)));
                }
            }

            var refunds = _onlineOrderService.GetOrderRefund();
            if (refunds.Result == ResultCode.Success)
            {
                foreach (var refund in refunds.Data.Where(x => _shown.Add("refund/" + x.OrderID + "/" + x.AddTime.Ticks)))
                    BeginInvoke(new Action(() => AlertRefund(refund)));
            }
        }

        /// <summary>
        /// 打印服务器给出的未打印订单（order_status 1 新订单、2 已接单），打印后告诉服务器
        /// </summary>
        private void Print(List<string> orderIds, int orderStatus)
        {
            if (orderIds.Count == 0)
                return;
            foreach (var order in _onlineOrderService.GetOrderList(orderIds))
            {
                var type = (OnlineOrderTypeEnum)Enum.Parse(typeof(OnlineOrderTypeEnum), order.Order_type, true);
                var detail = _onlineOrderService.GetOrderDetail(type, order.OrderId);
                if (detail.Data == null)
                {
                    Report("打印 " + order.OrderId + "：" + detail.Message);
                    continue;
                }
                var printed = _onlineOrderService.PrintVoucher(detail.Data, type);
                Report("打印 " + order.OrderId + "：" + (string.IsNullOrEmpty(printed.Message) ? "已打印" : printed.Message));
                if (printed.Result == ResultCode.Success)
                    _onlineOrderService.SyncPrintNewOrderStatus(orderStatus, order.AddTime.ToString(), order.OrderId);
            }
        }

        /// <summary>
        /// 退款申请弹出主窗体的退款提醒，它的“去处理”按就餐类型打开订单详情
        /// </summary>
        private void AlertRefund(OrderRefundInfo refund)
        {
            Show(string.Format("退款申请：订单 {0} {1}元 {2}", refund.OrderID, refund.ReFundMoney, refund.ReFundReason));
            var notify = new NotifyFrm(true, 260, 180, "去处理", refund.DiningType, refund.OrderID);
            notify.SetCaptain("退款提醒");
            notify.Display(refund, string.Format("订单 {0}\r\n退款 {1} 元\r\n{2}", refund.OrderID, refund.ReFundMoney, refund.ReFundReason));
        }

        /// <summary>
        /// 接单或改状态：其它字段照订单现有的传回，成功后本地订单也改
        /// </summary>
        private void UpdateStatus(OnlineOrderTypeEnum orderType, string orderId, int dinStatus)
        {
            var order = _onlineOrderService.GetOrderDetail(orderType, orderId).Data;
            if (order == null)
            {
                Show("改状态：没有这个订单");
                return;
            }
            if (Reply("改状态", _onlineOrderService.UpdateOrderStatus(orderType, orderId, order.TableId ?? 0, dinStatus, order.PaId ?? 0, order.Sent ?? 0, order.Logistics, order.Logisticsid)))
                _onlineOrderService.UpdateClientOrderStatus(orderType, orderId, order.TableId, order.TableNo, dinStatus, order.Sent, order.PaId,
                    order.Logistics, order.Logisticsid, order.TotalPrice, order.ActualPrice, order.rfdstatus, order.orderstatus);
        }

        private void DecideRefund(string orderId, int agree, string reason)
        {
            Show(OrderDetailFrm.DecideRefund(_onlineOrderService, orderId, agree, reason));
            Show("关闭退款申请", _onlineOrderService.ClosOrderRefund(orderId));
        }

        /// <summary>
        /// 列出服务器的回答：服务器拒绝时服务给的是带提示的结果
        /// </summary>
        private bool Reply(string job, ResultModel<string> result)
        {
            bool success = result.Result == ResultCode.Success && string.IsNullOrEmpty(result.Message);
            Show(job + "：" + (success ? "成功 " + Regex.Replace(result.Data ?? "", @"\s+", " ") : result.Message));
            return success;
        }

        private void ShowOrders(string job, List<OnlineOrderItem> orders)
        {
            foreach (var order in Enumerable.Reverse(orders ?? new List<OnlineOrderItem>()))
                Show(string.Format("  {0} {1} {2} {3}元 支付 {4} 状态 {5} 退款 {6}", order.OrderId, order.TrueName, order.Tel, order.ActualPrice, order.PaId, order.Din_Status, order.rfdstatus));
            Show(job + "：" + (orders == null ? "读取失败" : orders.Count + " 单"));
        }

        private void Report(string line)
        {
            BeginInvoke(new Action(() => Show(line)));
        }
    }
}
