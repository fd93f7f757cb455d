/*
 * Checks that the program's resource accessors and embedded resource streams load. Generated
 * accessor properties must return the expected strings, bitmaps and icons. Format strings must
 * accept the arguments their callers pass. Each listed form's resource stream must hold the images
 * its designer code reads. All lookups run against the single assembly that holds the strings
 * class.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NUnit.Framework;
using TorvoVo.Resources;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class ResourceTests
    {
        /// <summary>
        /// Every accessor class and form resource stream tested here is looked up in this assembly.
        /// </summary>
        static readonly Assembly Program = typeof(strings).Assembly;

        [Test]
        public void EveryResourceClassReadsItsData()
        {
            // Exact values pin a few known entries, while the loop below only requires its strings
            // to be non-empty.
            Assert.AreEqual("No data found!", strings.NoData);
            Assert.AreEqual("hid_graphview", HelpKeywords.MainForm_GraphView);
            Assert.AreEqual("Kopieer", TorvoVo.Resources.MainForm.Tsmi_Copy_Text);
            Assert.IsInstanceOf<Bitmap>(images.MR_BO);
            Assert.IsInstanceOf<Icon>(Images_2.bicycle_ico);
            Assert.IsInstanceOf<Bitmap>(Properties.Resources.accepteer);
            foreach (string s in new[] { CalculationMSG.Error, TorvoVo.Resources.CalculationResultForm.Title_Stof, LanguageChoice.Rb_Dutch_Text,
                GeneralForm.GraphDoc_Name, TorvoVo.Resources.ManageCompanyData.Tb_CompanyName_Text, ManageCompanyDataCode.SaveSuccess,
                TorvoVo.Resources.Questionnaire.Q39_Option_Ex, HelpKeywords.RioolNodeHtm })
                Assert.IsNotEmpty(s);
        }

        [Test]
        public void FormatStringsTakeTheArgumentsTheirCallersPass()
        {
            StringAssert.Contains("x.sdf", string.Format(TorvoVo.Resources.MainForm.FileNotExist, "x.sdf"));
            StringAssert.Contains("A -> B", string.Format(CalculationMSG.PathIsLoop, "A -> B"));
            // With zero arguments the text must come back unchanged, so NoNode can hold no
            // placeholder; a "{0}" would make string.Format throw FormatException.
            Assert.AreEqual(CalculationMSG.NoNode, string.Format(CalculationMSG.NoNode, new object[0]));
            StringAssert.Contains("Put1", string.Format(GeneralForm.MSG_CompatibilityIssue, Environment.NewLine + "Put1"));
            string limit = string.Format(ManageComponentsCode.ErrorLimit, "Dichtheid", 1.5, 9.5, "kg/m3");
            // The numbers are turned to text with the current culture, as string.Format does, so
            // 1.5 still matches where the culture writes it as "1,5".
            foreach (string part in new[] { "Dichtheid", 1.5.ToString(), 9.5.ToString(), "kg/m3" })
                StringAssert.Contains(part, limit);
            string zb = string.Format(strings.Component_Changed, "1.500", "NULL");
            // The first argument must appear before the second, which guards the placeholder order
            // in the translation.
            Assert.Less(zb.IndexOf("1.500"), zb.IndexOf("NULL"));
        }

        [TestCase("MainForm", new[] { "Tsb_New", "Tsb_Open", "Tsb_Save", "Tsb_SaveAs", "Tsb_Print", "Tsb_Cut", "Tsb_Copy",
            "Tsb_Paste", "Tsb_Help", "tsbStoffen", "Tsb_Questionnaire", "Tsb_Calculate", "Tsb_RekenResultaat", "Tsb_Rapport",
            "Tsb_OverslagBulkschip", "Tsb_OverslagSchipStukgoed", "Tsb_OverslagWeg", "Tsb_UserDefined", "Tsb_Put", "Tsb_PompPut",
            "Tsb_Riool", "Tsb_Bwzi", "Tsb_QSplitter", "Tsb_Estuarium", "Tsb_Sloot", "Tsb_StagnantWater" })]
        [TestCase("BulkopslagForm", new[] { "bulkOpslagTankButton" })]
        [TestCase("ReceptenEditForBatchReactor", new[] { "upButton", "downButton" })]
        [TestCase("ReceptenEditForContinualReactor", new[] { "upButton", "downButton" })]
        public void FormResourcesHoldEveryKeyInitializeComponentReads(string form, string[] buttons)
        {
            // ComponentResourceManager(typeof(form)) looks under the form's full name; until a form
            // compiles, its resource is found by its class name outside TorvoVo.Resources.
            Type type = Program.GetTypes().FirstOrDefault(t => t.Name == form && typeof(Form).IsAssignableFrom(t));
            // Without a matching Form type, exactly one stream ending in ".Form.resources" outside
            // TorvoVo.Resources must exist, or Single throws. For example, "X.MainForm.resources"
            // gives the base name "X.MainForm".
            string baseName = type != null ? type.FullName : Program.GetManifestResourceNames()
                .Single(n => n.EndsWith("." + form + ".resources") && !n.StartsWith("TorvoVo.Resources.")).Replace(".resources", "");
            var resources = new ResourceManager(baseName, Program);
            foreach (string button in buttons)
                Assert.IsInstanceOf<Image>(resources.GetObject(button + ".Image"), button);
            if (form == "MainForm")
                Assert.IsInstanceOf<Icon>(resources.GetObject("$this.Icon"));
        }
    }
}
