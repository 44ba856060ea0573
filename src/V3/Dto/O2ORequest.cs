using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PubWShopFunc.V3.Dto
{
    /// <summary>
    /// V3请求
    /// </summary>
    public class O2ORequest: IRequest
    {
        public O2ORequest(string service)
        {
            this.operation = service;
            this.ContentType = Common.HttpHelper.CONTENT_TYPE_JSON;
        }
        

        /// <summary>
        /// 接口API名称
        /// </summary>
        public string operation { get; set; }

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
        /// 请求方式
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// 旧平台账户 用于域名
        /// </summary>
        public string shopid { get; set; }

        /// <summary>
        /// aes密钥
        /// </summary>
        public string secretkey { get; set; }

        /// <summary>
        /// aes偏移量
        /// </summary>
        public string secretoffset { get; set; }

        /// <summary>
        /// 授权
        /// </summary>
        public string access_token { get; set; }

        /// <summary>
        /// 构造URL
        /// </summary>
        /// <returns></returns>
        public virtual string BuildUrl()
        {
            if (header == null)
            {
                header = new Dictionary<string, object>();
            }
            if (!string.IsNullOrEmpty(access_token))
            {
                if (header.ContainsKey("Authorization"))
                {
                    header.Remove("Authorization");
                }
                header.Add("Authorization", access_token);
            }

            bool isDebug = WShopMain.IsTestEnv;
            string domain = string.Empty;
            bool isWxd = !string.IsNullOrEmpty(shopid) && shopid.Trim().StartsWith("88");
            if (isWxd)
            {
                if (isDebug)
                {
                    domain = "https://test-wxd.example";
                }
                else
                {
                    domain = "https://wxd.example";
                }
                if (Common.Gfunc.IsXpOr2003)
                {
                    domain = domain.Replace("https:", "http:");
                }
            }
            else if (isDebug)
            {
                domain = "https://test-store-v3.example";
            }
            else
            {
                domain = "https://store-v3.example";
            }

            if (!domain.EndsWith("/"))
            {
                domain += "/";
            }

            if (this.operation.StartsWith("/"))
            {
                this.operation = this.operation.Substring(1);
            }

            domain += this.operation;
            string content = this.ToString();
            if (!string.IsNullOrEmpty(content))
            {
                if (!domain.EndsWith("?"))
                {
                    domain += "?";
                }
                domain += content;
            }
            return domain;
        }

        /// <summary>
        /// 构造内容部分
        /// </summary>
        /// <returns></returns>
        public virtual string ToString()
        {
            return string.Empty;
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
