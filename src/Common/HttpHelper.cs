using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;

namespace PubWShopFunc.Common
{
    public class HttpHelper
    {
        /// <summary>
        /// Form请求方式
        /// </summary>
        public const string CONTENT_TYPE_FORM = "application/x-www-form-urlencoded";
        /// <summary>
        /// Json请求方式
        /// </summary>
        public const string CONTENT_TYPE_JSON = "application/json";
        /// <summary>
        /// POST请求
        /// </summary>
        public const string METHOD_POST = "POST";
        /// <summary>
        /// GET请求
        /// </summary>
        public const string METHOD_GET = "GET";

        /// <summary>
        /// Post请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <param name="dic">Http请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <returns></returns>
        public static string Post(string url, string data, Dictionary<string, object> dic = null, int? timeout = null)
        {
            return Post(url, data, dic, CONTENT_TYPE_FORM, METHOD_POST, timeout);
        }


        public static string Post(string url, string data, Dictionary<string, object> header, string contentType,string method= METHOD_POST, int? timeout = null)
        {
            method = string.IsNullOrEmpty(method) ? METHOD_POST : method;
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            if (header != null && header.Count > 0)
            {
                foreach (var item in header)
                {
                    request.Headers.Add(item.Key, item.Value.ToString());
                }
            }
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            else
            {
                request.Timeout = 10000;
            }
            request.Method = method;
            request.ContentType = contentType;

            if (method == METHOD_POST)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                request.ContentLength = bytes.Length;
                request.GetRequestStream().Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            Stream stream = response.GetResponseStream();
            string text = string.Empty;
            using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
            {
                text = sr.ReadToEnd();
                if (text != null)
                {
                    text = text.Trim('\"');
                }
            }

            response.Close();

            return text;
        }

        /// <summary>
        /// 返回请求是否成功，为"404\"|\"500\""视为失败
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsRequestSuccess(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }
            if (text == "404" || text == "500")
            {
                return false;
            }
            return true;
        }
    }
}
