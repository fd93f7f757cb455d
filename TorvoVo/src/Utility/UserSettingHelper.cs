/*
 * Keeps GUI settings in a static dictionary that is loaded once from a property file and saved
 * back on request. Initialize must run before any property or setter, because they all use the
 * dictionary it loads. Reading a property that has no stored entry adds its default to the
 * dictionary, so the next Save writes that default as well.
 */
namespace TorvoVo.Utility
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Settings for GUI
    /// 
    /// can also put calculation parameters 
    /// </summary>
    public static class UserSettingHelper
    {
        public const string LANGUAGE_EN = "en-US";
        public const string LANGUAGE_NL = "nl-NL";

        private static string SHOW_LANGUAGE_CHOICE = "show.language.choice";
        private static string USE_LANGUAGE_NAME = "use.language.name";
        private static string REPORT_SELECTION = "report.selection";   // Currently not more than one scenario per selected database is supported in report 

        private static string filePath;
        private static Dictionary<string, string> setting;

        public static void Initialize(string path)
        {
            filePath = path;
            setting = PropUtils.ReadProperties(path);
        }

        public static bool IsShowLanguageChoice { get { return PropUtils.GetValue(setting, SHOW_LANGUAGE_CHOICE, true); } }

        public static string UseLanguageName { get { return PropUtils.GetValue(setting, USE_LANGUAGE_NAME, LANGUAGE_EN); } }
     
        public static string ReportSelection { get { return PropUtils.GetValue(setting, REPORT_SELECTION, String.Empty); } }

        /// <summary>
        /// Setters change only the in-memory dictionary unless isSave is true, so several changes
        /// can be saved together with one Save call.
        /// </summary>
        public static void SetShowLanguageChoice(bool isShow, bool isSave = false)
        {
            setting[SHOW_LANGUAGE_CHOICE] = isShow.ToString();
            if (isSave) Save();
        }

        public static void SetUseLanguageName(string languageName, bool isSave = false)
        {
            setting[USE_LANGUAGE_NAME] = languageName;
            if (isSave) Save();
        }

        public static void SetReportSelection(string value, bool isSave = false)
        {
            setting[REPORT_SELECTION] = value;
            if (isSave) Save();
        }
        public static void Save()
        {
            // Nothing is written until Initialize has set a path.
            if (!String.IsNullOrEmpty(filePath) && setting != null) PropUtils.WriteProperties(filePath, setting);
        }
    }
}
