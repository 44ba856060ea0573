/*
 * Exercises the calls that post award chances, pay rewards and refunds to the mall, then checks
 * the reply or what MallStandIn.State() reads back from the mall. The Shop helper builds the
 * request each post needs from a shop id, key and offset, and Shop5001 serves most tests. Shop
 * 88001 carries its own key and offset. The mall keeps its records across tests and refuses an
 * award order number it has already received, so each test uses order numbers that no other test
 * touches.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PubWShopFunc.Tests
{
    /// <summary>
    /// Lottery chances, pay rewards and refunds posted to the mall's Java services, AES-encrypted
    /// with the shop's key and offset.
    /// </summary>
    public class JavaServiceTests
    {
        private static WShopRequest Shop(string shopid, string key, string offset)
        {
            return new WShopRequest(shopid, null, key, offset) { webSiteUrl = "http://store.example" };
        }

        /// <summary>
        /// Built once for the class; the tests only pass it into calls and never change it.
        /// </summary>
        private static readonly WShopRequest Shop5001 = Shop("5001", "k5001-0123456789", "o5001-9876543210");

        private static List<AwardInfo> Awards(string orderNo)
        {
            // One award with the given order number and two added chances for card C5002; the
            // batch test checks that the mall stored addTimes 2.
            return new List<AwardInfo> { new AwardInfo { orderNo = orderNo, shopId = "5001", lotteryActivityId = "A1", addTimes = 2, cardId = "C5002", openid = "o5002" } };
        }

        [Fact]
        public void UpdateAwardVipNum_BatchGivesRealTimeLotteryChances()
        {
            var request = new UpdateAwardVipNumBatchRequest { shopid = "5001", secretkey = "k5001-0123456789", secretoffset = "o5001-9876543210", webSiteUrl = "http://store.example", awards = Awards("L1") };

            var result = new WShopClient("5001").UpdateAwardVipNum(request);

            Assert.True(result.success, result.message);
            Assert.Equal("已接收1条", result.message);
            Assert.Contains(MallStandIn.State()["lotteryorders"], a => (string)a["orderNo"] == "L1" && (int)a["addTimes"] == 2);
        }

        [Fact]
        public void UpdateAwardNumV3_PostsTheChancesOnceAnOrder()
        {
            var response = WShopMain.UpdateAwardNumV3(Shop5001, Awards("L2"));
            string message = null;
            // Posting the same order L2 a second time must return false with the mall's
            // already-sent message, so a repeated order number gives no second set of chances.
            bool again = WShopMain.UpdateAwardNumberV3(Shop5001, Awards("L2"), ref message);

            Assert.Equal(1000, response.code);
            Assert.False(again);
            Assert.Equal("orderNo已发送", message);
        }

        [Fact]
        public void WrongKeyIsRefusedByTheMall()
        {
            string message = null;

            // Only the key differs from Shop5001, so the mall's decryption-failure message shows
            // that the key takes part in the encryption.
            bool sent = WShopMain.UpdateAwardNumberV3(Shop("5001", "k5001-WRONG-6789", "o5001-9876543210"), Awards("L3"), ref message);

            Assert.False(sent);
            Assert.Equal("数据解密失败", message);
        }

        [Fact]
        public void UpdateAwardNumberV3New_PostsThePayRewards()
        {
            string message = null;
            var rewards = new List<AwardInfoNew> { new AwardInfoNew { payRewardId = "P1", shopId = "5001", branchNo = "01", cardId = "C5001", orderNo = "R1", openid = "o5001", amount = 5m, activityAmount = 10m, addTimes = 1 } };

            bool sent = WShopMain.UpdateAwardNumberV3New(Shop5001, rewards, ref message);

            Assert.True(sent, message);
            var reward = MallStandIn.State()["payrewards"].Single(r => (string)r["orderNo"] == "R1");
            Assert.Equal(10m, (decimal)reward["activityAmount"]);
            // The JToken indexer yields null only for a missing property, so the stored reward has
            // no addTimes field at all, even though the request set it to 1.
            Assert.Null(reward["addTimes"]);
        }

        [Fact]
        public void RefundMoneyV3_RefundsTheOrder()
        {
            var dto = new Refund_DTO { shopid = "5001", orderno = "W5001", amt = 20m, type = "wx" };
            dto.CreateTimeStamp();

            var reply = JObject.Parse(WShopMain.RefundMoneyV3(Shop5001, dto));

            Assert.True((bool)reply["success"], (string)reply["message"]);
            // The order's refunded total on the mall becomes the 20 sent in the DTO.
            Assert.Equal(20m, (decimal)MallStandIn.State()["orders"].First(o => (string)o["orderno"] == "W5001")["refunded"]);
        }

        [Fact]
        public void RefundMoneyV3_WxdShopGoesToTheWxdHost()
        {
            var dto = new Refund_DTO { shopid = "88001", orderno = "W88001", amt = 5m, type = "wx" };
            dto.CreateTimeStamp();

            var reply = JObject.Parse(WShopMain.RefundMoneyV3(Shop("88001", "k88001-012345678", "o88001-987654321"), dto));

            Assert.True((bool)reply["success"], (string)reply["message"]);
            // Shop 88001's refund is logged under the wxd.example host, although Shop() set
            // webSiteUrl to the store.example address.
            Assert.Equal("wxd.example", (string)MallStandIn.State()["refunds"].Single(r => (string)r["orderno"] == "W88001")["host"]);
        }
    }
}
