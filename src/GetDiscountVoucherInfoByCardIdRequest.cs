using System;
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 核验优惠券（卡溯源码扫描）
    /// </summary>
    public class GetDiscountVoucherInfoByCardIdRequest : GetDiscountVoucherInfoRequest 
    {
        public GetDiscountVoucherInfoByCardIdRequest(string shopid)
            : base(shopid, "getdiscountvoucherinfobycardid")
        {
            // Replaces the type chosen by shop version, so every version, V25 included, sends
            // "1234".
            type = "1234";
            code = string.Format("{0:D5}", new Random().Next());
        }

        /// <summary>
        /// 卡片溯源码
        /// </summary>
        public string cardid { get; set; }

        /// <summary>
        /// Adds cardid after base query, type and branchno.
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("cardid={0}", cardid));

            return string.Join("&", p);
        }
    }
}
