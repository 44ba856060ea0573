using Newtonsoft.Json;
using PubWShopFunc.Common;
using PubWShopFunc.V3.Dto;
using System;
using System.Text;

namespace PubWShopFunc
{
    /// <summary>
    /// 获取访问令牌
    /// </summary>
    public class GetAccessTokenRequest : O2ORequest
    {
        public GetAccessTokenRequest()
            : base("/o2o/open/api/services/app/JalvinoMallOpenOAuth/access_token")
        { }

        /// <summary>
        /// 构造内容部分
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// 构造body部分
        /// </summary>
        /// <returns></returns>
        public override string BuildBody()
        {
            byte[] bytes = Encoding.UTF8.GetBytes(this.shopid);
            string source = Convert.ToBase64String(bytes);
            string encrypted = EncryptHelper.EncodeAES(source, this.secretkey, this.secretoffset);
            string sign = EncryptHelper.GetMD5(string.Format("shopid={0}", encrypted), Encoding.UTF8.BodyName);
            return JsonConvert.SerializeObject(new { key = source, sign = sign });
        }
    }
}
