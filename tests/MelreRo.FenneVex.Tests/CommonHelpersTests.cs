/*
 * Checks the shared helpers the client uses for its server protocol: MD5 signing, DES encryption
 * with an eight-character key, dynamic JSON reading, money-string validation and Unix-time
 * conversion. Each test calls the static helpers directly, with no server and no shared state.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Common;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    public class CommonHelpersTests
    {
        [Fact]
        public void ServerSignIsLowerHexMd5AndDesMatchesTheProtocol()
        {
            Assert.Equal("ed04c91cf6f6ab5a01a31c0295c5da34", EncryptUtil.Md5("a=1&b=2"));
            Assert.Equal("QODnt2MoKco=", EncryptUtil.DES_Encrypt("a=1&b=2", "12345678"));
            Assert.Equal("{\"status\":1,\"info\":\"成功\"}", EncryptUtil.DES_Decrypt(EncryptUtil.DES_Encrypt("{\"status\":1,\"info\":\"成功\"}", "12345678"), "12345678"));
            // Failures come back as an empty string, not an exception. Decrypting with the wrong
            // key does this, and so does encrypting with a four-character key on the next line. An
            // empty plain text still encrypts to a non-empty result.
            Assert.Equal("", EncryptUtil.DES_Decrypt("QODnt2MoKco=", "87654321"));
            Assert.Equal("", EncryptUtil.DES_Encrypt("a=1", "1234"));
            Assert.NotEqual("", EncryptUtil.DES_Encrypt("", "12345678"));
        }

        [Fact]
        public void DynamicReplyReadsAsTheServicesReadIt()
        {
            dynamic reply = JsonHelper.Deserialize("{\"status\":\"10000\",\"total_items\":\"1\",\"lists\":[{\"orderid\":\"A1\",\"paytime\":\"2024-01-02 03:04:05\"}]}");
            // Numeric-looking JSON values stay strings, so status is compared with "10000". The
            // lists array comes back as a List<object> of dynamic objects.
            Assert.True("10000" == reply.status);
            var lists = reply.lists as List<object>;
            Assert.Single(lists);
            dynamic first = lists[0];
            string orderId = first.orderid;
            string payTime = first.paytime;
            Assert.Equal("A1", orderId);
            Assert.Equal("2024-01-02 03:04:05", payTime);
            Assert.Null(JsonHelper.Deserialize("not json"));
        }

        [Fact]
        public void MoneyCheck()
        {
            Assert.True(RegexUtil.IsMoney("12"));
            Assert.True("12.50".IsMoney());
            // Only an unsigned number with one dot and at most two decimals passes, and any other
            // character fails it.
            Assert.False(RegexUtil.IsMoney("12.505"));
            Assert.False(RegexUtil.IsMoney("-1"));
            Assert.False(RegexUtil.IsMoney("1.2.3"));
            Assert.False(RegexUtil.IsMoney("合计12"));
        }

        [Fact]
        public void UnixTimeBothWays()
        {
            DateTime local = DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime;
            Assert.Equal(1700000000, UnixTimeUtil.GetUnixTime(local));
            Assert.Equal(local.ToString("yyyy-MM-dd HH:mm:ss"), UnixTimeUtil.UnixTimeToDateTime(1700000000));
        }
    }
}
