/*
 * Deep-copies objects through an in-memory BinaryFormatter round trip, and clears the clipboard
 * without letting a failure escape.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq.Expressions;

namespace TorvoVo.Utils
{
    public static class DataUtil
    {
        /// <summary>
        /// Every object in the graph must be marked [Serializable], or SerializationException is
        /// thrown; the result shares no references with obj.
        /// </summary>
        public static T DeepCopy<T>(T obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(memoryStream, obj);
                memoryStream.Seek(0, SeekOrigin.Begin);
                var result = (T)formatter.Deserialize(memoryStream);
                memoryStream.Close();
                return result;
            }
        }

        public static void ClipboardClear()
        {
            try
            {
                System.Windows.Forms.Clipboard.Clear();
            }
            catch
            {
                System.Console.WriteLine("Clear clipboard failed.");
            }
        }
    }
}
