/*
 * Passes "RefundMoney" to the base request, and ToString appends orderno, amt and type after the
 * base's pairs. PayRetDataDTO holds one refunded type with its amount.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 线上退款
    /// </summary>
    public class RefundMoneyRequest : WShopRequest
    {
        public RefundMoneyRequest(string shopid)
            : base(shopid, "RefundMoney")
        {
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? amt { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string type { get; set; }

        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("orderno={0}", orderno));
            // When amt has no value it is written as "amt=" with nothing after it. A value is
            // formatted with the current culture, so 12.5 becomes "12,5" where the culture uses a
            // comma separator.
            p.Add(string.Format("amt={0}", amt));
            p.Add(string.Format("type={0}", type));
            return string.Join("&", p);
        }
    }

    /// <summary>
    /// 退款明细
    /// </summary>
    public class PayRetDataDTO
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal amt { get; set; }
    }
}
