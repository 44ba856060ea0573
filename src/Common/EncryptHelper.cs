using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace PubWShopFunc.Common
{
    /// <summary>
    /// 加密解密
    /// </summary>
    public class EncryptHelper
    {
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Encrypt(string text, string sKey)
        {
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                byte[] inputByteArray = Encoding.Default.GetBytes(text);
                des.Key = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                des.IV = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                foreach (byte b in ms.ToArray())
                {
                    ret.AppendFormat("{0:X2}", b);
                }
                return ret.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Decrypt(string text, string sKey)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                int len;
                len = text.Length / 2;
                byte[] inputByteArray = new byte[len];
                int x, i;
                for (x = 0; x < len; x++)
                {
                    i = Convert.ToInt32(text.Substring(x * 2, 2), 16);
                    inputByteArray[x] = (byte)i;
                }
                des.Key = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                des.IV = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return System.Text.Encoding.Default.GetString(ms.ToArray());
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// AES加密(私钥为16位时间戳,偏移量也是16位时间戳)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string EncodeAES(string text, string key, string iv)
        {
            RijndaelManaged rijAlg = new RijndaelManaged();

            //设置密钥及密钥向量
            rijAlg.Mode = CipherMode.CBC;
            rijAlg.Padding = PaddingMode.PKCS7;
            rijAlg.KeySize = 128;
            rijAlg.BlockSize = 128;
            byte[] _key = Encoding.UTF8.GetBytes(key);
            rijAlg.Key = _key;
            rijAlg.IV = Encoding.UTF8.GetBytes(iv);

            //加密得到密串
            ICryptoTransform encryptor = rijAlg.CreateEncryptor();
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(text);
            byte[] resultArray = encryptor.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(resultArray);
        }

        /// <summary>
        /// AES解密(私钥为16位时间戳,偏移量也是16位时间戳)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DecodeAES(string text, string key, string iv)
        {
            RijndaelManaged rijAlg = new RijndaelManaged();

            //设置密钥及密钥向量
            rijAlg.Mode = CipherMode.CBC;
            rijAlg.Padding = PaddingMode.PKCS7;
            rijAlg.KeySize = 128;
            rijAlg.BlockSize = 128;

            byte[] toDecryptArray = Convert.FromBase64String(text);
            byte[] _key = Encoding.UTF8.GetBytes(key);
            rijAlg.Key = _key;
            rijAlg.IV = Encoding.UTF8.GetBytes(iv);
            
            //解密得到明文
            ICryptoTransform decryptor = rijAlg.CreateDecryptor();
            byte[] resultArray = decryptor.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
            return Encoding.UTF8.GetString(resultArray);
        }

        /// <summary>
        /// 签名加密
        /// </summary>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public static string SimEncrypt(string strSource)
        {
            if (strSource.Length == 0)
            {
                return "";
            }
            char[] chTemp;
            chTemp = strSource.ToCharArray();
            int iTempLen = chTemp.Length;
            int i;
            char chDelete;
            for (i = 0; i < iTempLen; i++)
            {
                if (i <= iTempLen / 2 - 1)
                {
                    chDelete = chTemp[i];
                    chTemp[i] = chTemp[iTempLen - 1 - i];
                    chTemp[iTempLen - 1 - i] = chDelete;
                }
            }

            StringBuilder sb = new StringBuilder();
            string strTemp = new string(chTemp);
            byte[] sourceBytes = Encoding.GetEncoding("GB2312").GetBytes(strTemp);

            for (int j = 0; j < sourceBytes.Length; j++)
            {
                sb.AppendFormat("{0:X2}", sourceBytes[j]);
            }
            return sb.ToString();
        }


        /// <summary>
        /// 签名加密
        /// </summary>
        /// <param name="encypStr"></param>
        /// <param name="charset"></param>
        /// <returns></returns>
        public static string GetMD5(string encypStr, string charset)
        {
            string retStr;
            System.Security.Cryptography.MD5CryptoServiceProvider m5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] inputBytes;

            try
            {
                inputBytes = System.Text.Encoding.GetEncoding(charset).GetBytes(encypStr);
            }
            catch (System.Exception)
            {
                inputBytes = System.Text.Encoding.GetEncoding("GB2312").GetBytes(encypStr);
            }

            byte[] outputBytes = m5.ComputeHash(inputBytes);
            retStr = System.BitConverter.ToString(outputBytes);
            retStr = retStr.Replace("-", "").ToUpper();

            return retStr;
        }
    }
}
