/*
 * Passes "PushCandaoOrderStatus" to the base request. ToString appends orderno and then status to
 * the base's string, joined with "&".
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 推送小程序订单状态
    /// </summary>
    public class PushCandaoOrderStatusRequest : WShopRequest
    {
        public PushCandaoOrderStatusRequest(string shopid)
            : base(shopid, "PushCandaoOrderStatus")
        {
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// With orderno "1001" and status "2", the added tail is "&amp;orderno=1001&amp;status=2".
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("orderno={0}", orderno));
            p.Add(string.Format("status={0}", status));
            return string.Join("&", p);
        }
    }
}
