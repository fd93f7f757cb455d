/*
 * Loads a key=value text file into a string dictionary, writes such a dictionary back, and reads
 * typed values from it. ReadProperties drops three kinds of line: empty lines, lines whose first
 * character is '#', and lines without '='. Each kept line is split at its first '='.
 * WriteProperties rebuilds the whole file from the dictionary and overwrites it as UTF-8. Every
 * typed GetValue goes through the string overload. That overload stores a missing key's default in
 * the dictionary, so a later write saves defaults that were only ever read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TorvoVo.Utils
{
    public static class PropUtil
    {
        /// <summary>
        /// A missing file gives an empty dictionary rather than an error. A key that appears twice
        /// in the file makes Add throw ArgumentException, so duplicates must not be written by
        /// hand.
        /// </summary>
        public static Dictionary<string, string> ReadProperties(string path)
        {
            var properties = new Dictionary<string, string>();
            if (!File.Exists(path))
            {
                return properties;
            }

            using (var streams = File.OpenText(path))
            {
                while (!streams.EndOfStream)
                {
                    string line = streams.ReadLine();
                    // Only the first character is checked, so a comment indented with spaces is
                    // not skipped. Such a line is still dropped if it has no '='. Whitespace-only
                    // lines are dropped the same way.
                    if (line.Length == 0 || line[0] == '#')
                    {
                        continue;
                    }

                    int separatorIndex = line.IndexOf('=');
                    if (separatorIndex < 0)
                    {
                        continue;
                    }

                    string key = line.Substring(0, separatorIndex).Trim();
                    // The value is everything after the first '=', trimmed. For example, "a = b=c"
                    // gives key "a" and value "b=c", and "a=" gives an empty value.
                    string value = (separatorIndex + 1) >= line.Length ? "" : line.Substring(separatorIndex + 1).Trim();
                    // A line such as "=x" has an empty key and is ignored.
                    if (key.Length > 0)
                    {
                        properties.Add(key, value);
                    }
                }
            }

            return properties;
        }

        /// <summary>
        /// Only the dictionary's pairs are written, so comments and blank lines from the original
        /// file are lost. Lines appear in the dictionary's key order.
        /// </summary>
        public static void WriteProperties(string path, IDictionary<string, string> props)
        {
            var sb = new StringBuilder(props.Count * 64);
            foreach (string key in props.Keys)
            {
                sb.Append(key).Append('=').AppendLine(props[key]);
            }

            OverWrite(path, sb.ToString());
        }

        /// <summary>
        /// A missing key is inserted with the default, changing the caller's dictionary. Later
        /// reads then return the same value, and a save persists it.
        /// </summary>
        public static string GetValue(IDictionary<string, string> props, string key, string defaultValue)
        {
            string value;
            if (props.TryGetValue(key, out value) == false)
            {
                value = defaultValue;
                props[key] = value;
            }
            return value;
        }

        /// <summary>
        /// The default is stored as its ToString text. If the stored text does not parse, the
        /// default is returned, but the unparsable text stays in the dictionary. The float and
        /// double overloads format and parse with the current culture.
        /// </summary>
        public static int GetValue(IDictionary<string, string> props, string key, int defaultValue)
        {
            int ret;
            return int.TryParse(GetValue(props, key, defaultValue.ToString()), out ret) ? ret : defaultValue;
        }

        public static short GetValue(IDictionary<string, string> props, string key, short defaultValue)
        {
            short ret;
            return short.TryParse(GetValue(props, key, defaultValue.ToString()), out ret) ? ret : defaultValue;
        }

        public static long GetValue(IDictionary<string, string> props, string key, long defaultValue)
        {
            long ret;
            return long.TryParse(GetValue(props, key, defaultValue.ToString()), out ret) ? ret : defaultValue;
        }

        public static float GetValue(IDictionary<string, string> props, string key, float defaultValue)
        {
            float ret;
            return float.TryParse(GetValue(props, key, defaultValue.ToString()), out ret) ? ret : defaultValue;
        }

        public static double GetValue(IDictionary<string, string> props, string key, double defaultValue)
        {
            double ret;
            return double.TryParse(GetValue(props, key, defaultValue.ToString()), out ret) ? ret : defaultValue;
        }

        public static bool GetValue(IDictionary<string, string> props, string key, bool defaultValue)
        {
            bool ret;
            return bool.TryParse(GetValue(props, key, defaultValue.ToString()), out ret) ? ret : defaultValue;
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes adds no byte-order mark.
        /// </summary>
        static void Write(string path, string content, FileMode mode)
        {
            using (FileStream stream = File.Open(path, mode, FileAccess.Write))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(content);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file or creates a new one, so the old content is
        /// fully replaced.
        /// </summary>
        static void OverWrite(string path, string content)
        {
            Write(path, content, FileMode.Create);
        }
    }
}
