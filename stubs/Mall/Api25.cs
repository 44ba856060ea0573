// Stand-in for the online mall: the 2.5 API (/OperAtion/C, T, K and /mall/OperAtion/C) and the
// web site's menu-hit counter. Each reply is computed from the request and MallState.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using static Mall.MallState;

namespace Mall
{
    public static class Api25
    {
        public static string Handle(MallState st, MallCall c)
        {
            string shopid = c["shopid"];
            switch ((c["operation"] ?? "").ToLowerInvariant())
            {
                case "getpaycodeinfo":
                    return PayCode(st, c);
                case "getdiscountvoucherinfo":
                    return VoucherByCode(st, shopid, c);
                case "usediscountvoucher":
                    return UseVoucher(st, shopid, c["orderno"], v => Str(v, "code") == c["code"]);
                case "refunddiscountvoucher":
                    return RefundVoucher(st, shopid, c);
                case "getdiscountvoucherinfobycardid":
                    return Json(Vouchers(st, shopid, c["type"]).Where(v => Str(v, "card_id") == c["cardid"] && Str(v, "useflag") == "0").ToList());
                case "usediscountvoucherbyid":
                    return UseVoucher(st, shopid, c["orderno"], v => Str(v, "Id") == c["vid"] && Str(v, "card_id") == c["cardid"]);
                case "gettitokecertificates":
                    return DouyinQuery(st, shopid, c);
                case "usetitokecertificates":
                    return DouyinVerify(st, shopid, c);
                case "refundtitokecertificates":
                    return DouyinCancel(st, shopid, c);
                case "updateawardvipnum":
                    return AwardExchange(st, c);
                case "updategiftorderdeliverstatus":
                    return GiftOrderStatus(st, shopid, c);
                case "getgiftorderresponse":
                    return GiftOrders(st, shopid, c);
                case "getpwdvoucherdetailbycardpwd":
                    return PwdVoucher(st, shopid, c);
                case "getdeliverystaff":
                    return Json(st.Where("staff", s => Str(s, "shopid") == shopid).ToList());
                case "getexpresscompany":
                    return Json(st.Where("couriers", s => Str(s, "shopid") == shopid).ToList());
                case "dadaqueryprice":
                    return DadaQuote(st, shopid, c);
                case "dadaordersend":
                    return DadaSend(st, shopid, c);
                case "updateorderdeliver":
                    return OrderDeliver(st, shopid, c);
                case "refundmoney":
                    return RefundMoney(st, shopid, c);
                case "pushcandaoorder":
                case "pushcandaoorderstatus":
                    return CandaoOrder(st, shopid, c);
                case "pushrepairorder":
                    return RepairOrder(st, shopid, c);
                case "getshopqrcode":
                    return Qrcode(st, shopid, c);
                case "synchrobranchsimple":
                    return SyncBranches(st, shopid, c);
                default:
                    return "error";
            }
        }

        /// <summary>
        /// api/Common/UpdateMenuHitCount: counts a menu's use.
        /// </summary>
        public static string MenuHit(MallState st, MallCall c)
        {
            string menuId = c["menuId"];
            if (string.IsNullOrWhiteSpace(menuId))
            {
                return Json(new { success = false, message = "menuId为空" });
            }
            JsonObject hits = st.Find("menuhits", h => Str(h, "menuId") == menuId);
            if (hits == null)
            {
                hits = new JsonObject { ["menuId"] = menuId, ["count"] = 0 };
                st.List("menuhits").Add(hits);
            }
            hits["count"] = (int)Num(hits, "count") + 1;
            return Json(new { success = true, message = string.Format("{0}:{1}", menuId, hits["count"]) });
        }

        private static string Response(string errorCode, string errorMessage, object data = null)
        {
            return Json(new { errorCode, errorMessage, data = data is JsonNode n ? Copy(n) : data == null ? null : JsonSerializer.SerializeToNode(data, Wire) });
        }

        private static string PayCode(MallState st, MallCall c)
        {
            string shopid = c["shopid"];
            JsonObject member = st.Find("members", m => Str(m, "paycode") == c["code"] && (shopid == null || Str(m, "shopid") == shopid));
            return member == null ? "error: pay code unknown or expired" : Str(member, "card_id");
        }

        /// <summary>
        /// The shop's vouchers whose type is one of the type string's digits.
        /// </summary>
        private static IEnumerable<JsonObject> Vouchers(MallState st, string shopid, string types)
        {
            return st.Where("vouchers", v => Str(v, "shopid") == shopid && !string.IsNullOrEmpty(types) && types.Contains(Str(v, "type")));
        }

        private static string VoucherByCode(MallState st, string shopid, MallCall c)
        {
            JsonObject v = Vouchers(st, shopid, c["type"]).FirstOrDefault(x => Str(x, "code") == c["code"]);
            if (v == null || Str(v, "useflag") != "0" || DateTime.Parse(Str(v, "endtime"), CultureInfo.InvariantCulture) < DateTime.Now)
            {
                return "error";
            }
            if (!string.IsNullOrEmpty(Str(v, "branchno")) && Str(v, "branchno") != c["branchno"])
            {
                return "error";
            }
            return Json(v);
        }

        private static string UseVoucher(MallState st, string shopid, string orderno, Func<JsonObject, bool> match)
        {
            JsonObject v = st.Find("vouchers", x => Str(x, "shopid") == shopid && match(x));
            if (v == null || Str(v, "useflag") != "0" || string.IsNullOrEmpty(orderno))
            {
                return "error";
            }
            v["useflag"] = "1";
            v["useorderno"] = orderno;
            v["usedate"] = DateTime.Now.ToString("s");
            return Str(v, "Id");
        }

        private static string RefundVoucher(MallState st, string shopid, MallCall c)
        {
            JsonObject v = st.Find("vouchers", x => Str(x, "shopid") == shopid && Str(x, "Id") == c["vid"]);
            if (v == null || Str(v, "useflag") != "1" || Str(v, "useorderno") != c["orderno"])
            {
                return Json(new { return_code = "FAIL", return_msg = "券未在该订单使用" });
            }
            v["useflag"] = "0";
            v["useorderno"] = null;
            v["usedate"] = null;
            return Json(new { return_code = "SUCCESS", return_msg = "退券成功" });
        }

        private static string DouyinQuery(MallState st, string shopid, MallCall c)
        {
            var certs = st.Where("douyin", d => Str(d, "shopid") == shopid && Str(d, "code") == c["code"] && Str(d, "verify_id") == null).ToList();
            if (certs.Count == 0)
            {
                return Json(new { success = false, message = "券码无效或已核销" });
            }
            string token = Guid.NewGuid().ToString("N");
            st.List("verifytokens").Add(new JsonObject { ["token"] = token, ["code"] = c["code"], ["shopid"] = shopid });
            var details = certs.Select(d => new JsonObject
            {
                ["shopid"] = shopid,
                ["branchno"] = c["branchno"],
                ["code"] = Str(d, "code"),
                ["encrypted_code"] = Str(d, "encrypted_code"),
                ["verify_token"] = token,
                ["vouchername"] = Str(d, "vouchername"),
                ["discountmoney"] = Num(d, "discountmoney"),
                ["Id"] = Str(d, "certificate_id")
            }).ToList();
            return Json(new JsonObject
            {
                ["success"] = true,
                ["message"] = "ok",
                ["data"] = new JsonObject
                {
                    ["verify_token"] = token,
                    ["certificates"] = new JsonArray(certs.Select(d => (JsonNode)Str(d, "encrypted_code")).ToArray()),
                    ["details"] = new JsonArray(details.ToArray())
                }
            });
        }

        private static string DouyinVerify(MallState st, string shopid, MallCall c)
        {
            JsonObject token = st.Find("verifytokens", t => Str(t, "token") == c["verify_token"] && Str(t, "code") == c["code"] && Str(t, "shopid") == shopid);
            if (token == null)
            {
                return Json(new { success = false, message = "验券标识无效" });
            }
            st.List("verifytokens").Remove(token);
            var results = new JsonArray();
            foreach (JsonObject d in st.Where("douyin", d => Str(d, "shopid") == shopid && Str(d, "code") == c["code"] && Str(d, "verify_id") == null))
            {
                d["verify_id"] = "VF" + st.NextId();
                results.Add(new JsonObject
                {
                    ["result"] = 0,
                    ["msg"] = "核销成功",
                    ["code"] = Str(d, "code"),
                    ["verify_id"] = Str(d, "verify_id"),
                    ["certificate_id"] = Str(d, "certificate_id"),
                    ["origin_code"] = Str(d, "encrypted_code")
                });
            }
            return Json(new JsonObject { ["success"] = true, ["message"] = "ok", ["data"] = new JsonObject { ["verify_results"] = results } });
        }

        private static string DouyinCancel(MallState st, string shopid, MallCall c)
        {
            JsonObject d = st.Find("douyin", x => Str(x, "shopid") == shopid && Str(x, "verify_id") == c["verify_id"] && Str(x, "certificate_id") == c["certificate_id"]);
            if (d == null || c["verify_id"] == null)
            {
                return Json(new { success = false, message = "核销记录不存在" });
            }
            d["verify_id"] = null;
            return Json(new { success = true, message = "撤销核销成功" });
        }

        /// <summary>
        /// The body is DES hex, with the mall's EncryptKeyT, of "shopid\n\nopenid\nid\nawardid\nnum".
        /// </summary>
        private static string AwardExchange(MallState st, MallCall c)
        {
            string[] f = MallCrypto.DesDecrypt(c.Body.Trim(), st.EncryptKeyT)?.Split('\n');
            if (f == null || f.Length != 6 || !int.TryParse(f[5], out int num))
            {
                return Json(new { errcode = 40001, errmsg = "invalid cipher text" });
            }
            JsonObject member = st.Find("members", m => Str(m, "shopid") == f[0] && Str(m, "openid") == f[2]);
            if (member == null)
            {
                return Json(new { errcode = 40003, errmsg = "invalid openid" });
            }
            if (num <= 0)
            {
                return Json(new { errcode = 40004, errmsg = "invalid num" });
            }
            st.List("awardexchanges").Add(new JsonObject { ["shopid"] = f[0], ["openid"] = f[2], ["id"] = f[3], ["awardid"] = f[4], ["num"] = num });
            return Json(new { errcode = 0, errmsg = "ok" });
        }

        private static JsonObject GiftOrder(MallState st, string shopid, string orderno)
        {
            return st.Find("giftorders", g => Str(g["giftOrderMaster"].AsObject(), "shopid") == shopid && Str(g["giftOrderMaster"].AsObject(), "order_no") == orderno);
        }

        private static string GiftOrderStatus(MallState st, string shopid, MallCall c)
        {
            JsonObject order = GiftOrder(st, shopid, c["orderno"]);
            if (order == null)
            {
                return Response("0001", "兑换订单不存在");
            }
            if (c["deliverStatus"] != "2" && c["deliverStatus"] != "3")
            {
                return Response("0002", "发货状态只能是2或3");
            }
            order["giftOrderMaster"]["deliver_status"] = c["deliverStatus"];
            order["giftOrderMaster"]["deliver_time"] = DateTime.Now.ToString("s");
            return Response("0000", "", c["orderno"]);
        }

        private static string GiftOrders(MallState st, string shopid, MallCall c)
        {
            if (!DateTime.TryParse(c["orderStartTime"], CultureInfo.InvariantCulture, out DateTime start) || !DateTime.TryParse(c["orderEndTime"], CultureInfo.InvariantCulture, out DateTime end))
            {
                return Response("0002", "日期格式错误");
            }
            if (end.TimeOfDay == TimeSpan.Zero)
            {
                end = end.AddDays(1).AddTicks(-1);
            }
            var orders = st.Where("giftorders", g =>
            {
                JsonObject m = g["giftOrderMaster"].AsObject();
                DateTime time = DateTime.Parse(Str(m, "order_time"), CultureInfo.InvariantCulture);
                return Str(m, "shopid") == shopid && Str(m, "card_id") == c["cardId"] && Str(m, "ordertel") == c["orderTel"] && time >= start && time <= end;
            });
            return Response("0000", "", new JsonArray(orders.Select(o => Copy(o)).ToArray()));
        }

        private static string PwdVoucher(MallState st, string shopid, MallCall c)
        {
            JsonObject v = st.Find("pwdvouchers", x => Str(x, "shopid") == shopid && Str(x, "voucherno") == c["voucherno"]);
            if (v == null || Str(v, "voucherpwd") != c["voucherpwd"])
            {
                return Response("0001", "卡号或密码错误");
            }
            if (Str(v, "cardid") != null)
            {
                return Response("0002", "该卡已使用");
            }
            v["cardid"] = c["cardid"];
            return Response("0000", "", new { voucherno = Str(v, "voucherno"), amount = Num(v, "amount") });
        }

        private static JsonObject Order(MallState st, string shopid, string orderno)
        {
            return st.Find("orders", o => Str(o, "shopid") == shopid && Str(o, "orderno") == orderno);
        }

        /// <summary>
        /// Dada's fee: a base of 5 for the first 3 km and 1 kg, then 1 a km and 2 a kg.
        /// </summary>
        private static string DadaQuote(MallState st, string shopid, MallCall c)
        {
            JsonObject order = Order(st, shopid, c["orderno"]);
            if (order == null)
            {
                return Response("0001", "订单不存在");
            }
            if (!decimal.TryParse(c["weight"], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal weight) || weight < 0)
            {
                return Response("0002", "重量错误");
            }
            decimal distance = Num(order, "distance");
            decimal fee = 5 + Math.Max(0, Math.Ceiling(distance) - 3) + Math.Max(0, Math.Ceiling(weight) - 1) * 2;
            var quote = new JsonObject { ["distance"] = distance, ["fee"] = fee, ["deliverFee"] = fee, ["deliveryNo"] = "DD" + st.NextId() };
            order["dada"] = quote;
            return Response("0000", "", quote);
        }

        private static string DadaSend(MallState st, string shopid, MallCall c)
        {
            JsonObject order = Order(st, shopid, c["orderno"]);
            if (order == null || order["dada"] == null || Str(order["dada"].AsObject(), "deliveryNo") != c["deliveryNo"])
            {
                return Response("0001", "没有该订单的预发货单号");
            }
            order["dada"]["sent"] = true;
            return Response("0000", "", order["dada"]);
        }

        private static string OrderDeliver(MallState st, string shopid, MallCall c)
        {
            JsonObject order = Order(st, shopid, c["orderno"]);
            if (order == null)
            {
                return Response("0001", "订单不存在");
            }
            var express = new JsonObject
            {
                ["Id"] = st.NextId(),
                ["orderid"] = Num(order, "orderid"),
                ["orderno"] = c["orderno"],
                ["shopid"] = shopid,
                ["add_date"] = DateTime.Now.ToString("s"),
                ["transmissionStatus"] = "1"
            };
            if (c["deliver_type"] == "1")
            {
                JsonObject courier = st.Find("couriers", x => Str(x, "shopid") == shopid && Str(x, "id") == c["express_company"]);
                if (courier == null)
                {
                    return Response("0003", "快递公司不存在");
                }
                express["delivery_type"] = 1;
                express["express_company"] = Num(courier, "id");
                express["express_company_name"] = Str(courier, "expressname");
                express["express_no"] = c["other_express_no"];
            }
            else if (c["deliver_type"] == "2")
            {
                JsonObject staff = st.Find("staff", x => Str(x, "shopid") == shopid && Str(x, "id") == c["delivery_man"]);
                if (staff == null)
                {
                    return Response("0004", "配送员不存在");
                }
                express["delivery_type"] = 2;
                express["delivery_man"] = Num(staff, "id");
            }
            else
            {
                return Response("0002", "配送方式错误");
            }
            order["express"] = express;
            return Response("0000", "订单已发货！", express);
        }

        private static string RefundMoney(MallState st, string shopid, MallCall c)
        {
            JsonObject order = Order(st, shopid, c["orderno"]);
            if (order == null)
            {
                return Response("0001", "订单不存在");
            }
            decimal.TryParse(c["amt"], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal amt);
            decimal left = Num(order, "amount") - Num(order, "refunded");
            if (amt <= 0 || amt > left)
            {
                return Response("0002", string.Format("退款金额错误，可退{0}", left));
            }
            order["refunded"] = Num(order, "refunded") + amt;
            return Response("0000", "退款成功", new[] { new { type = c["type"], amt } });
        }

        private static string CandaoOrder(MallState st, string shopid, MallCall c)
        {
            JsonObject pushed = st.Find("candaoorders", o => Str(o, "shopid") == shopid && Str(o, "orderno") == c["orderno"]);
            if (string.IsNullOrEmpty(c["orderno"]))
            {
                return Response("0001", "订单号为空");
            }
            if (c["operation"].Equals("PushCandaoOrder", StringComparison.OrdinalIgnoreCase))
            {
                if (pushed != null)
                {
                    return Response("0002", "订单已推送");
                }
                pushed = new JsonObject { ["shopid"] = shopid, ["orderno"] = c["orderno"], ["status"] = "0" };
                st.List("candaoorders").Add(pushed);
            }
            else if (pushed == null)
            {
                return Response("0001", "订单未推送");
            }
            else
            {
                pushed["status"] = c["status"];
            }
            return Response("0000", "", new { orderno = Str(pushed, "orderno"), status = Str(pushed, "status") });
        }

        private static string RepairOrder(MallState st, string shopid, MallCall c)
        {
            string orderno = JsonNode.Parse(c.Body)?["orderno"]?.GetValue<string>();
            if (string.IsNullOrEmpty(orderno))
            {
                return Json(new { code = "0", message = "维修订单号为空" });
            }
            if (st.Find("repairorders", o => Str(o, "shopid") == shopid && Str(o, "orderno") == orderno) != null)
            {
                return Json(new { code = "0", message = "维修订单已推送" });
            }
            st.List("repairorders").Add(new JsonObject { ["shopid"] = shopid, ["orderno"] = orderno, ["workorder"] = "WO" + st.NextId() });
            return Json(new { code = "1", message = "推送成功" });
        }

        private static string Qrcode(MallState st, string shopid, MallCall c)
        {
            if (st.Find("branches", b => Str(b, "ShopId") == shopid && Str(b, "BranchNo") == c["branchno"]) == null)
            {
                return "error";
            }
            return Json(new { qrcode = string.Format("https://{0}/qrcode?shopid={1}&branchno={2}", c.Host, shopid, c["branchno"]) });
        }

        /// <summary>
        /// Code "1" when every branch is new, "2" when some were already there and are updated.
        /// </summary>
        private static string SyncBranches(MallState st, string shopid, MallCall c)
        {
            JsonArray branches;
            try
            {
                branches = JsonNode.Parse(c.Body) as JsonArray;
            }
            catch (JsonException)
            {
                branches = null;
            }
            if (st.Shop(shopid) == null || branches == null || branches.Count == 0 || branches.Any(b => Str(b.AsObject(), "ShopId") != shopid || string.IsNullOrEmpty(Str(b.AsObject(), "BranchNo"))))
            {
                return Json(new { code = "0", message = "门店数据错误" });
            }
            int updated = 0;
            foreach (JsonObject b in branches.Select(b => b.AsObject()))
            {
                JsonObject old = st.Find("branches", x => Str(x, "ShopId") == shopid && Str(x, "BranchNo") == Str(b, "BranchNo"));
                if (old != null)
                {
                    st.List("branches").Remove(old);
                    updated++;
                }
                st.List("branches").Add(Copy(b));
            }
            return Json(new { code = updated == 0 ? "1" : "2", message = string.Format("新增{0}，更新{1}", branches.Count - updated, updated) });
        }
    }
}
