/*
 * Starts the program: creates the user folders, loads the user settings, sets the UI culture to the
 * stored language, asks for the language when the settings say so (then sets the culture to the
 * choice) and runs the main window.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using TorvoVo.Utils;

namespace TorvoVo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CommonPath.Initialize();
            UserSettingHelper.Initialize(CommonPath.GetUserSettingFilePath());
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(UserSettingHelper.UseLanguageName);
            if (UserSettingHelper.IsShowLanguageChoice)
            {
                new forms.LanguageChoice().ShowDialog();
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(UserSettingHelper.UseLanguageName);
            }
            Application.Run(new MainForm());
        }
    }
}
