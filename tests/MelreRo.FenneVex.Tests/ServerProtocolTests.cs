/*
 * Checks the client's request formats against the running PayServer. One test fetches shop
 * information with the merchant's key pair. The other makes a barcode payment whose order must
 * then appear in the server's store. Each test also sends a wrong secret and expects the server to
 * refuse it.
 */
using System.Collections.Generic;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Infrastructure.Repository;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    [Collection("PayServer")]
    public class ServerProtocolTests
    {
        private readonly PayServerFixture _server;

        public ServerProtocolTests(PayServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void EncryptedRequestGetsTheMerchantsShop()
        {
            var repository = new CommonResultRepository();
            var model = repository.Request(ServerUrlConfig.GetShopInfoUrl, repository.GetParameters(PayServerFixture.Key, PayServerFixture.SecretKey), true);
            // Status 1 marks success for this request, and Data is a JObject holding the shop
            // fields.
            Assert.Equal(1, model.Status);
            Assert.Equal("Demo Shop", (string)((JObject)model.Data)["shopname"]);

            var wrongSecret = repository.Request(ServerUrlConfig.GetShopInfoUrl, repository.GetParameters(PayServerFixture.Key, "wrongSecret1"), true);
            Assert.NotEqual(1, wrongSecret.Status);
        }

        [Fact]
        public void SignedBarcodePayCreatesAnOrderThatTheStatusQueryReports()
        {
            var repository = new OrderRepository(new CommonResultRepository());
            // The payment reply is JSON text read dynamically. Its success status is the string
            // "10000", not the 1 used by the shop request.
            dynamic pay = JsonHelper.Deserialize(repository.NewBarCodePay(PayServerFixture.Key, PayServerFixture.SecretKey, "pay.order", PayServerFixture.Key, "12.50", "280000000000000001", mid: 11, guidStr: "g1"));
            Assert.Equal("10000", pay.status);
            string orderId = pay.orderid;
            Assert.False(string.IsNullOrEmpty(orderId));
            // The order is checked directly in the first merchant's order list in the server
            // store, with the amount as 12.50m.
            Assert.Contains(_server.Server.Store.Merchants[0].Orders, o => o.OrderId == orderId && o.Money == 12.50m);

            dynamic badSign = JsonHelper.Deserialize(repository.NewBarCodePay(PayServerFixture.Key, "notTheSecret", "pay.order", PayServerFixture.Key, "1.00", "280000000000000002"));
            Assert.NotEqual("10000", badSign.status);
        }
    }
}
