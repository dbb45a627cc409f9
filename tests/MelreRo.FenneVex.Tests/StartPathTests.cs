using System.Net;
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
    }
}
