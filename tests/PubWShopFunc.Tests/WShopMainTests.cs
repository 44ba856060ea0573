/*
 * Tests that pin WShopMain's rules: the shop version comes from the leading digits of a shop id,
 * WXD needs a WXD shop alongside a non-three-zero one, memo text is split around a single "||",
 * and a menu hit is counted on a web site whose state MallStandIn exposes.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace PubWShopFunc.Tests
{
    /// <summary>
    /// WShopMain's shop-version and memo rules, and its menu hits on the web site.
    /// </summary>
    public class WShopMainTests
    {
        [Fact]
        public void GetShopVersion_ReadsTheShopIdPrefix()
        {
            Assert.Equal(Config.ShopVersion.V30, WShopMain.GetShopVersion("5001"));
            Assert.Equal(Config.ShopVersion.WXD, WShopMain.GetShopVersion("88123"));
            Assert.Equal(Config.ShopVersion.V25, WShopMain.GetShopVersion("1001"));
            Assert.True(WShopMain.IsWxShopV3("5001"));
            Assert.False(WShopMain.IsWxShopV3("88123"));
        }

        [Fact]
        public void GetShopVersion_ChecksFiveBeforeEightyEight()
        {
            // "588" starts with 5, so V30 wins even though 88 follows, while "8588" starts with
            // 85, not 88, and falls back to V25.
            Assert.Equal(Config.ShopVersion.V30, WShopMain.GetShopVersion("588"));
            Assert.Equal(Config.ShopVersion.V25, WShopMain.GetShopVersion("8588"));
        }

        [Fact]
        public void IsWxd_NeedsAWxdShopAndNoThreeZeroShop()
        {
            Assert.True(WShopMain.IsWxd("", "88123"));
            Assert.True(WShopMain.IsWxd("1001", "88123"));
            Assert.False(WShopMain.IsWxd("5001", "88123"));
            Assert.False(WShopMain.IsWxd("1001", "1002"));
            Assert.False(WShopMain.IsWxd("1001", null));
        }

        [Fact]
        public void SplitMemo_PutsSystemThenCustomerThenSpecialLines()
        {
            // Before "||" is the special part, split on the full-width comma; after it, text
            // before "," splits on "|" into system lines and the rest is the customer note.
            string memo = WShopMain.SplitMemo("少辣，不要葱||系统1|系统2,顾客备注");

            // Replace lets the expected text match the platform newline.
            Assert.Equal("系统1\r\n系统2\r\n顾客备注\r\n少辣\r\n不要葱\r\n".Replace("\r\n", System.Environment.NewLine), memo);
        }

        [Fact]
        public void SplitMemo_WithoutExactlyOneSeparatorIsEmpty()
        {
            Assert.Equal(string.Empty, WShopMain.SplitMemo("少辣，不要葱"));
            // Two separators also give an empty memo.
            Assert.Equal(string.Empty, WShopMain.SplitMemo("a||b||c"));
        }

        [Fact]
        public void SplitMemo_WithoutCommaKeepsOnlySpecialLines()
        {
            string memo = WShopMain.SplitMemo("少辣||系统1");

            Assert.Equal("少辣" + System.Environment.NewLine, memo);
        }

        [Fact]
        public void UpdateMenuHitCount_CountsTheMenuOnTheWebSite()
        {
            WShopMain.UpdateMenuHitCount("http://store.example", Config.V007);

            // Single fails unless exactly one V007 hit record exists after this one call.
            Assert.Equal(1, (int)MallStandIn.State()["menuhits"].Single(h => (string)h["menuId"] == "V007")["count"]);
        }

        [Fact]
        public void UpdateMenuHitCount_TransportErrorsReachTheCaller()
        {
            // Port 1 makes the request fail, and the WebException is not caught inside
            // UpdateMenuHitCount.
            Assert.Throws<WebException>(() => WShopMain.UpdateMenuHitCount("http://store.example:1", Config.V006));
        }
    }
}
