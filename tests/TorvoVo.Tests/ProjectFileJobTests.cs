/*
 * The project-file jobs of the main window: New, Save as, Save, Open, recent projects,
 * Exit and the company data, driven through MainForm's own handlers on a diagram of two linked
 * units. Dialogs the handlers open are answered in code; where a handler needs a file name from a
 * file dialog, the test calls the code below it (SaveProject / OpenProject) with a chosen path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.Database;
using TorvoVo.nodes;
using TorvoVo.Utils;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class ProjectFileJobTests
    {
        private MainForm form;
        private GraphView view;
        private string recentFile;
        private string recentBefore;

        [OneTimeSetUp]
        public void Start()
        {
            form = MainFormHarness.Start();
            view = MainFormHarness.Get<GraphView>(form, "myView");
            // The recent list lies in the user folder: keep the user's own list as it was.
            recentFile = CommonPath.GetUserAppPath("RecentProjects");
            recentBefore = File.Exists(recentFile) ? File.ReadAllText(recentFile) : null;
        }

        [OneTimeTearDown]
        public void Stop()
        {
            MainFormHarness.Stop(form);
            if (recentBefore != null)
            {
                File.WriteAllText(recentFile, recentBefore);
            }
        }

        [SetUp]
        public void NewProject()
        {
            Answer(DialogResult.No, () => Call("NewToolStripMenuItem_Click", null, EventArgs.Empty));
        }

        private object Call(string name, params object[] args)
        {
            return MainFormHarness.Call(form, name, args);
        }

        private T Get<T>(string name)
        {
            return MainFormHarness.Get<T>(form, name);
        }

        /// <summary>
        /// Runs the action while every modal window it opens is closed with the given result;
        /// returns the captions of those windows.
        /// </summary>
        private static List<string> Answer(DialogResult result, Action action, Action<Form> fill = null)
        {
            List<Form> seen = new List<Form>();
            List<string> captions = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        if (!seen.Contains(f))
                        {
                            seen.Add(f);
                            captions.Add(f.GetType().FullName + ": " + f.Text);
                            if (fill != null)
                            {
                                fill(f);
                                continue;
                            }
                        }
                        f.DialogResult = result;
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        private static string TempProject()
        {
            return Path.Combine(Path.GetTempPath(), "files-" + Guid.NewGuid() + ".sdf");
        }

        /// <summary>
        /// A sewer linked to an estuary, in a layer of its own; the sewer carries a description and
        /// an inner diagram; the project holds one substance.
        /// </summary>
        private RioolNode BuildDiagram()
        {
            MainFormHarness.Call(form, "addLayer", "Pompen");
            RioolNode sewer = (RioolNode)view.Doc.addCopyGoObject(new RioolNode(), new PointF(50, 50));
            APUNode estuary = (APUNode)view.Doc.addCopyGoObject(new EstuariumNode(), new PointF(300, 150));
            GraphLink link = new GraphLink();
            link.FromPort = sewer.GetRightPort(0);
            link.ToPort = (GoGeneralNodePort)estuary.Ports.First();
            view.Doc.Add(link);
            sewer.data.omschrijving.propertyValue = "riool noord";

            GraphDoc inner = new GraphDoc();
            inner.addCopyGoObject(new RioolNode(), new PointF(10, 10));
            MemoryStream stream = new MemoryStream();
            inner.Store(stream, "");
            sewer.graphDocBuffer = stream.ToArray();

            DataRow row = DataProvider.ComponentsDt.NewRow();
            row["ComponentID"] = 3;
            row["Name"] = "ethanol";
            row["isMixture"] = 0;
            row["ZbFlag"] = 0;
            DataProvider.ComponentsDt.Rows.Add(row);
            return sewer;
        }

        /// <summary>What Bestand > Bewaar als does once its dialog gave the path.</summary>
        private void SaveAs(string path)
        {
            File.Copy(Get<string>("DataSourceFilePath"), path, true);
            Call("SaveProject", path);
        }

        private static GraphDoc DiagramInFile(string path)
        {
            DataTable network = SqlCeHelper.ExecuteDateTable(SqlCeHelper.GetDataSource(path), "SELECT UnitsNetString FROM Network ORDER BY ID");
            byte[] bytes = Convert.FromBase64String((string)network.Rows[0][0]);
            return GraphDoc.Load(new MemoryStream(bytes), path);
        }

        [Test]
        public void NewGivesAnEmptyUntitledDiagramAndSaveThenAsksForAFileName()
        {
            BuildDiagram();
            List<string> asked = Answer(DialogResult.No, () => Call("Tsb_New_Click", null, EventArgs.Empty));

            Assert.AreEqual(1, asked.Count, "the save question");
            Assert.AreEqual(0, view.Document.Count);
            Assert.AreEqual("Proteus 3", form.Text);
            Assert.IsTrue(Get<bool>("IsNewProject"));

            List<string> dialogs = Answer(DialogResult.Cancel, () => Call("Tsb_Save_Click", null, EventArgs.Empty));
            Assert.AreEqual(1, dialogs.Count);
            StringAssert.Contains("CommonDialog", dialogs[0]);
            Assert.IsTrue(Get<bool>("IsNewProject"));
        }

        [Test]
        public void SaveAsWritesTheDiagramSubstancesAndCompanyIntoANewFile()
        {
            BuildDiagram();
            // As the company dialog leaves it: every text set.
            DataProvider.Companies = new[] { new Bedrijf { CompanyId = 1, Bedrijfsnaam = "Acme", Omschrijving = "", Contactpersoon = "", Telefoon = "", EMail = "", Postadres = "", Postcode = "", Plaats = "Delft", UitgevoerdDoor = "", VanBedrijf = "", OppervlakBedrijfsterrein = 1234, CentroidX = 0, CentroidY = 0 } };
            string path = TempProject();

            SaveAs(path);

            GraphDoc saved = DiagramInFile(path);
            Assert.AreEqual(2, saved.OfType<APUNode>().Count());
            Assert.AreEqual(1, saved.OfType<GraphLink>().Count());
            string cs = SqlCeHelper.GetDataSource(path);
            Assert.AreEqual("ethanol", SqlCeHelper.ExecuteDateTable(cs, "SELECT Name FROM Components WHERE ComponentID = 3").Rows[0][0]);
            DataRow company = SqlCeHelper.ExecuteDateTable(cs, "SELECT * FROM Bedrijf").Rows[0];
            Assert.AreEqual("Acme", company["Bedrijfsnaam"]);
            Assert.AreEqual(1234d, Convert.ToDouble(company["OppervlakBedrijfsterrein"]));
            Assert.AreEqual("Proteus 3 -- " + path, form.Text);
            Assert.AreEqual(path, File.ReadAllLines(recentFile)[0]);
            Assert.IsFalse(Get<bool>("IsNewProject"));
        }

        [Test]
        public void SaveWritesIntoTheCurrentFileAndSaysSo()
        {
            BuildDiagram();
            string path = TempProject();
            SaveAs(path);
            view.Doc.addCopyGoObject(new PutNode(), new PointF(500, 50));

            List<string> said = Answer(DialogResult.OK, () => Call("Tsb_Save_Click", null, EventArgs.Empty));

            Assert.AreEqual(1, said.Count);
            Assert.AreEqual(3, DiagramInFile(path).OfType<APUNode>().Count());
            Assert.IsFalse((bool)Call("IsDocModified"));
        }

        [Test]
        public void OpenBringsBackUnitsDataSubstancesLinksLayersAndInnerDiagrams()
        {
            BuildDiagram();
            string path = TempProject();
            SaveAs(path);
            Answer(DialogResult.No, () => Call("NewToolStripMenuItem_Click", null, EventArgs.Empty));

            Answer(DialogResult.OK, () => Call("OpenProject", path));

            RioolNode sewer = view.Document.OfType<RioolNode>().Single();
            Assert.AreEqual("riool noord", sewer.data.omschrijving.propertyValue);
            Assert.AreEqual(1, view.Document.OfType<EstuariumNode>().Count());
            GraphLink link = view.Document.OfType<GraphLink>().Single();
            Assert.AreSame(sewer, link.FromNode);
            Assert.AreEqual("Pompen", sewer.Layer.Identifier);
            Assert.Contains("Pompen", Get<CheckedListBox>("myLagen").Items);
            Assert.AreEqual(1, GraphDoc.Load(new MemoryStream(sewer.graphDocBuffer), "").OfType<RioolNode>().Count());
            Assert.AreEqual(1, DataProvider.ComponentsDt.Select("Name = 'ethanol'").Length);
            Assert.AreEqual("Proteus 3 -- " + path, form.Text);
            Assert.IsFalse(Get<bool>("IsNewProject"));
        }

        [Test]
        public void OpeningAFileThatIsNoProjectShowsTheErrorAndKeepsTheCurrentProject()
        {
            BuildDiagram();
            string path = TempProject();
            SaveAs(path);
            string bad = TempProject();
            File.WriteAllText(bad, "no project");
            string dataFile = DataProvider.FilePath;

            List<string> shown = Answer(DialogResult.OK, () => Call("OpenProject", bad));

            Assert.AreEqual(1, shown.Count);
            StringAssert.EndsWith(": " + Resources.GeneralForm.MSG_Error, shown[0]);
            Assert.AreEqual("Proteus 3 -- " + path, form.Text);
            Assert.AreEqual(path, Get<string>("DataSourceFilePath"));
            Assert.AreEqual(dataFile, DataProvider.FilePath);
            Assert.AreEqual(2, view.Document.OfType<APUNode>().Count());
            CollectionAssert.DoesNotContain(File.ReadAllLines(recentFile), bad);
        }

        [Test]
        public void ARecentProjectOpensWhenClicked()
        {
            BuildDiagram();
            string path = TempProject();
            SaveAs(path);
            Answer(DialogResult.No, () => Call("NewToolStripMenuItem_Click", null, EventArgs.Empty));

            ToolStripMenuItem recent = Get<ToolStripMenuItem>("tsmi_Recent");
            ToolStripItem item = recent.DropDownItems[0];
            Assert.AreEqual(Path.GetFileName(path), item.Text);
            Answer(DialogResult.OK, () => item.PerformClick());

            Assert.AreEqual("Proteus 3 -- " + path, form.Text);
            Assert.AreEqual(2, view.Document.OfType<APUNode>().Count());
        }

        [Test]
        public void ARecentProjectThatIsGoneIsReportedAndLeavesTheList()
        {
            string path = TempProject();
            SaveAs(path);
            File.Delete(path);
            ToolStripItem item = Get<ToolStripMenuItem>("tsmi_Recent").DropDownItems[0];

            List<string> shown = Answer(DialogResult.OK, () => item.PerformClick());

            Assert.AreEqual(1, shown.Count);
            StringAssert.EndsWith(": " + Resources.CalculationMSG.Error, shown[0]);
            CollectionAssert.DoesNotContain(File.ReadAllLines(recentFile), path);
            Assert.AreEqual("Proteus 3 -- " + path, form.Text, "the current project stays");
        }

        [Test]
        public void TheRecentListKeepsTheLastTenFiles()
        {
            string[] paths = Enumerable.Range(0, 11).Select(i => "/tmp/files-recent-" + i + ".sdf").ToArray();
            foreach (string p in paths)
            {
                Call("AddProjectNameToRecent", p);
            }
            Call("AddProjectNameToRecent", paths[5]);
            Call("LoadRecentprojectMenu");

            CollectionAssert.AreEqual(new[] { paths[5], paths[10], paths[9], paths[8], paths[7], paths[6], paths[4], paths[3], paths[2], paths[1] }, File.ReadAllLines(recentFile));
            Assert.AreEqual(10, Get<ToolStripMenuItem>("tsmi_Recent").DropDownItems.Count);
        }

        // Under the test host the layout key of the program's .config is not read, so the paths
        // that go on to write the layout (Yes, No) are run from the started program only.
        [Test]
        public void ExitAsksToSaveAndCancelKeepsTheWindowAndTheDiagram()
        {
            BuildDiagram();
            string path = TempProject();
            SaveAs(path);
            view.Doc.addCopyGoObject(new PutNode(), new PointF(500, 50));

            List<string> asked = Answer(DialogResult.Cancel, () => Call("exitToolStripMenuItem_Click", null, EventArgs.Empty));

            Assert.AreEqual(1, asked.Count);
            Assert.IsFalse(form.IsDisposed);
            Assert.IsTrue(form.Visible);
            Assert.AreEqual(3, view.Document.OfType<APUNode>().Count());
            Assert.AreEqual(2, DiagramInFile(path).OfType<APUNode>().Count(), "nothing saved");
        }

        private static void FillCompany(Form dialog, string name, string city, bool ok)
        {
            MainFormHarness.Get<TextBox>(dialog, "Tb_CompanyName").Text = name;
            MainFormHarness.Get<TextBox>(dialog, "Tb_City").Text = city;
            MainFormHarness.Get<NumericUpDown>(dialog, "Tb_SurfaceCompany").Text = "1234";
            Button button = MainFormHarness.Get<Button>(dialog, ok ? "Btn_OK" : "Btn_Cancle");
            // Clicked after the timer tick returns, so the tick can answer the notice OK opens.
            dialog.BeginInvoke((Action)button.PerformClick);
        }

        private Form OpenCompanyData(Action<Form> fill)
        {
            Form shown = null;
            Answer(DialogResult.OK, () => Call("Tsmi_CompanyData_Click", null, EventArgs.Empty), f =>
            {
                if (f is ManageCompanyData)
                {
                    shown = f;
                    fill(f);
                }
                else
                {
                    f.DialogResult = DialogResult.OK;
                }
            });
            return shown;
        }

        [Test]
        public void CompanyDataKeptByOkStaysOverReopenAndSaveAndOpen_CancelChangesNothing()
        {
            BuildDiagram();
            OpenCompanyData(f => FillCompany(f, "Acme", "Delft", true));
            Assert.IsTrue((bool)Call("IsDocModified"));

            string reopened = null;
            OpenCompanyData(f => { reopened = MainFormHarness.Get<TextBox>(f, "Tb_City").Text; FillCompany(f, "Other", "Zwolle", false); });
            Assert.AreEqual("Delft", reopened);
            Assert.AreEqual("Acme", DataProvider.Companies[0].Bedrijfsnaam);

            string path = TempProject();
            SaveAs(path);
            Answer(DialogResult.No, () => Call("NewToolStripMenuItem_Click", null, EventArgs.Empty));
            Answer(DialogResult.OK, () => Call("OpenProject", path));

            string[] values = null;
            OpenCompanyData(f =>
            {
                values = new[] { MainFormHarness.Get<TextBox>(f, "Tb_CompanyName").Text, MainFormHarness.Get<TextBox>(f, "Tb_City").Text, MainFormHarness.Get<NumericUpDown>(f, "Tb_SurfaceCompany").Text };
                f.DialogResult = DialogResult.Cancel;
            });
            CollectionAssert.AreEqual(new[] { "Acme", "Delft", "1234" }, values);
        }
    }
}
