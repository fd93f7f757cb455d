/*
 * Reads appSettings values from the executable's .config XML, loading the file again on every
 * call. Also supplies an en-US culture with '.' as the decimal separator.
 */
using System.Globalization;
using System.Xml;

namespace TorvoVo.Utils
{
    public static class AppConfigHelper
    {
        public static string GetValue(string appSettingsKey)
        {
            var xmlConfig = GetXmlConfiguration();
            var xmlElement = (XmlElement)xmlConfig.SelectSingleNode("//appSettings")
                .SelectSingleNode(string.Format("add[@key='{0}']", appSettingsKey));
            // A missing entry gives null. An entry with no value attribute gives an empty string,
            // because GetAttribute returns that.
            if (xmlElement == null)
            {
                return null;
            }
            var value = xmlElement.GetAttribute("value");
            return value;
        }

        private static XmlDocument GetXmlConfiguration()
        {
            var xmlConfig = new XmlDocument();
            xmlConfig.Load(System.Windows.Forms.Application.ExecutablePath + ".config");
            return xmlConfig;
        }

        public static CultureInfo GetP2ImportCulture()
        {
            // A new culture object is returned on each call, so callers may change it without
            // affecting others.
            var culture = new CultureInfo("en-US");
            culture.NumberFormat.NumberDecimalSeparator = ".";
            return culture;
        }
    }
}
