/*
 * The output jobs through the program's own classes: the diagram saved as a picture in the format
 * its name says, and the report written with the chosen sections (printing is tested in GoViewTests).
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.Database;
using TorvoVo.Utils;

namespace TorvoVo.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class ReportTests
    {
        private GraphView view;

        [SetUp]
        public void SetUp()
        {
            view = new GraphView();
            view.Document.Add(new GoRectangle { Bounds = new RectangleF(50, 50, 80, 40), Brush = Brushes.Red });
        }

        [TearDown]
        public void TearDown() { view.Dispose(); }

        private static bool HasPixel(Bitmap bitmap, Func<Color, bool> colour, Rectangle area)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (colour(bitmap.GetPixel(x, y))) return true;
            return false;
        }

        private static bool Red(Color c) { return c.R > 200 && c.G < 80 && c.B < 80; }

        [Test]
        public void SaveAsImageWritesABmpPictureOfTheDiagram()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
            MainForm form = MainFormHarness.Start();
            // Bestand > Save as image; the file name is typed into Mono's file dialog and Save pressed
            Timer answer = new Timer { Interval = 50 };
            try
            {
                MainFormHarness.Get<GraphView>(form, "myView").Document.Add(new GoRectangle { Bounds = new RectangleF(50, 50, 80, 40), Brush = Brushes.Red });
                answer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog == null) return;
                    answer.Dispose();
                    FileDialog files = MainFormHarness.Get<FileDialog>(dialog, "owner");
                    Func<string, object> part = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(files);
                    ((ComboBox)part("fileNameComboBox")).Text = file;
                    ((Button)part("openSaveButton")).PerformClick();
                };
                answer.Start();
                MainFormHarness.Call(form, "Tsb_SaveAsImage_Click", null, EventArgs.Empty);
            }
            finally
            {
                answer.Dispose();
                MainFormHarness.Stop(form);
            }

            byte[] bytes = File.ReadAllBytes(file);
            Assert.AreEqual("BM", new string(new[] { (char)bytes[0], (char)bytes[1] }));
            using (Bitmap saved = new Bitmap(file))
            {
                Assert.IsTrue(HasPixel(saved, Red, new Rectangle(0, 0, saved.Width, saved.Height)));
            }
            File.Delete(file);
        }

        private void PrepareReport(string selection)
        {
            Environment.CurrentDirectory = TestContext.CurrentContext.TestDirectory;
            try
            {
                CommonPath.Initialize();
            }
            catch (DirectoryNotFoundException)
            {
                // Without MONO_IOMAP the copy of the shipped App_Data (named with '\') fails after
                // the Report folder is made; the report needs only that folder.
            }
            UserSettingHelper.Initialize(Path.GetTempFileName());
            UserSettingHelper.SetReportSelection(selection);
            Bedrijf company = Bedrijf.CreateBedrijf(1);
            company.Bedrijfsnaam = "Chemie & Co";
            DataProvider.Companies = new[] { company };
        }

        [Test]
        public void TheReportHoldsTheRememberedSectionsWithTheDiagramBesideIt()
        {
            PrepareReport("2,3");
            string model = CommonPath.GetUserReportPath(CommonPath.REPORT_IMG_MODEL);
            File.Delete(model);

            string report;
            using (ReportSectionChoice choice = new ReportSectionChoice(view))
            {
                report = choice.WriteReport();
            }

            string html = File.ReadAllText(report);
            Assert.AreEqual(CommonPath.GetUserReportPath(), Path.GetDirectoryName(report));
            StringAssert.Contains("id=\"SubReport2\"", html);
            StringAssert.Contains("Chemie &amp; Co", html);
            StringAssert.Contains("id=\"SubReport3\"", html);
            StringAssert.Contains("<img src=\"" + CommonPath.REPORT_IMG_MODEL + "\">", html);
            StringAssert.DoesNotContain("SubReport1", html);
            StringAssert.DoesNotContain("SubReport4", html);
            using (Image image = Image.FromFile(model))
            {
                Assert.AreEqual(ImageFormat.Png, image.RawFormat);
            }
        }

        [Test]
        public void WithNoStoredChoiceEverySectionIsChecked()
        {
            PrepareReport("");
            using (ReportSectionChoice choice = new ReportSectionChoice(view))
            {
                CheckedListBox sections = (CheckedListBox)choice.Controls["Clb_Sections"];
                Assert.AreEqual(4, sections.CheckedItems.Count);
            }
        }
    }
}
