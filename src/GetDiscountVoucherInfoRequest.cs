using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 核验优惠券（二维码扫描）
    /// </summary>
    public class GetDiscountVoucherInfoRequest : WShopRequest
    {
        public GetDiscountVoucherInfoRequest(string shopid)
            : this(shopid, "getdiscountvoucherinfo")
        {
           
        }

        /// <summary>
        /// Sets the voucher types by shop version: V30 and WXD get "1234", V25 gets "12". Any
        /// other version leaves type null, which is sent as an empty value.
        /// </summary>
        public GetDiscountVoucherInfoRequest(string shopid, string operation)
            : base(shopid, operation)
        {
            Config.ShopVersion shopVer = WShopMain.GetShopVersion(shopid);
            if (shopVer == Config.ShopVersion.V30)
            {
                type = "1234";
            }
            else if (shopVer == Config.ShopVersion.V25)
            {
                type = "12";
            }
            else if (shopVer == Config.ShopVersion.WXD)
            {
                type = "1234";
            }
        }

        /// <summary>
        /// 优惠券机制预留的类型，例如：1=礼品券、2=优惠券、3=积分兑换券
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 分店号
        /// </summary>
        public string branchno { get; set; }

        /// <summary>
        /// Pair order is base query, type, then branchno. Subclasses add their pairs after these.
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("type={0}", type));
            p.Add(string.Format("branchno={0}", branchno));

            return string.Join("&", p);
        }
    }
}
