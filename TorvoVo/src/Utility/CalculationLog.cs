/*
 * Works like the BZV log as a static collect-then-save log, but keeps its own list and file, and
 * here Add stamps the time while AddWithoutDateTime does not. It also formats calculation objects:
 * LogEntityInfo picks LogEffect or LogQMFT by runtime type, LogEffect nests a QMFT block indented
 * under the effect, and Padding supplies the indentation. The LogMethodName overloads read the
 * caller's name from the stack and write one timestamped line, so they must be called directly
 * from the method being traced.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using TorvoVo.DataModel;
using System.Diagnostics;

namespace TorvoVo.Utility
{
    /// <summary>
    /// 计算过程中的Log生成
    /// </summary>
    public class CalculationLog
    {
        /// <summary>
        /// 设置保存的Log文件的名称，支持路径
        /// </summary>
        public static string LogFileName { get; set; }
        /// <summary>
        /// 保存的Log文本的容器
        /// </summary>
        public static List<string> LogContentList { get; set; }

        static CalculationLog()
        {
            //初始化，避免忘记初始化导致的No Reference错误
            LogFileName = "";
            LogContentList = new List<string>();
        }

        /// <summary>
        /// 初始化Log信息
        /// </summary>
        public static void InitialLog()
        {
            LogFileName = "";
            // Replacing the list drops unsaved lines, so call Save first to keep them.
            LogContentList = new List<string>();
        }

        /// <summary>
        /// 初始化Log信息
        /// </summary>
        /// <param name="fileName">默认名称</param>
        public static void InitialLog(string fileName)
        {
            LogFileName = fileName;
            LogContentList = new List<string>();
        }

        /// <summary>
        /// 添加Log文本，不自动添加DateTime
        /// </summary>
        /// <param name="logText">Log文本</param>
        public static void AddWithoutDateTime(string logText)
        {
            LogContentList.Add(logText);
        }

        /// <summary>
        /// 添加Log文本，自动添加DateTime
        /// </summary>
        /// <param name="logText">Log文本</param>
        public static void Add(string logText)
        {
            // The prefix is the local date and time to milliseconds, followed by a space.
            LogContentList.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff ") + logText);
        }

        /// <summary>
        /// 保存Log文件
        /// </summary>
        public static void Save()
        {
            if (string.IsNullOrEmpty(LogFileName))
            {
                // The default name is written back into LogFileName and kept for later saves until
                // InitialLog runs.
                LogFileName = "LatestCalculation.log";
            }
            try
            {
                if (!Directory.Exists(Path.Combine(Common.GetUserAppPath(), @"logs")))
                {
                    Directory.CreateDirectory(Path.Combine(Common.GetUserAppPath(@""), @"logs"));
                }
                string filePath = Path.Combine(Common.GetUserAppPath(), @"logs") + @"\" + LogFileName;
                // FileMode.Create truncates any existing file, so each save replaces the last log.
                // Entries added through LogEntityInfo hold several lines each and are written as
                // one block followed by one more line break.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                using (StreamWriter logSw = new StreamWriter(fs))
                {
                    foreach (string line in LogContentList)
                    {
                        logSw.Write(line + System.Environment.NewLine);
                    }
                }
                // The list is emptied only after the whole write. An IOException goes to the error
                // log, and the lines remain for a later Save.
                LogContentList.Clear();
            }
            catch (IOException IOE)
            {
                LogHelper.LogError(IOE.Message);
            }
        }

        /// <summary>
        /// 打印Entity的属性到Log的List中
        /// </summary>
        public static void LogEntityInfo(Object entity)
        {
            // The is checks fail for null and for any other type, so such input adds nothing. Each
            // match adds one multi-line string as a single list entry.
            if (entity is QMFT)
            {
                LogContentList.Add(LogQMFT(entity as QMFT, 0));
            }
            else if (entity is Effect)
            {
                LogContentList.Add(LogEffect(entity as Effect));
            }
        }

        /// <summary>
        ///  按指定的长度補空格
        /// </summary>
        public static string Padding(int count)
        {
            // Returns count spaces, so Padding(4) gives four. A negative count makes PadLeft
            // throw.
            return "".PadLeft(count);
        }

        /// <summary>
        /// layer is the indent of the header line. Fields sit 2 spaces deeper and the nested ss and
        /// stof values 4 deeper, so with layer 2 the header has 2 spaces and stof.LC50 has 6. Every
        /// line ends with the line break from AppendLine, including the last.
        /// </summary>
        public static string LogQMFT(QMFT qmft, int layer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Padding(layer) + "QMFT information:");
            sb.AppendLine(Padding(2 + layer) + string.Format("RiskUnitID:{0}", qmft.riskUnitID));
            sb.AppendLine(Padding(2 + layer) + string.Format("InstallationID:{0}", qmft.installationID));
            // scenarioID must be integer text or int.Parse throws. The number is cast to
            // TScenarios and printed as its member name, or as the bare number when no member has
            // that value.
            sb.AppendLine(Padding(2 + layer) + string.Format("ScenarioID:{0}({1})", qmft.scenarioID, ((TScenarios)int.Parse(qmft.scenarioID)).ToString()));
            sb.AppendLine(Padding(2 + layer) + string.Format("Path:{0}({1})", qmft.path, qmft.Pad));
            sb.AppendLine(Padding(2 + layer) + string.Format("Fire:{0}", qmft.fire.ToString()));
            sb.AppendLine(Padding(2 + layer) + string.Format("V:{0}", qmft.V));
            sb.AppendLine(Padding(2 + layer) + string.Format("M:{0}", qmft.M));
            sb.AppendLine(Padding(2 + layer) + string.Format("F:{0}", qmft.F));
            sb.AppendLine(Padding(2 + layer) + string.Format("T:{0}", qmft.T));
            sb.AppendLine(Padding(2 + layer) + string.Format("StofstRoomData:"));
            sb.AppendLine(Padding(4 + layer) + string.Format("vullingsGraad:{0}", qmft.ss.vullingsGraad));
            sb.AppendLine(Padding(4 + layer) + string.Format("tijdfractie:{0}", qmft.ss.tijdfractie));
            sb.AppendLine(Padding(4 + layer) + string.Format("Clustering:{0}", qmft.ss.Clustering));
            sb.AppendLine(Padding(4 + layer) + string.Format("Doorzet:{0}", qmft.ss.Doorzet));
            sb.AppendLine(Padding(4 + layer) + string.Format("Emballage:{0}", qmft.ss.Emballage));
            sb.AppendLine(Padding(4 + layer) + string.Format("Frtransdag:{0}", qmft.ss.Frtransdag));
            sb.AppendLine(Padding(4 + layer) + string.Format("MperO:{0}", qmft.ss.MperO));
            sb.AppendLine(Padding(4 + layer) + string.Format("Opslag:{0}", qmft.ss.Opslag));
            sb.AppendLine(Padding(4 + layer) + string.Format("resprop1:{0}", qmft.ss.resprop1));
            sb.AppendLine(Padding(4 + layer) + string.Format("StukgoedVerlading:{0}", qmft.ss.StukgoedVerlading));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.Vlampunt:{0}", qmft.ss.stof.Vlampunt));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.Dichtheid:{0}", qmft.ss.stof.Dichtheid));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.oploskenmerk:{0}", qmft.ss.stof.oploskenmerk.ToString()));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.IsToxrel:{0}", qmft.ss.stof.IsToxrel.ToString()));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.IsBZVrel:{0}", qmft.ss.stof.IsBZVrel.ToString()));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.LC50:{0}", qmft.ss.stof.LC50));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.BZV:{0}", qmft.ss.stof.BZV));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.Dampdruk:{0}", qmft.ss.stof.Dampdruk));
            sb.AppendLine(Padding(4 + layer) + string.Format("stof.Molmassa:{0}", qmft.ss.stof.Molmassa));

            return sb.ToString();
        }

        public static string LogEffect(Effect effect)
        {
            // Fixed at 0, so the effect block always starts flush left.
            int layer = 0;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Padding(layer) + "Effect information:");
            sb.AppendLine(Padding(2 + layer) + string.Format("EffectType:{0}", effect.effectType));
            sb.AppendLine(Padding(2 + layer) + string.Format("EffectGrootte:{0}", effect.effectGrootte));
            sb.AppendLine(Padding(2 + layer) + string.Format("Frequency:{0}", effect.frequency));
            sb.AppendLine(Padding(2 + layer) + string.Format("Water System ID:{0}({1})", effect.waterSystem, nodes.Calculation.GetNodeNameById(effect.waterSystem)));
            // Layer 2 indents the QMFT block under the effect fields. That block already ends in a
            // line break, so AppendLine adds an empty line after it.
            sb.AppendLine(LogQMFT(effect.QMFT, 2));

            return sb.ToString();
        }

        public static void LogMethodName(string name)
        {
            // Frame 1 is the method that called LogMethodName, so the logged name is the caller's,
            // not this method's.
            StackFrame stackFrame = new StackFrame(1);
            CalculationLog.Add(string.Format("Calling {0} on {1}", stackFrame.GetMethod().Name, name));
        }

        public static void LogMethodName(string name, QMFT qmft)
        {
            StackFrame stackFrame = new StackFrame(1);
            string scenarioName = "";
            if (qmft == null)
            {
                CalculationLog.Add(string.Format("Calling {0} on {1} with QMFT(null)", stackFrame.GetMethod().Name, name));
            }
            else
            {
                // Runs only for a non-null qmft and follows the same integer-parse and enum-name
                // rules as LogQMFT.
                scenarioName = ((TScenarios)int.Parse(qmft.scenarioID)).ToString();
                // Q is computed at log time by calling qmft.Q with V and T. F uses scientific form
                // with up to four decimals, so 0.000123 prints as 1.23E-04. The other numbers
                // print with exactly four decimals, so 2.5 prints as 2.5000.
                CalculationLog.Add(string.Format("Calling {0} on {1} with QMFT(V={2:0.0000};Q={3:0.0000};M={4:0.0000};F={5:0.####E+00};T={6:0.0000};Path={7};RiskUnitID={8};ScenarioID=" + scenarioName + ")",
                    stackFrame.GetMethod().Name, name, qmft.V, qmft.Q(qmft.V, qmft.T), qmft.M, qmft.F, qmft.T, qmft.Pad, qmft.riskUnitID));
            }
        }

        public static void LogMethodName()
        {
            // With no target name, only the caller's method name is written.
            StackFrame stackFrame = new StackFrame(1);
            CalculationLog.Add(string.Format("Calling {0}", stackFrame.GetMethod().Name));
        }

    }
}
