/*
 * Drives the 3.0 mall jobs through WShopClientV3, which is built from the shop id, key and offset.
 * The client uses an access token that HttpRuntime.Cache holds under access_token_ plus the shop
 * id. That cache is shared by the whole process, so the token tests sit in the same class as the
 * calls that rely on the token. One test plants a stale token to make the client fetch a new one.
 * Each test uses its own coupons and members, since the mall keeps its changes for the run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PubWShopFunc.V3;
using PubWShopFunc.V3.Dto;
using Xunit;

namespace PubWShopFunc.Tests
{
    /// <summary>
    /// The 3.0 mall jobs through WShopClientV3 against the mall stand-in. The access token is
    /// cached process-wide for each shop, so all of them are in this one class.
    /// </summary>
    public class WShopClientV3Tests
    {
        private const string Shop = "5001";
        /// <summary>
        /// Each test gets its own client, but every client for shop 5001 shares the one cached
        /// token.
        /// </summary>
        private readonly WShopClientV3 client = new WShopClientV3(Shop, "k5001-0123456789", "o5001-9876543210");

        [Fact]
        public void GetAccessToken_IsIssuedForTheShopsSign()
        {
            var result = client.GetAccessToken(new GetAccessTokenRequest());

            Assert.True(result.success, result.message);
            Assert.Contains(MallStandIn.State()["tokens"], t => (string)t["access_token"] == result.data && (string)t["shopid"] == Shop);
        }

        [Fact]
        public void GetAccessToken_NeedsKeyAndOffsetAndTheRightKey()
        {
            // An offset of a single space gets the client's key message, while a wrong key gets
            // the mall's sign error.
            var missing = new WShopClientV3(Shop, "k5001-0123456789", " ").GetAccessToken(new GetAccessTokenRequest());
            var wrong = new WShopClientV3(Shop, "k5001-WRONG-6789", "o5001-9876543210").GetAccessToken(new GetAccessTokenRequest());

            Assert.Equal("获取密钥失败！", missing.message);
            Assert.False(wrong.success);
            Assert.Equal("签名错误", wrong.message);
        }

        [Fact]
        public void ExpiredTokenIsFetchedAgainOnce()
        {
            HttpRuntime.Cache.Remove("access_token_" + Shop);
            // The removal clears any token an earlier test cached, and the planted value then acts
            // as a token the mall no longer accepts.
            HttpRuntime.Cache.Insert("access_token_" + Shop, "stale-token");

            var result = client.GetAppId(new GetAppIdRequest());

            Assert.True(result.success, result.message);
            // The call still succeeds and the cache now holds a different token, so a refused
            // token is fetched again and replaced.
            Assert.NotEqual("stale-token", HttpRuntime.Cache.Get("access_token_" + Shop));
        }

        [Fact]
        public void EachShopCallsWithItsOwnToken()
        {
            var other = new WShopClientV3("88001", "k88001-012345678", "o88001-987654321");

            var mine = client.GetAppId(new GetAppIdRequest());
            var theirs = other.GetAppId(new GetAppIdRequest());

            Assert.Equal("wx5001app", mine.data.Single().appid);
            Assert.True(theirs.success, theirs.message);
            // Shop 88001 gets a success with no app ids, so its call used its own token rather
            // than 5001's cached one.
            Assert.Empty(theirs.data);
        }

        [Fact]
        public void GetCouponList_ListsTheMembersUnusedCoupons()
        {
            var result = client.GetCouponList(new GetCouponListRequest { code = "PAY5001" });

            Assert.True(result.success, result.message);
            // Only CP7001 is listed, so used coupons are left out.
            Assert.Equal(new[] { "CP7001" }, result.data.Select(c => c.coupon_code));
        }

        [Fact]
        public void UseCoupon_UsesEachCouponOnce()
        {
            var request = new UseCouponRequest { useCounponDto = new UseCouponDto { branchno = "01", useorderno = "O7002", cardid = "C5002", coupon = new List<CouponInfoDto> { new CouponInfoDto { id = 7002, coupon_code = "CP7002" } } } };

            var result = client.UseCoupon(request);
            // The same request is sent twice, and the second use fails with the mall's bracketed
            // error code in its message.
            var again = client.UseCoupon(request);

            Assert.True(result.success, result.message);
            Assert.Equal("CP7002", result.data.Single().coupon_code);
            Assert.False(again.success);
            Assert.Contains("[3000001]券不存在或已使用", again.message);
        }

        [Fact]
        public void RefundCoupon_GivesTheUsedCouponBack()
        {
            var result = client.RefundCoupon(new RefundCouponRequest { refundCoupoDto = new List<RefundCouponDto> { new RefundCouponDto { id = 7003 } } });

            Assert.True(result.success, result.message);
            Assert.Equal(7003, result.data.Single().id);
            // The coupon is returned by its numeric id, and 7003's useflag goes back to 0 on the
            // mall.
            Assert.Equal("0", (string)MallStandIn.State()["coupons"].First(c => (int)c["id"] == 7003)["useflag"]);
        }

        [Fact]
        public void GetAppId_ListsTheShopsAppIds()
        {
            var result = client.GetAppId(new GetAppIdRequest());

            Assert.True(result.success, result.message);
            Assert.Equal("wx5001app", result.data.Single().appid);
        }

        [Fact]
        public void GetPayCodeInfo_GivesTheMembersCardNumber()
        {
            var result = client.GetPayCodeInfo(new V3.Dto.GetPayCodeInfoRequest { code = "PAY5002" });
            var unknown = client.GetPayCodeInfo(new V3.Dto.GetPayCodeInfoRequest { code = "PAY-NONE" });

            Assert.True(result.success, result.message);
            Assert.Equal("C5002", result.data);
            Assert.False(unknown.success);
        }

        [Fact]
        public void MemberGetAddress_ListsTheMembersAddresses()
        {
            var result = client.MemberGetAddress(new MemberGetAddressRequest { card_id = "C5001" });

            Assert.True(result.success, result.message);
            Assert.Equal("浙江宁波天一广场8号", result.data.Single().addressall);
        }

        [Fact]
        public void UpdateCardTypeName_RenamesTheMembersCardType()
        {
            var result = client.UpdateCardTypeName(new UpdateCardTypeNameRequest { card_id = "C5001", cardtype_name = "金卡" });

            Assert.True(result.success, result.message);
            Assert.Equal("金卡", (string)MallStandIn.State()["members"].First(m => (string)m["card_id"] == "C5001")["cardtype_name"]);
        }

        [Fact]
        public void ManageVipPlus_MakesTheMemberPlus()
        {
            var result = client.ManageVipPlus(new ManageVipPlusRequest { cardid = "C5002" });
            var unknown = client.ManageVipPlus(new ManageVipPlusRequest { cardid = "C-NONE" });

            Assert.True(result.success, result.message);
            Assert.True((bool)MallStandIn.State()["members"].First(m => (string)m["card_id"] == "C5002")["plus"]);
            // An unknown card gets the mall's bracketed code and message word for word.
            Assert.Equal("[3000003]会员不存在", unknown.message);
        }

        [Fact]
        public void SendWXMessage_SendsTheTemplateMessage()
        {
            var result = client.SendWXMessage(new SendWxMessageRequest { template_type = "1", openid = "o5001", message_context = "积分到账" });

            Assert.True(result.success, result.message);
            Assert.Contains(MallStandIn.State()["wxmessages"], m => (string)m["openid"] == "o5001" && (string)m["message_context"] == "积分到账");
        }

        [Fact]
        public void EmptyFields_CouponCallsAreRefusedBeforeTheMall()
        {
            Assert.Equal("优惠券码为空，请重扫！", client.GetCouponList(new GetCouponListRequest { code = " " }).message);
            // With no branchno the branch check fails first, although the coupon list is empty
            // too; with branchno set, the empty list is what gets reported.
            Assert.Equal("使用门店为空！", client.UseCoupon(new UseCouponRequest { useCounponDto = new UseCouponDto { useorderno = "O1" } }).message);
            Assert.Equal("券列表为空！", client.UseCoupon(new UseCouponRequest { useCounponDto = new UseCouponDto { branchno = "01", useorderno = "O1" } }).message);
            Assert.Equal("退券列表为空！", client.RefundCoupon(new RefundCouponRequest()).message);
        }

        [Fact]
        public void EmptyFields_MemberAndMessageCallsAreRefusedBeforeTheMall()
        {
            Assert.Equal("扫码获取会员码为空，请重新扫描!", client.GetPayCodeInfo(new V3.Dto.GetPayCodeInfoRequest()).message);
            Assert.Equal("使用会员卡号！", client.MemberGetAddress(new MemberGetAddressRequest()).message);
            // cardtype_name alone is refused, since either card_id or openid must be given.
            Assert.Equal("card_id和openid必填一个!", client.UpdateCardTypeName(new UpdateCardTypeNameRequest { cardtype_name = "金卡" }).message);
            Assert.Equal("会员id为空!", client.ManageVipPlus(new ManageVipPlusRequest()).message);
            Assert.Equal("会员openid为空!", client.SendWXMessage(new SendWxMessageRequest { template_type = "1", message_context = "x" }).message);
        }
    }
}
