/*
 * The output jobs through the program's own classes: the diagram saved as a picture in the format
 * its name says, printed page by page with the view's page index, and the report written with the
 * chosen sections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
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
        private class PrintView : GraphView
        {
            public PrintDocument MakePrintDocument() { return CreatePrintDocument(); }
        }

        private PrintView view;

        [SetUp]
        public void SetUp()
        {
            view = new PrintView();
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

        private static bool Blue(Color c) { return c.B > 150 && c.R < 80 && c.G < 80; }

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

        // Mono's PrintDocument.Print needs an installed printer, so the test runs the print loop of
        // a PrintController itself: each page is drawn into a bitmap.
        private static List<Bitmap> PrintToBitmaps(PrintDocument document)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(PrintDocument).GetMethod("OnBeginPrint", flags).Invoke(document, new object[] { new PrintEventArgs() });
            List<Bitmap> pages = new List<Bitmap>();
            PrintPageEventArgs page;
            do
            {
                Bitmap bitmap = new Bitmap(850, 1100);
                pages.Add(bitmap);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    page = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    typeof(PrintDocument).GetMethod("OnPrintPage", flags).Invoke(document, new object[] { page });
                }
            } while (page.HasMorePages && pages.Count < 100);
            return pages;
        }

        [Test]
        public void PrintingDrawsTheDiagramWithThePageIndexBelowIt()
        {
            List<Bitmap> pages = PrintToBitmaps(view.MakePrintDocument());

            Assert.AreEqual(1, pages.Count);
            Assert.IsTrue(HasPixel(pages[0], Red, new Rectangle(100, 100, 650, 900)), "the diagram is on the page");
            Assert.IsTrue(HasPixel(pages[0], Blue, new Rectangle(100, 1000, 650, 30)), "the page index is under the margin");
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
