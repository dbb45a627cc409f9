// Stand-in for the payment server (see Server.cs): members (balances, discounts, payments,
// recharges, points and their logs), coupons and cards — the legacy /UserApi/ member family.
using System;
using System.IO;
using System.Linq;
using MelreRo.FenneVex.Common;
using Newtonsoft.Json.Linq;

namespace PayServer
{
    public sealed partial class Server
    {
        /// <summary>
        /// 会员信息：会员行加上其卡类型的字段
        /// </summary>
        private static JObject MemberJson(Merchant m, JObject mem)
        {
            var j = (JObject)mem.DeepClone();
            j["true_cardnum"] = mem["cardnum"];
            var card = m.Row("cards", "cardid", (string)mem["cardid"]);
            if (card != null)
            {
                j.Merge(card, new JsonMergeSettings { MergeNullValueHandling = MergeNullValueHandling.Ignore });
                j["id"] = mem["id"];
            }
            return j;
        }

        private static string NextId(JArray table)
        {
            return (table.Children<JObject>().Select(x => Util.Int((string)x["id"])).DefaultIfEmpty(0).Max() + 1).ToString();
        }

        private static void Add(JObject mem, string field, decimal delta)
        {
            mem[field] = Util.Money(Util.Dec((string)mem[field]) + delta);
        }

        /// <summary>
        /// 记一条会员流水（消费、充值、积分）
        /// </summary>
        private static void Log(Merchant m, JObject mem, string type, JObject row)
        {
            row["id"] = NextId(m.Table("memberlog"));
            row["type"] = type;
            row["time"] = Util.Now();
            foreach (string f in new[] { "truename", "cardnum", "tel" })
            {
                row[f] = mem[f];
            }
            row["memberid"] = mem["id"];
            row["true_cardnum"] = mem["cardnum"];
            row["leftmoney"] = mem["money"];
            row["leftfreemoney"] = mem["freemoney"];
            row["leftscore"] = mem["avail_score"];
            m.Table("memberlog").Add(row);
        }

        /// <summary>
        /// 会员价：卡折扣（如 9.5 为九五折），再减可用的券
        /// </summary>
        private static JObject Price(Merchant m, JObject mem, Request r)
        {
            decimal total = Util.Dec(r["totalprice"]);
            decimal rate = Util.Dec((string)m.Row("cards", "cardid", (string)mem["cardid"])?["discountrate"]);
            rate = rate > 0 ? rate : 10;
            decimal actual = Math.Round(total * rate / 10, 2);
            var coupon = Coupon(m, mem, r["couponid"]);
            decimal off = coupon != null && total >= Util.Dec((string)coupon["conditionprice"]) ? Util.Dec((string)coupon["discountmoney"]) : 0;
            return new JObject
            {
                ["memberid"] = mem["id"], ["totalprice"] = Util.Money(total), ["discountrate"] = rate.ToString(),
                ["couponid"] = r["couponid"], ["discountmoney"] = Util.Money(off), ["actualprice"] = Util.Money(Math.Max(0, actual - off)),
            };
        }

        private static JObject Coupon(Merchant m, JObject mem, string id)
        {
            return m.Rows("issued").FirstOrDefault(c => (string)c["id"] == id && (string)c["memberid"] == (string)mem["id"] && (string)c["status"] == "0");
        }

        /// <summary>
        /// 券类型：plat、ali、wx、groupon、storepro
        /// </summary>
        private static string PassType(JToken c)
        {
            return ((string)c["passtype"] ?? "plat").ToLowerInvariant();
        }

        /// <summary>
        /// 旧接口 /UserApi/Index/…（会员、券）和 /UserApi/Order/ 的券码核销
        /// </summary>
        private JObject Members(Request r)
        {
            var m = r.M;
            var mem = m.Row("members", "id", r["memberid"]);
            var issued = m.Table("issued");
            JObject row;
            decimal score;
            switch (r.Name)
            {
                case "getBills":
                    return Util.Ok(m.S("bills") == "1" ? "1" : "0");
                case "getRegisterInfo":
                    return Util.Ok(m.Info["register"] ?? new JObject { ["openreg"] = 1 });
                case "getCardList":
                    return Util.Ok(m.Table("cards"));
                case "getMemberList":
                    return Util.Ok(Util.LList(m.Rows("members").Where(x => Util.Match(x, r, "cardid")
                            && (r["keyword"] == "" || new[] { "cardnum", "tel", "truename" }.Any(f => ((string)x[f] ?? "").Contains(r["keyword"]))))
                        .Select(x => MemberJson(m, x)), r["currentpage"], r["pagesize"]));
                case "getUserInfo":
                    mem = r["cardnum"] != "" ? m.Row("members", "cardnum", r["cardnum"]) : mem;
                    return mem == null ? Util.Fail("会员不存在") : Util.Ok(MemberJson(m, mem));
                case "getCardnum":
                    long next = m.Rows("members").Select(x => long.TryParse((string)x["cardnum"], out long n) ? n : 0).DefaultIfEmpty(100000).Max() + 1;
                    return Util.Ok(new JObject { ["cardnum"] = next.ToString() });
                case "addMember":
                    if (r["cardnum"] == "" || m.Row("members", "cardnum", r["cardnum"]) != null)
                    {
                        return Util.Fail("卡号为空或已存在");
                    }
                    row = new JObject { ["id"] = NextId(m.Table("members")), ["money"] = "0.00", ["freemoney"] = "0.00", ["avail_score"] = "0.00", ["status"] = "1", ["getcardtime"] = Util.Now() };
                    foreach (string f in new[] { "cardid", "cardnum", "truename", "sex", "tel", "portrait", "remarks", "password" })
                    {
                        row[f] = r[f];
                    }
                    m.Table("members").Add(row);
                    return Util.Ok(MemberJson(m, row));
                case "editMember":
                    if (mem == null || r["cardnum"] == "" || m.Row("members", "cardnum", r["cardnum"]) != null)
                    {
                        return Util.Fail("会员不存在或卡号已存在");
                    }
                    mem["cardnum"] = r["cardnum"];
                    return Util.Ok(MemberJson(m, mem));
                case "scanner":
                    // 身份证签到：按证件号（或卡号）、电话找会员；sign 为 1 时还要核对姓名
                    mem = m.Rows("members").FirstOrDefault(x => r["cardnum"] != "" && ((string)x["sfz"] == r["cardnum"] || (string)x["cardnum"] == r["cardnum"])
                        || r["tel"] != "" && (string)x["tel"] == r["tel"]);
                    if (mem == null || (r["sign"] == "1" && (string)mem["truename"] != r["truename"]))
                    {
                        return Util.Fail("会员不存在或姓名不符");
                    }
                    mem["scancount"] = Util.Int((string)mem["scancount"]) + 1;
                    mem["lastscantime"] = Util.Now();
                    mem["lastscancompany"] = m.Shop("company");
                    m.Table("scans").Add(new JObject { ["memberid"] = mem["id"], ["time"] = Util.Now() });
                    return Util.Ok(MemberJson(m, mem));
                case "scannerList":
                    int today = (int)new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
                    var scans = m.Rows("scans").Where(x => r["today"] != "1" || Util.Int((string)x["time"]) >= today).Reverse()
                        .Select(x => { var j = MemberJson(m, m.Row("members", "id", (string)x["memberid"])); j["lastscantime"] = x["time"]; return j; })
                        .Where(j => new[] { "truename", "cardnum", "tel" }.All(f => ((string)j[f] ?? "").Contains(r[f])));
                    return Util.Ok(new JArray(Util.Page(scans, r["currentpage"], r["pagesize"], out int _, out int _, out int _)));
                case "yunUpload":
                    if (r.FileName == "")
                    {
                        return Util.Fail("没有文件");
                    }
                    return Util.Ok(new JObject
                    {
                        ["picurl"] = "http://127.0.0.1:" + Port + "/upload/" + Store.NewId() + Path.GetExtension(r.FileName),
                        ["name"] = r.FileName, ["size"] = r.FileSize, ["type"] = r.FileType,
                    });
                case "delscore":
                case "reScore":
                    score = Util.Dec(r["score"]) * (r.Name == "delscore" ? -1 : 1);
                    if (mem == null || Util.Dec((string)mem["avail_score"]) + score < 0)
                    {
                        return Util.Fail("会员不存在或积分不足");
                    }
                    Add(mem, "avail_score", score);
                    Log(m, mem, "score", new JObject { ["change"] = score, ["score"] = score, ["reason"] = r["reason"] + r["info"], ["info"] = r["info"], ["staffid"] = r["staffid"] });
                    return Util.Ok(new JObject { ["avail_score"] = mem["avail_score"] });
                case "getCoupon":
                    return Util.Ok(new JArray(issued.Children<JObject>().Where(c => (string)c["memberid"] == r["memberid"] && (string)c["status"] == "0")));
                case "memcOrder":
                case "calcOrder":
                    return mem == null ? Util.Fail("会员不存在") : Util.Ok(Price(m, mem, r));
                case "payOrder":
                    decimal by = Util.Dec(r["bymoney"]), money = Util.Dec((string)mem?["money"]), free = Util.Dec((string)mem?["freemoney"]);
                    if (mem == null || by < 0 || by > money + free)
                    {
                        return Util.Fail("会员不存在或余额不足");
                    }
                    decimal cost = Math.Min(by, money), actual = Util.Dec(r["actualprice"]);
                    Add(mem, "money", -cost);
                    Add(mem, "freemoney", -(by - cost));
                    score = Math.Floor(actual);
                    Add(mem, "avail_score", score);
                    mem["expensecount"] = Util.Int((string)mem["expensecount"]) + 1;
                    Add(mem, "expensetotal", actual);
                    mem["lastexpensetime"] = Util.Now();
                    var used = Coupon(m, mem, r["couponid"]);
                    if (used != null)
                    {
                        used["status"] = "1";
                        used["usetime"] = Util.Now();
                    }
                    string orderId = r["m_orderid"] != "" ? r["m_orderid"] : Store.NewId();
                    Log(m, mem, "expense", new JObject
                    {
                        ["expense"] = r["totalprice"], ["actualexpense"] = Util.Money(actual), ["costmoney"] = Util.Money(cost),
                        ["costfreemoney"] = Util.Money(by - cost), ["payby"] = by > 0 ? "1" : "0", ["score"] = score,
                        ["mark"] = r["mark"], ["m_paytype"] = r["m_paytype"], ["orderid"] = orderId,
                    });
                    return Util.Ok(new JObject { ["orderid"] = orderId, ["reverseid"] = r["reverseid"], ["status"] = 1 });
                case "memberPaypwd":
                    return mem != null && string.Equals(EncryptUtil.Md5((string)mem["password"] ?? ""), r["password"], StringComparison.OrdinalIgnoreCase)
                        ? Util.Ok(null) : Util.Fail("支付密码错误");
                case "getRuleList":
                    return Util.Ok(m.Table("rules"));
                case "getTimesRuleList":
                    return Util.Ok(m.Table("timesrules"));
                case "reasons":
                    return Util.Ok(m.Table("reasons"));
                case "recharge":
                    decimal total = Util.Dec(r["totalprice"]);
                    var rule = m.Row("rules", "id", r["ruleid"]);
                    if (mem == null || total <= 0)
                    {
                        return Util.Fail("会员不存在或金额不正确");
                    }
                    bool reach = rule != null && total >= Util.Dec((string)rule["require"]);
                    decimal freeIn = reach ? Util.Dec((string)rule["freemoney"]) : 0, scoreIn = reach ? Util.Dec((string)rule["freescore"]) : 0;
                    Add(mem, "money", total);
                    Add(mem, "freemoney", freeIn);
                    Add(mem, "avail_score", scoreIn);
                    orderId = r["m_orderid"] != "" ? r["m_orderid"] : Store.NewId();
                    Log(m, mem, "recharge", new JObject
                    {
                        ["realmoneyin"] = Util.Money(total), ["freemoneyin"] = Util.Money(freeIn), ["freescorein"] = Util.Money(scoreIn),
                        ["title"] = rule?["title"], ["chargeruleid"] = r["ruleid"], ["m_paytype"] = r["m_paytype"], ["orderid"] = orderId, ["mark"] = r["mark"],
                    });
                    return Util.Ok(new JObject { ["orderid"] = orderId, ["reverseid"] = r["reverseid"], ["status"] = 1 });
                case "timesRecharge":
                    var times = m.Row("timesrules", "id", r["ruleid"]);
                    if (mem == null || times == null)
                    {
                        return Util.Fail("会员或次卡规则不存在");
                    }
                    mem["avail_times"] = Util.Int((string)mem["avail_times"]) + Util.Int((string)times["times"]);
                    Log(m, mem, "recharge", new JObject { ["realmoneyin"] = times["money"], ["title"] = times["title"], ["chargeruleid"] = r["ruleid"], ["m_paytype"] = r["paymode"] });
                    return Util.Ok(null);
                case "memberExpenseLog":
                case "memberScoreLog":
                case "memberRechargeLog":
                    string type = r.Name.Substring(6, r.Name.Length - 9).ToLowerInvariant();
                    var rows = m.Rows("memberlog").Where(x => (string)x["type"] == type
                            && (r["keyword"] == "" || new[] { "cardnum", "tel", "truename" }.Any(f => ((string)x[f] ?? "").Contains(r["keyword"])))
                            && Util.InRange(Util.Int((string)x["time"]), r["starttime"] + r["stime"], r["endtime"] + r["etime"]))
                        .Reverse().ToList();
                    var data = Util.LList(rows, r["currentpage"], r["pagesize"]);
                    data["actualexpense_count"] = Util.Money(rows.Sum(x => Util.Dec((string)x["actualexpense"])));
                    data["realmoneyin_count"] = Util.Money(rows.Sum(x => Util.Dec((string)x["realmoneyin"])));
                    return Util.Ok(data);
                case "getRefereeInfo":
                    return Util.Ok(new JArray(m.Rows("staff").Select(x => new JObject { ["id"] = x["mid"], ["name"] = x["truename"] })));
                case "platPassList":
                case "alipassList":
                case "wxpassList":
                    string pass = r.Name.Substring(0, r.Name.Length - 8).ToLowerInvariant();
                    return Util.Ok(new JArray(m.Rows("coupons").Where(c => PassType(c) == pass)));
                case "sendPlatPass":
                case "sendAlipass":
                case "sendWxpass":
                    // 发券：按模板（平台券的 id 即 modelid，支付宝券的 tpl_id，微信券的 card_id）给会员或微信、支付宝用户发一张
                    pass = r.Name.Substring(4, r.Name.Length - 8).ToLowerInvariant();
                    var tpl = m.Rows("coupons").FirstOrDefault(c => PassType(c) == pass && ((string)c["tpl_id"] ?? (string)c["card_id"] ?? (string)c["id"]) == r["modelid"] + r["tpl_id"] + r["card_id"]);
                    if (tpl == null || (pass == "plat" && mem == null) || (tpl["remain_num"] != null && Util.Int((string)tpl["remain_num"]) <= 0))
                    {
                        return Util.Fail("券或会员不存在，或券已发完");
                    }
                    if (tpl["remain_num"] != null)
                    {
                        tpl["remain_num"] = Util.Int((string)tpl["remain_num"]) - 1;
                    }
                    row = (JObject)tpl.DeepClone();
                    row["modelid"] = tpl["id"];
                    row["id"] = NextId(issued);
                    foreach (string f in new[] { "truename", "cardnum", "tel" })
                    {
                        row[f] = mem?[f];
                    }
                    row["memberid"] = r["memberid"];
                    row["open_id"] = r["open_id"] + r["wx_id"];
                    row["vcode"] = row["verify_code"] = row["code"] = Store.NewId();
                    row["status"] = "0";
                    row["gettime"] = Util.Now();
                    row["remarks"] = r["remarks"];
                    issued.Add(row);
                    return Util.Ok(row);
                case "getCouponSendLog":
                case "aliPassLog":
                case "wxPassLog":
                case "grouponCodeLog":
                case "storeproCodeLog":
                    pass = r.Name == "getCouponSendLog" ? "plat" : r.Name.Substring(0, r.Name.Length - 7).ToLowerInvariant();
                    string field = r["field"] != "" ? r["field"] : "gettime";
                    var coupons = issued.Children<JObject>().Where(c => PassType(c) == pass && Util.Match(c, r, "status"))
                        .OrderBy(c => Util.Int((string)c[field])).ToList();
                    if (r["sort"] != "asc")
                    {
                        coupons.Reverse();
                    }
                    return Util.Ok(Util.LList(coupons, r["currentpage"], r["pagesize"]));
                case "verifyCode":
                case "verify_code":
                case "storeproVerifyCode":
                    // 核销券码：passtype 为 platPass / aliPass / wxPass 时只找这一类
                    pass = r.Name == "storeproVerifyCode" ? "storepro" : r["passtype"].Replace("Pass", "").ToLowerInvariant();
                    var c2 = issued.Children<JObject>().FirstOrDefault(c => (string)c["vcode"] == r["vcode"] + r["code"] && (pass == "" || PassType(c) == pass));
                    if (c2 == null && r.Name == "verify_code")
                    {
                        return null; // 线上订单的核销码，见 Online.cs
                    }
                    if (c2 == null || (string)c2["status"] != "0")
                    {
                        return Util.Fail("券码不存在或已使用");
                    }
                    c2["status"] = "1";
                    c2["usetime"] = Util.Now();
                    return Util.Ok(c2);
            }
            return null;
        }
    }
}
