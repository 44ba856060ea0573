/*
 * Passes "GetShopQrcode" to the base request, and ToString adds branchno after the base's pairs.
 * GetShopQrcodeResult holds the code content that comes back.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 获取门店二维码
    /// </summary>
    public class GetShopQrcodeRequest : WShopRequest
    {
        public GetShopQrcodeRequest(string shopid)
            : base(shopid, "GetShopQrcode")
        {
        }

        /// <summary>
        /// 分店号
        /// </summary>
        public string branchno { get; set; }

        /// <summary>
        /// A null branchno still yields "&amp;branchno=" with an empty value, since string.Format
        /// writes null as an empty string.
        /// </summary>
        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(base.ToString());
            p.Add(string.Format("branchno={0}", branchno));
            return string.Join("&", p);
        }
    }

    /// <summary>
    /// 门店二维码
    /// </summary>
    public class GetShopQrcodeResult
    {
        /// <summary>
        /// 二维码内容
        /// </summary>
        public string qrcode { get; set; }
    }
}
