/*
 * Checks that test mode and the request-log setting are read from eShop5POS.ini in the working
 * directory. Each test writes the file first and deletes it in finally, so later code sees no
 * file. Because the file switches every request to the test hosts, the collection turns off
 * parallel runs.
 */
using System;
using System.IO;
using Xunit;

namespace PubWShopFunc.Tests
{
    [CollectionDefinition("PosIni", DisableParallelization = true)]
    public class PosIniCollection
    {
    }

    /// <summary>
    /// The POS ini in the working directory (through the kernel32 stand-in). Writing it switches
    /// every request to the test hosts, so these tests run alone.
    /// </summary>
    [Collection("PosIni")]
    public class PosIniTests
    {
        private static readonly string IniFile = Path.Combine(Environment.CurrentDirectory, "eShop5POS.ini");

        [Fact]
        public void TestModeAndRequestLogComeFromThePosIni()
        {
            // With no ini file present, IsTestEnv is false and WriteRequestLog is empty, unlike
            // the 0|0 that a file without the key gives in the next test.
            Assert.False(WShopMain.IsTestEnv);
            Assert.Equal(string.Empty, WShopMain.WriteRequestLog);
            string log = Path.Combine(Environment.CurrentDirectory, "log", "Shop" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            File.WriteAllText(IniFile, "[pos]\nwxsf_debug=1\nwxsf_write_log=1|3000\n");
            try
            {
                var result = new WShopClient("1001").GetPayCodeInfo(new GetPayCodeInfoRequest("1001") { code = "PAY1002" });

                Assert.True(WShopMain.IsTestEnv);
                Assert.Equal("1|3000", WShopMain.WriteRequestLog);
                Assert.True(result.success, result.message);
                Assert.Equal("C1002", result.data);
                // The request went to the test-store host, and the log file for the current day
                // recorded its URL.
                Assert.Contains("url http://test-store.example/OperAtion/C?operation=getpaycodeinfo&code=PAY1002", File.ReadAllText(log));
            }
            finally
            {
                File.Delete(IniFile);
            }
        }

        [Fact]
        public void MissingSettingsTakeTheirDefaults()
        {
            File.WriteAllText(IniFile, "[other]\nwxsf_debug=1\n");
            try
            {
                Assert.False(WShopMain.IsTestEnv);
                // The keys sit under [other] instead of [pos], so neither is read and
                // WriteRequestLog falls back to 0|0.
                Assert.Equal("0|0", WShopMain.WriteRequestLog);
            }
            finally
            {
                File.Delete(IniFile);
            }
        }
    }
}
