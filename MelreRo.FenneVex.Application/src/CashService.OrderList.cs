/*
 * Lists orders from the water-order repository and writes summary figures into the caller's
 * WaterOrderInfo. The filter is built either from an order id alone or from payment, status, time,
 * prepay and datetype fields. When an id finds nothing in the repository,
 * NewGetOrderDetailByOrderId is asked instead and its JSON reply is mapped into a single
 * OrderItem. Overall totals come from GetEffectiveOrder only for some status codes. Current-page
 * amount and count are computed from the returned list itself.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// Returns the matching orders and assigns totals into waterOrderInfo, so callers must pass
        /// an instance whenever the repository is set; a payStatus of -1 means no status filter.
        /// </summary>
        public List<OrderItem> GetOrderList(string orderId = "", string payMent = "", int? payStatus = -1, int startTime = 0, int endTime = 0, WaterOrderInfo waterOrderInfo = null, Page page = null,int? is_pre = -1,int datetype = 0)
        {
            // Without a repository, nothing is queried, waterOrderInfo is left untouched and an
            // empty list comes back.
            if (_orderWaterRepository != null)
            {
                WaterOrderInfo waterOrderInfo2;
                List<OrderItem> orderWaterList;
                float? realAmount;
                int count;
                #region 订单支付状态为待支付（线上模式）
                SOrderItem newOrderItem;
                // With no order id, the filter uses payment type, time range, prepay flag and
                // datetype; Status and Refund start at -1 and are narrowed by payStatus below.
                if (string.IsNullOrEmpty(orderId))
                {
                    newOrderItem = new SOrderItem
                    {
                        OrderId = orderId,
                        Payment = payMent,
                        Status = -1,
                        Refund = -1,
                        StartTime = startTime,
                        EndTime = endTime,
                    };
                    // payStatus is a combined code split into a Status and Refund pair: for
                    // example 3 becomes Status 2 with Refund 0, and 1 becomes Refund 1 with Status
                    // -1.
                    switch (payStatus)
                    {
                        case 0:
                            newOrderItem.Refund = 0;
                            newOrderItem.Status = 0;
                            break;
                        case 1:
                            newOrderItem.Refund = 1;
                            newOrderItem.Status = -1;
                            break;
                        case 2:
                            newOrderItem.Refund = 2;
                            newOrderItem.Status = -1;
                            break;
                        case 3:
                            newOrderItem.Refund = 0;
                            newOrderItem.Status = 2;
                            break;
                        case 4:
                            newOrderItem.Refund = 0;
                            newOrderItem.Status = 1;
                            break;
                        // Any other code, including -1, null, 6, 7 and 8, passes straight through
                        // as Status with Refund left at -1.
                        default:
                            newOrderItem.Status = payStatus;
                            break;

                    }
                    newOrderItem.Is_Pre = is_pre;
                    newOrderItem.datetype = datetype;
                }
                else
                {
                    // An order id overrides every other filter, and payStatus is forced to -1 so
                    // the totals lookup below still runs.
                    newOrderItem = new SOrderItem
                    {
                        OrderId = orderId,
                        Is_Pre = is_pre,
                        Status = -1,
                        Refund = -1,
                    };
                    payStatus = -1;
                }
                // Overall totals are queried only for these codes; for codes 0 through 3, the
                // totals stay at the defaults of a new WaterOrderInfo.
                if (payStatus == 4 || payStatus == -1 || payStatus == null || payStatus == 6 || payStatus == 7 || payStatus == 8)
                {
                    waterOrderInfo2 = _orderWaterRepository.GetEffectiveOrder(newOrderItem); // 获取水控统计信息
                } else {
                    waterOrderInfo2 = new WaterOrderInfo();
                }
                #endregion 
                orderWaterList = _orderWaterRepository.GetOrderWaterList(newOrderItem, page);
                #region 找订单详情
                // Fallback for an id the repository does not hold: the detail service is asked
                // instead, and its reply counts only when its status is the string 10000.
                if (orderWaterList.Count <= 0 )
                {
                    if (!string.IsNullOrEmpty(newOrderItem.OrderId))
                    {
                        dynamic resp = NewGetOrderDetailByOrderId(newOrderItem.OrderId, (PayTypeEnum)(-1), "", "", "", "");
                        dynamic result = JsonHelper.Deserialize(resp);
                        var isOk = result.status;
                        if (isOk == "10000")
                        {
                            var aretlist = result.lists;
                            var code = result.message;
                            List<dynamic> obj = aretlist as List<dynamic>;
                            // The reply's lists entries are matched on orderid, and each field is
                            // converted through ToString and parsed, so numeric fields must hold
                            // parseable text.
                            var detail = obj.Where(name => name.orderid == newOrderItem.OrderId).FirstOrDefault();
                            OrderItem bcitem = new OrderItem();
                            bcitem.Bank_Type = detail.bank_type.ToString();
                            bcitem.Buyer_Account = detail.buyer_account.ToString();
                            bcitem.Company = detail.company.ToString();
                            bcitem.CouponDiscount = float.Parse(detail.coupon_fee.ToString());
                            bcitem.Is_Refund = int.Parse(detail.is_refund.ToString());
                            bcitem.Payment = detail.m_paytype.ToString();
                            bcitem.NickName = detail.nickname.ToString();
                            bcitem.AddTime = int.Parse(detail.order_time.ToString());
                            bcitem.OrderId = detail.orderid.ToString();
                            bcitem.PayMoney = float.Parse(detail.paymoney.ToString());
                            bcitem.PayStatus = int.Parse(detail.paystatus.ToString());
                            bcitem.PayTime = int.Parse(detail.paytime.ToString());
                            bcitem.Pri_Paymoney = float.Parse(detail.pri_paymoney.ToString());
                            bcitem.RefundMoney = float.Parse(detail.refundmoney.ToString());
                            bcitem.Remarks = detail.remarks.ToString();
                            bcitem.ShopName = detail.shopname.ToString();
                            bcitem.StoreDiscount = float.Parse(detail.storediscount.ToString());
                            bcitem.TradeNo = detail.trade_no.ToString();
                            if (bcitem != null)
                            {
                                orderWaterList.Add(bcitem);
                            }
                        }
                    }
                }
                #endregion
                // 当前页金额
                realAmount = orderWaterList != null ? orderWaterList.Where(t => t.Is_Refund == 0 && t.PayStatus == 1).Sum(t => t.PayMoney - (t.CouponDiscount != null ? t.CouponDiscount : 0)) : 0;
                // 订单数量
                count = orderWaterList != null ? orderWaterList.Count(t => t.Is_Refund == 0 && t.PayStatus == 1) : 0;
                // Current-page figures cover only paid, unrefunded rows (PayStatus 1, Is_Refund 0)
                // and net out coupons: rows paying 10 with coupon 2 and 5 with none give amount 13
                // and count 2. Totals copied here come from waterOrderInfo2 instead.
                waterOrderInfo.Amount = waterOrderInfo2 != null ? waterOrderInfo2.Amount : 0;
                waterOrderInfo.OrderNum = waterOrderInfo2 != null ? waterOrderInfo2.OrderNum : 0;
                waterOrderInfo.PrePayMoney = waterOrderInfo2 != null ? waterOrderInfo2.PrePayMoney : 0;
                // realAmount is a float?, so it reaches decimal through its string form: 13
                // becomes "13" and then 13m.
                waterOrderInfo.CurrPageAmount = decimal.Parse(realAmount.ToString());
                waterOrderInfo.CurrPageOrderNum = count;
                return orderWaterList ?? new List<OrderItem>();
            }
            return new List<OrderItem>();
        }
    }
}
