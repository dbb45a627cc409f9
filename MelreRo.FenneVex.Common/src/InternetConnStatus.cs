using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 网络连通检测
    /// </summary>
    public static class InternetConnStatus
    {
        /// <summary>
        /// Milliseconds, used both for the ICMP ping and for the TCP connect wait.
        /// </summary>
        private const int Timeout = 3000;

        /// <summary>
        /// ICMP Ping 主机，成功返回 true；该主机设有默认代理时以 Tcping 检测代理
        /// </summary>
        public static bool Ping(string host)
        {
            try
            {
                var proxy = WebRequest.DefaultWebProxy;
                // ICMP does not pass through an HTTP proxy, so behind one the check becomes a TCP
                // connect to the proxy.
                if (proxy != null && !proxy.IsBypassed(new Uri("http://" + host + "/")))
                {
                    return Tcping(new PingReff { Url = host });
                }
                using (var ping = new Ping())
                {
                    return ping.Send(host, Timeout).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                // Any failure, including a malformed host, counts as unreachable.
                return false;
            }
        }

        /// <summary>
        /// TCP 连接检测 Url（host 或 host:port，默认端口 80），连上返回 true；该地址设有默认代理时检测代理
        /// </summary>
        public static bool Tcping(PingReff reff)
        {
            string host = reff.Url;
            int port = 80;
            int colon = host.LastIndexOf(':');
            // colon > 0 skips a leading colon. For example "srv:8080" gives host srv and port
            // 8080.
            if (colon > 0 && int.TryParse(host.Substring(colon + 1), out port))
            {
                host = host.Substring(0, colon);
            }
            else
            {
                // TryParse sets port to 0 on failure, so 80 is restored here.
                port = 80;
            }
            try
            {
                var target = new Uri("http://" + host + ":" + port + "/");
                var proxy = WebRequest.DefaultWebProxy;
                if (proxy != null && !proxy.IsBypassed(target))
                {
                    target = proxy.GetProxy(target);
                    host = target.Host;
                    port = target.Port;
                }
                using (var client = new TcpClient())
                {
                    // Wait returns false after the timeout even if the connect is still pending.
                    // Disposing the client then abandons it.
                    return client.ConnectAsync(host, port).Wait(Timeout) && client.Connected;
                }
            }
            catch (Exception ex) when (ex is AggregateException || ex is SocketException || ex is ArgumentException || ex is UriFormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Tcping 的目标
        /// </summary>
        public class PingReff
        {
            public string Url { get; set; }
        }
    }
}
