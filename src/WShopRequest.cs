using System;
using System.Collections.Generic;
using System.Linq;

namespace PubWShopFunc
{
    /// <summary>
    /// 商城请求
    /// </summary>
    public class WShopRequest : IRequest
    {
        public WShopRequest()
        {
            if (string.IsNullOrEmpty(code))
            {
                code = string.Format("{0:D5}", new Random().Next());
            }
        }

        public WShopRequest(string _shopid, string _operation)
            : this(_shopid, _operation, null, null)
        {
        }

        public WShopRequest(string _shopid, string _operation, string _secretkey, string _secretoffset)
            : this()
        {
            this.shopid = _shopid;
            this.operation = _operation;
            this.secretkey = _secretkey;
            this.secretoffset = _secretoffset;
        }

        [Obsolete("不再使用。请使用PubWShopFunc.WShopMain.IsWxShopV3替代", true)]
        public bool isV3 { get; set; }

        [Obsolete("不再使用。请使用PubWShopFunc.WShopMain.IsTestEnv替代", true)]
        public bool isDebug { get; set; }

        /// <summary>
        /// T或C接口
        /// </summary>
        public bool tORc { get; set; }

        /// <summary>
        /// 商城地址
        /// </summary>
        public string shopurl { get; set; }

        /// <summary>
        /// 接口名称
        /// </summary>
        public string operation { get; set; }

        /// <summary>
        /// 商户Id
        /// </summary>
        public string shopid { get; set; }

        /// <summary>
        /// 请求编码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 站点地址
        /// </summary>
        public string webSiteUrl { get; set; }

        /// <summary>
        /// aes密钥
        /// </summary>
        public string secretkey { get; set; }

        /// <summary>
        /// aes偏移量
        /// </summary>
        public string secretoffset { get; set; }

        /// <summary>
        /// http超时时间
        /// </summary>
        public int? timeout { get; set; }

        /// <summary>
        /// http请求头
        /// </summary>
        public Dictionary<string, object> header { get; set; }

        /// <summary>
        /// 请求方式
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// 内容类型
        /// </summary>
        public string ContentType { get; set; }

        public override string ToString()
        {
            List<string> list = new List<string>();
            list.Add(string.Format("operation={0}", operation));
            list.Add(string.Format("shopid={0}", shopid));
            list.Add(string.Format("code={0}", code));
            return string.Join("&", list);
        }

        /// <summary>
        /// 构造URL
        /// </summary>
        /// <returns></returns>
        public virtual string BuildUrl()
        {
            string domain = Config.GetDomain(shopid, shopurl, tORc);
            return domain + this.ToString();
        }

        /// <summary>
        /// 构造body部分
        /// </summary>
        /// <returns></returns>
        public virtual string BuildBody()
        {
            return string.Empty;
        }
    }
}
