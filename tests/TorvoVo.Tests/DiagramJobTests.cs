/*
 * The diagram-building jobs of the main window: placing each unit type
 * from its toolbar button, linking units and the link context menu, the unit properties panel,
 * the substance and recipe editors, renaming a unit in place, and the sub-diagram editors of the
 * three storage units. Each test drives MainForm, its GraphView and the dialogs they open; modal
 * dialogs are handled in code while they are shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.DataModel;
using TorvoVo.DataUtils;
using TorvoVo.Database;
using TorvoVo.nodes;
using TorvoVo.Resources;
using TorvoVo.subgraphing;

namespace TorvoVo.Tests
{
    /// <summary>
    /// The form, view and MainFormHarness used throughout come from MainFormFixture.
    /// </summary>
    [TestFixture]
    public class DiagramJobTests : MainFormFixture
    {
        [SetUp]
        public void NewProject()
        {
            refusals.Clear();
            // Dialogs are answered by the tests themselves; a harness answer left from another
            // fixture would close them.
            MainFormHarness.AnswerDialogs(DialogResult.None);
            // If New shows a modal question, it is answered No, which leaves an empty diagram for
            // the test.
            Modal(() => Menu("NewToolStripMenuItem_Click"), f => f.DialogResult = DialogResult.No);
        }

        private void Menu(string handler)
        {
            // The handler is called by name with a null sender and empty event args, as a menu
            // click would call it.
            MainFormHarness.Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs open; the n-th modal window it shows is handed to acts[n], every further one
        /// (message boxes) is closed with OK. Returns the texts shown in those further windows.
        /// Windows still open after 20 seconds are cancelled and noted, so a test never hangs.
        /// </summary>
        private static List<string> Modal(Action open, params Action<Form>[] acts)
        {
            // Windows already open are excluded, so only windows opened by open() are handled.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            List<Form> seen = new List<Form>();
            List<string> messages = new List<string>();
            // A WinForms Timer ticks on the UI thread through the message loop, so it keeps
            // ticking while open() blocks inside a modal dialog's own loop.
            using (Timer timer = new Timer { Interval = 50 })
            using (Timer watchdog = new Timer { Interval = 20000 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied with ToArray first, because acts and closed
                    // dialogs change Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible && !seen.Contains(x) && !before.Contains(x)).ToArray())
                    {
                        seen.Add(f);
                        // For example, with one act, an editor followed by a message box: the
                        // editor is passed to acts[0], and the message box is recorded and closed
                        // with OK.
                        if (seen.Count <= acts.Length)
                        {
                            // The timer pauses while an act runs, because acts pump messages and
                            // open their own dialogs, and those must not be taken by this tick.
                            timer.Stop();
                            acts[seen.Count - 1](f);
                            timer.Start();
                        }
                        else
                        {
                            // Mono's message box keeps its text in a field, not in a control.
                            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            messages.Add((text != null ? text.GetValue(f) + " " : "") + f.Text);
                            // Setting DialogResult on a modal form closes it.
                            f.DialogResult = DialogResult.OK;
                        }
                    }
                };
                watchdog.Tick += (s, e) =>
                {
                    watchdog.Stop();
                    foreach (Form f in seen.Where(x => x.Visible))
                    {
                        messages.Add("left open: " + f.Text);
                        f.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                watchdog.Start();
                // open() returns only after all of its dialogs have closed, and the two timers are
                // disposed after that.
                open();
            }
            return messages;
        }

        /// <summary>Presses an editor's accept button; a refused accept cancels the editor.</summary>
        private void Accept(Form editor, string button)
        {
            // No act is passed, so any window the accept button opens is counted as a refusal
            // message.
            List<string> said = Modal(() => ToolButton(editor, button));
            if (said.Count > 0)
            {
                refusals.AddRange(said);
                // Cancelling the editor lets the outer Modal call return, so the test goes on and
                // reports the refusal.
                editor.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Collects refusal messages across one test; SetUp clears it, and tests assert that it is
        /// empty.
        /// </summary>
        private List<string> refusals = new List<string>();

        private void Mouse(GoView v, string handler, int clicks, Point p)
        {
            // The view's protected mouse handlers are called by name with the left button, the
            // given click count and zero wheel delta.
            MainFormHarness.Call(v, handler, new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0));
        }

        private void Click(GoView v, PointF doc, int clicks = 1)
        {
            // Mouse events use view pixels, so the document point is converted first.
            Point p = v.ConvertDocToView(doc);
            Mouse(v, "OnMouseDown", clicks, p);
            Mouse(v, "OnMouseUp", clicks, p);
        }

        /// <summary>A toolbar button, then a click on the diagram background.</summary>
        private APUNode Place(ToolStripItem button, float x, float y)
        {
            // The button selects the unit type, the background click drops the unit, and the last
            // APUNode in the document is taken to be the new one.
            button.PerformClick();
            Click(view, new PointF(x, y));
            return view.Document.OfType<APUNode>().Last();
        }

        private ToolStripItem Button(string strip, int index)
        {
            // The index counts only ToolStripButtons, so separators and other item kinds in the
            // strip are skipped.
            return MainFormHarness.Get<ToolStrip>(form, strip).Items.OfType<ToolStripButton>().ElementAt(index);
        }

        private APUNode Place(int riskButton, float x, float y) { return Place(Button("toolStrip4", riskButton), x, y); }

        /// <summary>
        /// Button indexes in toolStrip4; the tests cast the units these place to BulkOpslagNode and
        /// ProductieUnitNode.
        /// </summary>
        private const int Bulkopslag = 0, Stukgoedopslag = 1, ProductieUnit = 2, Leiding = 3;

        [Test]
        public void EachToolbarButtonPlacesItsUnitWithItsOwnIdAndLegendEntry()
        {
            // Three strips hold 9, 7 and 7 buttons, 23 in all, and their units' ids begin with R,
            // D and W. Each strip gets its own row, 120 apart, with units 90 apart.
            var strips = new[] { new { Name = "toolStrip4", Count = 9, Id = "R" }, new { Name = "toolStrip3", Count = 7, Id = "D" }, new { Name = "toolStrip1", Count = 7, Id = "W" } };
            CheckedListBox legend = MainFormHarness.Get<CheckedListBox>(form, "myLegenda");
            int row = 0;
            foreach (var strip in strips)
            {
                for (int i = 0; i < strip.Count; i++)
                {
                    APUNode unit = Place(Button(strip.Name, i), 60 + 90 * i, 60 + 120 * row);
                    // The type name is the failure message, so a failing assert names the unit.
                    Assert.AreEqual(strip.Id, unit.UniqueId.Substring(0, 1), unit.GetType().Name);
                    Assert.AreEqual(unit.UniqueId, unit.BottomLabel.Text);
                    Assert.Contains(unit.GetType().Name, legend.Items);
                    // A placed unit's type appears in the legend and is checked there.
                    Assert.IsTrue(legend.GetItemChecked(legend.Items.IndexOf(unit.GetType().Name)));
                }
                row++;
            }
            List<APUNode> units = view.Document.OfType<APUNode>().ToList();
            // The 23 units have 23 distinct types and 23 distinct ids.
            Assert.AreEqual(23, units.Count);
            Assert.AreEqual(23, units.Select(u => u.GetType()).Distinct().Count());
            Assert.AreEqual(23, units.Select(u => u.UniqueId).Distinct().Count());

            // One click places one unit.
            Click(view, new PointF(500, 500));
            // The placing tool does not stay active after a drop: a further background click adds
            // nothing.
            Assert.AreEqual(23, view.Document.OfType<APUNode>().Count());
        }

        [Test]
        public void ALinkIsDrawnBetweenPortsAndItsContextMenuChangesItUndoably()
        {
            APUNode from = Place(Leiding, 60, 60);
            APUNode to = Place(Button("toolStrip1", 2), 260, 260);
            // The drag starts at the pipe's first right port and ends at the target's first port,
            // both in view coordinates.
            Point a = view.ConvertDocToView(from.GetRightPort(0).Center), b = view.ConvertDocToView(((GoObject)to.Ports.First()).Center);
            Mouse(view, "OnMouseDown", 1, a);
            // A move halfway between the ports comes before the move onto the target port.
            Mouse(view, "OnMouseMove", 0, new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2));
            Mouse(view, "OnMouseMove", 0, b);
            Mouse(view, "OnMouseUp", 1, b);

            GraphLink link = view.Document.OfType<GraphLink>().Single();
            Assert.AreSame(to, link.ToNode);
            Assert.IsTrue(link.Orthogonal);
            Assert.AreEqual(GeneralForm.Status_Insert_Link, MainFormHarness.Get<ToolStripStatusLabel>(form, "L_Message").Text);
            GoStroke stroke = link.RealLink;
            // The route is saved point by point so that undo can be checked against it.
            PointF[] route = Enumerable.Range(0, stroke.PointsCount).Select(stroke.GetPoint).ToArray();

            // Insert Point, at the mouse on the middle segment: a pair of points.
            PointF mid = new PointF((route[2].X + route[3].X) / 2, (route[2].Y + route[3].Y) / 2);
            // The mouse is moved to the segment first, because Insert Point acts at the mouse
            // position.
            Mouse(view, "OnMouseMove", 0, view.ConvertDocToView(mid));
            Item(link, strings.ContextMenu_InsertPoint).PerformClick();
            Assert.AreEqual(route.Length + 2, stroke.PointsCount);
            Menu("undoToolStripMenuItem_Click");
            Assert.AreEqual(route.Length, stroke.PointsCount);

            // Remove Segment is offered once there are points to remove.
            Assert.IsNull(Item(link, strings.ContextMenu_RemoveSegment));
            Item(link, strings.ContextMenu_InsertPoint).PerformClick();
            Item(link, strings.ContextMenu_RemoveSegment).PerformClick();
            // Remove Segment takes away both inserted points. The first undo restores them, and
            // the second undoes the insert, which leaves the saved route.
            Assert.AreEqual(route.Length, stroke.PointsCount);
            Menu("undoToolStripMenuItem_Click");
            Assert.AreEqual(route.Length + 2, stroke.PointsCount);
            Menu("undoToolStripMenuItem_Click");

            // Orthogonal Off routes straight from port to port; undone it is orthogonal again.
            Item(link, strings.ContextMenu_OrthogonalOff).PerformClick();
            Assert.IsFalse(link.Orthogonal);
            Assert.Less(stroke.PointsCount, route.Length);
            // The command runs outside a transaction, so the flag and the new route may be two
            // undo steps.
            for (int i = 0; i < 2 && !link.Orthogonal; i++) Menu("undoToolStripMenuItem_Click");
            // After the undo the route must match the saved one point for point.
            CollectionAssert.AreEqual(route, Enumerable.Range(0, stroke.PointsCount).Select(stroke.GetPoint).ToArray());

            Item(link, strings.ContextMenu_Delete).PerformClick();
            Assert.AreEqual(0, view.Document.OfType<GraphLink>().Count());
            Menu("undoToolStripMenuItem_Click");
            Assert.AreEqual(1, view.Document.OfType<GraphLink>().Count());
        }

        private MenuItem Item(GraphLink link, string text)
        {
            // The menu is built again on every call, so its items follow the link's current state.
            // FirstOrDefault returns null when no item has the given text.
            return link.GetContextMenu(view).MenuItems.Cast<MenuItem>().FirstOrDefault(m => m.Text == text);
        }

        private myPropertyBrowser Properties { get { return MainFormHarness.Get<myPropertyBrowser>(form, "myUnitProperties"); } }

        private DataGridView Row(string property)
        {
            // Each property is its own one-row grid: cell 0 holds the name, cell 1 the unit and
            // cell 2 the value. Single throws unless exactly one grid has that name.
            return Properties.myGrids.Single(g => property.Equals(g.Rows[0].Cells[0].Value));
        }

        /// <summary>Types into the value cell and ends the edit; returns the messages shown.</summary>
        private List<string> Type(string property, string text)
        {
            DataGridView grid = Row(property);
            // Focus and CurrentCell are set before BeginEdit, so an editing control exists to type
            // into.
            grid.Focus();
            grid.CurrentCell = grid.Rows[0].Cells[2];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // EndEdit runs inside Modal, because validation may show a message box, and its text
            // is returned.
            return Modal(() => grid.EndEdit());
        }

        /// <summary>Picks an entry of a drop-down cell (1: unit, 2: value) and ends the edit.</summary>
        private void Choose(string property, int column, string shown)
        {
            DataGridView grid = Row(property);
            grid.Focus();
            grid.CurrentCell = grid.Rows[0].Cells[column];
            grid.BeginEdit(true);
            ComboBox box = (ComboBox)grid.EditingControl;
            // FindStringExact returns -1 when no entry matches, which leaves no selection.
            box.SelectedIndex = box.FindStringExact(shown);
            grid.EndEdit();
        }

        [Test]
        public void ClickingAUnitShowsItsDataWhichTheGridEditsChecksAndConverts()
        {
            BulkOpslagNode bulk = (BulkOpslagNode)Place(Bulkopslag, 60, 60);
            APUNode pipe = Place(Leiding, 260, 60);
            APUData data = bulk.data;
            // The volume property is found by reflection, through the display name it has in the
            // grid.
            PropertyDataStruct volume = data.GetType().GetProperties().Select(p => p.GetValue(data) as PropertyDataStruct)
                .First(p => p != null && p.propertyName == "Bergend volume");

            // The panel follows the selection: pipe, then bulk, then nothing after a background
            // click, with no grids shown.
            Click(view, pipe.Icon.Center);
            Assert.AreSame(pipe.data, Properties.SelectedObject);
            Click(view, bulk.Icon.Center);
            Assert.AreSame(data, Properties.SelectedObject);
            Assert.AreEqual("Bulkopslag", Row("Naam").Rows[0].Cells[2].Value);
            Click(view, new PointF(500, 400));
            Assert.IsNull(Properties.SelectedObject);
            Assert.IsEmpty(Properties.myGrids);
            Click(view, bulk.Icon.Center);

            // Text that is not a number shows one message naming the invalid input, and afterwards
            // the stored value is NoData.
            List<string> said = Type("Bergend volume", "abc");
            Assert.AreEqual(1, said.Count);
            StringAssert.Contains(GeneralForm.MSG_InvalidInput, said[0]);
            Assert.AreEqual(strings.NoData, volume.propertyValue);

            // The unit is selected again, so its grids are shown afresh from the data before the
            // next edit.
            Click(view, bulk.Icon.Center);
            CollectionAssert.IsEmpty(Type("Bergend volume", "12"));
            Assert.AreEqual("12", volume.propertyValue);
            // An empty text sets the value back to NoData.
            Type("Bergend volume", "");
            Assert.AreEqual(strings.NoData, volume.propertyValue);
            Click(view, bulk.Icon.Center);
            Type("Bergend volume", "12");

            LimitRange[] ranges = DataProvider.LimitRanges;
            // A single range of 0 to 1000 replaces the loaded ones; the finally block restores
            // them, so other tests keep the ranges from the database.
            DataProvider.LimitRanges = new[] { new LimitRange { Unitname = "bulkopslag", Property = "Bergend volume", Minvalue = 0, Maxvalue = 1000 } };
            try
            {
                // 5000 is above the maximum, so one message names 1000 and the value stays "12".
                said = Type("Bergend volume", "5000");
                Assert.AreEqual(1, said.Count);
                StringAssert.Contains("1000", said[0]);
                Assert.AreEqual("12", volume.propertyValue);
            }
            finally
            {
                DataProvider.LimitRanges = ranges;
            }

            Click(view, bulk.Icon.Center);
            // Picking the unit converts the shown value: 12 becomes 12000 in l, and the data's
            // unit changes to l.
            Choose("Bergend volume", 1, "l");
            Assert.AreEqual("12000", Row("Bergend volume").Rows[0].Cells[2].Value.ToString());
            Assert.AreEqual("l", volume.propertyUnit);

            Choose("Blusstof", 2, "Schuim");
            PropertyDataStruct blusstof = data.GetType().GetProperties().Select(p => p.GetValue(data) as PropertyDataStruct)
                .First(p => p != null && p.propertyName == "Blusstof");
            // The stored value is the enum key, whose display text is "Schuim".
            Assert.AreEqual("Schuim", blusstof.propertyValueEnum[blusstof.propertyValue]);
            Click(view, new PointF(500, 400));
            Click(view, bulk.Icon.Center);
            // After deselecting and selecting again, the grid shows the stored key.
            Assert.AreEqual(blusstof.propertyValue, Row("Blusstof").Rows[0].Cells[2].Value);
        }

        private static void Press(Control button)
        {
            // OnClick is called directly; Button.PerformClick would do nothing unless the button
            // were visible and enabled.
            MainFormHarness.Call(button, "OnClick", EventArgs.Empty);
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Lists every descendant control, depth first and lazily, through recursion.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        private static void ToolButton(Form f, string name)
        {
            // Takes the first item with that name from all tool strips in the form; First throws
            // if there is none.
            All(f).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name).PerformClick();
        }

        /// <summary>In a substance editor: Add, pick the substance in the new row, Accept.</summary>
        private void AddSubstanceRow(Form editor)
        {
            // Pending messages are handled first, so the newly shown editor finishes loading
            // before its table is read.
            Application.DoEvents();
            DataTable rows = ((forms.BasicStoffenEdit)editor).DataSource;
            ToolButton(editor, "AddButton");
            // Add appends a row, and the new last row gets the substance that the test registered
            // with AddValidSubstance.
            rows.Rows[rows.Rows.Count - 1]["col01"] = "tolueen";
            Accept(editor, "btnAccept");
        }

        /// <summary>
        /// In a recipe editor: names the recipe, fills its composition through the row's "..."
        /// button and accepts.
        /// </summary>
        private void AddRecipe(Form editor, string name)
        {
            Application.DoEvents();
            DataTable recipes = ((forms.BasicStoffenEdit)editor).DataSource;
            // A row is added only when the table has fewer than two, and row 1 is the one filled
            // in.
            if (recipes.Rows.Count < 2) ToolButton(editor, "AddButton");
            DataRow recipe = recipes.Rows[1];
            recipe["col01"] = name;
            // The composition button is the one whose Tag equals the recipe's StofNo;
            // Convert.ToString turns a null Tag into an empty string, which never matches.
            Button composition = All(editor).OfType<Button>().First(b => recipe["StofNo"].ToString().Equals(Convert.ToString(b.Tag)));
            Modal(() => Press(composition), AddSubstanceRow);
            Accept(editor, "btnAccept");
        }

        private string SaveAndOpenAgain()
        {
            string path = Path.Combine(Path.GetTempPath(), "diagram-" + Guid.NewGuid() + ".sdf");
            // The current project file is copied to a temp path first, and SaveProject then writes
            // into that copy.
            File.Copy(MainFormHarness.Get<string>(form, "DataSourceFilePath"), path, true);
            Modal(() => MainFormHarness.Call(form, "SaveProject", path));
            Modal(() => Menu("NewToolStripMenuItem_Click"), f => f.DialogResult = DialogResult.No);
            // New answered No must leave an empty diagram, so anything found after OpenProject
            // came from the file.
            Assert.AreEqual(0, view.Document.Count);
            Modal(() => MainFormHarness.Call(form, "OpenProject", path));
            // The path is returned so that the caller can delete the copy.
            return path;
        }

        [Test]
        public void SubstanceAndRecipeRowsAddedInTheEditorsAreCountedAndSurviveSaveAndOpen()
        {
            // Registering the substance lets the editors accept rows that name it.
            MainFormHarness.AddValidSubstance("tolueen");
            LeidingNode pipe = (LeidingNode)Place(Leiding, 60, 60);
            ProductieUnitNode production = (ProductieUnitNode)Place(ProductieUnit, 260, 60);
            LeidingData pipeData = (LeidingData)pipe.data;
            Click(view, pipe.Icon.Center);
            Assert.AreEqual("Aantal: 0", Row("Stoffen").Rows[0].Cells[2].Value);

            // The editor opened from the property's button is handled by AddSubstanceRow.
            Modal(() => Press(pipeData.Stoffen.propertyButton), AddSubstanceRow);
            CollectionAssert.IsEmpty(refusals);
            Assert.AreEqual("Aantal: 1", pipeData.Stoffen.propertyValue);
            Assert.AreEqual("Aantal: 1", Row("Stoffen").Rows[0].Cells[2].Value);
            // the new row's chance of 100 o/o is a whole one
            string chanceUnit = pipeData.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(';')[0];
            Assert.AreEqual(1d, Utility.UnitHelper.GetToStandardValue(100, chanceUnit), 1e-9);

            // The two reactors, as the production unit's editor shows them.
            BatchReactorNode batch = new BatchReactorNode();
            ContinuReactorNode continuous = new ContinuReactorNode();
            BatchReactorData batchData = (BatchReactorData)batch.data;
            ContinuReactorData continuousData = (ContinuReactorData)continuous.data;
            // showButton is called on each reactor's data before its Recepten button is pressed,
            // as the production unit's editor does.
            batchData.showButton();
            continuousData.showButton();
            Modal(() => Press(batchData.Recepten.propertyButton), f => AddRecipe(f, "batch A"));
            Modal(() => Press(continuousData.Recepten.propertyButton), f => AddRecipe(f, "continu B"));
            CollectionAssert.IsEmpty(refusals);
            Assert.AreEqual("Recepten: 1", batchData.Recepten.propertyValue);
            Assert.AreEqual("Recepten: 1", continuousData.Recepten.propertyValue);
            // The reactors are serialised straight into the production unit's buffer, without
            // going through its sub-diagram editor.
            GraphDoc inner = new GraphDoc();
            inner.Add(batch);
            inner.Add(continuous);
            MemoryStream stream = new MemoryStream();
            inner.Store(stream, "");
            production.graphDocBuffer = stream.ToArray();

            File.Delete(SaveAndOpenAgain());

            // Data is read again from the reopened diagram, because the earlier objects belonged
            // to the diagram that New discarded.
            pipeData = (LeidingData)view.Document.OfType<LeidingNode>().Single().data;
            Assert.AreEqual("Aantal: 1", pipeData.Stoffen.propertyValue);
            Assert.AreEqual("tolueen", pipeData.StoffenSubData.Rows[1]["col01"]);
            production = view.Document.OfType<ProductieUnitNode>().Single();
            GraphDoc reactors = GraphDoc.Load(new MemoryStream(production.graphDocBuffer), "");
            foreach (var reactor in new[] { new { Data = (ProdInstUnitData)reactors.OfType<BatchReactorNode>().Single().data, Name = "batch A" },
                new { Data = (ProdInstUnitData)reactors.OfType<ContinuReactorNode>().Single().data, Name = "continu B" } })
            {
                Assert.AreEqual("Recepten: 1", RecipeCount(reactor.Data));
                Assert.AreEqual(reactor.Name, reactor.Data.ReceptenSubData.Rows[1]["col01"]);
                // StofRegisters maps a recipe's StofNo to its composition table.
                DataTable composition = reactor.Data.StofRegisters.First(r => r.Key == reactor.Data.ReceptenSubData.Rows[1]["StofNo"].ToString()).Value;
                Assert.AreEqual("tolueen", composition.Rows[1]["col01"]);
            }
        }

        private static string RecipeCount(ProdInstUnitData data)
        {
            // Recepten is looked up on the runtime type of data, because the parameter is typed as
            // ProdInstUnitData.
            return ((PropertyDataStruct)data.GetType().GetProperty("Recepten").GetValue(data)).propertyValue;
        }

        private void Rename(APUNode unit, string text)
        {
            Click(view, unit.Icon.Center);
            // F2 on the selected unit opens an in-place TextBox in the view, and
            // FinishEditing(true) commits its text.
            MainFormHarness.Call(view, "OnKeyDown", new KeyEventArgs(Keys.F2));
            view.Controls.OfType<TextBox>().Single().Text = text;
            MainFormHarness.Call(view, "FinishEditing", true);
        }

        [Test]
        public void RenamingAUnitInPlaceSetsItsIdNameOrDescriptionByTheLabelMode()
        {
            // BottomLabelType is static, so the mode is set here rather than taken from an earlier
            // test.
            MainForm.BottomLabelType = UnitBottomLabelType.ShortName;
            APUNode pipe = Place(Leiding, 60, 60);
            APUNode bulk = Place(Bulkopslag, 260, 60);

            Rename(pipe, "L1");
            Assert.AreEqual("L1", pipe.UniqueId);
            // Each toggle moves the label mode on one step. From ShortName, a rename sets the id,
            // then the name, then the description, and a third toggle shows the id again.
            Menu("Tsmi_ToggleName_Click");
            Rename(pipe, "Hoofdleiding");
            Assert.AreEqual("Hoofdleiding", pipe.data.naam.propertyValue);
            Assert.AreEqual("Hoofdleiding", Row("Naam").Rows[0].Cells[2].Value);
            Menu("Tsmi_ToggleName_Click");
            Rename(pipe, "naar het kanaal");
            Assert.AreEqual("naar het kanaal", pipe.data.omschrijving.propertyValue);
            Assert.AreEqual("naar het kanaal", Row("Omschrijving").Rows[0].Cells[2].Value);
            Menu("Tsmi_ToggleName_Click");

            // The second unit is untouched: its label is still its id and its name is the default.
            Assert.AreEqual("L1", pipe.BottomLabel.Text);
            Assert.AreEqual("Hoofdleiding", pipe.data.naam.propertyValue);
            Assert.AreEqual(bulk.UniqueId, bulk.BottomLabel.Text);
            Assert.AreEqual("Bulkopslag", bulk.data.naam.propertyValue);
        }

        /// <summary>
        /// Gives every shown property of the data a value: "1" where it has none, the second
        /// entry where a list still shows its first ("not filled in"), one substance row and one
        /// recipe row.
        /// </summary>
        private static void Fill(APUData data)
        {
            foreach (PropertyDataStruct p in data.GetType().GetProperties().Select(x => x.GetValue(data) as PropertyDataStruct).Where(x => x != null && x.propertyVisible))
            {
                // Only visible properties are filled. NoData becomes "1", and a list still on its
                // first key moves to its second.
                if (p.propertyValue == strings.NoData) p.propertyValue = "1";
                if (p.propertyValueEnum != null && p.propertyValueEnum.Count > 1 && p.propertyValue == p.propertyValueEnum.Keys.First())
                    p.propertyValue = p.propertyValueEnum.Keys.ElementAt(1);
            }
            // Rows are added only to the tables this data has.
            if (data.StoffenSubData != null)
            {
                DataRow row = data.StoffenSubData.NewRow();
                row["col01"] = "tolueen";
                data.StoffenSubData.Rows.Add(row);
            }
            if (data.ReceptenSubData != null)
            {
                DataRow row = data.ReceptenSubData.NewRow();
                row["col01"] = "recept";
                data.ReceptenSubData.Rows.Add(row);
            }
        }

        /// <summary>
        /// Double-clicks the unit and hands its sub-diagram editor and that editor's view to act.
        /// </summary>
        private List<string> SubDiagram(APUNode unit, Action<Form, GraphView> act)
        {
            // A double-click opens the storage's sub-diagram editor modally, and Field finds the
            // editor's GraphView.
            return Modal(() => Click(view, unit.Icon.Center, 2), f => act(f, Field<GraphView>(f)));
        }

        private static T Field<T>(object o)
        {
            // Returns the first field of the object's own type that is assignable to T. Private
            // fields of base classes are not listed, and First throws when none matches.
            return (T)o.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(f => typeof(T).IsAssignableFrom(f.FieldType)).GetValue(o);
        }

        [Test]
        public void DoubleClickedStoragesKeepTheUnitsAcceptedInTheirSubDiagrams()
        {
            MainFormHarness.AddValidSubstance("tolueen");
            // Each storage has its sub-unit buttons and the node types expected from them, in
            // order; the same button pressed twice places two units of one type.
            var storages = new[]
            {
                new { Unit = Place(Bulkopslag, 60, 60), Buttons = new[] { "bulkOpslagTankButton", "bulkOpslagTankButton" }, Types = new[] { typeof(BulkOpslagTankNode), typeof(BulkOpslagTankNode) } },
                new { Unit = Place(ProductieUnit, 260, 60), Buttons = new[] { "batchReactorButton", "continuReactorButton", "afvulUnitButton" }, Types = new[] { typeof(BatchReactorNode), typeof(ContinuReactorNode), typeof(AfvulUnitNode) } },
                new { Unit = Place(Stukgoedopslag, 460, 60), Buttons = new[] { "opslagsectieButton", "opslagsectieButton" }, Types = new[] { typeof(OpslagsectieNode), typeof(OpslagsectieNode) } },
            };
            foreach (var storage in storages)
            {
                List<string> refused = null;
                SubDiagram(storage.Unit, (editor, sub) =>
                {
                    Assert.AreEqual(storage.Unit.Text, editor.Text);
                    for (int i = 0; i < storage.Buttons.Length; i++)
                    {
                        ToolButton(editor, storage.Buttons[i]);
                        // Sub-units are placed 80 apart, in the order their buttons are pressed.
                        Click(sub, new PointF(40 + 80 * i, 60));
                    }
                    List<APUNode> placed = sub.Document.OfType<APUNode>().ToList();
                    CollectionAssert.AreEqual(storage.Types, placed.Select(u => u.GetType()));
                    // The first unit gets a description, so the test can check that it survives
                    // being accepted and reopened.
                    placed[0].data.omschrijving.propertyValue = "eerste";
                    // The first accept, on unfilled units, must be refused with exactly one
                    // message. If the editor is still open, every unit is filled and accepted
                    // again, and any further refusal is recorded before the editor is cancelled.
                    refused = Modal(() => MainFormHarness.Call(editor, "Menu_Accept_Click", null, EventArgs.Empty));
                    if (editor.Visible)
                    {
                        placed.ForEach(u => Fill(u.data));
                        refusals.AddRange(Modal(() => MainFormHarness.Call(editor, "Menu_Accept_Click", null, EventArgs.Empty)));
                        if (editor.Visible) editor.DialogResult = DialogResult.Cancel;
                    }
                });
                CollectionAssert.IsEmpty(refusals);
                Assert.AreEqual(1, refused.Count, storage.Unit.GetType().Name);
                // An accepted sub-diagram is stored in the storage's buffer.
                Assert.IsNotNull(storage.Unit.graphDocBuffer, storage.Unit.GetType().Name);

                List<APUNode> reopened = null;
                SubDiagram(storage.Unit, (editor, sub) =>
                {
                    reopened = sub.Document.OfType<APUNode>().ToList();
                    // Cancel closes the editor without changing the stored sub-diagram.
                    MainFormHarness.Call(editor, "Menu_Cancel_Click", null, EventArgs.Empty);
                });
                // Reopening shows the same unit types in order, and the first one keeps its
                // description.
                CollectionAssert.AreEqual(storage.Types, reopened.Select(u => u.GetType()));
                Assert.AreEqual("eerste", reopened[0].data.omschrijving.propertyValue);
            }
        }
    }
}
