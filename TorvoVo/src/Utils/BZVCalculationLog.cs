/*
 * Keeps one process-wide, in-memory list of calculation log lines and writes it to a file in the
 * user log folder in a single pass. InitialBZVLog resets the buffer and sets the file name, Add
 * and AddTimeStamp append lines, and Save writes and clears them; all state is static, so every
 * caller shares one buffer.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TorvoVo.Utils
{
    public static class BZVCalculationLog
    {
        public static string LogFileName { get; set; }
        public static List<string> LogContentList { get; set; }

        static BZVCalculationLog()
        {
            BZVCalculationLog.LogFileName = "";
            BZVCalculationLog.LogContentList = new List<string>();
        }

        public static void InitialBZVLog()
        {
            BZVCalculationLog.LogFileName = "";
            BZVCalculationLog.LogContentList = new List<string>();
        }

        public static void InitialBZVLog(string fileName)
        {
            BZVCalculationLog.LogFileName = fileName;
            BZVCalculationLog.LogContentList = new List<string>();
        }

        public static void AddTimeStamp(string logText)
        {
            // Prefixes the local time, to the millisecond, followed by a space.
            BZVCalculationLog.LogContentList.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff ") + logText);
        }

        public static void Add(string logText)
        {
            BZVCalculationLog.LogContentList.Add(logText);
        }

        /// <summary>
        /// FileMode.Create overwrites any earlier file of that name. The buffer is cleared only
        /// after a successful write, so after an IOException the lines remain for a later Save. An
        /// empty name falls back to the default name, which then stays set.
        /// </summary>
        public static void Save()
        {
            if (string.IsNullOrEmpty(LogFileName))
            {
                LogFileName = "Proteus_BZV_Calculation.log";
            }

            try
            {
                using (StreamWriter sw = new StreamWriter(new FileStream(
                    CommonPath.GetUserLogPath(LogFileName), FileMode.Create)))
                {
                    foreach (string logText in BZVCalculationLog.LogContentList)
                    {
                        sw.Write(logText + Environment.NewLine);
                    }

                    sw.Close(); //Closing the file here fixed multiple file writing issues
                }

                BZVCalculationLog.LogContentList.Clear();
            }
            catch (IOException ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
