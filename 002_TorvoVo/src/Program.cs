/*
 * Starts the program: creates the user folders, loads the user settings, asks for the language
 * when the settings say so, sets the UI culture and runs the main window.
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
            if (UserSettingHelper.IsShowLanguageChoice)
            {
                new forms.LanguageChoice().ShowDialog();
            }
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(UserSettingHelper.UseLanguageName);
            Application.Run(new MainForm());
        }
    }
}
