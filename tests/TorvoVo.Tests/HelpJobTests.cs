/*
 * Checks that the help file ships beside the program, that the About and Disclaimer dialogs show
 * their texts, and that the chosen language is saved to the user settings. It also starts the main
 * window under English and Dutch UI cultures and compares one menu text and one tooltip for each.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using TorvoVo.Resources;
using TorvoVo.Utility;
using TorvoVo.Utils;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class HelpJobTests
    {
        [Test]
        public void TheHelpFileShipsBesideTheProgram()
        {
            // HelpFile_Path is resolved against the test directory, where the help file is
            // expected to be copied.
            string help = Path.Combine(TestContext.CurrentContext.TestDirectory, HelpKeywords.HelpFile_Path);
            Assert.IsTrue(File.Exists(help), help);
            StringAssert.Contains("Bereken risico's", File.ReadAllText(help));
        }

        [Test]
        public void AboutShowsTheReleaseAndDisclaimerItsText()
        {
            using (About about = new About())
            {
                Label release = MainFormHarness.Get<Label>(about, "L_Release");
                // A missing ReleaseNo becomes "", and every string ends with "".
                StringAssert.EndsWith(AppConfigHelper.GetValue("ReleaseNo") ?? "", release.Text);
                Assert.IsNotEmpty(MainFormHarness.Get<Label>(about, "L_Name").Text);
            }
            using (Disclaimer disclaimer = new Disclaimer())
            {
                StringAssert.Contains("schattingen", MainFormHarness.Get<TextBox>(disclaimer, "Tb_Disclaimer").Text);
            }
        }

        [Test]
        public void TheLanguageChoiceIsStoredForTheNextStart()
        {
            // A temporary settings file is used; initializing again after OK rereads it, so the
            // assertions see what was stored and not what is held in memory.
            string settings = Path.GetTempFileName();
            UserSettingHelper.Initialize(settings);
            using (forms.LanguageChoice choice = new forms.LanguageChoice())
            {
                MainFormHarness.Get<RadioButton>(choice, "Rb_Dutch").Checked = true;
                MainFormHarness.Get<CheckBox>(choice, "Cb_IsShow").Checked = false;
                // The OK handler is called directly, without showing the dialog.
                MainFormHarness.Call(choice, "Btn_OK_Click", null, EventArgs.Empty);
            }
            UserSettingHelper.Initialize(settings);
            Assert.AreEqual(UserSettingHelper.LANGUAGE_NL, UserSettingHelper.UseLanguageName);
            Assert.IsFalse(UserSettingHelper.IsShowLanguageChoice);
        }

        [Test]
        public void TheMainWindowShowsTheTextsOfTheChosenLanguage()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Each entry holds a culture name, the expected File menu text and the expected
                // tooltip of the substances button.
                foreach (string[] texts in new[] { new[] { "en-US", "File", "Show substances" }, new[] { "nl-NL", "Bestand", "Toon stoffen" } })
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(texts[0]);
                    MainForm form = MainFormHarness.Start();
                    Assert.AreEqual(texts[1], MainFormHarness.Get<ToolStripMenuItem>(form, "Tsmi_Bestand").Text);
                    Assert.AreEqual(texts[2], MainFormHarness.Get<ToolStripButton>(form, "tsbStoffen").ToolTipText);
                    MainFormHarness.Stop(form);
                }
            }
            finally
            {
                // The original UI culture is restored even when an assertion fails, so later tests
                // keep it.
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
