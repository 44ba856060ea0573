/*
 * Drives each 2.5 mall job through WShopClient as a POS would. Each test asserts the result's
 * success flag, message and data and, where the call changes the mall, the record that
 * MallStandIn.State() reads back. The mall keeps its records for the whole run, so using up a
 * voucher, a verification or a refundable amount holds for later calls, and each test works on its
 * own codes and order numbers. Tests that pass shopurl send one call to a FixedReplyServer to see
 * how the client reads odd replies. The EmptyFields tests check the messages given for blank
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace PubWShopFunc.Tests
{
    /// <summary>
    /// The 2.5 mall jobs through WShopClient against the mall stand-in, as a POS calls them.
    /// </summary>
    public class WShopClientTests
    {
        private const string Shop = "1001";
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own client for
        /// shop 1001.
        /// </summary>
        private readonly WShopClient client = new WShopClient(Shop);

        [Fact]
        public void GetPayCodeInfo_GivesTheMembersCardNumber()
        {
            var result = client.GetPayCodeInfo(new GetPayCodeInfoRequest(Shop) { code = "PAY1001" });

            Assert.True(result.success, result.message);
            Assert.Equal("C1001", result.data);
        }

        [Fact]
        public void GetPayCodeInfo_WxdShopGoesToTheWxdHostWithItsShopId()
        {
            // The request names shop 88001 while the client was built for 1001, and the test
            // expects that shop's card C88001 back.
            var result = client.GetPayCodeInfo(new GetPayCodeInfoRequest("88001") { code = "PAY88001" });

            Assert.True(result.success, result.message);
            Assert.Equal("C88001", result.data);
        }

        [Fact]
        public void GetPayCodeInfo_UnknownCodeFails()
        {
            var result = client.GetPayCodeInfo(new GetPayCodeInfoRequest(Shop) { code = "PAY-NONE" });

            Assert.False(result.success);
            // Only the prefix is fixed, so whatever follows it may vary with the mall's reply.
            Assert.StartsWith("扫码获取会员卡号失败", result.message);
        }

        [Fact]
        public void GetDiscountVoucherInfo_FindsTheVoucherByItsCode()
        {
            var result = client.GetDiscountVoucherInfo(new GetDiscountVoucherInfoRequest(Shop) { code = "Q101" });

            Assert.True(result.success, result.message);
            Assert.Equal("V101", result.data.Id);
            Assert.Equal(10m, result.data.discountmoney);
        }

        [Fact]
        public void GetDiscountVoucherInfo_ExpiredVoucherFails()
        {
            // Q107 is the code this test treats as expired, so the lookup fails with the
            // voucher-lookup prefix.
            var result = client.GetDiscountVoucherInfo(new GetDiscountVoucherInfoRequest(Shop) { code = "Q107" });

            Assert.False(result.success);
            Assert.StartsWith("扫码获取优惠券信息失败", result.message);
        }

        [Fact]
        public void UseDiscountVoucherInfo_UsesTheVoucherOnceOnly()
        {
            var first = client.UseDiscountVoucherInfo(new UseDiscountVoucherInfoRequest(Shop) { code = "Q102", orderno = "O102" });
            // The second use names another order; the mall refuses it and keeps O102 as the order
            // that used V102.
            var second = client.UseDiscountVoucherInfo(new UseDiscountVoucherInfoRequest(Shop) { code = "Q102", orderno = "O102B" });

            Assert.True(first.success, first.message);
            Assert.Equal("V102", first.data);
            Assert.False(second.success);
            Assert.Equal("O102", (string)MallStandIn.State()["vouchers"].First(v => (string)v["Id"] == "V102")["useorderno"]);
        }

        [Fact]
        public void RefundDiscountVoucher_GivesTheUsedVoucherBack()
        {
            // V103 was used by O103, so naming O999 fails with the mall's reason after the
            // client's fixed prefix. The matching order then sets useflag back to 0.
            var wrongOrder = client.RefundDiscountVoucher(new RefundDiscountVoucherRequest(Shop) { orderno = "O999", vid = "V103" });
            var result = client.RefundDiscountVoucher(new RefundDiscountVoucherRequest(Shop) { orderno = "O103", vid = "V103" });

            Assert.False(wrongOrder.success);
            Assert.Equal("退优惠券到线上时错误，线上调用失败!券未在该订单使用", wrongOrder.message);
            Assert.True(result.success, result.message);
            Assert.Equal("0", (string)MallStandIn.State()["vouchers"].First(v => (string)v["Id"] == "V103")["useflag"]);
        }

        [Fact]
        public void GetDiscountVoucherInfoByCardId_ListsTheCardsUnusedVouchers()
        {
            var result = client.GetDiscountVoucherInfoByCardId(new GetDiscountVoucherInfoByCardIdRequest(Shop) { cardid = "C1002" });

            Assert.True(result.success, result.message);
            // Only V104 comes back for C1002, so vouchers already used are left out of the list.
            Assert.Equal(new[] { "V104" }, result.data.Select(v => v.Id));
        }

        [Fact]
        public void UseDiscountVoucherInfoByCardId_UsesOneOfTheCardsVouchers()
        {
            var result = client.UseDiscountVoucherInfoByCardId(new UseDiscountVoucherInfoByCardIdRequest(Shop) { cardid = "C1003", vid = "V106", orderno = "O106" });
            // Repeating the same card, voucher and order fails, since V106 is already used.
            var again = client.UseDiscountVoucherInfoByCardId(new UseDiscountVoucherInfoByCardIdRequest(Shop) { cardid = "C1003", vid = "V106", orderno = "O106" });

            Assert.True(result.success, result.message);
            Assert.Equal("V106", result.data);
            Assert.False(again.success);
        }

        [Fact]
        public void GetDiscountVoucherInfoDY_GivesTheCertificatesAndAVerifyToken()
        {
            var result = client.GetDiscountVoucherInfoDY(new GetDiscountVoucherInfoDYRequest(Shop) { code = "DY1", branchno = "01" });

            Assert.True(result.success, result.message);
            Assert.Equal(new[] { "ENC-DY1-A", "ENC-DY1-B" }, result.data.Select(v => v.encrypted_code));
            // The token from this lookup is what UseDiscountVoucherInfoDY needs to verify the
            // code.
            Assert.False(string.IsNullOrEmpty(result.data[0].verify_token));
        }

        [Fact]
        public void UseDiscountVoucherInfoDY_VerifiesWithTheToken()
        {
            // The verify token must come from a lookup of the same code first. The use then
            // returns certificate CERT3 and a verify_id, the pair RefundDiscountVoucherDY takes to
            // cancel.
            var query = client.GetDiscountVoucherInfoDY(new GetDiscountVoucherInfoDYRequest(Shop) { code = "DY3" });
            var result = client.UseDiscountVoucherInfoDY(new UseDiscountVoucherInfoDYRequest(Shop) { code = "DY3", verify_token = query.data[0].verify_token });

            Assert.True(result.success, result.message);
            Assert.Equal("CERT3", result.data.Single().certificate_id);
            Assert.False(string.IsNullOrEmpty(result.data.Single().verify_id));
        }

        [Fact]
        public void UseDiscountVoucherInfoDY_WithoutOrWithAWrongTokenFails()
        {
            var missing = client.UseDiscountVoucherInfoDY(new UseDiscountVoucherInfoDYRequest(Shop) { code = "DY1" });
            var wrong = client.UseDiscountVoucherInfoDY(new UseDiscountVoucherInfoDYRequest(Shop) { code = "DY1", verify_token = "not-issued" });

            // A missing token is refused with its own message, while a token the mall never issued
            // gets the mall's message.
            Assert.Equal("一次验券的标识为空，请重新扫描!", missing.message);
            Assert.False(wrong.success);
            Assert.Equal("验券标识无效", wrong.message);
        }

        [Fact]
        public void RefundDiscountVoucherDY_CancelsOneVerification()
        {
            var result = client.RefundDiscountVoucherDY(new RefundDiscountVoucherDYRequest(Shop) { verify_id = "VF2", certificate_id = "CERT2" });
            // VF2 is cancelled twice. The mall's record is gone after the first call, and the
            // second message joins the client's prefix with the mall's reason.
            var again = client.RefundDiscountVoucherDY(new RefundDiscountVoucherDYRequest(Shop) { verify_id = "VF2", certificate_id = "CERT2" });

            Assert.True(result.success, result.message);
            Assert.False(again.success);
            Assert.Equal("退优惠券到线上时错误，线上调用失败!核销记录不存在", again.message);
        }

        [Fact]
        public void UpdateAwardVipNum_UploadsTheExchange()
        {
            var result = client.UpdateAwardVipNum(new UpdateAwardVipNumRequest(Shop) { openid = "o1001", id = 5, awardid = 7, num = 2 });

            Assert.True(result.success, result.message);
            // On success the message carries the mall's raw JSON reply, including errcode 0.
            Assert.Contains("\"errcode\":0", result.message);
            Assert.Contains(MallStandIn.State()["awardexchanges"], a => (string)a["openid"] == "o1001" && (string)a["awardid"] == "7" && (int)a["num"] == 2);
        }

        [Fact]
        public void UpdateAwardVipNum_NonzeroErrcodeGivesItsMessage()
        {
            var result = client.UpdateAwardVipNum(new UpdateAwardVipNumRequest(Shop) { openid = "o-none", id = 5, awardid = 7, num = 1 });

            Assert.False(result.success);
            // A nonzero errcode that comes with an error text gives the fixed prefix followed by
            // that text.
            Assert.Equal("上传抽奖次数失败：invalid openid", result.message);
        }

        [Fact]
        public void UpdateAwardVipNum_AReplyOfOnlyAnErrcodeFails()
        {
            // FixedReplyServer returns the given body, and shopurl sends this one call there
            // instead of the usual mall. The using block disposes the server once the call is
            // checked.
            using (var mall = new FixedReplyServer("{\"errcode\":40001}"))
            {
                var result = client.UpdateAwardVipNum(new UpdateAwardVipNumRequest(Shop) { openid = "o1001", id = 5, awardid = 7, num = 1, shopurl = mall.Url });

                Assert.False(result.success);
                // With no error text in the reply, the errcode 40001 itself follows the prefix.
                Assert.Equal("上传抽奖次数失败：40001", result.message);
            }
        }

        [Fact]
        public void DouyinVerifyAndCancel_AReplyThatReadsAsNothingFails()
        {
            // A plain-text body that isn't JSON makes both the verify and the cancel report
            // failure rather than throw.
            using (var mall = new FixedReplyServer("系统繁忙"))
            {
                var use = client.UseDiscountVoucherInfoDY(new UseDiscountVoucherInfoDYRequest(Shop) { code = "DY3", verify_token = "T1", shopurl = mall.Url });
                var refund = client.RefundDiscountVoucherDY(new RefundDiscountVoucherDYRequest(Shop) { verify_id = "VF2", certificate_id = "CERT2", shopurl = mall.Url });

                Assert.False(use.success);
                Assert.False(refund.success);
            }
        }

        [Fact]
        public void UpdateGiftOrderDeliverStatus_SetsTheDeliveryStatus()
        {
            var result = client.UpdateGiftOrderDeliverStatus(new UpdateGiftOrderDeliverStatusRequest(Shop) { orderno = "G3", deliverStatus = "2" });

            Assert.True(result.success, result.message);
            // Gift orders nest their fields under giftOrderMaster, so the new status is read from
            // there.
            Assert.Equal("2", (string)MallStandIn.State()["giftorders"].First(g => (string)g["giftOrderMaster"]["order_no"] == "G3")["giftOrderMaster"]["deliver_status"]);
        }

        [Fact]
        public void GetGiftOrderResponse_ListsTheCardsOrdersInTheDateRange()
        {
            // The date range, card and phone together narrow the list to the one order G1, with a
            // single detail line.
            var result = client.GetGiftOrderResponse(new GetGiftOrderResponseRequest(Shop) { orderStartTime = "2026-12-01", orderEndTime = "2026-12-10", cardId = "C1001", orderTel = "13800000001" });

            Assert.True(result.success, result.message);
            var order = result.data.Single();
            Assert.Equal("G1", order.giftOrderMaster.order_no);
            // The line break inside the address comes through the reply unchanged.
            Assert.Equal("中山路1号\n3单元", order.giftOrderMaster.address);
            Assert.Equal("保温杯", order.giftOrderDetail.Single().gift_name);
        }

        [Fact]
        public void ResponsesOtherThanZeroZeroZeroZeroFail()
        {
            // Status 9 and a wrong password are both refused by the mall, and for these calls the
            // client passes the mall's message back with no prefix.
            var status = client.UpdateGiftOrderDeliverStatus(new UpdateGiftOrderDeliverStatusRequest(Shop) { orderno = "G2", deliverStatus = "9" });
            var voucher = client.GetPwdVoucherDetailByCardPwd(new GetPwdVoucherDetailByCardPwdRequest(Shop) { voucherno = "K1002", voucherpwd = "000000", cardid = "C1001" });

            Assert.False(status.success);
            Assert.Equal("发货状态只能是2或3", status.message);
            Assert.False(voucher.success);
            Assert.Equal("卡号或密码错误", voucher.message);
        }

        [Fact]
        public void GetPwdVoucherDetailByCardPwd_GivesTheVoucherOnce()
        {
            var result = client.GetPwdVoucherDetailByCardPwd(new GetPwdVoucherDetailByCardPwdRequest(Shop) { voucherno = "K1001", voucherpwd = "123456", cardid = "C1001" });
            // After the lookup for card C1001 the voucher is taken, so asking for it with another
            // card fails.
            var again = client.GetPwdVoucherDetailByCardPwd(new GetPwdVoucherDetailByCardPwdRequest(Shop) { voucherno = "K1001", voucherpwd = "123456", cardid = "C1002" });

            Assert.True(result.success, result.message);
            Assert.Equal(50m, result.data.amount);
            Assert.False(again.success);
        }

        [Fact]
        public void GetDeliveryStaff_ListsTheShopsStaff()
        {
            var result = client.GetDeliveryStaff(new GetDeliveryStaffRequest(Shop));

            Assert.True(result.success, result.message);
            // The staff come back in the mall's order, and the test checks the first one's phone.
            Assert.Equal(new[] { "李四", "王五" }, result.data.Select(s => s.staff_name));
            Assert.Equal("13900000001", result.data[0].staff_tel);
        }

        [Fact]
        public void GetExpressCompany_ListsTheShopsCouriers()
        {
            var result = client.GetExpressCompany(new GetExpressCompanyRequest(Shop));

            Assert.True(result.success, result.message);
            // Courier 11 is the company that UpdateOrderDeliver resolves for express_company 11
            // further down.
            Assert.Equal(new[] { 11L, 12L }, result.data.Select(e => e.id));
            Assert.Equal("顺丰速运", result.data[0].expressname);
        }

        [Fact]
        public void DadaQueryPrice_EstimatesTheFee()
        {
            var result = client.DadaQueryPrice(new DadaQueryPriceRequest(Shop) { orderno = "W1002", weight = 2.5m });

            Assert.True(result.success, result.message);
            Assert.Equal(12m, result.data.fee);
            // The deliveryNo from an estimate is the number UpdateDadaOrder must be sent.
            Assert.StartsWith("DD", result.data.deliveryNo);
        }

        [Fact]
        public void UpdateDadaOrder_SendsWithTheEstimatesDeliveryNumber()
        {
            var quote = client.DadaQueryPrice(new DadaQueryPriceRequest(Shop) { orderno = "W1006", weight = 1m });
            // DD0 was never issued for W1006, so only the number from the quote just before is
            // accepted, and the sent order then reports a fee of 10.
            var wrong = client.UpdateDadaOrder(new UpdateDadaOrderRequest(Shop) { orderno = "W1006", deliveryNo = "DD0" });
            var result = client.UpdateDadaOrder(new UpdateDadaOrderRequest(Shop) { orderno = "W1006", deliveryNo = quote.data.deliveryNo });

            Assert.False(wrong.success);
            Assert.True(result.success, result.message);
            Assert.Equal(quote.data.deliveryNo, result.data.deliveryNo);
            Assert.Equal(10m, result.data.deliverFee);
        }

        [Fact]
        public void UpdateOrderDeliver_RecordsTheCourierDelivery()
        {
            // delivery_type 1 with isotherexpress 1 sends a courier id and a waybill number, and
            // the mall stores SF123 under the order's express record.
            var result = client.UpdateOrderDeliver(new UpdateOrderDeliverRequest(Shop) { orderno = "W1001", delivery_type = 1, isotherexpress = 1, express_company = 11, other_express_no = "SF123" });

            Assert.True(result.success, result.message);
            Assert.Equal("订单已发货！", result.message);
            Assert.Equal("顺丰速运", result.data.express_company_name);
            Assert.Equal("SF123", (string)MallStandIn.State()["orders"].First(o => (string)o["orderno"] == "W1001")["express"]["express_no"]);
        }

        [Fact]
        public void RefoundMoney_RefundsNoMoreThanIsLeft()
        {
            var result = client.RefoundMoney(new RefundMoneyRequest(Shop) { orderno = "W1003", amt = 30m, type = "wx" });
            // After 30 of W1003 is refunded, the mall reports 70 left, so an 80 refund is refused;
            // the order had 100 refundable before the first call.
            var tooMuch = client.RefoundMoney(new RefundMoneyRequest(Shop) { orderno = "W1003", amt = 80m, type = "wx" });

            Assert.True(result.success, result.message);
            Assert.Equal(30m, result.data.Single().amt);
            Assert.Equal("wx", result.data.Single().type);
            Assert.False(tooMuch.success);
            Assert.Equal("退款金额错误，可退70", tooMuch.message);
        }

        [Fact]
        public void PushCandaoOrder_PushesTheOrder()
        {
            // A newly pushed order comes back with status 0, which PushCandaoOrderStatus can then
            // change.
            var result = client.PushCandaoOrder(new PushCandaoOrderRequest(Shop) { orderno = "CD1" });

            Assert.True(result.success, result.message);
            Assert.Equal("CD1", result.data.orderno);
            Assert.Equal("0", result.data.status);
        }

        [Fact]
        public void PushCandaoOrderStatus_UpdatesAPushedOrderOnly()
        {
            // CD2 is pushed first because a status update works only for an order the mall already
            // has; CD-NONE was never pushed.
            client.PushCandaoOrder(new PushCandaoOrderRequest(Shop) { orderno = "CD2" });
            var result = client.PushCandaoOrderStatus(new PushCandaoOrderStatusRequest(Shop) { orderno = "CD2", status = "2" });
            var notPushed = client.PushCandaoOrderStatus(new PushCandaoOrderStatusRequest(Shop) { orderno = "CD-NONE", status = "2" });

            Assert.True(result.success, result.message);
            Assert.Equal("2", result.data.status);
            Assert.False(notPushed.success);
            Assert.Equal("订单未推送", notPushed.message);
        }

        [Fact]
        public void PushRepairOrder_PushesTheRepairOrderAsJson()
        {
            var result = client.PushRepairOrder(new PushRepairOrderRequest(Shop) { orderno = "RP1" });

            // This call reports its outcome through code rather than a success flag, and the test
            // expects 1.
            Assert.Equal("1", result.code);
            Assert.Contains(MallStandIn.State()["repairorders"], r => (string)r["orderno"] == "RP1");
        }

        [Fact]
        public void GetShopQrcode_GivesTheStoresQrcode()
        {
            var result = client.GetShopQrcode(new GetShopQrcodeRequest(Shop) { branchno = "01" });

            Assert.True(result.success, result.message);
            // The QR code address ends with the shop and branch numbers from the request.
            Assert.EndsWith("/qrcode?shopid=1001&branchno=01", result.data.qrcode);
        }

        [Fact]
        public void SynchroBranchSimple_AddsThenUpdatesBranches()
        {
            var branch = new SynchroBranchSimple { ShopId = Shop, BranchNo = "02", BranchName = "东门店" };
            // The same branch object is sent twice with only its name changed. The mall counts it
            // as new the first time and as an update the second, and the stored name ends as the
            // second one.
            var added = client.SynchroBranchSimple(new SynchroBranchSimpleRequest(Shop) { shopurl = "http://store.example", Branchs = new List<SynchroBranchSimple> { branch } });
            branch.BranchName = "东门分店";
            var updated = client.SynchroBranchSimple(new SynchroBranchSimpleRequest(Shop) { shopurl = "http://store.example", Branchs = new List<SynchroBranchSimple> { branch } });
            // A branch naming shop 9999, sent in a request for shop 1001, is refused.
            var otherShop = client.SynchroBranchSimple(new SynchroBranchSimpleRequest(Shop) { shopurl = "http://store.example", Branchs = new List<SynchroBranchSimple> { new SynchroBranchSimple { ShopId = "9999", BranchNo = "03" } } });

            Assert.True(added.success, added.message);
            Assert.Equal("新增1，更新0", added.message);
            Assert.True(updated.success, updated.message);
            Assert.Equal("新增0，更新1", updated.message);
            Assert.False(otherShop.success);
            Assert.Equal("东门分店", (string)MallStandIn.State()["branches"].First(b => (string)b["BranchNo"] == "02")["BranchName"]);
        }

        [Fact]
        public void EmptyFields_VoucherCallsAreRefusedBeforeTheMall()
        {
            // A code of a single space is refused like an empty one.
            Assert.Equal("扫码获取会员码为空，请重新扫描!", client.GetPayCodeInfo(new GetPayCodeInfoRequest(Shop) { code = " " }).message);
            Assert.Equal("扫码获取优惠券码为空，请重新扫描!", client.GetDiscountVoucherInfo(new GetDiscountVoucherInfoRequest(Shop) { code = "" }).message);
            Assert.Equal("使用优惠券码线下订单为空，请重新扫描!", client.UseDiscountVoucherInfo(new UseDiscountVoucherInfoRequest(Shop) { code = "Q101" }).message);
            Assert.Equal("线上券ID为空", client.RefundDiscountVoucher(new RefundDiscountVoucherRequest(Shop) { orderno = "O1" }).message);
            Assert.Equal("会员卡ID为空", client.GetDiscountVoucherInfoByCardId(new GetDiscountVoucherInfoByCardIdRequest(Shop)).message);
            // cardid is set but orderno is not, so the missing-order message comes back.
            Assert.Equal("线下订单号为空", client.UseDiscountVoucherInfoByCardId(new UseDiscountVoucherInfoByCardIdRequest(Shop) { cardid = "C1001" }).message);
        }

        [Fact]
        public void EmptyFields_DouyinCallsAreRefusedBeforeTheMall()
        {
            Assert.Equal("扫码获取优惠券码为空，请重新扫描!", client.GetDiscountVoucherInfoDY(new GetDiscountVoucherInfoDYRequest(Shop) { code = "" }).message);
            Assert.Equal("使用优惠券码为空，请重新扫描!", client.UseDiscountVoucherInfoDY(new UseDiscountVoucherInfoDYRequest(Shop) { code = " ", verify_token = "t" }).message);
            // Each of the two ids is checked on its own: a missing verify_id and a missing
            // certificate_id give different messages.
            Assert.Equal("券码一次核销的唯一标识为空", client.RefundDiscountVoucherDY(new RefundDiscountVoucherDYRequest(Shop) { certificate_id = "CERT2" }).message);
            Assert.Equal("券码的标识为空", client.RefundDiscountVoucherDY(new RefundDiscountVoucherDYRequest(Shop) { verify_id = "VF2" }).message);
        }

        [Fact]
        public void EmptyFields_OrderCallsAreRefusedBeforeTheMall()
        {
            Assert.Equal("订单状态为空", client.UpdateGiftOrderDeliverStatus(new UpdateGiftOrderDeliverStatusRequest(Shop) { orderno = "G1" }).message);
            // Every field but orderTel is filled, so the check for the member's phone is the one
            // reached.
            Assert.Equal("会员手机号为空", client.GetGiftOrderResponse(new GetGiftOrderResponseRequest(Shop) { orderStartTime = "2026-12-01", orderEndTime = "2026-12-10", cardId = "C1001" }).message);
            Assert.Equal("密码为空", client.GetPwdVoucherDetailByCardPwd(new GetPwdVoucherDetailByCardPwdRequest(Shop) { cardid = "C1001", voucherno = "K1001" }).message);
            // A negative weight is refused with the same message as a missing one.
            Assert.Equal("重量为空", client.DadaQueryPrice(new DadaQueryPriceRequest(Shop) { orderno = "W1002", weight = -1m }).message);
            Assert.Equal("快递单号为空", client.UpdateDadaOrder(new UpdateDadaOrderRequest(Shop) { orderno = "W1002" }).message);
        }
    }
}
