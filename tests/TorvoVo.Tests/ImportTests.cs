/*
 * Tests the import of old .p2z projects. The first test zips the sample project as project.xml,
 * starts the main window, lets only "olie" be a known substance and runs the window's own import
 * worker, pumping messages until it finishes. It then checks that the units, their values in
 * display units, the known substance and the links appear in the view's document, and that a
 * failed run closes its progress form and leaves the diagram in place. The second test calls the
 * import helper directly on a file that is not a zip and reads the error text from the result.
 */
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.nodes;
using TorvoVo.Utility;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class ImportTests
    {
        // A pipe carrying a known and an unknown substance overflows into a pit, the pit into a river.
        private const string Project =
            "<Project>" +
            "<Node NodeType='LeidingNode' ShapeId='7' CenterX='100.5' CenterY='80'>" +
            "<Property Name='naam' Value='Leiding A'/><Property Name='omschrijving' Value='Aanvoer'/>" +
            "<Property Name='lengte' Value='250' Unit='0'/><Property Name='bergendvolume' Value='2' Unit='0'/>" +
            "<Property Name='doorstroomafsluiter' Value='AfvoerOpen'/>" +
            "<Component><Property Name='naam' Value='olie'/><Property Name='fractie' Value='0.5' Unit='0'/><Property Name='diameter' Value='0.1' Unit='0'/></Component>" +
            "<Component><Property Name='naam' Value='onbekend'/><Property Name='fractie' Value='1' Unit='0'/><Property Name='diameter' Value='0.2' Unit='0'/></Component>" +
            "</Node>" +
            "<Node NodeType='PutNode' ShapeId='8' CenterX='200' CenterY='80'>" +
            "<Property Name='naam' Value='Put B'/><Property Name='bergendvolume' Value='12.5' Unit='0'/>" +
            "<Property Name='doorstroomafsluiter' Value='AfvoerOpen'/><Property Name='bufferstroomafsluiter' Value='GeenAfvoer'/>" +
            "</Node>" +
            "<Node NodeType='RivierNode' ShapeId='9' CenterX='300' CenterY='80'>" +
            "<Property Name='naam' Value='Rivier C'/><Property Name='breedte' Value='40' Unit='0'/>" +
            "</Node>" +
            "<Link ShapeId='10' FromNodeShapeId='7' FromNodePort='0' ToNodeShapeId='8' ToNodePort='0'/>" +
            "<Link ShapeId='11' FromNodeShapeId='8' FromNodePort='1' ToNodeShapeId='9' ToNodePort='0'/>" +
            "</Project>";

        private static DoWorkEventArgs Import(string file)
        {
            // The import puts its outcome in the event args' Result, which the caller reads back.
            DoWorkEventArgs e = new DoWorkEventArgs(null);
            new ImportOldProjectHelper().Import(file, null, CultureInfo.CurrentUICulture, null, new BackgroundWorker { WorkerReportsProgress = true }, e);
            return e;
        }

        // The started program runs the import on its worker, as its menu item does after the file dialog.
        [Test]
        public void AP2zFileBecomesADiagramOfItsUnitsValuesAndLinks()
        {
            string file = Path.Combine(Path.GetTempPath(), "import-test.p2z");
            // Disposing the ZipOutputStream finishes the archive and closes the file before the
            // import opens it.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(file)))
            {
                zip.PutNextEntry(new ZipEntry("project.xml"));
                byte[] xml = Encoding.UTF8.GetBytes(Project);
                zip.Write(xml, 0, xml.Length);
            }
            MainForm form = MainFormHarness.Start();
            try
            {
                // Only "olie" is known, so the import drops "onbekend".
                DataProvider.Components = new[] { new Components { Name = "olie", ComponentID = 1 } };
                BackgroundWorker worker = MainFormHarness.Get<BackgroundWorker>(form, "bgwImport");
                // The harness sets the file name and progress form that the window's worker
                // handlers read.
                MainFormHarness.Set(form, "importFileName", file);
                MainFormHarness.Set(form, "importProgressForm", new ImportProgressForm(worker));
                worker.RunWorkerAsync();
                // The worker's progress and completion events reach the UI thread through its
                // message loop, so messages are pumped until the worker is no longer busy.
                while (worker.IsBusy)
                {
                    Application.DoEvents();
                }

                GraphDoc doc = MainFormHarness.Get<GraphView>(form, "myView").Doc;
                // The view shows the very document that the helper built.
                Assert.AreSame(ImportOldProjectHelper.doc, doc);
                LeidingNode pipe = doc.OfType<LeidingNode>().Single();
                PutNode pit = doc.OfType<PutNode>().Single();
                RivierNode river = doc.OfType<RivierNode>().Single();
                Assert.AreEqual("Leiding A", pipe.data.naam.propertyValue);
                Assert.AreEqual("7", pipe.data.id);
                Assert.AreEqual(100.5f, pipe.Center.X);
                // Imported values are converted from the standard unit with unit code "0", so the
                // expected text is computed with the same call.
                Assert.AreEqual(UnitHelper.GetFromStandardValue(250, "Length", "0").ToString(), ((LeidingData)pipe.data).Lengte.propertyValue);
                Assert.AreEqual(UnitHelper.GetFromStandardValue(12.5, "Volume", "0").ToString(), ((PutData)pit.data).bergendVolume.propertyValue);
                Assert.AreEqual("Rivier C", river.data.naam.propertyValue);
                // only the substance the database knows is taken over
                DataTable stoffen = pipe.data.StoffenSubData;
                // Skip(1) passes over the unit row, leaving the substances taken over.
                Assert.AreEqual(new[] { "olie" }, stoffen.Rows.Cast<DataRow>().Skip(1).Select(r => r["col01"]).ToArray());

                Assert.AreEqual(2, doc.OfType<GraphLink>().Count());
                // Destinations follow the links: pipe to pit, then pit to river.
                Assert.AreSame(pit, pipe.Destinations.Single());
                Assert.AreSame(river, pit.Destinations.Single());

                // a worker that failed closes the progress form and leaves the diagram
                ImportProgressForm failed = new ImportProgressForm(worker);
                MainFormHarness.Set(form, "importProgressForm", failed);
                // The completion handler is called directly with an IOException to stand for a
                // failed run.
                MainFormHarness.Call(form, "backgroundImportWorker_RunWorkerCompleted", worker, new RunWorkerCompletedEventArgs(null, new IOException("read"), false));
                Assert.IsTrue(failed.IsDisposed);
                Assert.AreSame(doc, MainFormHarness.Get<GraphView>(form, "myView").Doc);
            }
            finally
            {
                MainFormHarness.Stop(form);
            }
        }

        [Test]
        public void ABrokenFileGivesTheErrorText()
        {
            string file = Path.Combine(Path.GetTempPath(), "broken-test.p2z");
            File.WriteAllText(file, "geen zip");
            // The result text is the localized Error word, then ": ", then the file path.
            StringAssert.StartsWith(TorvoVo.Resources.strings.Error + ": " + file, (string)Import(file).Result);
        }
    }
}
