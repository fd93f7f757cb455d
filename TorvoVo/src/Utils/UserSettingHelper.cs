/*
 * Holds user settings in one static dictionary loaded from a key=value file and exposes three of
 * them with defaults. Initialize must run first: until then the dictionary is null and every
 * getter and setter throws NullReferenceException. Getters insert their default into the
 * dictionary when the key is missing. Setters change only memory unless isSave is true or Save is
 * called.
 */
using System.Collections.Generic;

namespace TorvoVo.Utils
{
    public static class UserSettingHelper
    {
        public const string LANGUAGE_EN = "en-US";
        public const string LANGUAGE_NL = "nl-NL";

        private static string SHOW_LANGUAGE_CHOICE = "show.language.choice";
        private static string USE_LANGUAGE_NAME  = "use.language.name";
        private static string REPORT_SELECTION = "report.selection";

        private static string filePath;
        private static Dictionary<string, string> setting;

        public static void Initialize(string path)
        {
            filePath = path;
            setting = PropUtil.ReadProperties(path);
        }

        /// <summary>
        /// whether the language choice window is shown at once
        /// </summary>
        public static bool IsShowLanguageChoice
        {
            // With no stored value this returns true and inserts "True" into the dictionary.
            get { return PropUtil.GetValue(setting, SHOW_LANGUAGE_CHOICE, true); }
        }

        public static string UseLanguageName
        {
            get
            {
                return PropUtil.GetValue(setting, USE_LANGUAGE_NAME, LANGUAGE_EN);
            }
        }

        public static string ReportSelection
        {
            get
            {
                return PropUtil.GetValue(setting, REPORT_SELECTION, string.Empty);
            }
        }

        /// <summary>
        /// The value is stored as "True" or "False", which the bool getter parses back.
        /// </summary>
        public static void SetShowLanguageChoice(bool isShow,bool isSave=false)
        {
            setting[SHOW_LANGUAGE_CHOICE] = isShow.ToString();
            if (isSave)
            {
                Save();
            }
        }

        public static void SetUseLanguageName(string languageName,bool isSave=false)
        {
            setting[USE_LANGUAGE_NAME] = languageName;
            if (isSave)
            {
                Save();
            }
        }

        public static void SetReportSelection(string value,bool isSave=false)
        {
            setting[REPORT_SELECTION] = value;
            if (isSave)
            {
                Save();
            }
        }

        /// <summary>
        /// Does nothing before Initialize. Otherwise it rewrites the whole file with every key,
        /// including defaults that getters inserted.
        /// </summary>
        public static void Save()
        {
            if (!string.IsNullOrEmpty(filePath) && setting != null)
            {
                PropUtil.WriteProperties(filePath, setting);
            }
        }
    }
}
