/*
 * Builds the request string for the operation gettitokecertificates by putting the branch number
 * after the shared fields. It derives straight from WShopRequest, not from the voucher check
 * request, so no type value is chosen by shop version or sent.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 得到分销优惠券(门票取票)
    /// </summary>
    public class GetDiscountVoucherInfoDYRequest : WShopRequest
    {
        /// <summary>
        /// 分店号
        /// </summary>
        public string branchno { get; set; }

        public GetDiscountVoucherInfoDYRequest(string shopid)
            : this(shopid, "gettitokecertificates")
        {
           
        }

        public GetDiscountVoucherInfoDYRequest(string shopid, string operation)
            : base(shopid, operation)
        {
        }

        /// <summary>
        /// A null branchno still adds the key, sent as "branchno=" with an empty value.
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("branchno={0}", branchno));
            return string.Join("&", p);
        }
    }
}
