/*
 * Starts one in-process PayServer loaded from TestData/paydata.json and points the client's static
 * URL config at it. SignIn then sets up the global cache as the login flow does. xUnit creates
 * this fixture once for every class in the PayServer collection and disposes it at the end. Server
 * state, ServerUrlConfig and the global cache are therefore shared across those classes.
 */
extern alias payserver;
using System;
using System.IO;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Infrastructure.Repository;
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
            // Port 0 is passed and the port actually used is read back from Server.Port.
            Server = payserver::PayServer.Server.Start(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", "paydata.json"));
            BaseUrl = "http://127.0.0.1:" + Server.Port;
            // ServerUrlConfig is static, so URL getters such as GetShopInfoUrl point at this
            // server from here on. Plug-in calls go under /plugins.
            ServerUrlConfig.ProgramConfig = new ProgramConfig { ServerUrl = BaseUrl, NewServerUrl = BaseUrl, PlugInServerUrl = BaseUrl + "/plugins" };
        }

        /// <summary>
        /// 程序配置指向替身，像 WelcomFrm 一样取店铺信息，再像 LoginFrm 一样经 UserService 登录（它设置
        /// Session）；密钥不对时只写配置
        /// </summary>
        public void SignIn(string secretKey = SecretKey)
        {
            GlobalCacheService.Instance.ProgramConfig = new ProgramConfig
            {
                Key = Key, SecretKey = secretKey, LfKey = LfKey, LfSecretKey = LfSecretKey,
                ServerUrl = BaseUrl, NewServerUrl = BaseUrl, TimeOut = "20",
            };
            // With any other secret only the config is replaced. ShopConfig and Session keep
            // whatever earlier tests left there.
            if (secretKey != SecretKey)
                return;
            var cm = new CommonResultRepository();
            GlobalCacheService.Instance.ShopConfig = JsonHelper.Deserialize<ShopConfig>(cm.Request(ServerUrlConfig.GetShopInfoUrl, cm.GetParameters(Key, secretKey), true).Data);
            // A failed login fails the constructor of the test class that called SignIn.
            Assert.Equal(ResultCode.Success, new UserService(new UserRepository(cm)).StaffLogin3("admin", "123456").Result);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// Classes marked [Collection("PayServer")] share this one fixture and are not run in parallel
    /// with each other.
    /// </summary>
    [CollectionDefinition("PayServer")]
    public class PayServerCollection : ICollectionFixture<PayServerFixture>
    {
    }
}
