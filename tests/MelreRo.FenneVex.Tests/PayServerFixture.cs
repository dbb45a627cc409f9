extern alias payserver;
using System;
using System.IO;
using MelreRo.FenneVex.Domain.Config;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// Hosts the payment server stand-in on a free port for the whole test run and points the
    /// client's server addresses at it, as ProgramConfig.xml does for the program.
    /// </summary>
    public class PayServerFixture : IDisposable
    {
        public const string Key = "k-demo-01";
        public const string SecretKey = "s3cretKey01";
        public const string LfKey = "lf-demo-01";
        public const string LfSecretKey = "lfSecret01";

        public payserver::PayServer.Server Server { get; }

        public string BaseUrl { get; }

        public PayServerFixture()
        {
            Server = payserver::PayServer.Server.Start(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", "paydata.json"));
            BaseUrl = "http://127.0.0.1:" + Server.Port;
            ServerUrlConfig.ProgramConfig = new ProgramConfig { ServerUrl = BaseUrl, NewServerUrl = BaseUrl, PlugInServerUrl = BaseUrl + "/plugins" };
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition("PayServer")]
    public class PayServerCollection : ICollectionFixture<PayServerFixture>
    {
    }
}
