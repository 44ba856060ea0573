// Stand-in for the online mall: the 3.0 O2O API (/o2o/...), which wants the access token that
// it issued, and the Java services (lottery chances, pay rewards, refunds), whose data is AES with
// the shop's key and offset. Each reply is computed from the request and MallState.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using static Mall.MallState;

namespace Mall
{
    public static class ApiV3
    {
        private const int Success = 1000000;
        private const int TokenExpired = 2000001;

        public static string O2O(MallState st, MallCall c, string path)
        {
            JsonObject body = ParseObject(c.Body);
            if (path.EndsWith("/jalvinomallopenoauth/access_token"))
            {
                return AccessToken(st, body);
            }
            JsonObject token = st.Find("tokens", t => Str(t, "access_token") == c.Authorization);
            if (string.IsNullOrEmpty(c.Authorization) || token == null)
            {
                return Reply(TokenExpired, "access_token无效或已过期");
            }
            string shopid = Str(token, "shopid");
            JsonObject member;
            switch (path.Substring(path.LastIndexOf("/app/") + 5))
            {
                case "coupon/getcouponlist":
                    member = st.Find("members", m => Str(m, "shopid") == shopid && Str(m, "paycode") == c["code"]);
                    return Reply(Success, "", new JsonArray(st.Where("coupons", x => Str(x, "shopid") == shopid && Str(x, "useflag") == "0"
                        && (member != null ? Str(x, "card_id") == Str(member, "card_id") : Str(x, "coupon_code") == c["code"])).Select(x => Copy(x)).ToArray()));
                case "coupon/usecoupon":
                    return UseCoupon(st, shopid, body?["data"] as JsonObject);
                case "coupon/refundcoupon":
                    return RefundCoupon(st, shopid, body?["data"] as JsonArray);
                case "jalvinomallopenoauth/getappid":
                    return Reply(Success, "", new JsonArray(st.Where("appids", x => Str(x, "shopid") == shopid).Select(x => Copy(x)).ToArray()));
                case "member/getpaycodeinfo":
                    member = st.Find("members", m => Str(m, "shopid") == shopid && Str(m, "paycode") == c["code"]);
                    return member == null ? Reply(3000002, "会员码无效或已过期") : Reply(Success, "", Str(member, "card_id"));
                case "member/getaddress":
                    return Reply(Success, "", new JsonArray(st.Where("addresses", x => Str(x, "shopid") == shopid && Str(x, "card_id") == c["card_id"]).Select(x => Copy(x)).ToArray()));
                case "memberonline/updatecardtypename":
                    member = st.Find("members", m => Str(m, "shopid") == shopid
                        && (Str(m, "card_id") == Str(body, "card_id") || Str(m, "openid") == Str(body, "openid")));
                    if (member == null || string.IsNullOrEmpty(Str(body, "cardtype_name")))
                    {
                        return Reply(3000003, "会员不存在或等级名称为空");
                    }
                    member["cardtype_name"] = Str(body, "cardtype_name");
                    return Reply(Success, "", Str(member, "card_id"));
                case "memberonline/managevipplus":
                    member = st.Find("members", m => Str(m, "shopid") == shopid && Str(m, "card_id") == Str(body, "cardid"));
                    if (member == null)
                    {
                        return Reply(3000003, "会员不存在");
                    }
                    member["plus"] = true;
                    return Reply(Success, "", Str(member, "card_id"));
                case "wxtemplate/sendtemplatemessage":
                    if (st.Find("members", m => Str(m, "shopid") == shopid && Str(m, "openid") == Str(body, "openid")) == null)
                    {
                        return Reply(3000004, "openid不存在");
                    }
                    body["shopid"] = shopid;
                    st.List("wxmessages").Add(body);
                    return Reply(Success, "", "发送成功");
                default:
                    return null;
            }
        }

        /// <summary>
        /// key is base64 of the shop id; sign is MD5 of "shopid=" + AES(key) with the shop's key
        /// and offset.
        /// </summary>
        private static string AccessToken(MallState st, JsonObject body)
        {
            string shopid;
            try
            {
                shopid = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Str(body, "key") ?? ""));
            }
            catch (FormatException)
            {
                shopid = null;
            }
            JsonObject shop = st.Shop(shopid);
            if (shop == null)
            {
                return Reply(2000003, "商户不存在");
            }
            string sign = MallCrypto.Md5("shopid=" + MallCrypto.AesEncrypt(Str(body, "key"), Str(shop, "secretkey"), Str(shop, "secretoffset")));
            if (sign != Str(body, "sign"))
            {
                return Reply(2000002, "签名错误");
            }
            string token = Guid.NewGuid().ToString("N");
            st.List("tokens").Add(new JsonObject { ["access_token"] = token, ["shopid"] = shopid });
            return Reply(Success, "", new JsonObject { ["access_token"] = token });
        }

        private static string UseCoupon(MallState st, string shopid, JsonObject use)
        {
            var wanted = (use?["coupon"] as JsonArray ?? new JsonArray()).Select(x => x.AsObject()).ToList();
            var coupons = wanted.Select(w => st.Find("coupons", x => Str(x, "shopid") == shopid && Str(x, "id") == Str(w, "id") && Str(x, "useflag") == "0")).ToList();
            if (coupons.Count == 0 || coupons.Any(x => x == null))
            {
                return Reply(3000001, "券不存在或已使用");
            }
            foreach (JsonObject x in coupons)
            {
                x["useflag"] = "1";
                x["useorderno"] = Str(use, "useorderno");
                x["usedate"] = DateTime.Now.ToString("s");
            }
            return Reply(Success, "", new JsonArray(coupons.Select(x => (JsonNode)new JsonObject { ["id"] = Num(x, "id"), ["coupon_code"] = Str(x, "coupon_code"), ["douyin"] = Copy(x["douyin"]) }).ToArray()));
        }

        private static string RefundCoupon(MallState st, string shopid, JsonArray ids)
        {
            var coupons = (ids ?? new JsonArray()).Select(w => st.Find("coupons", x => Str(x, "shopid") == shopid && Str(x, "id") == Str(w.AsObject(), "id") && Str(x, "useflag") == "1")).ToList();
            if (coupons.Count == 0 || coupons.Any(x => x == null))
            {
                return Reply(3000001, "券不存在或未使用");
            }
            foreach (JsonObject x in coupons)
            {
                x["useflag"] = "0";
                x["useorderno"] = null;
                x["usedate"] = null;
            }
            return Reply(Success, "", new JsonArray(coupons.Select(x => (JsonNode)new JsonObject { ["id"] = Num(x, "id") }).ToArray()));
        }

        /// <summary>
        /// addLotteryTime adds lottery chances to each card; addTimes records pay rewards. An
        /// orderNo is taken once.
        /// </summary>
        public static string Lottery(MallState st, MallCall c, bool payReward)
        {
            JsonObject body = ParseObject(c.Body);
            JsonArray awards = Decrypt(st, Str(body, "shopId"), Str(body, "data")) as JsonArray;
            if (awards == null)
            {
                return Json(new { code = 1001, message = "数据解密失败" });
            }
            string list = payReward ? "payrewards" : "lotteryorders";
            var items = awards.Select(a => a.AsObject()).ToList();
            if (items.Any(a => st.Find(list, x => Str(x, "orderNo") == Str(a, "orderNo")) != null))
            {
                return Json(new { code = 1002, message = "orderNo已发送" });
            }
            foreach (JsonObject a in items)
            {
                st.List(list).Add(Copy(a));
                JsonObject member = st.Find("members", m => Str(m, "shopid") == Str(body, "shopId") && Str(m, "card_id") == Str(a, "cardId"));
                if (member != null && !payReward)
                {
                    member["lotterytimes"] = Num(member, "lotterytimes") + Num(a, "addTimes");
                }
            }
            return Json(new { code = 1000, message = string.Format("已接收{0}条", items.Count) });
        }

        /// <summary>
        /// refundOrderNet: refunddata is AES of the JSON Refund_DTO. The refund keeps the host it
        /// came to.
        /// </summary>
        public static string Refund(MallState st, MallCall c)
        {
            JsonObject body = ParseObject(c.Body);
            JsonObject dto = Decrypt(st, Str(body, "shopid"), Str(body, "refunddata")) as JsonObject;
            if (dto == null)
            {
                return Json(new { success = false, message = "数据解密失败" });
            }
            JsonObject order = st.Find("orders", o => Str(o, "shopid") == Str(dto, "shopid") && Str(o, "orderno") == Str(dto, "orderno"));
            decimal amt = Num(dto, "amt");
            if (order == null || amt <= 0 || amt > Num(order, "amount") - Num(order, "refunded"))
            {
                return Json(new { success = false, message = "订单不存在或退款金额错误" });
            }
            order["refunded"] = Num(order, "refunded") + amt;
            st.List("refunds").Add(new JsonObject { ["orderno"] = Str(dto, "orderno"), ["amt"] = amt, ["type"] = Str(dto, "type"), ["host"] = c.Host });
            return Json(new { success = true, message = "退款成功" });
        }

        private static JsonNode Decrypt(MallState st, string shopid, string data)
        {
            JsonObject shop = st.Shop(shopid);
            string text = shop == null || data == null ? null : MallCrypto.AesDecrypt(data, Str(shop, "secretkey"), Str(shop, "secretoffset"));
            try
            {
                return text == null ? null : JsonNode.Parse(text);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static JsonObject ParseObject(string text)
        {
            try
            {
                return JsonNode.Parse(text) as JsonObject;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static string Reply(int code, string message, JsonNode data = null)
        {
            return Json(new JsonObject { ["code"] = code, ["message"] = message, ["data"] = data });
        }
    }
}
