using System.Net;
using System.Net.Sockets;
using MelreRo.FenneVex.Common;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    [Collection("PayServer")]
    public class StartPathTests
    {
        private readonly PayServerFixture _server;

        public StartPathTests(PayServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// The welcome screen's network diagnostics after a failed key check probe fixed server
        /// names; with a default web proxy set (http_proxy, or the proxy setting) they probe the
        /// proxy, here the payment server stand-in, whose name could not be resolved otherwise.
        /// </summary>
        [Fact]
        public void TcpingProbesTheDefaultProxyForAServerName()
        {
            var saved = WebRequest.DefaultWebProxy;
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", _server.Server.Port);
                Assert.True(InternetConnStatus.Tcping(new InternetConnStatus.PingReff { Url = "api.payserver.example:91" }));
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
            }
        }

        /// <summary>
        /// The settings' network check pings fixed addresses; with a default web proxy set it
        /// probes the proxy instead: up with the stand-in server listening, down on a closed port.
        /// </summary>
        [Fact]
        public void PingProbesTheDefaultProxy()
        {
            var saved = WebRequest.DefaultWebProxy;
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", _server.Server.Port);
                Assert.True(InternetConnStatus.Ping("api.payserver.example"));
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", closedPort);
                Assert.False(InternetConnStatus.Ping("api.payserver.example"));
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
            }
        }
    }
}
