/*
 * Extends GetDiscountVoucherInfoRequest under the name "refunddiscountvoucher" and adds the
 * offline order number and the voucher id, which ToString appends after the base's pairs.
 * RefundDiscountVoucherDTO carries the reply's return_code and return_msg.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 退优惠券到线上
    /// </summary>
    public class RefundDiscountVoucherRequest : GetDiscountVoucherInfoRequest
    {
        public RefundDiscountVoucherRequest(string shopid)
            : base(shopid, "refunddiscountvoucher")
        {
        }

        /// <summary>
        /// 线下订单号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// 线上券ID
        /// </summary>
        public string vid { get; set; }

        /// <summary>
        /// With orderno "S9" and vid "7", the added tail is "&amp;orderno=S9&amp;vid=7".
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("orderno={0}", orderno));
            p.Add(string.Format("vid={0}", vid));
            return string.Join("&", p);
        }
    }

    /// <summary>
    /// 退优惠券结果，return_code为SUCCESS时成功
    /// </summary>
    public class RefundDiscountVoucherDTO
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
    }
}
