/*
 * Builds the getpaycodeinfo request string. Its ToString writes its own field list instead of
 * calling base.ToString(), so only operation, code and sometimes shopid are sent.
 */
using System.Collections.Generic;

namespace PubWShopFunc
{
    public class GetPayCodeInfoRequest : WShopRequest
    {

        public GetPayCodeInfoRequest(string shopid)
            : base(shopid, "getpaycodeinfo")
        {

        }

        public override string ToString()
        {
            List<string> p = new List<string>();
            p.Add(string.Format("operation={0}", operation));

            // The shop version decides the field set: only WXD shops put shopid between operation
            // and code.
            Config.ShopVersion shopVer = WShopMain.GetShopVersion(shopid);
            if (shopVer == Config.ShopVersion.WXD)
            {
                p.Add(string.Format("shopid={0}", shopid));
            }
            p.Add(string.Format("code={0}", code));

            return string.Join("&", p);
        }
    }
}
