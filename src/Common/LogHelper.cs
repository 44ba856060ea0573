using System;
using System.Linq;
using System.Text;
using System.IO;

namespace PubWShopFunc.Common
{
    public class LogHelper
    {
        public static void WriteErrorLog(String mess)
        {
            try
            {
                string folderPath = Environment.CurrentDirectory + "\\Log";
                string fileName = string.Format("Error{0}.txt", System.DateTime.Now.ToString("yyyyMMdd"));
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                string path = folderPath + "\\" + fileName;
                FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine("时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sw.WriteLine(mess);
                sw.Close();
                fs.Close();
            }
            catch { }
        }
        /// <summary>
        /// 记录临时日志
        /// </summary>
        /// <param name="content"></param>
        /// <param name="folderName"></param>
        /// <param name="fileName"></param>
        public static void WriteTempLog(string content, string folderName, string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(content) || string.IsNullOrEmpty(folderName) || string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                string currentDir = System.Environment.CurrentDirectory;

                string logPath = currentDir + "\\" + folderName;
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                string filePath = logPath + "\\" + fileName + System.DateTime.Now.Date.ToString("yyyyMMdd") + ".txt";

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(" ================================================================================");
                sb.AppendLine(" 时间---- " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                sb.AppendLine(" 记录---- " + content);
                sb.AppendLine(" ================================================================================");
                File.AppendAllText(filePath, sb.ToString());
            }
            catch
            {

            }
        }
    }
}
