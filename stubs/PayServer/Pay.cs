// Stand-in for the payment server (see Server.cs): staff, shop, orders, refunds, settlement
// summaries and notices — the legacy /PayApi/ family and the new /payapi/, /deposit/ and
// /bsapi/merchant/ families.
using System;
using System.Collections.Generic;
using System.Linq;
using MelreRo.FenneVex.Common;
using Newtonsoft.Json.Linq;

namespace PayServer
{
    public sealed partial class Server
    {
        /// <summary>汇总里的钱包代码（订单的 m_paytype）</summary>
        private static readonly string[] Wallets = { "alipay", "wxpay", "bdpay", "cash", "bestpay", "unpay", "dgpay" };

        #region 共用

        /// <summary>
        /// 钱包：服务名里认得的那一段，否则按付款码前缀（同客户端扫码界面的规则）
        /// </summary>
        private static string Wallet(string service, string code)
        {
            string w = (service ?? "").Split('.').Select(s => s == "best" ? "bestpay" : s).FirstOrDefault(Wallets.Contains);
            if (w != null || string.IsNullOrEmpty(code) || code.Length <= 15)
            {
                return w ?? "";
            }
            int p = Util.Int(code.Substring(0, 2));
            return p >= 25 && p <= 30 ? "alipay" : p >= 10 && p <= 15 ? "wxpay" : p == 31 ? "bdpay" : p == 51 ? "bestpay"
                : code.StartsWith("6240105") ? "dgpay" : p == 62 ? "unpay" : "";
        }

        /// <summary>
        /// 新建订单；mode（订单的 paytype）为 1 条码、4 二维码、3 固码、0 现金，同客户端读 paytype：1 条码、2 现金、其它二维码
        /// </summary>
        private Order NewOrder(Merchant m, string kind, string wallet, string mode, string money)
        {
            var o = new Order
            {
                Merchant = m, OrderId = Store.NewId(), Kind = kind, PayType = wallet, Mode = mode,
                Money = Util.Dec(money), OrderTime = Util.Now(),
            };
            o.QrCode = mode == "4" ? "qr://" + wallet + "/" + o.OrderId : "";
            m.Orders.Add(o);
            return o;
        }

        /// <summary>
        /// 条码、二维码下单（新旧接口、押金共用）；出错返回 null
        /// </summary>
        private Order CreatePay(Request r, string kind, string mode)
        {
            string wallet = r["m_paytype"] != "" ? r["m_paytype"] : Wallet(r["service"], r["dynamic_id"]);
            if (Util.Dec(r["money"]) <= 0 || wallet == "" || (mode == "1" && r["dynamic_id"].Length <= 15))
            {
                return null;
            }
            var o = NewOrder(r.M, kind, wallet, mode, r["money"]);
            o.Mid = r["mid"];
            o.Guid = r["guid"];
            o.Remarks = r["remarks"];
            o.DynamicId = r["dynamic_id"];
            return o;
        }

        private Order CashOrder(Request r)
        {
            var o = NewOrder(r.M, "cash", "cash", "0", r["money"]);
            o.Mid = r["mid"];
            o.Guid = r["guid"];
            o.Remarks = r["remarks"];
            o.Paid("");
            return o;
        }

        private Order Find(Request r)
        {
            return r.M.Orders.FirstOrDefault(o => o.OrderId == r["orderid"]);
        }

        /// <summary>
        /// 撤销未支付订单，或撤销押金（未结算的预授权）
        /// </summary>
        private static bool Cancel(Order o)
        {
            if (o != null && o.PayStatus == 0)
            {
                o.PayStatus = 2;
                return true;
            }
            if (o != null && o.Kind == "deposit" && o.PayStatus == 1 && o.IsPre == 0)
            {
                o.IsPre = 2;
                o.PreTime = Util.Now();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 退款：金额为空时退剩余全部；超出可退金额时拒绝
        /// </summary>
        private static JObject Refund(Order o, string amount, string reason, string mid, string authMid, out string error)
        {
            decimal left = o == null ? 0 : o.Money - o.RefundMoney, a = amount == "" ? left : Util.Dec(amount);
            error = o == null ? "订单不存在" : o.PayStatus != 1 || o.Kind == "deposit" ? "订单不可退款" : a <= 0 || a > left ? "退款金额超出可退金额" : null;
            if (error != null)
            {
                return null;
            }
            o.RefundMoney += a;
            var row = new JObject
            {
                ["refund_no"] = "R" + o.OrderId + (o.Refunds.Count + 1), ["refundtime"] = Util.Now(), ["refundmoney"] = Util.Money(a),
                ["reason"] = reason, ["mid"] = mid, ["auth_mid"] = authMid, ["orderid"] = o.OrderId,
                ["staff"] = (string)o.Merchant.Row("staff", "mid", mid)?["truename"] ?? "",
            };
            o.Refunds.Add(row);
            return row;
        }

        /// <summary>
        /// 按钱包汇总：成功、退款、实收、撤销、完成（押金）、未结算押金
        /// </summary>
        private static JObject Summary(IEnumerable<Order> orders)
        {
            var o = Util.NOk();
            foreach (string w in Wallets)
            {
                var list = orders.Where(x => x.PayType == w).ToList();
                var paid = list.Where(x => x.PayStatus == 1).ToList();
                var cancelled = list.Where(x => x.PayStatus == 2 || x.IsPre == 2).ToList();
                var finished = list.Where(x => x.Kind == "deposit" && x.IsPre == 1).ToList();
                var pre = paid.Where(x => x.Kind == "deposit" && x.IsPre == 0).ToList();
                o[w == "cash" ? "cashpay" : w == "bestpay" ? "best" : w] = new JObject
                {
                    ["succ_count"] = paid.Count, ["succ_money"] = Util.Money(paid.Sum(x => x.Money)),
                    ["ref_count"] = paid.Sum(x => x.Refunds.Count), ["ref_money"] = Util.Money(paid.Sum(x => x.RefundMoney)),
                    ["pri_money"] = Util.Money(paid.Sum(x => x.Money - x.RefundMoney)),
                    ["cancel_count"] = cancelled.Count, ["cancel_money"] = Util.Money(cancelled.Sum(x => x.Money)),
                    ["finish_count"] = finished.Count, ["finish_money"] = Util.Money(finished.Sum(x => x.Finish)),
                    ["pre_count"] = pre.Count, ["pre_money"] = Util.Money(pre.Sum(x => x.Money)),
                };
            }
            return o;
        }

        /// <summary>
        /// 结算周期汇总（mer_summary）：本周期 guid、本店员的订单
        /// </summary>
        private static JObject PeriodSummary(Request r, bool deposit)
        {
            var m = r.M;
            var orders = m.Orders.Where(o => (o.Kind == "deposit") == deposit && o.Guid == r["guid"] && (r["mid"] == "" || r["mid"] == "0" || o.Mid == r["mid"])).ToList();
            var s = Summary(orders);
            s["stime"] = m.Periods.TryGetValue(r["guid"], out int start) ? start : orders.Select(o => o.OrderTime).DefaultIfEmpty(Util.Now()).Min();
            s["etime"] = Util.Now();
            s["id"] = m.Periods.Keys.ToList().IndexOf(r["guid"]) + 1;
            return s;
        }

        /// <summary>
        /// 店员信息（旧接口的 UserEntity 和 staff_login 的字段）
        /// </summary>
        private static JObject StaffJson(Merchant m, JObject s)
        {
            string rules = (string)s["rule_id"] ?? "";
            return new JObject
            {
                ["id"] = s["mid"], ["mid"] = s["mid"], ["uid"] = m.S("uid"), ["sid"] = m.S("sid"),
                ["username"] = s["username"], ["truename"] = s["truename"], ["job"] = s["job"] ?? "0",
                ["rule"] = s["rule_name"] ?? "", ["rule_name"] = s["rule_name"] ?? "", ["rule_id"] = rules,
                ["rule_list"] = new JArray(rules.Split(',').Where(x => x != "").Select(x => new JObject
                {
                    ["key"] = x, ["value"] = "1", ["id"] = x, ["rule_name"] = s["rule_name"] ?? "",
                })),
                ["is_cash"] = s["is_cash"] ?? "1", ["is_cross_device"] = s["is_cross_device"] ?? "1",
            };
        }

        /// <summary>
        /// 订单列表：时间段、状态、钱包、押金状态等（请求里给了才过滤）
        /// </summary>
        private static IEnumerable<JToken> OrderList(Request r, Func<Order, bool> kind)
        {
            var ids = r["orderid"].Split(',').Where(x => x != "").ToList();
            return r.M.Orders.Where(o => kind(o)
                    && (ids.Count == 0 || ids.Contains(o.OrderId))
                    // 新接口用 order_time_s/e，旧接口用 starttime/endtime，只会有其一
                    && Util.InRange(o.OrderTime, r["order_time_s"] + r["starttime"], r["order_time_e"] + r["endtime"])
                    && Util.InRange(o.PreTime, r["pre_time_s"], r["pre_time_e"]))
                .Select(o => o.ToJson()).Cast<JObject>()
                .Where(j => Util.Match(j, r, "paystatus", "m_paytype", "is_pre", "remarks"))
                .Reverse();
        }

        #endregion

        /// <summary>
        /// 旧接口 /PayApi/OfflinePay/… 和 /PayApi/Coupon/getSkuList
        /// </summary>
        private JObject OfflinePay(Request r)
        {
            var m = r.M;
            var o = Find(r);
            JObject s, row;
            string error;
            switch (r.Name)
            {
                case "checkStaff":
                case "editStaff":
                    s = m.Staff(r["username"], r["password"]);
                    if (s == null || (r.Name == "editStaff" && r["new_password"] == ""))
                    {
                        return Util.Fail("用户名或密码错误");
                    }
                    if (r.Name == "editStaff")
                    {
                        s["pwdmd5"] = r["new_password"];
                    }
                    return Util.Ok(StaffJson(m, s));
                case "getShopInfo":
                    return Util.Ok(m.Info["shop"]);
                case "barcode":
                case "qrcode":
                    o = CreatePay(r, "pay", r.Name == "barcode" ? "1" : "4");
                    return o == null ? Util.Fail("金额或付款码不正确") : Util.Ok(SimplyOrder(o), "等待用户支付", 2);
                case "repay":
                    if (o == null || o.PayStatus != 0)
                    {
                        return Util.Fail("订单不是待支付状态");
                    }
                    o.QrCode = "qr://" + o.PayType + "/" + o.OrderId + "/" + Util.Now();
                    return Util.Ok(SimplyOrder(o));
                case "cash":
                    return Util.Dec(r["money"]) <= 0 ? Util.Fail("金额不正确") : Util.Ok(CashOrder(r).ToJson());
                case "bankQrcode":
                    return Util.Ok(new JObject { ["qrcode_url"] = "bankpay://" + m.Key });
                case "getSkuList":
                    return Util.Ok(m.Table("skus"));
                case "getOrderStatus":
                case "getOrderDetails":
                    return o == null ? Util.Fail("订单不存在") : Util.Ok(o.ToJson());
                case "getOrderList":
                case "getOrderListByOrderid":
                    var info = Util.LList(OrderList(r, x => x.Kind != "deposit"), r["currentpage"], r["pagesize"]);
                    info["num"] = info["count"];
                    info["company"] = m.Shop("company");
                    info["shopname"] = m.Shop("shopname");
                    info["nickname"] = m.Shop("nickname");
                    return Util.Ok(info);
                case "cancel":
                    return Cancel(o) ? Util.Ok(o.ToJson()) : Util.Fail("订单不能撤销");
                case "refund":
                case "cashRefund":
                case "refundNoPwd":
                    s = r.Name == "refundNoPwd" ? null : m.Staff(r["username"], r["password"]);
                    if (r.Name != "refundNoPwd" && s == null)
                    {
                        return Util.Fail("退款密码错误");
                    }
                    row = Refund(o, r["refundmoney"], r["reason"], r["mid"], (string)s?["mid"] ?? r["mid"], out error);
                    return row == null ? Util.Fail(error) : Util.Ok(o.ToJson());
                case "getRefundLog":
                    return o == null ? Util.Fail("订单不存在") : Util.Ok(new JObject { ["count"] = o.Refunds.Count, ["list"] = new JArray(o.Refunds) });
                case "initSummary":
                    if (!m.Periods.ContainsKey(r["guid"]))
                    {
                        m.Periods[r["guid"]] = Util.Now();
                    }
                    return Util.Ok(null);
                case "getNotice":
                    var notice = Store.Global("notices").Children<JObject>().OrderBy(n => Util.Int((string)n["pubtime"])).LastOrDefault();
                    return notice == null ? Util.Fail("没有公告") : Util.Ok(notice);
                case "getMqttInfo":
                    var mqtt = Store.Data["mqtt"] as JObject;
                    if (mqtt == null)
                    {
                        return Util.Fail("未开通推送");
                    }
                    var conf = (JObject)mqtt.DeepClone();
                    conf["client_id"] = m.Key;
                    return Util.Ok(conf);
            }
            return null;
        }

        private static JObject SimplyOrder(Order o)
        {
            var j = o.ToJson();
            j["status"] = o.PayStatus;
            return j;
        }

        /// <summary>
        /// 新接口 /payapi/pay/… 和 /payapi/cash/…
        /// </summary>
        private JObject NewPayApi(Request r)
        {
            bool cash = r.Path.StartsWith("/payapi/cash/");
            var o = Find(r);
            JObject row;
            string error;
            switch (r.Name)
            {
                case "barcode":
                case "qrcode":
                    o = CreatePay(r, "pay", r.Name == "barcode" ? "1" : "4");
                    return o == null ? Util.NFail("1003", "金额或付款码不正确") : Util.NOk(o.ToJson());
                case "pay_order":
                    if (!string.Equals(r["auth_token"], EncryptUtil.Md5(r["apikey"]), StringComparison.OrdinalIgnoreCase))
                    {
                        return Util.NFail("1003", "auth_token不正确");
                    }
                    return Util.Dec(r["money"]) <= 0 ? Util.NFail("1003", "金额不正确") : Util.NOk(CashOrder(r).ToJson());
                case "query_order":
                    return o == null || o.Kind == "deposit" ? Util.NFail("1004", "订单不存在") : Util.NOk(o.ToJson());
                case "order_list":
                    // 列表（同步、流水单）里非现金和现金订单分开，现金的在 /payapi/cash/；按订单号查时哪种都查得到
                    var orders = OrderList(r, x => cash ? x.Kind == "cash" : x.Kind != "deposit" && (r["orderid"] != "" || x.Kind != "cash")).ToList();
                    return r["orderid"] != "" && orders.Count == 0 ? Util.NFail("1004", "订单不存在") : Util.NList(orders, r["page_no"], r["page_size"]);
                case "cancel_order":
                    return Cancel(o) ? Util.NOk(o.ToJson()) : Util.NFail("1005", "订单不能撤销");
                case "refund_order":
                    if (cash && !string.Equals(r["auth_token"], EncryptUtil.Md5(r["apikey"]), StringComparison.OrdinalIgnoreCase))
                    {
                        return Util.NFail("1003", "auth_token不正确");
                    }
                    row = Refund(o, r["refundmoney"], r["reason"], r["mid"], r["auth_mid"], out error);
                    if (row == null)
                    {
                        return Util.NFail("1005", error);
                    }
                    var j = o.ToJson();
                    j.Merge(row);
                    return Util.NOk(j);
                case "query_refund":
                    return o == null ? Util.NFail("1004", "订单不存在")
                        : Util.NOk(new JObject { ["orderid"] = o.OrderId, ["lists"] = new JArray(o.Refunds.Where(x => r["refund_no"] == "" || (string)x["refund_no"] == r["refund_no"])) });
                case "sin_coupon":
                    return Util.NList(r.M.Rows("goods").Where(g => Util.Match(g, r, "type")), r["page_no"], r["page_size"]);
            }
            return null;
        }

        /// <summary>
        /// 押金（预授权）/deposit/pay/…
        /// </summary>
        private JObject DepositApi(Request r)
        {
            var o = Find(r);
            if (o != null && o.Kind != "deposit")
            {
                o = null;
            }
            switch (r.Name)
            {
                case "barcode":
                case "qrcode":
                    o = CreatePay(r, "deposit", r.Name == "barcode" ? "1" : "4");
                    return o == null ? Util.NFail("1003", "金额或付款码不正确") : Util.NOk(o.ToJson());
                case "query_order":
                case "query_deposit":
                    return o == null ? Util.NFail("1004", "订单不存在") : Util.NOk(o.ToJson());
                case "order_list":
                    return Util.NList(OrderList(r, x => x.Kind == "deposit"), r["page_no"], r["page_size"]);
                case "finish_order":
                    decimal money = Util.Dec(r["money"]);
                    if (o == null || o.PayStatus != 1 || o.IsPre != 0 || money <= 0 || money > o.Money)
                    {
                        return Util.NFail("1005", "押金不能结算");
                    }
                    o.IsPre = 1;
                    o.Finish = money;
                    o.PreTime = Util.Now();
                    o.AuthMid = r["auth_mid"];
                    o.Info = r["info"];
                    return Util.NOk(o.ToJson());
                case "cancel_order":
                    if (!Cancel(o))
                    {
                        return Util.NFail("1005", "押金不能撤销");
                    }
                    o.AuthMid = r["auth_mid"];
                    o.Info = r["info"];
                    return Util.NOk(o.ToJson());
                case "mer_summary":
                    return PeriodSummary(r, true);
                case "mer_gather":
                    return Summary(r.M.Orders.Where(x => x.Kind == "deposit" && Util.InRange(x.OrderTime, r["order_time_s"], r["order_time_e"])));
            }
            return null;
        }

        /// <summary>
        /// 新接口 /bsapi/merchant/…：店员登录、店员、开通的支付服务、汇总、反馈、云打印
        /// </summary>
        private JObject MerchantApi(Request r)
        {
            var m = r.M;
            switch (r.Name)
            {
                case "staff_login":
                    var s = m.Staff(r["username"], EncryptUtil.Md5(r["pwd"]));
                    if (s == null)
                    {
                        return Util.NFail("1002", "用户名或密码错误");
                    }
                    if (r["new_pwd"] != "")
                    {
                        s["pwdmd5"] = EncryptUtil.Md5(r["new_pwd"]);
                    }
                    return Util.NOk(StaffJson(m, s));
                case "mer_staff":
                    return Util.NList(m.Rows("staff").Where(x => r["mid"] == "" || (string)x["mid"] == r["mid"]).Select(x => StaffJson(m, x)), "1", "");
                case "mer_apikey":
                    return Util.NOk(new JObject { ["apikey"] = m.Key, ["guid"] = r["guid"], ["uid"] = m.S("uid") });
                case "mer_service":
                    return Util.NOk(m.Info["services"] as JObject);
                case "mer_summary":
                    return PeriodSummary(r, false);
                case "mer_gather":
                    return Summary(m.Orders.Where(x => x.Kind != "deposit" && Util.InRange(x.OrderTime, r["order_time_s"], r["order_time_e"])));
                case "mer_faq":
                    if (r["cont"] == "")
                    {
                        return Util.NFail("1003", "反馈内容不能为空");
                    }
                    m.Table("feedback").Add(new JObject { ["cont"] = r["cont"], ["tel"] = r["tel"], ["type"] = r["type"], ["time"] = Util.Now() });
                    return Util.NOk();
                case "mer_print":
                    m.Table("prints").Add(new JObject { ["business_id"] = r["business_id"], ["data"] = r["data"], ["time"] = Util.Now() });
                    return Util.NOk(new JObject { ["business_id"] = r["business_id"], ["print_no"] = m.Table("prints").Count });
            }
            return null;
        }
    }
}
