// Stand-in for the online mall: the ciphers it shares with the library (the DES of the 2.5 "T"
// API and the AES and MD5 of the 3.0 mall), written from how the library encrypts.
using System.Security.Cryptography;
using System.Text;

namespace Mall
{
    public static class MallCrypto
    {
        /// <summary>
        /// DES-CBC whose key and IV are the first 8 characters of the key's upper-case MD5 hex;
        /// the text is hex. Null for text that does not decrypt.
        /// </summary>
        public static string DesDecrypt(string hex, string key)
        {
            try
            {
                byte[] keyBytes = Encoding.ASCII.GetBytes(Md5(key).Substring(0, 8));
                using DES des = DES.Create();
                des.Key = keyBytes;
                des.IV = keyBytes;
                byte[] plain = des.DecryptCbc(Convert.FromHexString(hex), keyBytes);
                return Encoding.UTF8.GetString(plain);
            }
            catch (Exception e) when (e is CryptographicException || e is FormatException || e is ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// AES-128-CBC with the shop's key and offset as UTF-8 bytes; the text is base64.
        /// </summary>
        public static string AesEncrypt(string text, string key, string iv)
        {
            using Aes aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(key);
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), Encoding.UTF8.GetBytes(iv)));
        }

        /// <summary>
        /// The reverse of AesEncrypt; null for text that does not decrypt with that key and offset.
        /// </summary>
        public static string AesDecrypt(string base64, string key, string iv)
        {
            try
            {
                using Aes aes = Aes.Create();
                aes.Key = Encoding.UTF8.GetBytes(key);
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(base64), Encoding.UTF8.GetBytes(iv)));
            }
            catch (Exception e) when (e is CryptographicException || e is FormatException || e is ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Upper-case hex MD5 of the UTF-8 bytes.
        /// </summary>
        public static string Md5(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
