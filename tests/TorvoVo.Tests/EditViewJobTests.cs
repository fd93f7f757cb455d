/*
 * The editing, view, layer, legend and panel commands of the main window, each run
 * through the menu handlers of MainForm or the GraphView on a fresh project with a few units.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.nodes;
using WeifenLuo.WinFormsUI.Docking;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class EditViewJobTests : MainFormFixture
    {
        [SetUp]
        public void NewProject()
        {
            MainFormHarness.AnswerDialogs(DialogResult.No);
            Menu("NewToolStripMenuItem_Click");
        }

        /// <summary>
        /// Every handler is called with a null sender and empty event args. The same helper also
        /// drives methods that are not click handlers, such as timer1_Tick and switchBackgroundOff,
        /// so those methods must not need a sender.
        /// </summary>
        private void Menu(string handler)
        {
            MainFormHarness.Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Reads a member of the form by name and casts it to T. This lets tests reach controls
        /// such as myLagen, myLegenda and L_Zoom that are not otherwise exposed.
        /// </summary>
        private T Field<T>(string name)
        {
            return MainFormHarness.Get<T>(form, name);
        }

        /// <summary>
        /// addCopyGoObject adds a copy of the prototype at the given point. The returned node is
        /// that copy, not the prototype, and the cast expects the copy to be an APUNode.
        /// </summary>
        private APUNode Place(APUNode prototype, float x, float y)
        {
            return (APUNode)view.Doc.addCopyGoObject(prototype, new PointF(x, y));
        }

        /// <summary>
        /// Connects the first right-hand port of one unit to the first port of the other. The link
        /// is added straight to the links layer, so no linking tool is involved, and First() throws
        /// if the target has no ports.
        /// </summary>
        private void Link(APUNode from, APUNode to)
        {
            GraphLink link = new GraphLink();
            link.FromPort = from.GetRightPort(0);
            link.ToPort = to.Ports.First();
            view.Document.LinksLayer.Add(link);
        }

        /// <summary>
        /// The selection is cleared before adding, so only the given objects are selected. They are
        /// added in argument order, and the alignment test relies on the first one being the
        /// reference unit.
        /// </summary>
        private void Select(params GoObject[] objects)
        {
            view.Selection.Clear();
            foreach (GoObject o in objects) view.Selection.Add(o);
        }

        /// <summary>
        /// Rebuilt on each access, so every count reflects the document after the last command.
        /// </summary>
        private List<APUNode> Units { get { return view.Document.OfType<APUNode>().ToList(); } }

        [Test]
        public void CopyPasteCutDeleteAndSelectAll()
        {
            APUNode sewer = Place(new RioolNode(), 50, 50);
            Place(new EstuariumNode(), 300, 50);
            Select(sewer);
            Menu("copyToolStripMenuItem_Click");
            Menu("pasteToolStripMenuItem_Click");

            // After pasting, the primary selection is expected to be the new copy. The three units
            // are the sewer, the estuarium and the copy.
            APUNode pasted = (APUNode)view.Selection.Primary;
            Assert.AreEqual(3, Units.Count);
            Assert.AreNotSame(sewer, pasted);
            // The copy must have its own data object and UniqueId, so editing one unit's
            // properties cannot change the other's.
            Assert.AreNotSame(sewer.data, pasted.data);
            Assert.AreNotEqual(sewer.UniqueId, pasted.UniqueId);

            // Cut removes only the selected copy, which leaves the two original units.
            Menu("cutToolStripMenuItem_Click");
            Assert.AreEqual(2, Units.Count);
            Menu("selectAllToolStripMenuItem_Click");
            Assert.AreEqual(2, view.Selection.Count);
            // Deleting the full selection must leave nothing in the document, not even a stray
            // label or port.
            Menu("deleteToolStripMenuItem_Click");
            Assert.AreEqual(0, view.Document.Count);
        }

        [Test]
        public void DeletingAGroupAsksFirst()
        {
            Select(Place(new RioolNode(), 50, 50), Place(new RioolNode(), 200, 50));
            Menu("groepeerUnitsMenuItem_Click");

            // With Cancel as the answer, the delete command must leave the group in place. Only
            // the OK answer below removes the group and its members.
            MainFormHarness.AnswerDialogs(DialogResult.Cancel);
            Menu("deleteToolStripMenuItem_Click");
            Assert.AreEqual(1, view.Document.OfType<TreeSubGraph>().Count());
            MainFormHarness.AnswerDialogs(DialogResult.OK);
            Menu("deleteToolStripMenuItem_Click");
            Assert.AreEqual(0, view.Document.Count);
        }

        [Test]
        public void UndoAndRedoOfAUnitAndOfANewLayer()
        {
            Place(new RioolNode(), 50, 50);
            // Undo of a single placement empties the document again, and redo brings that unit
            // back.
            Menu("undoToolStripMenuItem_Click");
            Assert.AreEqual(0, view.Document.Count);
            Menu("redoToolStripMenuItem_Click");
            Assert.AreEqual(1, Units.Count);

            CheckedListBox lagen = Field<CheckedListBox>("myLagen");
            // Adding a layer is expected to be one undoable step. Undo must remove both the
            // document layer and its entry in the layer list, and redo must restore both.
            form.addLayer("Riool");
            Menu("undoToolStripMenuItem_Click");
            Assert.IsNull(view.Document.Layers.Find("Riool"));
            CollectionAssert.DoesNotContain(lagen.Items, "Riool");
            Menu("redoToolStripMenuItem_Click");
            Assert.IsNotNull(view.Document.Layers.Find("Riool"));
            CollectionAssert.Contains(lagen.Items, "Riool");
        }

        [Test]
        public void ForwardAndBackwardPathsAreHighlightedAndEscapeClearsThem()
        {
            // The units form a chain a → b → c, so b has one incoming link and one outgoing link.
            APUNode a = Place(new RioolNode(), 50, 50), b = Place(new RioolNode(), 200, 50), c = Place(new RioolNode(), 350, 50);
            Link(a, b);
            Link(b, c);
            GraphLink ab = (GraphLink)a.GetRightPort(0).Links.First(), bc = (GraphLink)b.GetRightPort(0).Links.First();

            Select(b);
            // The forward path from b covers only the outgoing link b→c.
            Menu("toonVoorwaartsPadToolStripMenuItem_Click");
            Assert.IsFalse(ab.Highlight);
            Assert.IsTrue(bc.Highlight);

            // The backward path covers a→b, and bc is no longer highlighted. Each path command
            // therefore clears the highlights left by the previous one.
            Menu("toonAchterwaartsPasToolStripMenuItem_Click");
            Assert.IsTrue(ab.Highlight);
            Assert.IsFalse(bc.Highlight);

            // Escape is sent through the view's own key handler, and it is expected to clear every
            // path highlight.
            MainFormHarness.Call(view, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Assert.IsFalse(ab.Highlight);
        }

        [Test]
        public void GroupAndUngroup()
        {
            APUNode a = Place(new RioolNode(), 50, 50), b = Place(new RioolNode(), 200, 50);
            Select(a, b);
            Menu("groepeerUnitsMenuItem_Click");

            TreeSubGraph group = view.Document.OfType<TreeSubGraph>().Single();
            // A new group gets a default caption that starts with "Nieuwe groep", and it becomes
            // the parent of each selected unit.
            StringAssert.StartsWith("Nieuwe groep", group.Text);
            Assert.AreSame(group, a.Parent);
            Assert.AreSame(group, b.Parent);

            // Ungrouping removes the group object, puts both units back at top level and keeps
            // them selected.
            Menu("ongroepeerUnitsMenuItem_Click");
            Assert.IsEmpty(view.Document.OfType<TreeSubGraph>());
            CollectionAssert.AreEquivalent(new[] { a, b }, Units);
            Assert.IsTrue(view.Selection.Contains(a) && view.Selection.Contains(b));
        }

        [Test]
        public void TheSixAlignmentsOfBothMenusLineUpOnTheFirstSelectedUnit()
        {
            // Each entry pairs a toolbar handler with the matching menu handler, plus a function
            // that reads the measured coordinate from the bounds. The "Center" pair measures Top +
            // Height / 2, and the "VerticalCenter" pair measures Left + Width / 2.
            var aligns = new[]
            {
                new { Tools = "Tsmi_AlignLeftMenu_Click", Align = "alignLinkerzijdeToolStripMenuItem_Click", Edge = (Func<RectangleF, float>)(r => r.Left) },
                new { Tools = "Tsmi_AlignCenterMenu_Click", Align = "alignHorizontaalCenterToolStripMenuItem_Click", Edge = (Func<RectangleF, float>)(r => r.Top + r.Height / 2) },
                new { Tools = "Tsmi_AlignRightMenu_Click", Align = "alignRechterzijdeToolStripMenuItem_Click", Edge = (Func<RectangleF, float>)(r => r.Right) },
                new { Tools = "Tsmi_AlignTopMenu_Click", Align = "alignBovenzijdeToolStripMenuItem_Click", Edge = (Func<RectangleF, float>)(r => r.Top) },
                new { Tools = "Tsmi_AlignVerticalCenterMenu_Click", Align = "alignVerticaalMiddenToolStripMenuItem_Click", Edge = (Func<RectangleF, float>)(r => r.Left + r.Width / 2) },
                new { Tools = "Tsmi_AlignBottomMenu_Click", Align = "alignOnderzijdeToolStripMenuItem_Click", Edge = (Func<RectangleF, float>)(r => r.Bottom) },
            };
            foreach (var align in aligns)
            {
                // All twelve handler runs place a fresh pair, so a previous alignment cannot
                // already have lined the units up. Units from earlier runs stay in the document,
                // so it ends up holding 24 units.
                foreach (string handler in new[] { align.Tools, align.Align })
                {
                    APUNode first = Place(new RioolNode(), 100, 60), other = Place(new EstuariumNode(), 300, 250);
                    Select(first, other);
                    // The coordinate is measured on the first unit before the command. For the
                    // left alignment, the other unit's left edge must then equal that value, and
                    // the first unit must not have moved along that axis.
                    float edge = align.Edge(first.SelectionObject.Bounds);
                    Menu(handler);
                    Assert.AreEqual(edge, align.Edge(other.SelectionObject.Bounds), 0.01f, handler);
                    Assert.AreEqual(edge, align.Edge(first.SelectionObject.Bounds), 0.01f, handler);
                }
            }
        }

        [Test]
        public void UnitsApartAndTogether()
        {
            APUNode unit = Place(new RioolNode(), 100, 50);
            PointF start = unit.Position;
            // Expanding multiplies the position by 1.2 about the document origin, so a unit at X =
            // 100 moves to 120. Collapsing divides by 1.2, which restores the start within 0.01.
            Menu("expandNodesToolStripMenuItem_Click");
            Assert.AreEqual(start.X * 1.2f, unit.Position.X, 0.01f);
            Assert.AreEqual(start.Y * 1.2f, unit.Position.Y, 0.01f);
            Menu("collapseNodesToolStripMenuItem_Click");
            Assert.AreEqual(start.X, unit.Position.X, 0.01f);
            Assert.AreEqual(start.Y, unit.Position.Y, 0.01f);
        }

        [Test]
        public void BackgroundMenuPastesAtTheMousePointAndTogglesTheIndicator()
        {
            Select(Place(new RioolNode(), 50, 50));
            view.EditCopy();
            // Setting LastInput.DocPoint stands for the point where the background menu was
            // opened. The pasted selection's bounds must then start exactly at (400, 300).
            view.LastInput.DocPoint = new PointF(400, 300);
            view.Paste_Command(null, EventArgs.Empty);
            Assert.AreEqual(new PointF(400, 300), GoDocument.ComputeBounds(view.Selection, view).Location);
            Assert.AreEqual(2, Units.Count);

            bool shown = view.showDefaultValuesIndication;
            // ShowIncompleteUnits flips the indicator flag. The second call restores the flag, so
            // later tests are not affected.
            view.ShowIncompleteUnits(null, EventArgs.Empty);
            Assert.AreEqual(!shown, view.showDefaultValuesIndication);
            view.ShowIncompleteUnits(null, EventArgs.Empty);
        }

        [Test]
        public void ZoomShowsTheScaleInTheStatusBar()
        {
            Place(new RioolNode(), 50, 50);
            // Placing a unit at (3000, 2000) makes the diagram large enough that "fit to window"
            // needs a scale below 0.5.
            Place(new RioolNode(), 3000, 2000);
            ToolStripItem zoom = Field<ToolStripItem>("L_Zoom");
            // One zoom-in step sets the scale to 1.11, shown as "111%". One zoom-out step then
            // shows "100%" again, and the normal-zoom command resets the scale to exactly 1.
            Menu("zoomInToolStripMenuItem_Click");
            Assert.AreEqual(1.11f, view.DocScale);
            Assert.AreEqual("111%", zoom.Text);
            Menu("zoomUitToolStripMenuItem_Click");
            Assert.AreEqual("100%", zoom.Text);
            Menu("zoomUitToolStripMenuItem_Click");
            Menu("zoomNormaalToolStripMenuItem_Click");
            Assert.AreEqual(1f, view.DocScale);
            Menu("zoomPassendToolStripMenuItem_Click");
            Assert.Less(view.DocScale, 0.5f);
            // The status text is the scale times 100, rounded to three decimals and followed by a
            // percent sign.
            Assert.AreEqual(Math.Round(view.DocScale * 100, 3) + "%", zoom.Text);
            // Resets the zoom so the view is not left at the fitted scale.
            Menu("zoomNormaalToolStripMenuItem_Click");
        }

        [Test]
        public void OverviewShowsTheDiagramOfTheView()
        {
            Place(new RioolNode(), 300, 300);
            APUNode far = Place(new RioolNode(), 400, 900);
            Menu("overviewToolStripMenuItem_Click");
            GoOverview overview = Field<GoOverview>("myOverview");
            Assert.IsTrue(Field<Form>("myOverviewForm").Visible);
            // the overview draws from the document's origin, so the far unit must fit from there
            Point corner = overview.ConvertDocToView(new PointF(far.Bounds.Right, far.Bounds.Bottom));
            Assert.IsTrue(overview.ClientRectangle.Contains(corner), corner + " outside " + overview.ClientSize);
            Assert.AreSame(view, overview.Observed);
            Assert.AreSame(view.Document, overview.Document);
            Field<Form>("myOverviewForm").Close();
            // The form's own closing handling is expected to clear the myOverviewForm field, so
            // the menu item can open a new overview later.
            Assert.IsNull(Field<Form>("myOverviewForm"));
        }

        [Test]
        public void GridAndSnapToggle()
        {
            GoViewGridStyle grid = view.GridStyle;
            GoViewSnapStyle snap = view.GridSnapDrag;
            // Both toggles must change the current style. The second pair of calls below must
            // bring back the starting values, so each toggle has exactly two states here.
            Menu("gridAanToolStripMenuItem_Click");
            Menu("toggleSnapToolStripMenuItem_Click");
            Assert.AreNotEqual(grid, view.GridStyle);
            Assert.AreNotEqual(snap, view.GridSnapDrag);

            // Opening the View menu syncs the check marks. The grid item is checked only for line
            // grids, and the snap item only for jump snapping.
            Menu("Tsmi_View_DropDownOpening");
            Assert.AreEqual(view.GridStyle == GoViewGridStyle.Line, Field<ToolStripMenuItem>("Tsmi_GridAan").Checked);
            Assert.AreEqual(view.GridSnapDrag == GoViewSnapStyle.Jump, Field<ToolStripMenuItem>("Tsmi_ToggleSnap").Checked);

            Menu("gridAanToolStripMenuItem_Click");
            Menu("toggleSnapToolStripMenuItem_Click");
            Assert.AreEqual(grid, view.GridStyle);
            Assert.AreEqual(snap, view.GridSnapDrag);
        }

        [Test]
        public void BackgroundImageChosenSwitchedOffOnAndRemoved()
        {
            string file = Path.Combine(Path.GetTempPath(), "edit-background.png");
            // The image file holds a blank 300 × 200 bitmap, and the test later expects the same
            // size from the background image.
            using (Bitmap bmp = new Bitmap(300, 200)) bmp.Save(file);
            Field<OpenFileDialog>("openFileDialog1").FileName = file;
            // Mono's file dialog answers OK only through its own Open button.
            MainFormHarness.AnswerDialogs(DialogResult.None);
            // A Windows Forms timer ticks on the UI thread's message loop. It therefore keeps
            // firing while the modal dialog's own loop runs, and clicks Open every 100 ms until
            // the dialog closes. The using block disposes it after the menu handler returns.
            using (Timer open = new Timer { Interval = 100 })
            {
                open.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        foreach (Button b in Buttons(f).Where(b => b.Text.Replace("&", "") == "Open")) b.PerformClick();
                };
                open.Start();
                Menu("kiesAchtergrondToolStripMenuItem_Click");
            }

            GoImage image = Field<GoImage>("backGroundImage");
            Assert.IsTrue(view.BackgroundLayer.Contains(image));
            Assert.AreEqual(new SizeF(300, 200), image.Size);
            // Switching off removes the same GoImage object from the background layer, and
            // switching on adds it back. The remove command then takes it out for good.
            Menu("switchBackgroundOff");
            Assert.IsFalse(view.BackgroundLayer.Contains(image));
            Menu("switchBackgroundOn");
            Assert.IsTrue(view.BackgroundLayer.Contains(image));
            Menu("Tsmi_removeBackground_Click");
            Assert.IsFalse(view.BackgroundLayer.Contains(image));
        }

        /// <summary>
        /// Walks the control tree depth-first, yielding the buttons of child controls before the
        /// control itself when that control is a Button.
        /// </summary>
        private static IEnumerable<Button> Buttons(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => Buttons(x)).Concat(c is Button ? new[] { (Button)c } : new Button[0]);
        }

        [Test]
        public void LabelsHideShowAndCycleTheirText()
        {
            APUNode unit = Place(new RioolNode(), 50, 50);
            unit.data.naam.propertyValue = "Riool noord";
            // The label toggle hides the bottom label, and a second call shows it again.
            Menu("tmsi_ShowLabel_Click");
            Assert.IsFalse(unit.BottomLabel.Visible);
            Menu("tmsi_ShowLabel_Click");
            Assert.IsTrue(unit.BottomLabel.Visible);

            // The first name toggle shows the naam value. Two more presses are expected to show
            // the UniqueId.
            Menu("Tsmi_ToggleName_Click");
            Assert.AreEqual("Riool noord", unit.BottomLabel.Text);
            Menu("Tsmi_ToggleName_Click");
            Menu("Tsmi_ToggleName_Click");
            Assert.AreEqual(unit.UniqueId, unit.BottomLabel.Text);
        }

        [Test]
        public void AnIncompleteUnitPulsesUntilTheIndicatorIsSwitchedOff()
        {
            // A freshly placed unit counts as incomplete. Each timer tick alternately widens its
            // image by 5 and returns it to the original width.
            APUNode unit = Place(new RioolNode(), 50, 50);
            float width = unit.Image.Width;
            Menu("timer1_Tick");
            Assert.AreEqual(width + 5, unit.Image.Width);
            Menu("timer1_Tick");
            Assert.AreEqual(width, unit.Image.Width);

            // With the indicator switched off, a tick leaves the width alone. Toggling again
            // restores the flag to true, which was its state at the start.
            Menu("toggleOnvolledigeUnitsIndicatorToolStripMenuItem_Click");
            Menu("timer1_Tick");
            Assert.AreEqual(width, unit.Image.Width);
            Menu("toggleOnvolledigeUnitsIndicatorToolStripMenuItem_Click");
            Assert.IsTrue(view.showDefaultValuesIndication);
        }

        [Test]
        public void LayersNewRemoveHideAndChooseTheCurrentOne()
        {
            CheckedListBox lagen = Field<CheckedListBox>("myLagen");
            form.addLayer("Riool");
            // A newly added layer becomes the selected, ticked item, and units placed afterwards
            // go onto that layer.
            int index = lagen.Items.IndexOf("Riool");
            GoLayer layer = view.Document.Layers.Find("Riool");
            Assert.AreEqual(index, lagen.SelectedIndex);
            Assert.IsTrue(lagen.GetItemChecked(index));
            APUNode unit = Place(new RioolNode(), 50, 50);
            Assert.AreSame(layer, unit.Layer);

            // The tick box of a layer controls its AllowView flag directly.
            lagen.SetItemChecked(index, false);
            Assert.IsFalse(layer.AllowView);
            lagen.SetItemChecked(index, true);
            Assert.IsTrue(layer.AllowView);

            // Selecting the Default layer sends new units there instead of to Riool.
            lagen.SelectedIndex = lagen.Items.IndexOf("Default");
            Assert.AreNotSame(layer, Place(new RioolNode(), 200, 50).Layer);

            lagen.SelectedIndex = index;
            // Removing the current layer is confirmed through a dialog. Cancel leaves the layer in
            // place; OK removes the layer and its list item, and takes the unit that sat on it out
            // of the document.
            MainFormHarness.AnswerDialogs(DialogResult.Cancel);
            Menu("Tsmi_HuidigeLaagVerwijderen_Click");
            Assert.IsNotNull(view.Document.Layers.Find("Riool"));
            MainFormHarness.AnswerDialogs(DialogResult.OK);
            Menu("Tsmi_HuidigeLaagVerwijderen_Click");
            Assert.IsNull(view.Document.Layers.Find("Riool"));
            CollectionAssert.DoesNotContain(lagen.Items, "Riool");
            Assert.IsNull(unit.Document);
        }

        [Test]
        public void UntickingAUnitTypeInTheLegendHidesItsUnits()
        {
            APUNode a = Place(new RioolNode(), 50, 50), b = Place(new RioolNode(), 200, 50);
            APUNode other = Place(new EstuariumNode(), 350, 50);
            // Grouping b with the estuarium checks that hiding by type reaches units inside a
            // group, while a mixed group's other members stay visible.
            Select(b, other);
            Menu("groepeerUnitsMenuItem_Click");

            CheckedListBox legenda = Field<CheckedListBox>("myLegenda");
            int index = legenda.Items.IndexOf("RioolNode");
            legenda.SetItemChecked(index, false);
            Assert.IsFalse(a.Visible);
            Assert.IsFalse(b.Visible);
            Assert.IsTrue(other.Visible);
            legenda.SetItemChecked(index, true);
            Assert.IsTrue(a.Visible && b.Visible);
        }

        [Test]
        public void ToolsMenuHidesAndShowsEachPanelAndDocksThemAll()
        {
            var panels = new Dictionary<string, string>
            {
                { "Tsmi_LagenOverview", "lagenPanel" }, { "Tsmi_Legenda", "legendaDockPanel" }, { "Tsmi_DataExplorer", "unitPropertiesPanel" },
            };
            foreach (var p in panels)
            {
                ToolStripMenuItem item = Field<ToolStripMenuItem>(p.Key);
                // Unchecking a panel's menu item hides that panel. The Tools menu handler must
                // then keep the item unchecked, which shows that it reads the check marks back
                // from the panels' hidden state.
                item.Checked = false;
                Assert.IsTrue(Field<DockContent>(p.Value).IsHidden, p.Key);
                Menu("Tsmi_Tools_Click");
                Assert.IsFalse(item.Checked, p.Key);
            }
            Field<ToolStripMenuItem>("Tsmi_Legenda").Checked = true;
            Assert.IsFalse(Field<DockContent>("legendaDockPanel").IsHidden);

            // Docking all panels must show every panel, and refreshing the Tools menu afterwards
            // must check all three items.
            Menu("Tsmi_DockAllePanelen_Click");
            Menu("Tsmi_Tools_Click");
            foreach (var p in panels)
            {
                Assert.IsFalse(Field<DockContent>(p.Value).IsHidden, p.Value);
                Assert.IsTrue(Field<ToolStripMenuItem>(p.Key).Checked, p.Key);
            }
        }
    }
}
