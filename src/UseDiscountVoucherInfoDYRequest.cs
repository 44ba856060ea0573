/*
 * Reuses GetDiscountVoucherInfoDYRequest under the name "usetitokecertificates" and adds a
 * verify_token, which ToString appends after the base class's pairs.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 核销分销优惠券
    /// </summary>
    public class UseDiscountVoucherInfoDYRequest : GetDiscountVoucherInfoDYRequest
    {
        public UseDiscountVoucherInfoDYRequest(string shopid)
            : base(shopid, "usetitokecertificates")
        {
        }

        /// <summary>
        /// 一次验券的标识
        /// </summary>
        public string verify_token { get; set; }

        /// <summary>
        /// A null token is still written, as "&amp;verify_token=" with an empty value.
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("verify_token={0}", verify_token));
            return string.Join("&", p);
        }
    }
}
