/*
 * The constructor passes "PushCandaoOrder" to the base request, and ToString appends the order
 * number after the base's pairs. PushCandaoOrderResponse holds the order number and status that
 * come back for it.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 推送小程序订单
    /// </summary>
    public class PushCandaoOrderRequest : WShopRequest
    {
        public PushCandaoOrderRequest(string shopid)
            : base(shopid, "PushCandaoOrder")
        {
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// Only orderno is added; a null number goes out as "orderno=" with nothing after the
        /// equals sign.
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("orderno={0}", orderno));
            return string.Join("&", p);
        }
    }

    /// <summary>
    /// 小程序订单推送结果
    /// </summary>
    public class PushCandaoOrderResponse
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string status { get; set; }
    }
}
