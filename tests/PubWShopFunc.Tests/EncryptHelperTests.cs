/*
 * Pins EncryptHelper's outputs through round trips, fixed values and failure cases: DES gives
 * upper-case hex, AES takes a 16-character key and offset, SimEncrypt gives reversed GB2312 hex,
 * and MD5 gives upper-case hex.
 */
using System.Security.Cryptography;
using PubWShopFunc.Common;
using Xunit;

namespace PubWShopFunc.Tests
{
    /// <summary>
    /// The ciphers and digests in EncryptHelper.
    /// </summary>
    public class EncryptHelperTests
    {
        private const string AesKey = "1234567890abcdef";
        private const string AesOffset = "fedcba0987654321";

        [Fact]
        public void Des_RoundTripsWithTheSameKey()
        {
            string cipher = EncryptHelper.Encrypt("S1\n\no1\n5\n7\n2", "key-one");

            Assert.Matches("^[0-9A-F]+$", cipher);
            Assert.Equal("S1\n\no1\n5\n7\n2", EncryptHelper.Decrypt(cipher, "key-one"));
        }

        [Fact]
        public void Des_WrongKeyOrEmptyTextGivesNoPlainText()
        {
            string cipher = EncryptHelper.Encrypt("S1\n\no1\n5\n7\n2", "key-one");

            // With the wrong key the test requires only that the plain text does not come back,
            // not any particular result.
            Assert.NotEqual("S1\n\no1\n5\n7\n2", EncryptHelper.Decrypt(cipher, "key-two"));
            Assert.Equal(string.Empty, EncryptHelper.Decrypt(string.Empty, "key-one"));
        }

        [Fact]
        public void Aes_RoundTripsWithTheShopKeyAndOffset()
        {
            string cipher = EncryptHelper.EncodeAES("[{\"cardId\":\"C1\"}]", AesKey, AesOffset);

            Assert.Equal("[{\"cardId\":\"C1\"}]", EncryptHelper.DecodeAES(cipher, AesKey, AesOffset));
        }

        [Fact]
        public void Aes_WrongKeyIsRefused()
        {
            string cipher = EncryptHelper.EncodeAES("[{\"cardId\":\"C1\"}]", AesKey, AesOffset);

            // A wrong AES key throws CryptographicException, unlike DES, which returns some text.
            Assert.Throws<CryptographicException>(() => EncryptHelper.DecodeAES(cipher, "0000000000000000", AesOffset));
        }

        [Fact]
        public void SimEncrypt_ReversesAndHexesGb2312()
        {
            // The text is reversed to "cb中" and then hexed, giving 63 for "c", 62 for "b" and D6D0
            // for the GB2312 bytes of "中".
            Assert.Equal("6362D6D0", EncryptHelper.SimEncrypt("中bc"));
            Assert.Equal(string.Empty, EncryptHelper.SimEncrypt(string.Empty));
        }

        [Fact]
        public void GetMD5_IsUpperHexOfTheCharsetBytes()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", EncryptHelper.GetMD5("abc", "utf-8"));
            // An unknown charset name does not throw; for this ASCII text it gives the same digest
            // as utf-8.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", EncryptHelper.GetMD5("abc", "no-such-charset"));
        }
    }
}
