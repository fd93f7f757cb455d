/*
 * Each test works on its own copy of the Proteus.sdf template, points DataProvider at that copy
 * and registers a stub that records what the dialogs report through AppStatus. For the modal
 * substance editor, WhenShown starts a Windows Forms timer before the test calls data.bt_Click.
 * That call opens the dialog and returns only when it closes, and the timer's ticks run inside the
 * dialog's own message loop, where they click its buttons. ManageComponents is instead shown
 * without a modal loop and driven through its toolstrip buttons by name. The tests then check
 * DataProvider, sometimes after writing the project to disk and reloading it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.DataUtils;
using TorvoVo.forms;

namespace TorvoVo.Tests
{
    /// <summary>
    /// Windows Forms controls and dialogs need a single-threaded apartment, so every test in the
    /// fixture runs on an STA thread.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class FormsEditorTests
    {
        /// <summary>
        /// Temporary copy made in SetUp and deleted in TearDown, so no test sees another test's
        /// changes.
        /// </summary>
        private string projectFile;

        /// <summary>
        /// Records what the dialogs report to the main window.
        /// </summary>
        private class App : IAppStatus
        {
            /// <summary>
            /// Written by SetCurrentDocModified; the ManageComponents test expects it to be true
            /// after Accept.
            /// </summary>
            public bool Modified;
            /// <summary>
            /// The remaining members return fixed values or do nothing, since these tests only look
            /// at the modified flag.
            /// </summary>
            public string CurrentProjectName { get { return ""; } }
            public GoView CurrentView { get { return null; } }
            public UnitBottomLabelType NodeBottomLabelType { get { return UnitBottomLabelType.Name; } }
            public bool IsShowLabel { get { return true; } }
            public void SetCurrentDocModified(bool flag) { Modified = flag; }
            public void SetStatusMessage(string msg) { }
            public void SetStatusZoom(float scale) { }
            public void SetCurrentDocument(GoDocument doc) { }
            public void RefreshTwinkleNodeList() { }
        }

        private App app;

        [SetUp]
        public void OpenCopyOfTemplate()
        {
            // A GUID file name gives every test a fresh copy even when earlier copies were not
            // deleted.
            projectFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
            // File.Copy throws if the template is missing from App_Data beside the test assembly,
            // which fails the test in SetUp.
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "App_Data", "Proteus.sdf"), projectFile);
            Load();
            app = new App();
            // From here on, the dialogs report to this recording stub instead of a main window.
            AppStatus.Initialize(app);
        }

        [TearDown]
        public void DeleteCopy()
        {
            File.Delete(projectFile);
        }

        private void Load()
        {
            // FilePath and the entities both point at the copy; Load is also called again after a
            // save, to read back what reached the file.
            DataProvider.FilePath = projectFile;
            DataProvider.ProteusEntities = new ProteusEntities("Data Source=" + projectFile);
            // ReloadData reports failure as false, and the assertion stops the test at that point.
            Assert.IsTrue(DataProvider.ReloadData());
        }

        /// <summary>
        /// Runs act on the first open form of type T once ready says it is shown.
        /// </summary>
        private static void WhenShown<T>(Func<T, bool> ready, Action<T> act) where T : Form
        {
            // This timer ticks on the UI thread through whichever message loop is running, so it
            // still fires while a modal dialog's loop holds the test's call.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // When no visible form is ready yet, the tick returns and polling goes on every 50
                // ms.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && ready(f));
                if (form == null) return;
                // The timer is disposed before act, so act runs once even if it pumps messages
                // that would raise another tick.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search includes nested children; when no control has the name, indexing [0]
            // throws, which fails the test.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Click(Form form, string name)
        {
            // Only items of ToolStrips placed directly on the form are searched; First throws if
            // no item has the name.
            form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name).PerformClick();
        }

        private static bool GridReady(StoffenEditorUserDefine editor)
        {
            DataGridView grid = Find<DataGridView>(editor, "dataGridView1");
            // The grid counts as ready once it is enabled and has its four columns, so the test
            // never clicks before the data is bound.
            return grid.Enabled && grid.Columns.Count == 4;
        }

        [Test]
        public void SubstanceEditorKeepsAnAddedRowThatTheUnitCounts()
        {
            // Makes "water" a known substance before the unit data is created.
            MainFormHarness.AddValidSubstance("water");
            UserDefinedData data = new UserDefinedData();
            // Row 0 of StoffenSubData holds the unit row, so a new unit counts 0 substances and
            // added substances start at row 1.
            Assert.AreEqual("Aantal: 0", data.Stoffen.propertyValue);

            // Scheduled before bt_Click, because that call shows the editor modally and returns
            // only after the dialog has closed.
            WhenShown<StoffenEditorUserDefine>(GridReady, editor =>
            {
                Click(editor, "AddButton");
                // The added row is index 1 because index 0 is the unit row.
                editor.DataSource.Rows[1]["col01"] = "water";
                Click(editor, "btnAccept");
            });
            data.bt_Click(null, null);

            Assert.AreEqual("Aantal: 1", data.Stoffen.propertyValue);
            Assert.AreEqual("water", data.StoffenSubData.Rows[1]["col01"]);
            // The fraction column of the accepted row holds 100 even though the test never set it.
            Assert.AreEqual(100f, data.StoffenSubData.Rows[1]["col02"]);
            // Unchanged means the accepted rows were committed, not left as Added.
            Assert.AreEqual(DataRowState.Unchanged, data.StoffenSubData.Rows[1].RowState);
        }

        [Test]
        public void SubstanceEditorDropsAddedRowsOnCancel()
        {
            UserDefinedData data = new UserDefinedData();

            WhenShown<StoffenEditorUserDefine>(GridReady, editor =>
            {
                Click(editor, "AddButton");
                Click(editor, "btnCancel");
            });
            data.bt_Click(null, null);

            // After a cancel only the unit row is left.
            Assert.AreEqual(1, data.StoffenSubData.Rows.Count);
            Assert.AreEqual("Aantal: 0", data.Stoffen.propertyValue);
        }

        [Test]
        public void SubstanceEditorStoresTheChosenUnitsInTheUnitRow()
        {
            UserDefinedData data = new UserDefinedData();
            // extraInfo on the unit row stores the weight and time units joined by ';'.
            string[] units = data.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(';');
            Assert.AreEqual(new[] { "ton", "uur" }, units);

            WhenShown<StoffenEditorUserDefine>(GridReady, editor =>
            {
                // The first combo box is the weight unit; changing only it turns "ton;uur" into
                // "kg;uur" and leaves the time unit as it was.
                ComboBox weight = editor.ComboBoxes[0];
                weight.SelectedValue = "kg";
                Click(editor, "btnAccept");
            });
            data.bt_Click(null, null);

            Assert.AreEqual("kg;uur", data.StoffenSubData.Rows[0]["extraInfo"]);
        }

        private static ManageComponents OpenManageComponents()
        {
            ManageComponents form = new ManageComponents();
            // Show returns at once; DoEvents then processes the form's load, so its grids are
            // bound before the test uses them.
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void AddSubstance(ManageComponents form, string name)
        {
            // btnAddStof adds a row and makes its name cell current, and EndEdit commits the typed
            // name to the bound row.
            Click(form, "btnAddStof");
            DataGridView grid = Find<DataGridView>(form, "dgvComponents");
            grid.CurrentCell.Value = name;
            grid.EndEdit();
        }

        [Test]
        public void ManageComponentsAddsASubstanceThatTheSavedProjectHolds()
        {
            ManageComponents form = OpenManageComponents();
            AddSubstance(form, "Teststof");
            Click(form, "btnAccept");

            // Accept reports a modified document through AppStatus.
            Assert.IsTrue(app.Modified);
            // The tables are written to the .sdf file and then reloaded from it, which proves the
            // substance was saved and not only kept in memory.
            SqlCeHelper.UpdateTablesProject(SqlCeHelper.GetDataSource(projectFile));
            Load();
            Assert.IsTrue(DataProvider.Components.Any(c => c.Name == "Teststof"));

            ManageComponents again = OpenManageComponents();
            DataGridView grid = Find<DataGridView>(again, "dgvComponents");
            AddSubstance(again, "Tweede");
            // Making Teststof's name cell current selects the row that btnDelete removes.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == "Teststof").Cells["Name"];
            Click(again, "btnDelete");
            AddSubstance(again, "Derde");
            Click(again, "btnAccept");
            CollectionAssert.AreEquivalent(new[] { "Tweede", "Derde" }, DataProvider.Components.Select(c => c.Name));
            // Tweede and Derde, added before and after a delete, end up with different
            // ComponentIDs.
            Assert.AreEqual(2, DataProvider.Components.Select(c => c.ComponentID).Distinct().Count());
        }

        [Test]
        public void ManageComponentsRefusesADuplicateName()
        {
            ManageComponents first = OpenManageComponents();
            AddSubstance(first, "Teststof");
            Click(first, "btnAccept");

            ManageComponents second = OpenManageComponents();
            AddSubstance(second, "Teststof");
            // Any form other than ManageComponents is the refusal message; closing it when it
            // appears lets the Accept click return.
            WhenShown<Form>(f => !(f is ManageComponents), f => f.Close());
            Click(second, "btnAccept");

            // The refused dialog stays open, and the table still holds a single Teststof.
            Assert.IsTrue(second.Visible);
            Assert.AreEqual(1, DataProvider.ComponentsDt.Select("Name = 'Teststof'").Length);
            second.Close();
        }

        [Test]
        public void ManageComponentsComputesAMixtureFromItsComponents()
        {
            ManageComponents form = OpenManageComponents();
            DataGridView grid = Find<DataGridView>(form, "dgvComponents");
            AddSubstance(form, "A");
            // After AddSubstance the current row is the new one, and its DataBoundItem gives the
            // DataRow, so property values are set directly.
            DataRow a = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            a["Dichtheid"] = 1000.0;
            a["LC50Vis"] = 4.0;
            AddSubstance(form, "B");
            DataRow b = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            b["Dichtheid"] = 1000.0;
            b["LC50Vis"] = 16.0;
            Click(form, "btnAddMengsel");
            grid.CurrentCell.Value = "AB";
            grid.EndEdit();
            // A is chosen in the grid's combo box, where a choice arrives as the chosen name.
            DataGridView mixGrid = Find<DataGridView>(form, "dgvMixture");
            mixGrid.CurrentCell = mixGrid.Rows[mixGrid.NewRowIndex].Cells["colMixComponent"];
            mixGrid.BeginEdit(false);
            mixGrid.CurrentCell.Value = "A";
            ((DataRowView)mixGrid.CurrentRow.DataBoundItem)["Massafractie"] = 50.0;
            // The second part is added straight to the table behind the mixture grid, with B's
            // ComponentID, instead of through the combo box.
            DataView parts = (DataView)mixGrid.DataSource;
            DataRow part = parts.Table.NewRow();
            part["MixComponentID"] = b["ComponentID"];
            part["Massafractie"] = 50.0;
            parts.Table.Rows.Add(part);
            Click(form, "btnAccept");

            // Mass-weighted harmonic mean: 1 / (0.5 / 4 + 0.5 / 16) = 6.4.
            DataRow mixture = DataProvider.ComponentsDt.Select("Name = 'AB'")[0];
            Assert.AreEqual(6.4, (double)mixture["LC50Vis"], 1e-9);
            // Both densities are 1000, so the mixture's density is 1000 under any weighted
            // average.
            Assert.AreEqual(1000.0, (double)mixture["Dichtheid"], 1e-9);

            // Reopened, the mixture lists its two components.
            form = OpenManageComponents();
            grid = Find<DataGridView>(form, "dgvComponents");
            // Single throws if AB appears more than once; making its row current fills dgvMixture
            // with AB's parts.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => "AB".Equals(r.Cells["Name"].Value)).Cells["Name"];
            mixGrid = Find<DataGridView>(form, "dgvMixture");
            Assert.AreEqual(2, mixGrid.Rows.Cast<DataGridViewRow>().Count(r => 50.0.Equals(r.Cells["colMassafractie"].Value)));
            form.Dispose();
        }
    }
}
