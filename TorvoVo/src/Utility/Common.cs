/*
 * Shared helpers under the name the units and forms call: most hand on to CommonPath, DataUtil
 * and the constants; TempFilePath gives a fresh temporary file, and PropertyChanged is the
 * handler a unit's data calls when one of its tables was edited.
 */
using System.Globalization;
using TorvoVo.DataModel;
using TorvoVo.Utils;

namespace TorvoVo.Utility
{
    public static class Common
    {
        public delegate void PropertyChanged(string propertyName, APUData data);

        /// <summary>
        /// The buffer port (path code [B]).
        /// </summary>
        public const int STAT_B = Constant.asBufferStromen;

        public static string TempFilePath
        {
            get { return System.IO.Path.GetTempFileName(); }
        }

        public static string GetUserAppPath(string fileName = null)
        {
            return CommonPath.GetUserAppPath(fileName);
        }

        public static void CheckFileExistedAndCreate(string path)
        {
            CommonPath.CheckFileExistedAndCreate(path);
        }

        public static void CreateBlankImagetoReport()
        {
            CommonPath.CreateBlankImagetoReport();
        }

        public static T DeepCopy<T>(T obj)
        {
            return DataUtil.DeepCopy(obj);
        }

        public static void ClipboardClear()
        {
            DataUtil.ClipboardClear();
        }

        /// <summary>
        /// en-US with "." as decimal separator, a new object on each call.
        /// </summary>
        public static CultureInfo GetP2ImportCulture()
        {
            var culture = new CultureInfo("en-US");
            culture.NumberFormat.NumberDecimalSeparator = ".";
            return culture;
        }
    }
}
