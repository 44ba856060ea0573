/*
 * Builds the encrypted body for the UpdateAwardVipNum call: BuildBody joins the shop, member,
 * exchange, award and count fields into one newline-separated string and encrypts it with
 * Config.EncryptKeyT.
 */
using System;
using PubWShopFunc.Common;

namespace PubWShopFunc
{
    /// <summary>
    /// UpdateAwardVipNum API的请求
    /// </summary>
    public class UpdateAwardVipNumRequest : WShopRequest
    {
        public UpdateAwardVipNumRequest(string shopid)
            : base(shopid, "UpdateAwardVipNum")
        {
            tORc = true;
            base.code = "1";
        }

        /// <summary>
        /// 会员openid
        /// </summary>
        public string openid { get; set; }

        /// <summary>
        /// 商品兑换表主键
        /// </summary>
        public Int64 id { get; set; }

        /// <summary>
        /// 奖品表主键
        /// </summary>
        public Int64 awardid { get; set; }
        
        ///<summary>
        ///会员兑换的券的数量
        ///</summary>
        public int num { get; set; }

        public override string BuildBody()
        {
            // The second slot is always empty, so shopid S1, openid o1, id 5, awardid 7 and num 2
            // give S1\n\no1\n5\n7\n2, and a null openid leaves an empty line.
            string param = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", shopid, string.Empty, openid, id, awardid, num);
            param = EncryptHelper.Encrypt(param, Config.EncryptKeyT);
            return param;
        }
    }
}
