/*
 * The constructor passes "getpwdvoucherdetailbycardpwd" to the base request and sets the base code
 * to "1". ToString then appends voucherno, voucherpwd and cardid as name=value pairs joined by
 * "&". KmkInfo pairs a voucher number with its amount.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 卡密抵扣：按卡号和密码查询卡券
    /// </summary>
    public class GetPwdVoucherDetailByCardPwdRequest : WShopRequest
    {
        public GetPwdVoucherDetailByCardPwdRequest(string shopid)
            : base(shopid, "getpwdvoucherdetailbycardpwd")
        {
            base.code = "1";
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string voucherno { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string voucherpwd { get; set; }

        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string cardid { get; set; }

        /// <summary>
        /// All three pairs are written even when a value is null, because string.Format writes null
        /// as empty. With voucherno "A1" and the rest null, the tail is
        /// "&amp;voucherno=A1&amp;voucherpwd=&amp;cardid=".
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("voucherno={0}", voucherno));
            p.Add(string.Format("voucherpwd={0}", voucherpwd));
            p.Add(string.Format("cardid={0}", cardid));
            return string.Join("&", p);
        }
    }

    /// <summary>
    /// 卡密卡券信息
    /// </summary>
    public class KmkInfo
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string voucherno { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal amount { get; set; }
    }
}
