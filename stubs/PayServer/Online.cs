// Stand-in for the payment server (see Server.cs): online orders (the legacy /UserApi/Order/
// family and the refund requests under /UserApi/Index/) and the store plug-in records of the
// /Home/Koubei/ family, kept as plain tables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MelreRo.FenneVex.Common;
using Newtonsoft.Json.Linq;

namespace PayServer
{
    public sealed partial class Server
    {
        /// <summary>
        /// 线上订单 /UserApi/Order/… 和退款申请
        /// </summary>
        private JObject OnlineOrders(Request r)
        {
            var m = r.M;
            var orders = m.Rows("onlineorders").ToList();
            var o = orders.FirstOrDefault(x => (string)x["orderid"] == r["orderid"] && Util.Match(x, r, "order_type"));
            var refund = m.Rows("orderrefunds").LastOrDefault(x => (string)x["id"] == r["oid"] || (string)x["orderid"] == r["orderid"] + r["oid"]);
            switch (r.Name)
            {
                case "getShopType":
                    return Util.Ok(new JObject { ["shoptype"] = m.Info["shoptype"] ?? new JObject() });
                case "getOrderList":
                case "syncOrder":
                    return Util.Ok(Util.LList(Online(r, orders), r["currentpage"], r["pagesize"]));
                case "syncOrderAll":
                    return Util.Ok(new JObject
                    {
                        ["orderlist"] = new JArray(Online(r, orders).GroupBy(x => (string)x["order_type"]).Select(g => new JObject
                        {
                            ["ordertype"] = g.Key, ["data"] = Util.LList(g, r["currentpage"], r["pagesize"]),
                        })),
                    });
                case "getOrderDetail":
                    // 按订单号找：退款申请的去处理对除堂食外的类型都按零售来问
                    o = orders.FirstOrDefault(x => (string)x["orderid"] == r["orderid"]);
                    return o == null ? Util.Fail("订单不存在") : Util.Ok(o);
                case "updateOrder":
                    if (o == null)
                    {
                        return Util.Fail("订单不存在");
                    }
                    foreach (string f in new[] { "tableid", "din_status", "sent", "logistics", "logisticsid", "shipcompany", "trackno" }.Where(f => r[f] != ""))
                    {
                        o[f] = r[f];
                    }
                    if (r["paid"] != "")
                    {
                        o["paid"] = r["paid"];
                    }
                    return Util.Ok(null);
                case "addDeliver":
                    if (r["dname"] == "")
                    {
                        return Util.Fail("配送员姓名为空");
                    }
                    m.Table("delivers").Add(new JObject { ["order_type"] = r["order_type"], ["dname"] = r["dname"], ["dtel"] = r["dtel"] });
                    return Util.Ok(null);
                case "printOrder":
                    // 未打印的订单：order_status 1 为新订单、2 为已接单（din_status 1）；只给 addtime 之后的
                    var list = orders.Where(x => (string)x["printed"] != "1" && Util.Int((string)x["din_status"]) == (r["order_status"] == "2" ? 1 : 0) && Util.Int((string)x["addtime"]) > Util.Int(r["addtime"])
                        && (r["orderid"] == "" || (string)x["orderid"] == r["orderid"])).ToList();
                    return Util.Ok(new JObject
                    {
                        ["list"] = new JArray(list.Where(x => (string)x["order_type"] != "groupon").Select(x => new JObject { ["orderid"] = x["orderid"] })),
                        ["groupon_list"] = new JArray(list.Where(x => (string)x["order_type"] == "groupon").Select(x => new JObject { ["orderid"] = x["orderid"], ["addtime"] = x["addtime"] })),
                    });
                case "printStatusC":
                    foreach (var x in orders.Where(x => (string)x["orderid"] == r["orderid"]))
                    {
                        x["printed"] = "1";
                    }
                    return Util.Ok(null);
                case "pollCall":
                    return Util.Ok(Util.LList(orders.Where(x => Util.Int((string)x["calltime"]) > 0), "1", ""));
                case "closeCall":
                    if (o == null)
                    {
                        return Util.Fail("订单不存在");
                    }
                    o["calltime"] = "0";
                    return Util.Ok(o);
                case "getOrderRefund":
                    return Util.Ok(new JArray(m.Rows("orderrefunds").Where(x => (string)x["closed"] != "1")));
                case "closOrderRefund":
                    if (refund == null)
                    {
                        return Util.Fail("退款申请不存在");
                    }
                    refund["closed"] = "1";
                    return Util.Ok(null);
                case "ajaxGetRefundlog":
                    var logs = m.Rows("orderrefunds").Where(x => (string)x["orderid"] == r["orderid"]).ToList();
                    return logs.Count == 0 ? Util.Fail("没有退款申请") : Util.Ok(new JObject { ["handle"] = logs.Last(), ["logs"] = new JArray(logs) });
                case "refundMoney":
                    // 同意（status 1）或拒绝（0）退款申请
                    if (refund == null || (string)refund["status"] != "0")
                    {
                        return Util.Fail("退款申请不存在或已处理");
                    }
                    refund["status"] = r["status"] == "1" ? "1" : "2";
                    refund["failurereason"] = r["failurereason"];
                    refund["operationtime"] = Util.Now();
                    refund["refundtime"] = r["status"] == "1" ? Util.Now() : 0;
                    foreach (var x in orders.Where(x => (string)x["orderid"] == (string)refund["orderid"]))
                    {
                        x["rfdstatus"] = refund["status"];
                    }
                    return Util.Ok(null);
                case "verify_code":
                    // 线上订单商品的核销码（券码不是会员券时）
                    var item = orders.SelectMany(x => x["info"]?.Children<JObject>() ?? Enumerable.Empty<JObject>()).FirstOrDefault(x => r["code"] != "" && (string)x["code"] == r["code"]);
                    if (item == null || (string)item["verify"] == "1")
                    {
                        return Util.Fail("核销码不存在或已核销");
                    }
                    item["verify"] = 1;
                    item["verify_time"] = Util.Now();
                    return Util.Ok(item);
            }
            return null;
        }

        /// <summary>
        /// 线上订单筛选：类型、下单时间段、关键字、addtime 之后
        /// </summary>
        private static IEnumerable<JToken> Online(Request r, IEnumerable<JObject> orders)
        {
            return orders.Where(x => Util.Match(x, r, "order_type")
                    && Util.InRange(Util.Int((string)x["addtime"]), r["starttime"], r["endtime"])
                    && Util.Int((string)x["addtime"]) > Util.Int(r["addtime"])
                    && (r["keyword"] == "" || new[] { "orderid", "truename", "tel" }.Any(f => ((string)x[f] ?? "").Contains(r["keyword"]))))
                .Reverse();
        }

        /// <summary>
        /// 门店插件 /Home/Koubei/…：数据文件 koubei 分组里的门店、订单、预订、桌台、套餐、券，status 10000 为成功
        /// </summary>
        private JObject Koubei(Request r)
        {
            string[] keys = { "user_id", "shop_id", "out_trade_no", "trade_no", "table_num", "table_id", "ticket_code", "product_id" };
            Func<string, JObject> one = t => Store.Table("koubei", t).Children<JObject>().FirstOrDefault(x => Util.Match(x, r, keys));
            JObject row;
            // 退款（和预订改成退款中、已退款）要门店的退款密码（明文或小写 MD5）
            if ((r.Name == "ktv_refund" || r.Name == "edit_reserve" && (r["refund_pwd"] != "" || r["order_status"] == "607" || r["order_status"] == "672")) && !RefundPwdOk(r))
            {
                return KFail("退款密码错误");
            }
            switch (r.Name)
            {
                case "get_koubei_shop":
                    return KList(r, "shops", "shop_lists");
                case "verify_lists":
                    return KList(r, "verifies", "verify_lists");
                case "ktv_order_lists":
                    return KList(r, "orders", "lists");
                case "get_refund_lists":
                    return KList(r, "refunds", "lists");
                case "reserve_lists":
                    return KList(r, "reserves", "lists");
                case "table_lists":
                    return KList(r, "tables", "lists");
                case "product_lists":
                    return KList(r, "products", "lists");
                case "verify_goods":
                    // 核销券：从 tickets 移到 verifies
                    row = one("tickets");
                    if (row == null)
                    {
                        return KFail("券码不存在或已核销");
                    }
                    row.Remove();
                    row["use_date"] = DateTimeOffset.Now.ToUnixTimeSeconds().ToString();
                    row["use_shop_id"] = r["shop_id"];
                    row["request_id"] = Store.NewId();
                    Store.Table("koubei", "verifies").Add(row);
                    return KOk(row);
                case "refund_food_query":
                case "ktv_refund":
                    row = one("orders");
                    if (row == null)
                    {
                        return KFail("订单不存在");
                    }
                    decimal money = Util.Dec(r["refund_money"]), left = Util.Dec((string)row["receipt_amount"]) - Util.Dec((string)row["refund"]);
                    if (r.Name == "ktv_refund")
                    {
                        if (money <= 0 || money > left)
                        {
                            return KFail("退款金额超出可退金额");
                        }
                        row["refund"] = Util.Money(Util.Dec((string)row["refund"]) + money);
                        var refund = new JObject
                        {
                            ["out_request_no"] = Store.NewId(), ["refund_fee"] = Util.Money(money), ["refund_reason"] = r["refund_reason"],
                            ["detail"] = r["detail"], ["gmt_refund_pay"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["refund_type"] = "1",
                        };
                        foreach (string f in new[] { "out_trade_no", "table_num", "user_id", "shop_id", "buyer_logon_id", "shop_name" })
                        {
                            refund[f] = row[f];
                        }
                        Store.Table("koubei", "refunds").Add(refund);
                    }
                    return KOk(new JObject
                    {
                        ["out_trade_no"] = row["out_trade_no"], ["trade_no"] = row["trade_no"], ["trade_status"] = row["trade_status"],
                        ["buyer_pay_amount"] = row["buyer_pay_amount"], ["receipt_amount"] = row["receipt_amount"], ["refund"] = row["refund"],
                        ["lists"] = string.IsNullOrEmpty((string)row["detail"]) ? new JArray() : JArray.Parse((string)row["detail"]),
                    });
                case "ktv_order_amount":
                case "ktv_refund_order_amount":
                    bool refunds = r.Name == "ktv_refund_order_amount";
                    var rows = Store.Table("koubei", refunds ? "refunds" : "orders").Children<JObject>()
                        .Where(x => Util.Match(x, r, "user_id", "shop_id") && Util.InRange(Time((string)x[refunds ? "gmt_refund_pay" : "gmt_payment"]), r["start_time"], r["end_time"])).ToList();
                    var sum = new JObject { ["count"] = rows.Count };
                    foreach (string f in refunds ? new[] { "refund_fee" } : new[] { "total_amount", "receipt_amount", "invoice_amount", "buyer_pay_amount", "point_amount", "refund" })
                    {
                        sum[f == "refund" ? "refund_fee" : f] = Util.Money(rows.Sum(x => Util.Dec((string)x[f])));
                    }
                    return KOk(new JObject { ["sum"] = sum });
                case "edit_order":
                case "edit_reserve":
                case "edit_table":
                case "edit_product":
                    string table = r.Name == "edit_order" ? "orders" : r.Name == "edit_reserve" ? "reserves" : r.Name == "edit_table" ? "tables" : "products";
                    string status = r.Name == "edit_table" ? "table_status" : r.Name == "edit_product" ? "product_status" : "order_status";
                    row = one(table);
                    if (row == null || r[status] == "")
                    {
                        return KFail("记录不存在");
                    }
                    row[status] = r[status];
                    return KOk(row);
                case "get_order_notify":
                    // 新订单（type 1）或预订（type 2）提醒，每条只提醒一次
                    var fresh = Store.Table("koubei", r["type"] == "2" ? "reserves" : "orders").Children<JObject>()
                        .Where(x => Util.Match(x, r, "shop_id") && (string)x["notified"] != "1").ToList();
                    fresh.ForEach(x => x["notified"] = "1");
                    return KOk(new JObject { ["list"] = new JArray(fresh.Select(x => new JObject { ["out_trade_no"] = x["out_trade_no"], ["gmt_payment"] = x["gmt_payment"], ["type"] = r["type"] })) });
            }
            return null;
        }

        private bool RefundPwdOk(Request r)
        {
            var shop = Store.Table("koubei", "shops").Children<JObject>().FirstOrDefault(x => Util.Match(x, r, "shop_id"));
            string pwd = shop == null ? null : (string)shop["refund_pwd"];
            return string.IsNullOrEmpty(pwd) || r["refund_pwd"] == pwd || string.Equals(r["refund_pwd"], EncryptUtil.Md5(pwd), StringComparison.OrdinalIgnoreCase);
        }

        private JObject KList(Request r, string table, string name)
        {
            var rows = Store.Table("koubei", table).Children<JObject>()
                .Where(x => Util.Match(x, r, "user_id", "shop_id", "out_trade_no", "trade_no", "table_num", "table_id", "ticket_code"));
            var page = Util.Page(rows, r["page_no"], r["page_size"], out int total, out int pages, out int current);
            return KOk(new JObject
            {
                ["total_items"] = total, ["page_size"] = Util.Int(r["page_size"]) > 0 ? Util.Int(r["page_size"]) : total, ["total_page_no"] = pages, ["current_page_no"] = current,
                [name] = new JArray(page),
            });
        }

        private static JObject KOk(JObject payload)
        {
            var o = new JObject { ["status"] = 10000, ["message"] = "SUCCESS" };
            o.Merge(payload);
            return o;
        }

        private static JObject KFail(string message)
        {
            return new JObject { ["status"] = 40004, ["message"] = message };
        }

        /// <summary>
        /// 时间文本（yyyy-MM-dd HH:mm:ss 或 Unix 秒）转 Unix 秒
        /// </summary>
        private static int Time(string s)
        {
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t) ? (int)new DateTimeOffset(t).ToUnixTimeSeconds() : Util.Int(s);
        }
    }
}
