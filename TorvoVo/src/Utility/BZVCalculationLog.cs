/*
 * Collects calculation text lines in a process-wide static list and writes them all to one file in
 * the logs folder under the user application path. Callers reset with InitialBZVLog, which can
 * also name the file, add lines with Add or AddTimeStamp, and then call Save, which overwrites the
 * file and empties the list. All callers share one list and one file name.
 */
using System.Collections.Generic;
using System.IO;
using System;
using TorvoVo.Utility;

namespace TorvoVo.Utility
{
    /// <summary>
    /// BZV计算过程中的Log生成
    /// </summary>
    public class BZVCalculationLog
    {
        /// <summary>
        /// 设置保存的Log文件的名称，支持路径
        /// </summary>
        public static string LogFileName { get; set; }
        /// <summary>
        /// 保存的Log文本的容器
        /// </summary>
        public static List<string> LogContentList { get; set; }

        static BZVCalculationLog()
        {
            //初始化，避免忘记初始化导致的No Reference错误
            LogFileName = "";
            LogContentList = new List<string>();
        }

        /// <summary>
        /// 初始化Log信息
        /// </summary>
        public static void InitialBZVLog()
        {
            LogFileName = "";
            // A new list replaces the old one, so any lines not yet saved are dropped.
            LogContentList = new List<string>();
        }

        /// <summary>
        /// 初始化Log信息
        /// </summary>
        /// <param name="fileName">默认名称</param>
        public static void InitialBZVLog(string fileName)
        {
            LogFileName = fileName;
            LogContentList = new List<string>();
        }

        /// <summary>
        /// 添加DateTime使用
        /// </summary>
        /// <param name="logText">Log文本</param>
        public static void AddTimeStamp(string logText)
        {
            // The prefix is the local date and time to milliseconds, followed by a space.
            LogContentList.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff ") + logText);
        }

        /// <summary>
        /// 添加Log文本
        /// </summary>
        /// <param name="logText">Log文本</param>
        public static void Add(string logText)
        {
            LogContentList.Add(logText);
        }

        /// <summary>
        /// 保存Log文件
        /// </summary>
        public static void Save()
        {
            if (string.IsNullOrEmpty(LogFileName))
            {
                // The default is stored back into LogFileName, so later saves keep using it until
                // InitialBZVLog runs again.
                LogFileName = "Proteus_BZV_Calculation.log";
            }
            try
            {
                if (!Directory.Exists(Path.Combine(Common.GetUserAppPath(), @"logs")))
                {
                    Directory.CreateDirectory(Path.Combine(Common.GetUserAppPath(@""), @"logs"));
                }
                string filePath = Path.Combine(Common.GetUserAppPath(), @"logs") + @"\" + LogFileName;
                // FileMode.Create overwrites an existing file, so each save replaces the previous
                // log of the same name instead of appending to it.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                using (StreamWriter logSw = new StreamWriter(fs))
                {
                    foreach (string line in LogContentList)
                    {
                        logSw.Write(line + System.Environment.NewLine);
                    }
                }
                // The list is cleared only after a full write. When an IOException is caught and
                // sent to the error log, the lines stay in the list.
                LogContentList.Clear();
            }
            catch (IOException IOE)
            {
                LogHelper.LogError(IOE.Message);
            }
        }
    }
}
