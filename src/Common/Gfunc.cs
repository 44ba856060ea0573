using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.ObjectModel;
using System.IO;

namespace PubWShopFunc.Common
{
    public static class Gfunc
    {
        /// <summary>
        /// 读取ini配置
        /// </summary>
        /// <param name="strSection"></param>
        /// <param name="strKey"></param>
        /// <param name="strDef"></param>
        /// <param name="retVal"></param>
        /// <param name="intSize"></param>
        /// <param name="strfilePath"></param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// 读本地设置
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            StringBuilder temp = new StringBuilder(2550);
            GetPrivateProfileString(section, key, def, temp, 2550, filePath);
            return temp.ToString();
        }

        /// <summary>
        /// 获取是否保存请求参数
        /// </summary>
        internal static string WriteRequestSetting
        {
            get
            {
                string v = string.Empty;
                string configFile = GetConfigFile();
                if (!string.IsNullOrEmpty(configFile))
                {
                    v = GetLocalSysParam("pos", "wxsf_write_log", "0|0", configFile);
                }
                return v;
            }
        }
        internal static bool IsTestEnv
        {
            get
            {
                bool v = false;
                string configFile = GetConfigFile();
                if (!string.IsNullOrEmpty(configFile))
                {
                    v = "1".Equals(GetLocalSysParam("pos", "wxsf_debug", "0", configFile).ToLower());
                }
                return v;
            }
        }

        internal static bool IsXpOr2003
        {
            get
            {
                OperatingSystem osInfo = Environment.OSVersion;
                Version version = osInfo.Version;
                if (osInfo.Platform == PlatformID.Win32NT && version.Major == 5 && version.Minor != 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 根据时区获取北京标准时间
        /// </summary>
        /// <param name="timeZoneId"></param>
        /// <returns></returns>
        internal static DateTime GetStandardTime(string timeZoneId = "China Standard Time")
        {
            try
            {
                TimeZoneInfo timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
                return TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.Local, timeZone);
            }
            catch (TimeZoneNotFoundException ex)
            {
                StringBuilder sb = new StringBuilder();
                ReadOnlyCollection<TimeZoneInfo> timeZones = TimeZoneInfo.GetSystemTimeZones();
                foreach (TimeZoneInfo item in timeZones)
                {
                    sb.AppendLine(item.Id);
                }
                LogHelper.WriteErrorLog(string.Format("{0} local computer timezones {1}", ex.Message, sb.ToString()));
                return DateTime.Now;
            }

        }

        /// <summary>
        /// 获取配置文件路径
        /// </summary>
        /// <returns></returns>
        internal static string GetConfigFile()
        {
            string configFile = string.Empty;
            string currentDir = Environment.CurrentDirectory;
            if (File.Exists(Path.Combine(currentDir, "eShop5POS.ini")))
            {
                configFile = Path.Combine(currentDir, "eShop5POS.ini");
            }
            else if (File.Exists(Path.Combine(currentDir, "WeightPOS.ini")))
            {
                configFile = Path.Combine(currentDir, "WeightPOS.ini");
            }
            else if (File.Exists(Path.Combine(currentDir, "JalviNo.EYBaby6.Pos.ini")))
            {
                configFile = Path.Combine(currentDir, "JalviNo.EYBaby6.Pos.ini");
            }
            else if (File.Exists(Path.Combine(currentDir, "eShopXNPOS.ini")))
            {
                configFile = Path.Combine(currentDir, "eShopXNPOS.ini");
            }
            else if (File.Exists(Path.Combine(currentDir, "BeautyPOS.ini")))
            {
                configFile = Path.Combine(currentDir, "BeautyPOS.ini");
            }
            else if (File.Exists("C:\\PubWShopFunc.ini"))
            {
                configFile = "C:\\PubWShopFunc.ini";
            }
            return configFile;
        }

    }
}
