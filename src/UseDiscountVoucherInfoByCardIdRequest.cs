/*
 * Builds the usediscountvoucherbyId request. Its type comes from the shop version in the base
 * constructor, unlike the card-id check, which sets "1234" for every version. The base fields come
 * first, then cardid, vid and orderno.
 */
using System;
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 消费优惠券（卡溯源码扫描）
    /// </summary>
    public class UseDiscountVoucherInfoByCardIdRequest : GetDiscountVoucherInfoRequest 
    {
        public UseDiscountVoucherInfoByCardIdRequest(string shopid)
            : base(shopid, "usediscountvoucherbyId")
        {
            // Next() returns a non-negative int, and D5 pads it to at least five digits: 42 gives
            // "00042", while 123456789 keeps all nine digits.
            code = string.Format("{0:D5}", new Random().Next());
        }

        /// <summary>
        /// 卡片溯源码
        /// </summary>
        public string cardid { get; set; }

        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string vid { get; set; }

        /// <summary>
        /// 订单号 防止重复消费
        /// </summary>
        public string orderno { get; set; }

        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("cardid={0}", cardid));
            p.Add(string.Format("vid={0}", vid));
            p.Add(string.Format("orderno={0}", orderno));

            return string.Join("&", p);
        }
    }
}
