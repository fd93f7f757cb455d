/*
 * Collects calculation trace lines in a shared in-memory list and writes them to a log file in one
 * go. All state is static. Callers first call an InitialLog overload, which resets the list and
 * sets either the file name or the lookup delegates. During a calculation they add entries through
 * Add, LogMethodName and LogEntityInfo, and finally call Save, which writes every entry and
 * empties the list. Dumps of QMFT and Effect objects are indented blocks of several lines, each
 * stored as a single list entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using TorvoVo.DataModel;
using TorvoVo.Utils;

namespace TorvoVo.Utility
{
    public static class CalculationLog
    {
        /// <summary>
        /// Empty means Save falls back to a default name. It is set only by InitialLog(string) or
        /// by Save itself.
        /// </summary>
        public static string LogFileName { get; set; }

        /// <summary>
        /// Entries are kept in insertion order, and one entry may span several lines. Every
        /// InitialLog call replaces it with a new list, and a successful Save clears it.
        /// </summary>
        public static List<string> LogContentList { get; set; }

        /// <summary>
        /// These two map a risk unit ID to a short name and to a description for the QMFT overload
        /// of LogMethodName. InitialLog sets them, and after the static constructor they are never
        /// null.
        /// </summary>
        private static Func<string, string> GetNodeShortNameById = null;
        
        private static Func<string, string> GetNodeOmschrijvingById = null;


        static CalculationLog()
        {
            LogFileName = "";
            LogContentList = new List<string>();

            // Both delegates start as placeholders that return an empty string, so LogMethodName
            // with a QMFT can run before InitialLog supplies real lookups.
            GetNodeOmschrijvingById = GetNodeShortNameById = delegate (string s) { return string.Empty; };
        }

        /// <summary>
        /// Installs the node lookups and starts a fresh log. Clearing LogFileName makes the next
        /// Save use the default file name, unless InitialLog(string) is called afterwards.
        /// </summary>
        public static void InitialLog(Func<string, string> getNodeShortNameById ,Func<string,string> getNodeOmschrijvingById)
        {
            GetNodeShortNameById = getNodeShortNameById;
            GetNodeOmschrijvingById = getNodeOmschrijvingById;
            LogFileName = "";
            LogContentList = new List<string>();
        }

        /// <summary>
        /// Starts a fresh log under the given name but keeps whatever lookup delegates were
        /// installed before.
        /// </summary>
        public static void InitialLog(string fileName)
        {
            LogFileName = fileName;
            LogContentList = new List<string>();
        }

        public static void AddWithoutDateTime(string logText)
        {
            LogContentList.Add(logText);
        }

        /// <summary>
        /// Prefixes the text with local time to the millisecond in yyyy-MM-dd HH:mm:ss,fff form,
        /// followed by a space.
        /// </summary>
        public static void Add(string logText)
        {
            LogContentList.Add(string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff"), logText));
        }

        /// <summary>
        /// When the format refers to a placeholder index that has no matching parameter,
        /// string.Format throws. The entry is then replaced by a line without a timestamp that
        /// shows the raw format and the supplied parameters, so a bad format does not abort the
        /// caller.
        /// </summary>
        public static void Add(string format, params object[] parameters)
        {
            try
            {
                string logText = string.Format(format, parameters);
                LogContentList.Add(string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff"), logText));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                LogContentList.Add(string.Format("Log message format error, parameter is missed: {0} <- {1}", format, string.Join(",", parameters)));
            }
        }

        /// <summary>
        /// Writes every entry, each followed by a newline, to the path that
        /// CommonPath.GetUserLogPath resolves for the file name. FileMode.Create overwrites an
        /// existing file of that name.
        /// </summary>
        public static void Save()
        {
            if (string.IsNullOrEmpty(LogFileName))
            {
                // The default name is stored back into LogFileName, so later saves reuse it until
                // an InitialLog call resets it.
                LogFileName = "LatestCalculation.log";
            }

            try
            {
                using (FileStream completedFile = new FileStream(CommonPath.GetUserLogPath(LogFileName), FileMode.Create))
                using (StreamWriter writer = new StreamWriter(completedFile))
                {
                    foreach (string content in LogContentList)
                    {
                        writer.Write(content + Environment.NewLine);
                    }
                }

                // The list is cleared only after the writer is closed. When an IOException is
                // caught, the entries therefore stay in the list and go out with the next Save.
                LogContentList.Clear();
            }
            catch (IOException ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Appends one multi-line entry for a QMFT or an Effect; any other object, including null,
        /// adds nothing. nodeName is used only for an Effect, where it labels the water system ID.
        /// </summary>
        public static void LogEntityInfo(object entity, string nodeName)
        {
            if (entity is QMFT)
            {
                LogContentList.Add(LogQMFT(entity as QMFT, 0));
            }
            else if (entity is Effect)
            {
                LogContentList.Add(LogEffect(entity as Effect, nodeName));
            }
        }

        /// <summary>
        /// Returns count spaces, used to indent nested blocks.
        /// </summary>
        public static string Padding(int count)
        {
            return "".PadLeft(count);
        }

        /// <summary>
        /// Dumps a QMFT and its ss data as indented lines: the header at layer spaces, the QMFT
        /// fields at layer+2 and the ss fields at layer+4. scenarioID must parse as an int. It is
        /// shown with its TScenarios name, and an int with no matching enum member shows as the
        /// number itself.
        /// </summary>
        public static string LogQMFT(QMFT qmft, int layer)
        {
            StringBuilder content = new StringBuilder();
            content.AppendLine(Padding(layer) + ("QMFT information:"));
            content.AppendLine(Padding(2 + layer) + string.Format("RiskUnitID:{0}", qmft.riskUnitID));
            content.AppendLine(Padding(2 + layer) + string.Format("InstallationID:{0}", qmft.installationID));
            content.AppendLine(Padding(2 + layer) + string.Format("ScenarioID:{0}({1})", qmft.scenarioID, ((TScenarios)int.Parse(qmft.scenarioID)).ToString()));
            content.AppendLine(Padding(2 + layer) + string.Format("Path:{0}({1})", qmft.path, qmft.Pad));
            content.AppendLine(Padding(2 + layer) + string.Format("Brand:{0}", qmft.brand.ToString()));
            content.AppendLine(Padding(2 + layer) + string.Format("Fire:{0}", qmft.fire.ToString()));
            content.AppendLine(Padding(2 + layer) + string.Format("V:{0}", qmft.V));
            content.AppendLine(Padding(2 + layer) + string.Format("M:{0}", qmft.M));
            content.AppendLine(Padding(2 + layer) + string.Format("F:{0}", qmft.F));
            content.AppendLine(Padding(2 + layer) + string.Format("T:{0}", qmft.T));

            content.AppendLine(Padding(2 + layer) + ("StofstRoomData:"));
            content.AppendLine(Padding(4 + layer) + string.Format("vullingsGraad:{0}", qmft.ss.vullingsGraad));
            content.AppendLine(Padding(4 + layer) + string.Format("tijdfractie:{0}", qmft.ss.tijdfractie));
            content.AppendLine(Padding(4 + layer) + string.Format("Clustering:{0}", qmft.ss.Clustering));
            content.AppendLine(Padding(4 + layer) + string.Format("Doorzet:{0}", qmft.ss.Doorzet));
            content.AppendLine(Padding(4 + layer) + string.Format("Emballage:{0}", qmft.ss.Emballage));
            content.AppendLine(Padding(4 + layer) + string.Format("Frtransdag:{0}", qmft.ss.Frtransdag));
            content.AppendLine(Padding(4 + layer) + string.Format("MperO:{0}", qmft.ss.MperO));
            content.AppendLine(Padding(4 + layer) + string.Format("Opslag:{0}", qmft.ss.Opslag));
            content.AppendLine(Padding(4 + layer) + string.Format("resprop1:{0}", qmft.ss.resprop1));
            content.AppendLine(Padding(4 + layer) + string.Format("StukgoedVerlading:{0}", qmft.ss.StukgoedVerlading));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.Vlampunt:{0}", qmft.ss.stof.Vlampunt));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.Dichtheid:{0}", qmft.ss.stof.Dichtheid));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.oploskenmerk:{0}", qmft.ss.stof.oploskenmerk.ToString()));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.IsToxrel:{0}", qmft.ss.stof.IsToxrel.ToString()));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.IsBZVrel:{0}", qmft.ss.stof.IsBZVrel.ToString()));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.LC50:{0}", qmft.ss.stof.LC50));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.BZV:{0}", qmft.ss.stof.BZV));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.Dampdruk:{0}", qmft.ss.stof.Dampdruk));
            content.AppendLine(Padding(4 + layer) + string.Format("stof.Molmassa:{0}", qmft.ss.stof.Molmassa));

            return content.ToString();
        }

        public static string LogEffect(Effect effect , string nodeName)
        {
            int layer = 0;
            StringBuilder content = new StringBuilder();
            content.AppendLine(Padding(layer) + ("Effect information:"));
            content.AppendLine(Padding(2 + layer) + string.Format("EffectType:{0}" , effect.effectType.ToString()));
            content.AppendLine(Padding(2 + layer) + string.Format("EffectGrootte:{0}" , effect.effectGrootte));
            content.AppendLine(Padding(2 + layer) + string.Format("Frequency:{0}" , effect.frequency));
            content.AppendLine(Padding(2 + layer) + string.Format("Water System ID:{0}({1})" , effect.waterSystem , nodeName));


            // The nested QMFT block gets layer 2, so its fields land at column 4 and its ss fields
            // at column 6. Because the block already ends in a newline, AppendLine adds an empty
            // line after it.
            content.AppendLine(LogQMFT(effect.QMFT, layer + 2));
            return content.ToString();
        }

        public static void LogMethodName(string name)
        {
            // Frame 1 is the method that called LogMethodName, so the entry names the caller
            // rather than this helper.
            var frame = new StackFrame(1);
            Add(string.Format("Calling {0} on {1}", frame.GetMethod().Name, name));
        }

        /// <summary>
        /// A null QMFT logs a short line and returns. Otherwise the entry shows V, Q, M and T with
        /// four decimals and F in exponent form, so F = 0.00012345 prints as 1.2345E-04. Q is
        /// computed by qmft.Q from V and T, and the risk unit is shown as "short name |
        /// description" through the installed lookups.
        /// </summary>
        public static void LogMethodName(string name , QMFT qmft)
        {
            var frame = new StackFrame(1);
            string scenario = "";
            if (qmft == null)
            {
                Add(string.Format("Calling {0} on {1} with QMFT(null)", frame.GetMethod().Name, name));
                return;
            }
            else
            {
                scenario = ((TScenarios)int.Parse(qmft.scenarioID)).ToString();
                Add(string.Format(
                    "Calling {0} on {1} with QMFT(V={2:0.0000};Q={3:0.0000};M={4:0.0000};F={5:0.####E+00};T={6:0.0000};Path={7};RiskUnitID={8} | {9};ScenarioID="+ scenario + ")",
                    frame.GetMethod().Name,
                    name,
                    qmft.V,
                    qmft.Q(qmft.V,qmft.T),
                    qmft.M,
                    qmft.F,
                    qmft.T,
                    qmft.Pad,
                    GetNodeShortNameById(qmft.riskUnitID),
                    GetNodeOmschrijvingById(qmft.riskUnitID)
                    ));
            }

        }

        /// <summary>
        /// Logs only the calling method's name, taken from the same caller frame as the other
        /// overloads.
        /// </summary>
        public static void LogMethodName()
        {
            var frame = new StackFrame(1);
            Add(string.Format("Calling {0}", frame.GetMethod().Name));
        }
    }


}
