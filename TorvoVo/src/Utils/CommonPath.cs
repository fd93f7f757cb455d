/*
 * Builds and creates the per-user folder tree the program writes to. Its root is a fixed subfolder
 * plus a "v"+ReleaseNo folder under the first special folder that exists, and App_Data,
 * App_Setting, Logs and Report sit beneath it. Initialize must run before any path getter, because
 * they all combine with _proteusAppDataPath, which is null until then. Initialize creates the
 * root, the log and report folders, then copies the shipped data files into the user App_Data
 * folder. The setting folder is created on demand. The report helpers write blank result images
 * and name sub-report files.
 */
using TorvoVo.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorvoVo.Utils
{
    public static class CommonPath
    {
        private const string APP_DATA_FOLDER_NAME = "App_Data";
        private const string APP_SETTING_FOLDER_NAME = "App_Setting";
        private const string LOG_FOLDER_NAME = "Logs";
        private const string REPORT_FOLDER_NAME = "Report";

        /// <summary>
        /// These are file names inside the Report folder, combined through GetUserReportPath.
        /// </summary>
        public const string REPORT_IMG_RESULT1 = "result1.png";
        public const string REPORT_IMG_RESULT2 = "result2.png";
        public const string REPORT_IMG_RESULT3 = "result3.png";
        public const string REPORT_IMG_MODEL = "model.png";

        public const string REPORT_RDLC_DYNAMIC = "DynamicReport.rdlc";
        /// <summary>
        /// {0} is the sub-report id, so id 3 gives "SubReport3.rdlc" and the section name
        /// "SubReport3".
        /// </summary>
        public const string REPORT_RDLC_SUBREPORT_N = "SubReport{0}.rdlc";
        public const string REPORT_SUBREPORT_N_SECTION = "SubReport{0}";

        /// <summary>
        /// This is the versioned root folder, set only by DetermineAppDataPath. Every path below is
        /// built on it.
        /// </summary>
        private static string _proteusAppDataPath;
        /// <summary>
        /// The root must be determined first, because the log and report paths below are derived
        /// from it.
        /// </summary>
        public static void Initialize()
        {
            // proteus app data
            DetermineAppDataPath();

            // proteus app data/log
            var logDirPath = GetUserLogPath();
            if (!System.IO.Directory.Exists(logDirPath))
            {
                System.IO.Directory.CreateDirectory(logDirPath);
            }
            // proteus app data/report
            var reportDirPath = GetUserReportPath();
            if (!System.IO.Directory.Exists(reportDirPath))
            {
                System.IO.Directory.CreateDirectory(reportDirPath);
            }
            CopyAppDatas();
        }

        private static void DetermineAppDataPath()
        {
            // The candidates are tried in order: roaming, local, then machine-wide application
            // data. The first one that yields an existing folder wins.
            System.Environment.SpecialFolder[] folders = 
            {
                System.Environment.SpecialFolder.ApplicationData, // (roaming)
                System.Environment.SpecialFolder.LocalApplicationData, // (LocalAppData)
                System.Environment.SpecialFolder.CommonApplicationData // (ProgramData)
            };
            string dirPath = null;
            foreach (System.Environment.SpecialFolder folder in folders)
            {
                dirPath = System.Environment.GetFolderPath(folder);
                if (!string.IsNullOrEmpty(dirPath) && System.IO.Directory.Exists(dirPath))
                {
                    break;
                }
                else
                {
                    // Resetting to null makes a failed last candidate fall through to the fallback
                    // below.
                    dirPath = null;
                }
            }
            if (string.IsNullOrEmpty(dirPath))
            {
                // The fallback keeps the part of the current directory up to its first separator
                // and appends "tmp". For example, "C:\Work\App" has its first '\' at index 2,
                // which gives "C:\tmp". With no separator, idx is -1 and the result is the
                // relative "tmp".
                int idx = System.Environment.CurrentDirectory.IndexOf(System.IO.Path.DirectorySeparatorChar);
                dirPath = System.Environment.CurrentDirectory.Substring(0, idx + 1) + "tmp";
            }

            // GetValue returns null for a missing key, and "v" + null is just "v", so the version
            // folder is then named "v".
            string tagValue = Utility.AppConfigHelper.GetValue("ReleaseNo");
            _proteusAppDataPath = System.IO.Path.Combine(dirPath, "Proteus", "v" + tagValue);

            if (!System.IO.Directory.Exists(_proteusAppDataPath))
            {
                System.IO.Directory.CreateDirectory(_proteusAppDataPath);
            }
        }

        /// <summary>
        /// The source is App_Data under Environment.CurrentDirectory, not the executable's folder.
        /// GetFiles throws DirectoryNotFoundException if that folder is missing. Only top-level
        /// files are copied.
        /// </summary>
        private static void CopyAppDatas()
        {
            string userAppData = GetUserAppDataPath();
            if(!System.IO.Directory.Exists(userAppData))
            {
                System.IO.Directory.CreateDirectory(userAppData);
            }

            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(System.IO.Path.Combine(Environment.CurrentDirectory, APP_DATA_FOLDER_NAME));

            System.IO.FileInfo[] fileinfo = dir.GetFiles();

            // copy all into user app data
            foreach(System.IO.FileInfo file in fileinfo)
            {
                // Overwrite is true, so each start replaces the user copies with the shipped
                // files.
                file.CopyTo(System.IO.Path.Combine(userAppData, file.Name), true);
            }
        }

        /// <summary>
        /// get current program data folder path, keyed by release version
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetUserAppPath(string fileName = null)
        {
            // Null or empty returns the root itself. A rooted fileName makes Path.Combine return
            // fileName alone, ignoring the root.
            if (string.IsNullOrEmpty(fileName))
            {
                return _proteusAppDataPath;
            }
            return System.IO.Path.Combine(_proteusAppDataPath, fileName);
        }

        public static string GetUserAppDataPath()
        {
            return GetUserAppPath(APP_DATA_FOLDER_NAME);
        }

        public static string GetUserAppDataFilePath(string fileName)
        {
            return System.IO.Path.Combine(GetUserAppDataPath(), fileName);
        }

        /// <summary>
        /// The folder is created on every call if it is missing, so callers always get an existing
        /// directory.
        /// </summary>
        public static string GetUserAppSettingPath()
        {
            var dirPath = GetUserAppPath(APP_SETTING_FOLDER_NAME);
            if (!System.IO.Directory.Exists(dirPath))
            {
                System.IO.Directory.CreateDirectory(dirPath);
            }
            return dirPath;
        }
        /// <summary>
        /// The settings file sits in App_Setting. Getting this path creates that folder but not the
        /// file.
        /// </summary>
        public static string GetUserSettingFilePath()
        {
            return System.IO.Path.Combine(GetUserAppSettingPath(), "userSetting.properties");
        }

        /// <summary>
        /// folder path for creating report with rdlc
        /// </summary>
        /// <returns></returns>
        public static string GetUserReportPath(string fileName = null)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
               return System.IO.Path.Combine(GetUserAppPath(REPORT_FOLDER_NAME), fileName);
            }
            else
            {
               return GetUserAppPath(REPORT_FOLDER_NAME);
            }
        }

        /// <summary>
        /// file path of sub report rdlc
        /// </summary>
        /// <param name="subReportId">sub report uid</param>
        /// <returns></returns>
        public static string GetUserReportSubReportPath(int subReportId)
        {
            // For example, id 2 gives <root>\Report\SubReport2.rdlc.
            return GetUserReportPath(string.Format(REPORT_RDLC_SUBREPORT_N, subReportId));
        }

        /// <summary>
        /// sub report section name
        /// </summary>
        /// <param name="subReportId">sub report uid</param>
        /// <returns></returns>
        public static string GetUserReportSubReportSectionName(int subReportId)
        {
            return string.Format(REPORT_SUBREPORT_N_SECTION, subReportId);
        }

        /// <summary>
        /// 결과설정구간 저장파일 경로
        /// </summary>
        /// <returns></returns>
        public static string GetUserResultSelectionConfigFilePath()
        {
            // The XML file for the result-selection ranges sits beside the user settings file.
            return System.IO.Path.Combine(GetUserAppSettingPath(), "ResultSelectionConfig.xml");
        }

        public static string GetUserLogPath(string fileName = null)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                return System.IO.Path.Combine(GetUserAppPath(LOG_FOLDER_NAME), fileName);
            }
            else
            {
                return GetUserAppPath(LOG_FOLDER_NAME);
            }
        }

        /// <summary>
        /// 결과 이미지 초기화
        /// </summary>
        public static void CreateBlankImagetoReport()
        {
            try
            {
                using (Bitmap bitmap = new Bitmap(1, 1))
                {
                    bitmap.Save(GetUserReportPath(REPORT_IMG_RESULT1));
                    bitmap.Save(GetUserReportPath(REPORT_IMG_RESULT2));
                    bitmap.Save(GetUserReportPath(REPORT_IMG_RESULT3));
                }
            }
            catch
            {
                Console.WriteLine("Clear clipboard failed.");
            }
        }

        /// <summary>
        /// File.Create(...).Close() releases the handle at once, so a later writer can open the
        /// file. Only IOException is turned into a dialog. Other exceptions, such as
        /// UnauthorizedAccessException, reach the caller.
        /// </summary>
        public static void CheckFileExistedAndCreate(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
            {
                try
                {
                    System.IO.File.Create(fileName).Close();
                }
                catch (System.IO.IOException)
                {
                    CommonDialogs.ShowErrorDialog("Create file failed.{0}", fileName);
                }
            }
        }
    }
}
