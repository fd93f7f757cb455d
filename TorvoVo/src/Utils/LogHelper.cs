/*
 * Appends error text to Error.txt in the user log folder. When the file exceeds 24,000,000 bytes,
 * it is deleted and recreated, and the new text goes into the empty file.
 */
using System.Linq;
using System.IO;

namespace TorvoVo.Utils
{
    public static class LogHelper
    {
        public static void LogError(string error)
        {
            var fileName = CommonPath.GetUserLogPath("Error.txt");
            CommonPath.CheckFileExistedAndCreate(fileName);


            FileInfo fileInfo = new FileInfo(fileName);
            if (fileInfo.Length > 24000000)
            {
                File.Delete(fileName);
                CommonPath.CheckFileExistedAndCreate(fileName);
            }
            StreamWriter sw = new StreamWriter(new FileStream(fileName, FileMode.Append));
            // No newline or timestamp is added, so callers must include their own separators.
            sw.Write(error);

            sw.Close();
        }
    }
}
