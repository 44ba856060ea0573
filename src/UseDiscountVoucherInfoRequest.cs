/*
 * Builds the usediscountvoucher request. It keeps the base type chosen by shop version, as well as
 * branchno, and adds orderno after them.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 消费优惠券（二维码扫描）
    /// </summary>
    public class UseDiscountVoucherInfoRequest : GetDiscountVoucherInfoRequest
    {
        public UseDiscountVoucherInfoRequest(string shopid)
            : base(shopid, "usediscountvoucher")
        {
            
        }
       
        /// <summary>
        /// 订单号 防止重复消费
        /// </summary>
        public string orderno { get; set; }


        /// <summary>
        /// A null orderno still adds the key, sent as "orderno=" with an empty value.
        /// </summary>
        public override string ToString()
        {                                                                                  
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("orderno={0}", orderno));

            return string.Join("&", p);
        }
    }
}
