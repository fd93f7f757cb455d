/*
 * Loads a text file of key=value lines into a dictionary, lets callers read entries as typed
 * values with fallbacks, and writes the dictionary back out. Every typed GetValue overload goes
 * through the string one, which stores the default in the dictionary when a key is missing, so a
 * later WriteProperties also saves defaults that were only read. Writing replaces the whole file,
 * so comment lines and other lines that ReadProperties skipped are not kept.
 */
namespace TorvoVo.Utility
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Reads and writes simple key=value property files.
    /// Lines starting with '#' are treated as comments.
    /// </summary>
    public static class PropUtils
    {
        public static Dictionary<string, string> ReadProperties(string path)
        {
            Dictionary<string, string> props = new Dictionary<string, string>();
            // A missing file is not an error; callers get an empty, writable dictionary.
            if (!File.Exists(path)) return props;

            using (StreamReader reader = File.OpenText(path))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    // Only a '#' in the very first column marks a comment; an indented '#' line is
                    // parsed like any other line.
                    if (line.Length > 0 && line[0] == '#') continue;

                    // Splitting on the first '=' lets values contain '=': "a = b=c" gives key "a"
                    // and value "b=c". Lines without any '=' are dropped.
                    int index = line.IndexOf('=');
                    if (index < 0) continue;

                    string key = line.Substring(0, index).Trim();
                    string value = index + 1 >= line.Length ? "" : line.Substring(index + 1).Trim();
                    // Keys that are blank after trimming are ignored, and a repeated key keeps the
                    // value from its last line.
                    if (key.Length > 0) props[key] = value;
                }
            }
            return props;
        }

        public static void WriteProperties(string path, IDictionary<string, string> props)
        {
            StringBuilder sb = new StringBuilder(props.Count * 64);
            foreach (string key in props.Keys)
            {
                // Lines follow the dictionary's enumeration order and end with the platform
                // newline.
                sb.Append(key).Append('=').AppendLine(props[key]);
            }
            OverWrite(path, sb.ToString());
        }

        public static string GetValue(IDictionary<string, string> props, string key, string defaultValue)
        {
            string value;
            if (!props.TryGetValue(key, out value))
            {
                value = defaultValue;
                // Recording the default means the next save writes it to the file.
                props[key] = value;
            }
            return value;
        }

        public static int GetValue(IDictionary<string, string> props, string key, int defaultValue)
        {
            int value;
            // If the stored text does not parse, the default is returned but the unparsable text
            // stays in the dictionary. Numbers are formatted and parsed with the current culture.
            if (!int.TryParse(GetValue(props, key, defaultValue.ToString()), out value)) return defaultValue;
            return value;
        }

        public static short GetValue(IDictionary<string, string> props, string key, short defaultValue)
        {
            short value;
            if (!short.TryParse(GetValue(props, key, defaultValue.ToString()), out value)) return defaultValue;
            return value;
        }

        public static long GetValue(IDictionary<string, string> props, string key, long defaultValue)
        {
            long value;
            if (!long.TryParse(GetValue(props, key, defaultValue.ToString()), out value)) return defaultValue;
            return value;
        }

        public static float GetValue(IDictionary<string, string> props, string key, float defaultValue)
        {
            float value;
            if (!float.TryParse(GetValue(props, key, defaultValue.ToString()), out value)) return defaultValue;
            return value;
        }

        public static double GetValue(IDictionary<string, string> props, string key, double defaultValue)
        {
            double value;
            if (!double.TryParse(GetValue(props, key, defaultValue.ToString()), out value)) return defaultValue;
            return value;
        }

        public static bool GetValue(IDictionary<string, string> props, string key, bool defaultValue)
        {
            bool value;
            if (!bool.TryParse(GetValue(props, key, defaultValue.ToString()), out value)) return defaultValue;
            return value;
        }

        private static void Write(string path, string content, FileMode mode)
        {
            using (FileStream stream = File.Open(path, mode, FileAccess.Write))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(content);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private static void OverWrite(string path, string content)
        {
            // FileMode.Create truncates an existing file, so the new content fully replaces it.
            Write(path, content, FileMode.Create);
        }
    }
}
