/*
 * Reuses GetDiscountVoucherInfoDYRequest, passing "refundtitokecertificates" to its constructor.
 * It adds two identifiers, which ToString appends after whatever that base class writes.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 撤销分销优惠券核销
    /// </summary>
    public class RefundDiscountVoucherDYRequest : GetDiscountVoucherInfoDYRequest
    {
        public RefundDiscountVoucherDYRequest(string shopid)
            : base(shopid, "refundtitokecertificates")
        {
        }

        /// <summary>
        /// 券码一次核销的唯一标识
        /// </summary>
        public string verify_id { get; set; }

        /// <summary>
        /// 券码的标识
        /// </summary>
        public string certificate_id { get; set; }

        /// <summary>
        /// Both identifiers are always written in this order, even when null. Two null values end
        /// the string with "&amp;verify_id=&amp;certificate_id=".
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("verify_id={0}", verify_id));
            p.Add(string.Format("certificate_id={0}", certificate_id));
            return string.Join("&", p);
        }
    }
}
