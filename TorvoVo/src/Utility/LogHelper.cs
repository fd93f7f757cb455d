/*
 * Appends an error text to Error.txt in the logs folder under the user application path, creating
 * the folder when needed. Once the file passes 24,000,000 bytes it is deleted and started afresh,
 * and earlier entries are lost. Text is written as given, with no time or line break added.
 */
using System.Linq;
using System.IO;

namespace TorvoVo.Utility
{
    /// <summary>
    /// 记录日志辅助类
    /// </summary>
    public class LogHelper
    {
        public static void LogError(string error)
        {
            if (!Directory.Exists(Path.Combine(Common.GetUserAppPath(), @"logs")))
            {
                Directory.CreateDirectory(Path.Combine(Common.GetUserAppPath(@""), @"logs"));
            }
            string filePath = Path.Combine(Common.GetUserAppPath(), @"logs") + "\\Error.txt";
            Common.CheckFileExistedAndCreate(filePath);
            FileInfo fi = new FileInfo(filePath);
            //log文件不要太大了，大概24MB.
            if (fi.Length > 24000000)
            {
                File.Delete(filePath);
                Common.CheckFileExistedAndCreate(filePath);
            }
            FileStream fs = new FileStream(filePath, FileMode.Append);
            StreamWriter logSw = new StreamWriter(fs);
            logSw.Write(error);
            logSw.Close();
        }
    }
}
