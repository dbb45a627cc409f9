// Stand-in for the payment server (see Server.cs): its state. Merchants, their staff, members,
// cards, coupons and online orders come from the JSON data file read at start; orders and logs
// are added by the requests. Everything is kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MelreRo.FenneVex.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PayServer
{
    /// <summary>
    /// 服务端状态：数据文件里的商户和全局表，加上运行中生成的订单
    /// </summary>
    public class Store
    {
        public readonly JObject Data;
        public readonly List<Merchant> Merchants;
        private long _seq;

        public Store(string dataFile)
        {
            Data = JObject.Parse(File.ReadAllText(dataFile));
            Merchants = Data["merchants"].Children<JObject>().Select(m => new Merchant(m)).ToList();
        }

        /// <summary>
        /// 按 Key 或 LfKey 找商户
        /// </summary>
        public Merchant ByKey(string key)
        {
            return string.IsNullOrEmpty(key) ? null : Merchants.FirstOrDefault(m => m.Key == key || m.LfKey == key);
        }

        public string NewId()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss") + (++_seq).ToString("D4");
        }

        public Order FindOrder(string orderId)
        {
            return Merchants.SelectMany(m => m.Orders).FirstOrDefault(o => o.OrderId == orderId);
        }

        /// <summary>
        /// 数据文件顶层的表（如 notices），没有就建一个空表
        /// </summary>
        public JArray Global(string name)
        {
            return Merchant.TableOf(Data, name);
        }

        /// <summary>
        /// 全局分组里的表（如 koubei.orders），没有就建一个空表
        /// </summary>
        public JArray Table(string group, string name)
        {
            var g = Data[group] as JObject;
            if (g == null)
            {
                Data[group] = g = new JObject();
            }
            return Merchant.TableOf(g, name);
        }
    }

    /// <summary>
    /// 商户：两对密钥、门店信息、店员和会员等表、订单
    /// </summary>
    public class Merchant
    {
        public readonly JObject Info;
        public readonly List<Order> Orders = new List<Order>();
        /// <summary>结算周期 guid → 开始时间</summary>
        public readonly Dictionary<string, int> Periods = new Dictionary<string, int>();

        public Merchant(JObject info)
        {
            Info = info;
            foreach (JObject s in Table("staff"))
            {
                s["pwdmd5"] = EncryptUtil.Md5((string)s["password"] ?? "");
            }
        }

        public string Key { get { return S("key"); } }
        public string SecretKey { get { return S("secretkey"); } }
        public string LfKey { get { return S("lfkey"); } }
        public string LfSecretKey { get { return S("lfsecretkey"); } }

        public string S(string name)
        {
            return (string)Info[name] ?? "";
        }

        public string Shop(string name)
        {
            return (string)Info["shop"]?[name] ?? "";
        }

        public string SecretFor(string key)
        {
            return key == Key ? SecretKey : LfSecretKey;
        }

        public JArray Table(string name)
        {
            return TableOf(Info, name);
        }

        internal static JArray TableOf(JObject owner, string name)
        {
            var a = owner[name] as JArray;
            if (a == null)
            {
                owner[name] = a = new JArray();
            }
            return a;
        }

        public IEnumerable<JObject> Rows(string name)
        {
            return Table(name).Children<JObject>();
        }

        public JObject Row(string table, string field, string value)
        {
            return Rows(table).FirstOrDefault(r => (string)r[field] == value);
        }

        /// <summary>
        /// 店员，密码为 MD5（大小写不论）；密码为 null 时只按用户名找
        /// </summary>
        public JObject Staff(string username, string md5Password = null)
        {
            var s = Row("staff", "username", username);
            return s != null && (md5Password == null || string.Equals((string)s["pwdmd5"], md5Password, StringComparison.OrdinalIgnoreCase)) ? s : null;
        }
    }

    /// <summary>
    /// 订单：条码、二维码、固码、现金和押金（预授权）订单共用一张表
    /// </summary>
    public class Order
    {
        public Merchant Merchant;
        public string OrderId, Kind, PayType, Mode, Mid = "", Guid = "", Remarks = "", Buyer = "", DynamicId = "";
        public string TradeNo = "", Info = "", AuthMid = "", QrCode = "";
        public decimal Money, Finish, RefundMoney;
        public int PayStatus, IsPre, OrderTime, PayTime, PreTime;
        public readonly List<JObject> Refunds = new List<JObject>();

        /// <summary>
        /// 标记已付
        /// </summary>
        public void Paid(string buyer)
        {
            PayStatus = 1;
            PayTime = Util.Now();
            TradeNo = "4" + OrderId;
            Buyer = buyer ?? "";
        }

        /// <summary>
        /// 订单的全部字段（新旧接口各取所需），数值也用字符串；结算了的押金实收（pri_paymoney）是结算金额
        /// </summary>
        public JObject ToJson()
        {
            string money = Util.Money(Money);
            var last = Refunds.LastOrDefault();
            return new JObject
            {
                ["orderid"] = OrderId, ["mch_orderid"] = OrderId, ["mchnt_order_no"] = OrderId,
                ["trade_no"] = TradeNo, ["tradeno"] = TradeNo,
                ["paymoney"] = money, ["pri_paymoney"] = IsPre == 1 ? Util.Money(Finish) : money, ["totalmoney"] = money,
                ["buyer_pay_amount"] = money,
                ["receipt_amount"] = Util.Money(Money - RefundMoney),
                ["coupon_fee"] = "0.00", ["coupondiscount"] = "0.00", ["storediscount"] = "0.00", ["dis_name"] = "",
                ["paystatus"] = PayStatus.ToString(), ["paytime"] = PayTime.ToString(),
                ["order_time"] = OrderTime.ToString(), ["addtime"] = OrderTime.ToString(),
                ["m_paytype"] = PayType, ["payment"] = PayType, ["paytype"] = Mode, ["bank_type"] = "",
                ["is_refund"] = Refunds.Count.ToString(), ["is_fefund"] = Refunds.Count.ToString(),
                ["refundmoney"] = Util.Money(RefundMoney),
                ["refundtime"] = last == null ? "0" : (string)last["refundtime"],
                ["reason"] = last == null ? "" : (string)last["reason"],
                ["buyer_account"] = Buyer, ["buyer_id"] = Buyer, ["dynamic_id"] = DynamicId,
                ["mid"] = Mid, ["auth_mid"] = AuthMid, ["remarks"] = Remarks, ["info"] = Info,
                ["is_pre"] = IsPre.ToString(), ["pretime"] = PreTime.ToString(), ["finish_money"] = Util.Money(Finish),
                ["company"] = Merchant.Shop("company"), ["shopname"] = Merchant.Shop("shopname"),
                ["nickname"] = Merchant.Shop("nickname"),
                ["qr_code"] = QrCode, ["code_url"] = QrCode, ["pic_url"] = "",
            };
        }
    }

    /// <summary>
    /// 共用的小工具：时间、金额、签名、应答外壳、分页、序列化
    /// </summary>
    public static class Util
    {
        public static int Now()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static string Money(decimal d)
        {
            return d.ToString("0.00", CultureInfo.InvariantCulture);
        }

        public static decimal Dec(string s)
        {
            decimal.TryParse((s ?? "").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d);
            return d;
        }

        public static int Int(string s)
        {
            int.TryParse(s, out int i);
            return i;
        }

        /// <summary>
        /// t 是否在 [s, e] 内，空边界不限
        /// </summary>
        public static bool InRange(int t, string s, string e)
        {
            return (string.IsNullOrEmpty(s) || t >= Int(s)) && (string.IsNullOrEmpty(e) || t <= Int(e));
        }

        /// <summary>
        /// 新接口签名：除 sign 外的 key=value 按序号排序，用 &amp; 连接，加 &amp;signkey=密钥，取小写 MD5
        /// </summary>
        public static string Sign(IDictionary<string, string> fields, string secret)
        {
            var pairs = fields.Where(f => f.Key != "sign").Select(f => f.Key + "=" + f.Value).ToList();
            pairs.Sort(string.CompareOrdinal);
            return EncryptUtil.Md5(string.Join("&", pairs) + "&signkey=" + secret);
        }

        /// <summary>
        /// 旧接口外壳 {status, info, data}，status 1 为成功
        /// </summary>
        public static JObject Ok(JToken data, string info = "ok", int status = 1)
        {
            return new JObject { ["status"] = status, ["info"] = info, ["data"] = data ?? JValue.CreateNull() };
        }

        public static JObject Fail(string info)
        {
            return Ok(null, info, 0);
        }

        /// <summary>
        /// 新接口外壳 {status:"10000", message:"SUCCESS", …}，字段放在顶层
        /// </summary>
        public static JObject NOk(JObject payload = null)
        {
            var o = new JObject { ["status"] = "10000", ["message"] = "SUCCESS" };
            if (payload != null)
            {
                o.Merge(payload);
                o["status"] = "10000";
                o["message"] = "SUCCESS";
            }
            return o;
        }

        public static JObject NFail(string code, string message)
        {
            return new JObject { ["status"] = code, ["message"] = message };
        }

        /// <summary>
        /// 分页（页号从 1 起，页大小 ≤ 0 时不分页）
        /// </summary>
        public static List<JToken> Page(IEnumerable<JToken> all, string pageNo, string pageSize, out int total, out int pages, out int page)
        {
            var list = all.ToList();
            int size = Int(pageSize) > 0 ? Int(pageSize) : Math.Max(list.Count, 1);
            total = list.Count;
            pages = (total + size - 1) / size;
            page = Math.Max(Int(pageNo), 1);
            return list.Skip((page - 1) * size).Take(size).ToList();
        }

        /// <summary>
        /// 旧接口的分页数据 {countpage, count, list}
        /// </summary>
        public static JObject LList(IEnumerable<JToken> all, string pageNo, string pageSize)
        {
            var rows = Page(all, pageNo, pageSize, out int total, out int pages, out int page);
            return new JObject { ["countpage"] = pages, ["count"] = total, ["list"] = new JArray(rows) };
        }

        /// <summary>
        /// 新接口的分页应答 {total_items, page_size, total_no, current_no, lists}
        /// </summary>
        public static JObject NList(IEnumerable<JToken> all, string pageNo, string pageSize)
        {
            var rows = Page(all, pageNo, pageSize, out int total, out int pages, out int page);
            return NOk(new JObject
            {
                ["total_items"] = total, ["page_size"] = pageSize, ["total_no"] = pages, ["current_no"] = page,
                ["lists"] = new JArray(rows),
            });
        }

        /// <summary>
        /// 行是否与请求里给出（非空）的这些字段都相等
        /// </summary>
        public static bool Match(JObject row, Request r, params string[] fields)
        {
            return fields.All(f => r[f] == "" || (string)row[f] == r[f]);
        }

        /// <summary>
        /// 把所有标量变成字符串（客户端按字符串读新接口的每个值）
        /// </summary>
        public static JToken Stringify(JToken t)
        {
            if (t is JValue v && v.Type != JTokenType.Null && v.Type != JTokenType.String)
            {
                return new JValue(v.Type == JTokenType.Boolean ? ((bool)v ? "true" : "false") : Convert.ToString(v.Value, CultureInfo.InvariantCulture));
            }
            if (t is JContainer c)
            {
                foreach (var child in c.Children().ToList())
                {
                    var s = child is JProperty p ? p.Value : child;
                    var n = Stringify(s);
                    if (!ReferenceEquals(n, s))
                    {
                        s.Replace(n);
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// 只含 ASCII 的 JSON 文本（非 ASCII 字符转义）
        /// </summary>
        public static string Json(JToken t)
        {
            return JsonConvert.SerializeObject(t, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
        }
    }
}
