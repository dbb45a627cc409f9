// Stand-in for the merchant and payment server the cashier program talks to (the servers that
// ProgramConfig.xml's ServerUrl, NewServerUrl and PlugInServerUrl name). It speaks the program's
// wire schemes: the legacy form post (DES-encrypted with the merchant's secret when lfkey is given),
// the new signed form post (MD5 sign), the store plug-in MD5 form, the multipart upload and the
// plug-in list GET, and computes every answer from the request and its state (Store.cs).
// Plain HTTP/1.1 on 127.0.0.1 only; any Host and absolute-URI request lines (as sent through an
// HTTP proxy) are answered by path. Each request and answer is logged to the console.
// A fixed-QR payment (/admin/fixedqr) is pushed to the MQTT broker the data file's `mqtt` names,
// through Debian's mosquitto_pub.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MelreRo.FenneVex.Common;
using Newtonsoft.Json.Linq;

namespace PayServer
{
    /// <summary>
    /// 一个请求：路径、查询串、表单字段，以及解包后的业务字段和商户
    /// </summary>
    public class Request
    {
        public string Method, Path, Name, ContentType;
        public byte[] Body;
        public Dictionary<string, string> Query, Form, F;
        public string FileName = "", FileType = "";
        public int FileSize;
        public Merchant M;

        public string this[string key]
        {
            get { return F != null && F.TryGetValue(key, out string v) && v != null ? v : ""; }
        }
    }

    /// <summary>
    /// 支付服务器替身：监听、解包三种传输方式、按路径分发、记录请求和应答
    /// </summary>
    public sealed partial class Server : IDisposable
    {
        /// <summary>行为统计接口（behav/soft）的固定签名密钥</summary>
        private const string BehaviorSignKey = "YOUR_SIGN_KEY";
        private readonly TcpListener _listener;
        public readonly Store Store;
        public int Port { get; }

        /// <summary>
        /// 固码支付到账（/admin/fixedqr）时触发，参数为商户和推送消息的 data；MQTT 推送接在这里
        /// </summary>
        public event Action<Merchant, JObject> FixedQrPaid;

        private Server(int port, string dataFile)
        {
            Store = new Store(dataFile);
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            FixedQrPaid += Push;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 在 127.0.0.1:port 上启动（port 为 0 时取空闲端口，见 Port），数据文件见 README
        /// </summary>
        public static Server Start(int port, string dataFile)
        {
            return new Server(port, dataFile);
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: mono PayServer.exe PORT DATAFILE");
                return 2;
            }
            using (var server = Start(port, args[1]))
            {
                Console.WriteLine("PayServer listening on http://127.0.0.1:" + server.Port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        #region HTTP

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var r = ReadRequest(stream);
                    if (r == null)
                    {
                        return;
                    }
                    int code = 200;
                    string body, log;
                    lock (Store)
                    {
                        body = Dispatch(r, ref code, out log);
                    }
                    Console.WriteLine("{0:HH:mm:ss} {1} {2} {3}\n  -> {4} {5}", DateTime.Now, r.Method, r.Path,
                        Util.Json(JObject.FromObject(r.F ?? r.Form)), code, log);
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    string head = "HTTP/1.1 " + code + (code == 200 ? " OK" : " Error") + "\r\nContent-Type: text/plain; charset=utf-8\r\n" +
                        "Content-Length: " + data.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] h = Encoding.ASCII.GetBytes(head);
                    stream.Write(h, 0, h.Length);
                    stream.Write(data, 0, data.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e);
                }
            }
        }

        private static Request ReadRequest(Stream net)
        {
            var s = new BufferedStream(net);
            string line = ReadLine(s);
            if (string.IsNullOrEmpty(line))
            {
                return null;
            }
            string[] parts = line.Split(' ');
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (string h; !string.IsNullOrEmpty(h = ReadLine(s));)
            {
                int i = h.IndexOf(':');
                if (i > 0)
                {
                    headers[h.Substring(0, i).Trim()] = h.Substring(i + 1).Trim();
                }
            }
            if (headers.TryGetValue("Expect", out string expect) && expect.StartsWith("100"))
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                net.Write(cont, 0, cont.Length);
            }
            var body = new MemoryStream();
            if (headers.TryGetValue("Transfer-Encoding", out string te) && te.Contains("chunked"))
            {
                for (int n; (n = Convert.ToInt32(ReadLine(s).Split(';')[0].Trim(), 16)) > 0; ReadLine(s))
                {
                    Copy(s, body, n);
                }
                while (!string.IsNullOrEmpty(ReadLine(s)))
                {
                }
            }
            else if (headers.TryGetValue("Content-Length", out string cl))
            {
                Copy(s, body, int.Parse(cl));
            }
            string target = parts[1];
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                target = new Uri(target).PathAndQuery;
            }
            int q = target.IndexOf('?');
            string path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
            path = path.Length > 1 ? path.TrimEnd('/') : path;
            var r = new Request
            {
                Method = parts[0].ToUpperInvariant(),
                Path = path,
                Name = path.Substring(path.LastIndexOf('/') + 1),
                Query = ParseForm(q < 0 ? "" : target.Substring(q + 1)),
                ContentType = headers.TryGetValue("Content-Type", out string ct) ? ct : "",
                Body = body.ToArray(),
            };
            if (r.ContentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                ParseMultipart(r);
            }
            else
            {
                r.Form = ParseForm(Encoding.UTF8.GetString(r.Body));
            }
            return r;
        }

        private static string ReadLine(Stream s)
        {
            var b = new List<byte>();
            int c;
            while ((c = s.ReadByte()) >= 0 && c != '\n')
            {
                if (c != '\r')
                {
                    b.Add((byte)c);
                }
            }
            return c < 0 && b.Count == 0 ? null : Encoding.UTF8.GetString(b.ToArray());
        }

        private static void Copy(Stream from, Stream to, int count)
        {
            var buf = new byte[8192];
            for (int n; count > 0 && (n = from.Read(buf, 0, Math.Min(buf.Length, count))) > 0; count -= n)
            {
                to.Write(buf, 0, n);
            }
        }

        /// <summary>
        /// application/x-www-form-urlencoded（UTF-8）
        /// </summary>
        public static Dictionary<string, string> ParseForm(string text)
        {
            var d = new Dictionary<string, string>();
            foreach (string pair in text.Split('&').Where(p => p != ""))
            {
                int i = pair.IndexOf('=');
                string k = i < 0 ? pair : pair.Substring(0, i), v = i < 0 ? "" : pair.Substring(i + 1);
                d[Uri.UnescapeDataString(k.Replace('+', ' '))] = Uri.UnescapeDataString(v.Replace('+', ' '));
            }
            return d;
        }

        /// <summary>
        /// 旧接口明文：k=v 用 &amp; 连接，值未编码，按第一个 = 分开
        /// </summary>
        public static Dictionary<string, string> ParsePlain(string text)
        {
            var d = new Dictionary<string, string>();
            foreach (string pair in text.Split('&').Where(p => p != ""))
            {
                int i = pair.IndexOf('=');
                d[i < 0 ? pair : pair.Substring(0, i)] = i < 0 ? "" : pair.Substring(i + 1);
            }
            return d;
        }

        /// <summary>
        /// multipart/form-data：文本字段进 Form，文件只记名字、类型和大小
        /// </summary>
        private static void ParseMultipart(Request r)
        {
            r.Form = new Dictionary<string, string>();
            string boundary = "--" + r.ContentType.Split(';').Select(p => p.Trim())
                .First(p => p.StartsWith("boundary=")).Substring(9).Trim('"');
            var latin = Encoding.GetEncoding(28591);
            string all = latin.GetString(r.Body);
            foreach (string part in all.Split(new[] { boundary }, StringSplitOptions.None).Skip(1))
            {
                int sep = part.IndexOf("\r\n\r\n");
                if (sep < 0)
                {
                    continue;
                }
                string head = part.Substring(0, sep), content = part.Substring(sep + 4);
                content = content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content;
                string name = Attr(head, "name"), file = Attr(head, "filename");
                if (file == null)
                {
                    r.Form[name ?? ""] = Encoding.UTF8.GetString(latin.GetBytes(content));
                    continue;
                }
                r.FileName = Path.GetFileName(Encoding.UTF8.GetString(latin.GetBytes(file)));
                r.FileSize = content.Length;
                var type = head.Split('\n').FirstOrDefault(l => l.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase));
                r.FileType = type == null ? "" : type.Substring(13).Trim();
            }
        }

        private static string Attr(string head, string name)
        {
            int i = head.IndexOf("; " + name + "=\"");
            return i < 0 ? null : head.Substring(i + name.Length + 4, head.IndexOf('"', i + name.Length + 4) - i - name.Length - 4);
        }

        #endregion

        #region 传输方式和分发

        private string Dispatch(Request r, ref int code, out string log)
        {
            string p = r.Path;
            JObject reply;
            if (p.StartsWith("/admin/"))
            {
                r.F = r.Form.Concat(r.Query).GroupBy(k => k.Key).ToDictionary(g => g.Key, g => g.Last().Value);
                reply = Admin(r);
                code = reply["error"] == null ? 200 : 400;
            }
            else if (r.Method == "GET")
            {
                r.F = r.Query;
                if (p.EndsWith("/Home/Index/getTime"))
                {
                    return log = Util.Now().ToString();
                }
                reply = Util.Ok(Store.Data["plugins"] ?? new JArray());
            }
            else if (p.StartsWith("/PayApi/") || p.StartsWith("/UserApi/") || p.StartsWith("/Home/Index/") || p.StartsWith("/bsapi/behav/"))
            {
                return Legacy(r, out log);
            }
            else if (p.StartsWith("/payapi/") || p.StartsWith("/deposit/") || p.StartsWith("/bsapi/"))
            {
                r.F = r.Form;
                r.M = Store.Merchants.FirstOrDefault(m => m.Key == r["apikey"]);
                if (r.M == null)
                {
                    reply = Util.NFail("1003", "apikey不存在");
                }
                else if (!string.Equals(r["sign"], Util.Sign(r.F, r.M.SecretKey), StringComparison.OrdinalIgnoreCase))
                {
                    reply = Util.NFail("1001", "签名错误");
                }
                else
                {
                    reply = p.StartsWith("/bsapi/") ? MerchantApi(r) : p.StartsWith("/deposit/") ? DepositApi(r) : NewPayApi(r);
                }
            }
            else if (p.StartsWith("/Home/Koubei/"))
            {
                r.F = r.Form;
                reply = Koubei(r);
            }
            else
            {
                reply = null;
            }
            if (reply == null)
            {
                code = 404;
                reply = Util.Fail("未知路径 " + p);
            }
            return log = Util.Json(Util.Stringify(reply));
        }

        /// <summary>
        /// 旧接口：lfkey=…&amp;data=…；lfkey 非空时 data 和应答都用商户密钥 DES 加密，否则都是明文
        /// </summary>
        private string Legacy(Request r, out string log)
        {
            string lfkey = r.Form.TryGetValue("lfkey", out string k) ? k : "";
            string secret = "";
            if (lfkey != "")
            {
                r.M = Store.ByKey(lfkey);
                if (r.M == null)
                {
                    // 客户端解不开明文应答，当作失败
                    return log = Util.Json(Util.Stringify(Util.Fail("商户Key不存在")));
                }
                secret = r.M.SecretFor(lfkey);
            }
            if (r.ContentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                r.F = r.Form.Where(f => f.Key != "lfkey").ToDictionary(f => f.Key, f => f.Value);
            }
            else
            {
                string data = r.Form.TryGetValue("data", out string d) ? d : "";
                r.F = ParsePlain(secret == "" ? data : EncryptUtil.DES_Decrypt(data, secret));
            }
            JObject reply;
            if (r.Path.StartsWith("/Home/Index/") || r.Path.StartsWith("/bsapi/"))
            {
                reply = HomeIndex(r);
            }
            else if (r.M == null)
            {
                reply = Util.Fail("商户Key和加密key必须存在");
            }
            else
            {
                reply = r.Path.StartsWith("/PayApi/") ? OfflinePay(r) : Members(r) ?? OnlineOrders(r);
            }
            log = Util.Json(Util.Stringify(reply ?? Util.Fail("未知路径 " + r.Path)));
            return secret == "" ? log : EncryptUtil.DES_Encrypt(log, secret);
        }

        #endregion

        #region 其它：客服、升级、银行列表、行为统计、管理请求

        /// <summary>
        /// /Home/Index/…（明文）和 /bsapi/behav/soft（明文，固定密钥签名）
        /// </summary>
        private JObject HomeIndex(Request r)
        {
            switch (r.Name)
            {
                case "getCustomerService":
                    var m = Store.Merchants.FirstOrDefault(x => x.S("uid") == r["uid"]);
                    return m == null ? Util.Fail("商户不存在") : Util.Ok(m.Info["contact"] ?? new JObject());
                case "getCustomerUpgrade":
                    var up = Store.Data["update"] as JObject;
                    bool newer = up != null && Compare((string)up["versionCode"], r["versionCode"]) > 0;
                    return Util.Ok(newer ? up : (JToken)"", newer ? "有新版本" : "已是最新版本");
                case "getBankCollect":
                    return Util.Ok(Store.Data["bankcollect"] ?? new JArray());
                case "soft":
                    if (!string.Equals(r["sign"], Util.Sign(r.F, BehaviorSignKey), StringComparison.OrdinalIgnoreCase))
                    {
                        return Util.Fail("签名错误");
                    }
                    var row = new JObject { ["sn"] = r["sn"], ["service"] = r["service"], ["ver"] = r["ver"], ["time"] = Util.Now() };
                    Store.Global("behavior").Add(row);
                    return Util.Ok(row, "SUCCESS", 10000);
            }
            return null;
        }

        /// <summary>
        /// 按点分数字比较版本号
        /// </summary>
        private static int Compare(string a, string b)
        {
            int[] x = (a ?? "").Split('.').Select(Util.Int).ToArray(), y = (b ?? "").Split('.').Select(Util.Int).ToArray();
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                int d = (i < x.Length ? x[i] : 0) - (i < y.Length ? y[i] : 0);
                if (d != 0)
                {
                    return d;
                }
            }
            return 0;
        }

        /// <summary>
        /// 管理请求（顾客一侧的替代）：/admin/orders、/admin/pay、/admin/cancel、/admin/fixedqr、/admin/onlineorder、/admin/orderrefund
        /// </summary>
        private JObject Admin(Request r)
        {
            var o = Store.FindOrder(r["orderid"]);
            switch (r.Name)
            {
                case "orders":
                    return new JObject { ["orders"] = new JArray(Store.Merchants.SelectMany(x => x.Orders).Select(x => x.ToJson())) };
                case "pay":
                case "cancel":
                    if (o == null || o.PayStatus != 0)
                    {
                        return new JObject { ["error"] = "没有这个待支付订单" };
                    }
                    if (r.Name == "pay")
                    {
                        o.Paid(r["buyer"]);
                    }
                    else
                    {
                        o.PayStatus = 2;
                    }
                    return o.ToJson();
                case "fixedqr":
                    // 顾客扫商户的固定收款码付款：记一笔已付订单，再交给推送
                    var m = r["key"] == "" ? Store.Merchants.FirstOrDefault() : Store.ByKey(r["key"]);
                    if (m == null || Util.Dec(r["money"]) <= 0)
                    {
                        return new JObject { ["error"] = "key 或 money 不对" };
                    }
                    o = NewOrder(m, "pay", r["m_paytype"] == "" ? "alipay" : r["m_paytype"], "3", r["money"]);
                    o.Paid(r["buyer"]);
                    var info = o.ToJson();
                    info["fix_qrcode"] = 1;
                    info["pname"] = m.Shop("shopname");
                    FixedQrPaid?.Invoke(m, info);
                    return info;
                case "onlineorder":
                    m = r["key"] == "" ? Store.Merchants.FirstOrDefault() : Store.ByKey(r["key"]);
                    var row = r.Body.Length > 0 && r.ContentType.Contains("json") ? JObject.Parse(Encoding.UTF8.GetString(r.Body)) : new JObject();
                    // 已有的订单号：改这张订单（如顾客呼叫服务员的 calltime）
                    var old = m.Rows("onlineorders").FirstOrDefault(x => (string)x["orderid"] == (string)row["orderid"]);
                    if (old != null)
                    {
                        old.Merge(row);
                        return old;
                    }
                    row["orderid"] = (string)row["orderid"] ?? Store.NewId();
                    row["addtime"] = (string)row["addtime"] ?? Util.Now().ToString();
                    m.Table("onlineorders").Add(row);
                    return row;
                case "orderrefund":
                    // 顾客对线上订单申请退款（orderid、refundmoney、refundreason）；diningtype 缺省时堂食（food）为 1，其它为 2
                    m = r["key"] == "" ? Store.Merchants.FirstOrDefault() : Store.ByKey(r["key"]);
                    var online = m?.Rows("onlineorders").FirstOrDefault(x => (string)x["orderid"] == r["orderid"]);
                    if (online == null)
                    {
                        return new JObject { ["error"] = "没有这个线上订单" };
                    }
                    row = new JObject
                    {
                        ["id"] = Store.NewId(), ["orderid"] = r["orderid"], ["diningtype"] = r["diningtype"] != "" ? r["diningtype"] : (string)online["order_type"] == "food" ? "1" : "2",
                        ["addtime"] = Util.Now(), ["refundmoney"] = r["refundmoney"], ["refundreason"] = r["refundreason"], ["status"] = "0",
                    };
                    m.Table("orderrefunds").Add(row);
                    return row;
            }
            return new JObject { ["error"] = "未知管理请求" };
        }

        private static readonly string[] PushFields = { "nickname", "shopname", "orderid", "paymoney", "addtime", "paytime",
            "paystatus", "m_paytype", "pri_paymoney", "fix_qrcode", "pname", "buyer_account", "paytype", "remarks" };

        /// <summary>
        /// 固码支付推送：发布到 mqtt 配置的服务器，主题 lfiwin/p2p/商户的 client_id（即商户 key），QoS 1；
        /// 没有 mqtt 配置时不推送
        /// </summary>
        private void Push(Merchant m, JObject info)
        {
            var mqtt = Store.Data["mqtt"] as JObject;
            if (mqtt == null)
            {
                return;
            }
            string topic = "lfiwin/p2p/" + m.Key;
            var message = new JObject
            {
                ["topic"] = topic, ["type"] = "fixcode", ["from_uid"] = m.S("uid"), ["from_user_type"] = "3",
                ["addtime"] = Util.Now().ToString(),
                ["data"] = new JObject(PushFields.Select(f => new JProperty(f, info[f]))),
            };
            string args = string.Format("-h {0} -p {1} -t {2} -q 1 -s", (string)mqtt["server"], (string)mqtt["port"], topic);
            if ((string)mqtt["username"] != null && (string)mqtt["username"] != "")
            {
                args += string.Format(" -u \"{0}\" -P \"{1}\"", (string)mqtt["username"], (string)mqtt["password"]);
            }
            try
            {
                var psi = new ProcessStartInfo("mosquitto_pub", args) { UseShellExecute = false, RedirectStandardInput = true };
                using (var p = Process.Start(psi))
                {
                    byte[] payload = Encoding.UTF8.GetBytes(Util.Json(message));
                    p.StandardInput.BaseStream.Write(payload, 0, payload.Length);
                    p.StandardInput.Close();
                    bool done = p.WaitForExit(10000);
                    Console.WriteLine("  mqtt {0} -> {1}", topic, done ? "exit " + p.ExitCode : "timeout");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("  mqtt {0} -> {1}", topic, e.Message);
            }
        }

        #endregion
    }
}
