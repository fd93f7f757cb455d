/*
 * Reads and writes single appSettings entries in the running executable's .config file. Both
 * public methods load the file anew on each call and use FindAddElement to locate an entry by key.
 * SetValue then saves the whole document back, so the next GetValue sees the new value.
 */
using System.Windows.Forms;
using System.Xml;
namespace TorvoVo.Utility
{
    public class AppConfigHelper
    {
        /// <summary>
        /// Set the Config Value
        /// </summary>
        /// <param name="AppKey"></param>
        /// <param name="AppValue"></param>
        public static void SetValue(string AppKey, string AppValue)
        {
            XmlDocument XmlDoc = new XmlDocument();
            // With no resolver set, loading does not fetch external resources, such as DTDs, that
            // the file refers to.
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(System.Windows.Forms.Application.ExecutablePath + ".config");
            // The file must contain an appSettings element; if it has none, this node is null and
            // FindAddElement fails when it calls SelectNodes on it.
            XmlNode appSettingsNode = XmlDoc.SelectSingleNode("//appSettings");

            // Retrieve the add node with the "key" attribute matching the search
            XmlElement targetNode = FindAddElement(appSettingsNode, AppKey);

            // If the add node with the matching key was found, update its value
            if (targetNode != null)
            {
                targetNode.SetAttribute("value", AppValue);
            }
            else
            {
                // Create a new add element with the appropriate key and value
                XmlElement newElement = XmlDoc.CreateElement("add");
                newElement.SetAttribute("key", AppKey);
                newElement.SetAttribute("value", AppValue);

                // Add the new element to the "appSettings" node
                appSettingsNode.AppendChild(newElement);
            }

            // Save the configuration file.
            XmlDoc.Save(System.Windows.Forms.Application.ExecutablePath + ".config");
        }

        /// <summary>
        /// Get the Config Value
        /// </summary>
        /// <param name="AppKey"></param>
        /// <returns></returns>
        public static string GetValue(string AppKey)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(Application.ExecutablePath + ".config");

            // A key with no entry gives null, while an entry with no value attribute gives an
            // empty string, because GetAttribute returns empty for a missing attribute.
            XmlNode appSettingsNode = XmlDoc.SelectSingleNode("//appSettings");

            // Retrieve the add node with the "key" attribute matching the search
            XmlElement targetNode = FindAddElement(appSettingsNode, AppKey);

            // If the add node with the matching key was found, return its value
            if (targetNode != null)
                return targetNode.GetAttribute("value");
            else
                return null;
        }

        /// <summary>
        /// Finds the first add element under appSettingsNode whose key attribute equals the given key.
        /// </summary>
        private static XmlElement FindAddElement(XmlNode appSettingsNode, string AppKey)
        {
            // A null key is searched as the empty string, so it matches an add element written
            // with key="".
            string key = AppKey ?? "";
            // Only the add elements that are direct children of appSettingsNode are searched, so
            // the first matching one in document order wins.
            foreach (XmlNode node in appSettingsNode.SelectNodes("add[@key]"))
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.GetAttribute("key") == key)
                    return element;
            }
            return null;
        }
    }
}
