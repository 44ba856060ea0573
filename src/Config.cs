using PubWShopFunc.Common;
using System;

namespace PubWShopFunc
{
    public static class Config
    {
        public static readonly string EncryptKey = "YOUR_ENCRYPT_KEY";

        internal static readonly string EncryptKeyT = "YOUR_ENCRYPT_KEY_T";

        internal static string GetDomain()
        {
            bool isDebug = WShopMain.IsTestEnv;
            string domain = string.Empty;
            if (isDebug)
            {
                domain = "http://203.0.113.3:9020/api";
            }
            else
            {
                domain = "https://wifi-api.example/api";
            }
            if (Gfunc.IsXpOr2003)
            {
                domain = domain.Replace("https:", "http:");
            }
            return domain;
        }

        internal static string GetDomain(string shopid, string shopurl, bool tORc)
        {
            bool isDebug = WShopMain.IsTestEnv;
            ShopVersion shopVersion = WShopMain.GetShopVersion(shopid);
            bool useV3 = false;
            switch (shopVersion)
            {
                case ShopVersion.V25:
                    break;
                case ShopVersion.V30:
                    useV3 = true;
                    break;
                case ShopVersion.NotSupport:
                    break;
                default:
                    break;
            }
            bool isWxd = shopid.Trim().StartsWith("88");
            return GetDomain(useV3, shopurl, isDebug, tORc, isWxd);
        }

        /// <summary>
        /// 以前门店只获取这个，现在兼容V3商城
        /// </summary>
        /// <param name="useV3"></param>
        /// <param name="shopurl"></param>
        /// <param name="isDebug"></param>
        /// <param name="tORc"></param>
        /// <returns></returns>
        public static string GetDomain(bool useV3, string shopurl, bool isDebug, bool tORc, bool isWxd = false)
        {
            isDebug = WShopMain.IsTestEnv;
            string domain = string.Empty;
            if (isWxd)
            {
                //微星点
                if (isDebug)
                {
                    domain = "https://test-wxd.example/mall/OperAtion/C?";
                }
                else
                {
                    domain = "https://wxd.example/mall/OperAtion/C?";
                }
                if (Gfunc.IsXpOr2003)
                {
                    domain = domain.Replace("https:", "http:");
                }
            }
            else
            {
                string tc = tORc ? "T" : "C";
                if (!string.IsNullOrEmpty(shopurl))
                {
                    domain = shopurl;
                }
                else if (isDebug)
                {
                    domain = useV3 ? "https://test-store-v3.example/OperAtion/C?" : string.Format("http://test-store.example/OperAtion/{0}?", tc);
                }
                else
                {
                    domain = useV3 ? "https://store-v3.example/OperAtion/C?" : string.Format("http://store.example/OperAtion/{0}?", tc);
                }
            }
            return domain;
        }

        /// <summary>
        /// 获取旧平台
        /// </summary>
        /// <param name="isDebug"></param>
        /// <returns></returns>
        internal static string GetJavaUrl(bool isDebug)
        {
            string domain = string.Empty;
            if (isDebug)
            {
                domain = "https://test-store-v3.example/";
            }
            else
            {
                domain = "https://store-v3.example/";
            }
            return domain;
        }

        /// <summary>
        /// 获取神马平台
        /// </summary>
        /// <param name="isDebug"></param>
        /// <returns></returns>
        internal static string GetSmgJavaUrl(bool isDebug, bool isWxd = false)
        {
            string domain = string.Empty;
            if (isWxd)
            {
                if (isDebug)
                {
                    domain = "https://test-wxd.example/mall/";
                }
                else
                {
                    domain = "https://wxd.example/mall/";
                }
            }
            else
            {
                if (isDebug)
                {
                    domain = "https://self-service.example/";
                }
                else
                {
                    domain = "https://store-v3.example/";
                }
            }
            return domain;
        }

        public static readonly string MenuHit = "/api/Common/UpdateMenuHitCount";

        public static string V001 = "V001";
        public static string V002 = "V002";
        public static string V003 = "V003";
        public static string V004 = "V004";
        public static string V005 = "V005";
        public static string V006 = "V006";
        public static string V007 = "V007";


        /// <summary>
        /// 版本
        /// </summary>
        public enum ShopVersion
        {
            /// <summary>
            /// 微信点
            /// </summary>
            WXD = 2,
            V30 = 1,
            /// <summary>
            /// 旧版本
            /// </summary>
            V25 = 0,
            NotSupport = -1,
        }
    }
}
