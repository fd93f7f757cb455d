/*
 * Handles the main window's menu, toolbar and diagram-view events, mostly by passing work to
 * myView, its document and the docked panels. Layers are created and removed together with their
 * entries in the myLagen list, and each entry's text is the layer's Identifier. Toolbar buttons
 * put a prototype unit in selectedNodeInToolbar, and the next background click copies it into the
 * document and records its size in listUnit. myLegenda keeps one entry per unit type name;
 * checking or unchecking an entry shows or hides every unit of that type. Calculations and result
 * loading run on background workers and are refused while one is already busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using System.Linq; // Systeem namespaces
using System.Linq.Expressions;
using Northwoods.Go;
using TorvoVo;
using TorvoVo.nodes; // Go.Diagram namespaces
using TorvoVo.DataModel;
using TorvoVo.Properties;
using TorvoVo.Resources;
using TorvoVo.Database;
using TorvoVo.forms;
using WeifenLuo.WinFormsUI.Docking;
using TorvoVo.subgraphing; // Docking namespaces

namespace TorvoVo
{
    public partial class MainForm : System.Windows.Forms.Form
    {   

        
        #region layerMenu

        #region Overview

        /// <summary>
        /// Shrinks the overview so the whole document fits with about 3% spare room, and never
        /// zooms in. Example with the overview at 300x200, a 1000x400 document and DocScale 1:
        /// widthScale = 300/1000/1.03 ≈ 0.291 and heightScale = 200/400/1.03 ≈ 0.485. The smaller
        /// value, 0.291, is chosen and applied. If the document fits both ways, both factors stay
        /// at the current DocScale and nothing changes.
        /// </summary>
        protected void setOverview(GoView view)
        {
            // Scrollbars are turned off because the scale below is meant to make the whole
            // document visible at once.
            myOverview.ShowHorizontalScrollBar = GoViewScrollBarVisibility.Never;
            myOverview.ShowVerticalScrollBar = GoViewScrollBarVisibility.Never;

            float widthScale = myOverview.DocScale;
            float heightScale = myOverview.DocScale;
            float scale = myOverview.DocScale;

            if (view.Document.Size.Width >= myOverview.Width)
            {
                widthScale = myOverview.Size.Width / view.Document.Size.Width / 1.03f;
            }

            if (view.Document.Size.Height >= myOverview.Height)
            {
                heightScale = myOverview.Size.Height / view.Document.Size.Height / 1.03f;
            }

            // The smaller factor is used so that both width and height fit.
            if (widthScale <= heightScale)
            {
                scale = widthScale;
            }
            else
            {
                scale = heightScale;
            }

            // Clamps the result so a small document is never enlarged past the current scale.
            if (scale >= myOverview.DocScale)
            {
                scale = myOverview.DocScale;
            }

            myOverview.DocScale = scale;
        }

        /// <summary>
        /// Reacts only when the closing form is the overview form. It then drops both references so
        /// this form no longer holds the closed window or its view.
        /// </summary>
        protected void overview_Closed(object sender, System.EventArgs evt)
        {
            if (sender == myOverviewForm)
            {
                myOverviewForm = null;
                myOverview = null;
            }
        }

        #endregion

        #region OverViewSub:
        private void overviewToolStripMenuItem_Click(object sender, System.EventArgs e)
        {	
            ShowOverview(myView);
        }

        /// <summary>
        /// Scales every node position by 1.2 from the document origin, so gaps between nodes grow
        /// by 20%. For example, a node at (100,50) moves to (120,60). Links are switched to
        /// straight adjusting and their strokes are recalculated, so they follow the moved nodes.
        /// </summary>
        private void expandNodesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (GoObject i in myView.Document)
            {
                GoNode node = i as GoNode;
                if (node != null)
                {
                    double expanded_x = node.Position.X * 1.2;
                    double expanded_y = node.Position.Y * 1.2;
                    node.Position = new PointF((float)expanded_x, (float)expanded_y);
                }
                GraphLink link = i as GraphLink;
                if(link != null)
                {
                    link.AdjustingStyle = Northwoods.Go.GoLinkAdjustingStyle.Straight;
                    link.CalculateStroke();
                }
            }
        }

        /// <summary>
        /// Inverse of the expand handler. Positions are divided by 1.2, so (120,60) returns to
        /// (100,50) up to float rounding. Link styles are left as they are.
        /// </summary>
        private void collapseNodesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (GoObject i in myView.Document)
            {
                GoNode node = i as GoNode;
                if (node != null)
                {
                    double collapsed_x = node.Position.X / 1.2;
                    double collapsed_y = node.Position.Y / 1.2;
                    node.Position = new PointF((float)collapsed_x, (float)collapsed_y);
                }
            }
        }

        private void toggleOnvolledigeUnitsIndicatorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Only flips the view flag; any redrawing is up to the view.
            myView.showDefaultValuesIndication = !myView.showDefaultValuesIndication ;
        }

        private void toonVoorwaartsPadToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.ShowForwardPathFromNode();
        }

        private void toonAchterwaartsPasToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.ShowBackwardPathFromNode();
        }
        #endregion

        #endregion

        #region Layers

        /// <summary>
        /// A layer is added only when the name dialog closes with OK.
        /// </summary>
        private void Tsmi_NieuweLaag_Click(object sender, System.EventArgs e)
        {
            AddLayerForm f = new AddLayerForm(this);
            System.Windows.Forms.DialogResult dialogResult = f.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                addLayer(f.getLayerName());
            }
        }

        /// <summary>
        /// Creates the layer just below the top layer and makes it the default, so units placed
        /// afterwards land in it. The name is stored as the layer Identifier and also added as a
        /// checked, selected entry in myLagen. Removal later finds the layer by that same text, so
        /// the two must stay equal. The transaction makes the whole addition one undo step.
        /// </summary>
        public void addLayer(string layerName)
        {
            myView.Document.StartTransaction();
            GoLayer newLayer = myView.Document.Layers.CreateNewLayerBefore(myView.Document.Layers.Top);
            newLayer.Identifier = layerName;
            myView.Document.Layers.Default = newLayer;
            myLagen.Items.Add(layerName, true);
            myLagen.SelectedIndex = myLagen.Items.Count - 1;
            myView.Document.FinishTransaction("Add Layer");
        }

        private void Tsmi_HuidigeLaagVerwijderen_Click(object sender, System.EventArgs e)
        {
            // Needs a selected layer entry; with none, it warns and stops.
            if (myLagen.SelectedIndex < 0)
            {
                MessageBox.Show(GeneralForm.Wrn_Select_Layer);
                return;
            }
            MessagesForm f = new MessagesForm(GeneralForm.Wrn_Remove_Layer, GeneralForm.Wrn_Remove_Layer_Title);
            System.Windows.Forms.DialogResult dialogResult = f.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                myView.Document.StartTransaction();

                // The item and its index are captured before removal, because removing the entry
                // changes SelectedItem and SelectedIndex.
                object lay = myLagen.SelectedItem;

                int selectedLayer = myLagen.SelectedIndex;

                myLagen.Items.RemoveAt(myLagen.SelectedIndex);

                // After removing the first entry, the new first entry is selected; otherwise the
                // entry above the removed one is selected. The drop-down handler disables this
                // command when only one layer exists, so when it is reached from that menu the
                // list still has an entry here.
                if (selectedLayer < 1)
                {
                    myLagen.SelectedIndex = 0;
                }
                else
                {
                    myLagen.SelectedIndex = selectedLayer - 1;
                }

                // Looks the layer up by the list item, which is the layer's Identifier string as
                // set in addLayer.
                GoLayer currentLayer = myView.Document.Layers.Find(lay);

                // Before the layer goes, any legend entry whose text equals the Text of a
                // ProteusUnitNode on that layer is removed.
                foreach (GoObject node in currentLayer)
                {
                    ProteusUnitNode s = node as ProteusUnitNode;
                    if (s != null)
                    {
                        int index = myLegenda.Items.IndexOf(((GoNode)s).Text);
                        if (index > -1)
                        {
                            myLegenda.Items.RemoveAt(index);
                        }
                    }
                }

                myView.Document.Layers.Remove(currentLayer);
                myView.FinishTransaction("Remove Layer");
            }
        }
        #endregion
        #region Groups
        public void groepeerUnitsMenuItem_Click(object sender, System.EventArgs e)
        {
            // Grouping of the current selection into a TreeSubGraph is done entirely by the view.
            myView.MakeSubGraph(typeof(TreeSubGraph));
        }

        public void ongroepeerUnitsMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.UnGroupUnits();
        }
        #endregion

        #region Allignments
        /// <summary>
        /// These handlers and the Tsmi_Align handlers below call the same myView alignment methods,
        /// so each alignment is reachable from two menus.
        /// </summary>
        private void alignHorizontaalCenterToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.AlignHorizontalCenters();
        }

        private void alignLinkerzijdeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.AlignLeftSides();
        }

        private void alignRechterzijdeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.AlignRightSides();
        }

        private void alignBovenzijdeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.AlignTops();
        }

        private void alignVerticaalMiddenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.AlignVerticalCenters();
        }

        private void alignOnderzijdeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myView.AlignBottoms();
        }

        private void Tsmi_AlignLeftMenu_Click(object sender, System.EventArgs e)
        {
            myView.AlignLeftSides();
        }

        private void Tsmi_AlignCenterMenu_Click(object sender, System.EventArgs e)
        {
            myView.AlignHorizontalCenters();
        }

        private void Tsmi_AlignRightMenu_Click(object sender, System.EventArgs e)
        {
            myView.AlignRightSides();
        }

        private void Tsmi_AlignTopMenu_Click(object sender, System.EventArgs e)
        {
            myView.AlignTops();
        }

        private void Tsmi_AlignVerticalCenterMenu_Click(object sender, System.EventArgs e)
        {
            myView.AlignVerticalCenters();
        }

        private void Tsmi_AlignBottomMenu_Click(object sender, System.EventArgs e)
        {
            myView.AlignBottoms();
        }
        #endregion

        #region Tools
        /// <summary>
        /// Activates all three docked panels. A panel whose control is not hosted in a PanelForm is
        /// skipped by the helper's null check.
        /// </summary>
        private void Tsmi_DockAllePanelen_Click(object sender, System.EventArgs e)
        {
            HideOrActivateDockPanel(GetPanelForm(myLagen), true);
            HideOrActivateDockPanel(GetPanelForm(myLegenda), true);
            HideOrActivateDockPanel(GetPanelForm(myUnitProperties), true);
        }
        
        private void Tsmi_Languagechoice_Click(object sender, System.EventArgs e)
        {
            forms.LanguageChoice LanguageChoiceForm = new forms.LanguageChoice();
            LanguageChoiceForm.StartPosition = FormStartPosition.CenterParent;
            LanguageChoiceForm.ShowDialog();

        }
                

        /// <summary>
        /// Walks up the parent chain until it finds the hosting PanelForm. For example, if myLagen
        /// sits in a panel inside a PanelForm, the result comes two steps up. It returns null for a
        /// null control, for a control without a parent, or when the chain reaches this form first,
        /// meaning the control is placed directly on the main window.
        /// </summary>
        private PanelForm GetPanelForm(Control c)
        {
            if (c == null || c.Parent == null || c.Parent == this)
                return null;
            if (c.Parent is PanelForm)
                return c.Parent as PanelForm;
            return GetPanelForm(c.Parent);
        }

        /// <summary>
        /// flg true activates the panel and false hides it; a null form is ignored.
        /// </summary>
        private void HideOrActivateDockPanel(PanelForm form, bool flg)
        {
            if (form == null)
                return;
            if (flg)
                form.Activate();
            else
                form.Hide();
        }

        private void Tsmi_DataExplorer_CheckedChanged(object sender, System.EventArgs e)
        {
            // The menu item's new Checked state decides whether the units panel is shown or
            // hidden.
            HideOrActivateDockPanel(GetPanelForm(myUnitProperties), (sender as ToolStripMenuItem).Checked);
        }

        private void Tsmi_LagenOverview_CheckedChanged(object sender, System.EventArgs e)
        {
            HideOrActivateDockPanel(GetPanelForm(myLagen), (sender as ToolStripMenuItem).Checked);
        }

        private void Tsmi_Legenda_CheckedChanged(object sender, System.EventArgs e)
        {
            HideOrActivateDockPanel(GetPanelForm(myLegenda), (sender as ToolStripMenuItem).Checked);
        }

        /// <summary>
        /// A missing panel counts as hidden, so its menu item is unchecked.
        /// </summary>
        private void SetMenuToolsStatues(PanelForm panelForm, ToolStripMenuItem toolMenuItem)
        {
            if (panelForm == null || panelForm.IsHidden == true)
            {
                toolMenuItem.Checked = false;
            }
            else
            {
                toolMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Updates the check marks from the panels' real state each time the Tools menu is clicked,
        /// so panels the user closed by hand are shown unchecked.
        /// </summary>
        private void Tsmi_Tools_Click(object sender, System.EventArgs e)
        {
            SetMenuToolsStatues(GetPanelForm(myUnitProperties), Tsmi_DataExplorer);
            SetMenuToolsStatues(GetPanelForm(myLagen), Tsmi_LagenOverview);
            SetMenuToolsStatues(GetPanelForm(myLegenda), Tsmi_Legenda);
        }

        #endregion

        #region Substance

        private void Tsmi_Stoffen_Click(object sender, System.EventArgs e)
        {
            // Opened modally with this form as owner, centered over it.
            forms.ManageComponents ManageComponentsForm = new forms.ManageComponents();
            ManageComponentsForm.Owner = this;
            ManageComponentsForm.StartPosition = FormStartPosition.CenterParent;
            ManageComponentsForm.ShowDialog();
        }
        #endregion

        #region Calculation Sub
        private void questionnaireToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Questionnaire qf = new Questionnaire(myView);
            qf.ShowDialog();
        }

        /// <summary>
        /// Starts the questionnaire-based risk run. The steps are: refuse if a worker is busy,
        /// validate the data, end edits in every property grid so typed cell values reach the unit
        /// data, set the static mode flag, then start the worker. The progress form gets the worker
        /// so it can follow the run.
        /// </summary>
        private void berekenRisicosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun()) return;

            if (DataValidate() == false)
            { 
                return;
            }
            myUnitProperties.myGrids.ForEach(x => { x.EndEdit(); }); 
            nodes.Calculation.CalculationWithQuestionnaire = true;

            progressForm = new CalculationProgressForm(backgroundCalculationWorker);
            progressForm.Show();
            backgroundCalculationWorker.RunWorkerAsync();
        }

        

        /// <summary>
        /// Same start sequence as the questionnaire run, with two extra steps. It first refuses a
        /// diagram with a looped path and reports the first loop found. It then shows the modal
        /// CalculationName dialog before committing grid edits and starting the worker with the
        /// questionnaire flag set to false.
        /// </summary>
        private void Tsmi_BerekenRisWithoutQ_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun()) return;

            if (DataValidate() == false)
            {
                return;
            }
            if (TorvoVo.nodes.Calculation.PathIsLoop(myView))
            {
                System.Windows.Forms.MessageBox.Show(string.Format(CalculationMSG.PathIsLoop, TorvoVo.nodes.Calculation.LoopPaths[0]), CalculationMSG.Error);
                return;
            }

            CalculationName calulationName = new CalculationName();
            if (calulationName.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            myUnitProperties.myGrids.ForEach(x => { x.EndEdit(); });

            TorvoVo.nodes.Calculation.CalculationWithQuestionnaire = false;

            progressForm = new CalculationProgressForm(backgroundCalculationWorker);
            progressForm.Show();
            backgroundCalculationWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Loads results on the backgroundWaiting worker while a WaitingForm is shown. It is
        /// refused while a background run is active.
        /// </summary>
        private void RekenResultaatMenu_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun()) return;

            waitingForm = new WaitingForm();
            waitingForm.Show();
            backgroundWaiting.RunWorkerAsync();
        }
        #endregion

        #region Report Sub
        private void rapportageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modelessly, so the diagram stays usable while the section choice is open.
            ReportSectionChoice rf = new ReportSectionChoice(myView);
            rf.Show();
        }
        #endregion


        #region HelpMenu
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens the help file (set in the constructor, beside the program) through the desktop's
            // opener (xdg-open; Mono's shell execute does not open documents).
            Process.Start("xdg-open", "\"" + helpProvider1.HelpNamespace + "\"");
        }

        private void Tsmi_About_Click(object sender, System.EventArgs e)
        {
            About af = new About();
            af.ShowDialog();

        }
        private void Tsmi_Disclaimer_Click(object sender, System.EventArgs e)
        {
            Disclaimer df = new Disclaimer();
            df.ShowDialog();

        }
        #endregion

        #region ToolBarButtons:
        /// <summary>
        /// Each toolbar unit button stores a new prototype node; the next background click copies
        /// it into the diagram. Several buttons store the same node type, for example this one and
        /// bulkopslagButton.
        /// </summary>
        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new BulkOpslagNode();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new StukgoedOpslagNode();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new ProductieUnitNode();
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new LeidingNode();
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new OverslagSpoorNode();
        }
        private void estuariumButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new EstuariumNode();
        }

        private void slootButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new SlootNode();
        }
        private void stagnantWaterButton_Click_1(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new StagnantWaterNode();
        }

        private void overslagBulkschipButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new OverslagSchipBulkschipNode();
        }

        private void overslagSchipStukgoedButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new OverslagSchipStukgoedNode();
        }

        private void overslagWegButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new OverslagWegNode();
        }

        private void userDefinedButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new UserDefinedNode();
        }

        private void standaardPutButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new PutNode();
        }

        private void pompPutButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new PompPutNode();
        }

        private void rioolButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new RioolNode();
        }

        private void bwziButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new BedrijfsZuiveringNode();
        }

        private void QSplitterButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new QSplitterNode();
        }

        private void rivierButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new RivierNode();
        }

        private void meerButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new MeerNode();
        }

        private void rwziButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new RWZINode();
        }

        private void putButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new PutNode();
        }

        private void skimmerButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new SkimmerNode();
        }

        private void pSplitterButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new PSplitterNode();
        }

        private void bulkopslagButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new BulkOpslagNode();
        }

        private void leidingButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new LeidingNode();
        }

        private void overslagSpoorButton_Click(object sender, EventArgs e)
        {
            // Besides setting the prototype, this button also turns its own background yellow.
            selectedNodeInToolbar = new OverslagSpoorNode();
            ((ToolStripButton)sender).BackColor = System.Drawing.Color.Yellow;
        }

        private void kanaalButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new KanaalNode();
        }

        #endregion


        #region ToolBarStrip

        private void Tsb_New_Click(object sender, EventArgs e)
        {
            // Passes null sender and arguments instead of forwarding its own.
            NewToolStripMenuItem_Click(null, null);
        }
        /// <summary>
        /// The remaining toolbar buttons forward their sender and arguments to the matching menu
        /// handlers, so both paths behave the same.
        /// </summary>
        private void Tsb_Print_Click(object sender, EventArgs e)
        {
            printToolStripMenuItem_Click(sender, e);
        }

        private void Tsb_Cut_Click(object sender, EventArgs e)
        {
            cutToolStripMenuItem_Click(sender, e);
        }

        private void Tsb_Copy_Click(object sender, EventArgs e)
        {
            copyToolStripMenuItem_Click(sender, e);
        }

        private void Tsb_Paste_Click(object sender, EventArgs e)
        {
            pasteToolStripMenuItem_Click(sender, e);
        }

        private void Tsb_Help_Click(object sender, EventArgs e)
        {
            helpToolStripMenuItem1_Click(sender, e);
        }
        private void Tsb_Questionnaire_Click(object sender, EventArgs e)
        {
            questionnaireToolStripMenuItem_Click(sender, e);
        }

        private void Tsb_Calculate_Click(object sender, EventArgs e)
        {
            Tsmi_BerekenRisWithoutQ_Click(sender, e);
        }

        private void Tsb_RekenResultaat_Click(object sender, System.EventArgs e)
        {
            RekenResultaatMenu_Click(sender, e);
        }

        private void Tsb_Rapport_Click(object sender, EventArgs e)
        {
            rapportageToolStripMenuItem_Click(sender, e);
        }

        private void tsbStoffen_Click(object sender, EventArgs e)
        {
            Tsmi_Stoffen_Click(sender, e);
        }
        #endregion

        #region AfterChange
        private void Doc_Changed(object sender, GoChangedEventArgs e)
        {
            // Reacts only after a change is done, and not while the document bypasses the undo
            // manager. It rescans the whole document, and AddItemToLegenda skips types already
            // listed, so repeated scans add only new types.
            if (e.IsBeforeChanging == false && myView.Document.SkipsUndoManager == false)
            {
                AddDocItemsToLegenda(sender as GraphDoc);
            }
        }
        #endregion

        #region UnitProperties

        private void myView_ObjectEdited(object sender, GoSelectionEventArgs e)
        {
            Utility.ValidateHelper.myView_ObjectEdited(myUnitProperties, sender, e);
        }
        #endregion

        #region ViewDelegates:
        /// <summary>
        /// If the selection holds any group, it asks once for confirmation. Cancel, No or Abort
        /// cancels the whole deletion. The loop stops at the first group, so several selected
        /// groups still produce a single prompt.
        /// </summary>
        private void goProteusDiagramView_SelectionDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (GoObject obj in myView.Selection)
            {
                var subGraphObj = obj as GoSubGraph;
                if (subGraphObj != null)
                {
                    MessagesForm af = new MessagesForm(GeneralForm.Wrn_Delete_Group, GeneralForm.Wrn_Delete_Group_Title);
                    System.Windows.Forms.DialogResult dialogResult = af.ShowDialog();
                    if (dialogResult == System.Windows.Forms.DialogResult.Cancel || dialogResult == System.Windows.Forms.DialogResult.No ||
                        dialogResult == System.Windows.Forms.DialogResult.Abort)
                    {
                        e.Cancel = true;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the clicked part's parent node to choose an editor for bulk storage, production or
        /// piece-goods storage units; other units get no dialog. The clipboard is cleared before
        /// each modal editor opens.
        /// </summary>
        private void goProteusDiagramView_ObjectDoubleClicked(object sender, GoObjectEventArgs e)
        {
            GoObject myObject = e.GoObject;
            BulkOpslagNode node = myObject.ParentNode as BulkOpslagNode;
            if (node != null)
            {
                BulkopslagForm bulkopslagform = new BulkopslagForm();
                bulkopslagform.Text = node.Text;
                bulkopslagform.parentNode = node;
                Utility.Common.ClipboardClear();
                bulkopslagform.ShowDialog();
            }

            ProductieUnitNode node1 = myObject.ParentNode as ProductieUnitNode;
            if (node1 != null)
            {
                ProductieUnitForm productieUnit = new ProductieUnitForm();
                productieUnit.Text = node1.Text;
                productieUnit.parentNode = node1;
                Utility.Common.ClipboardClear();
                productieUnit.ShowDialog();
            }

            StukgoedOpslagNode node2 = myObject.ParentNode as StukgoedOpslagNode;
            if (node2 != null)
            {
                StukgoedopslagForm bulkopslagform = new StukgoedopslagForm();
                bulkopslagform.Text = node2.Text;
                bulkopslagform.parentNode = node2;
                Utility.Common.ClipboardClear();
                bulkopslagform.ShowDialog();
            }
        }

        /// <summary>
        /// Places one unit per toolbar choice. This needs a stored prototype and a visible default
        /// layer, and nothing happens while a worker runs. The prototype is copied at the clicked
        /// document point, and its image size is recorded in listUnit under the new node. Bottom
        /// labels are then refreshed using BottomLabelType. The prototype is cleared even if the
        /// copy is not a GoGeneralNode, so another placement needs another button click.
        /// </summary>
        private void goProteusDiagramView_BackgroundSingleClicked(object sender, GoInputEventArgs e)
        {
            if (CheckBackgroundAlreadyRun()) return;

            if (selectedNodeInToolbar != null && myView.Doc.DefaultLayer.AllowView == true)
            {
                GoGeneralNode newNode = myView.Doc.addCopyGoObject(selectedNodeInToolbar, e.DocPoint) as GoGeneralNode;
                if (newNode != null)
                {
                    nodeInfo info;
                    info = new nodeInfo();
                    info.Width = (decimal)(newNode.Image.Width);
                    info.Height = (decimal)(newNode.Image.Height);
                    listUnit.Add(newNode, info);
                    myView.SetBottomLabelText(BottomLabelType);

                }
                selectedNodeInToolbar = null;
            }
        }

        private void goProteusDiagramView_ObjectSingleClicked(object sender, GoObjectEventArgs e)
        {
            GoObject theObj = e.GoObject;
            // Only parts of APUNode units react; clicks on anything else leave the property panel
            // unchanged.
            if (theObj.ParentNode is APUNode)
            {
                APUNode theNode = (APUNode)theObj.ParentNode;
                // For these data types, the data object's button is shown before the grid is bound
                // to the data.
                if (theNode is LeidingNode)
                    ((LeidingData)theNode.data).showButton();
                else if (theNode is OverslagSchipStukgoedNode)
                    ((OverslagSchipStukgoedData)theNode.data).showButton();
                else if (theNode is OverslagSchipBulkschipNode)
                    ((OverslagSchipBulkschipData)theNode.data).showButton();
                else if (theNode is OverslagSpoorNode)
                    ((OverslagSpoorData)theNode.data).showButton();
                else if (theNode is OverslagWegNode)
                    ((OverslagWegData)theNode.data).showButton();
                else if (theNode is UserDefinedNode)
                    ((UserDefinedData)theNode.data).showButton();

                SetUnitProperties(theNode.data);
                myUnitProperties.SelectedNode = theNode;
                // link the propertyChanged event to the current col
                theNode.data.PropertyChangedEvent = new Utility.Common.PropertyChanged(this.PropertyChanged);
            }
        }

        /// <summary>
        /// Rebinds the grid to the changed data so it shows the new values.
        /// </summary>
        private void PropertyChanged(string propertyName, APUData data)
        {
            SetUnitProperties(data);
        }

        /// <summary>
        /// Binds the grid to the data and subscribes the data's validation and selection handlers
        /// to the grid events. It also adds myView_ObjectNameSync to validating, so the diagram can
        /// follow edits made in the grid.
        /// </summary>
        public void SetUnitProperties(APUData data)
        {
            myUnitProperties.SelectedObject = data;
            myUnitProperties.validating += data.PropertyValueValidating;
            myUnitProperties.validating += myView_ObjectNameSync;
            myUnitProperties.validated += data.PropertyValueValidated;
            myUnitProperties.UnitSelectedIndexChanged += data.UnitSelectedIndexChanged;
            myUnitProperties.PropertySelectedIndexChanged += data.PropertySelectedIndexChanged;
        }

        #endregion

        #region ValidateHelpers
        public void myView_ObjectNameSync(object s, myDataGridViewCellValidatingEventArgs e)
        {
            // Passes on the inner cell-validating arguments carried in e.e, not the wrapper.
            Utility.ValidateHelper.myView_ObjectNameSync(myView, s, e.e);
            
        }

        private void myView_ObjectLostSelection(object sender, GoSelectionEventArgs e)
        {
            // Clears the grid when nothing is selected or when the primary selection is not part
            // of an APU unit.
            if (myView.Selection == null || myView.Selection.Primary == null || myView.Selection.Primary.ParentNode is APUNode == false)
            {
                myUnitProperties.SelectedObject = null;
            }
        }

        #endregion

        #region Legenda

        public void AddDocItemsToLegenda(GraphDoc doc)
        {
            foreach (GoObject item in doc)
            {
                AddItemToLegenda(item);
            }
        }

        /// <summary>
        /// Adds one legend entry per unit runtime type name. Groups are walked recursively first; a
        /// group that is not itself an APUNode then stops at the null check. The entry's initial
        /// check state comes from the Visible flag of the first unit of that type found. Items
        /// inside a unit's sub-view are cast to APUNode before recursion, so only units there are
        /// considered and groups inside the sub-view are not walked.
        /// </summary>
        private void AddItemToLegenda(GoObject obj)
        {
            if (obj is TreeSubGraph)
            {
                foreach (GoObject itemObj in (GoGroup)(obj as TreeSubGraph))
                {
                    AddItemToLegenda(itemObj);
                }
            }

            APUNode s = obj as APUNode;
            if (s == null) return;

            string itemType = s.GetType().Name;
            if (myLegenda.Items.IndexOf(itemType) == -1)
            {
                if(s.Visible)
                {
                    myLegenda.Items.Add(itemType, true);
                }
                else
                {
                    myLegenda.Items.Add(itemType, false);
                }
            }
            
            if(s.subGraphView != null && s.subGraphView.Doc != null )
            {
                foreach (GoObject item in s.subGraphView.Doc)
                {
                    AddItemToLegenda(item as APUNode);
                }
            }
        }

        protected void myLegenda_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so the new state is read from
            // e.NewValue and not from the list. Indeterminate ends up as hidden through the first
            // assignment.
            string itemType = myLegenda.Items[e.Index].ToString();
            bool checkedFlg = (e.NewValue == System.Windows.Forms.CheckState.Checked) ? true : false;
            if (e.NewValue == CheckState.Unchecked)
            {
                checkedFlg = false;
            }
            else if (CheckState.Checked == e.NewValue)
            {
                checkedFlg = true;
            }

            // Applies the visibility to every unit of that type in the document, including units
            // inside groups.
            foreach (GoObject item in myView.Document)
            {
                setUnitVisible(item, checkedFlg, itemType);
            }
            myLegenda.SelectedIndex = e.Index;
        }

        /// <summary>
        /// Matches the exact runtime type name, so units whose type only derives from the named
        /// type are not affected.
        /// </summary>
        private void setUnitVisible(GoObject obj, bool visibleFlg, string unitType)
        {
            if (obj is TreeSubGraph)
            {
                foreach (GoObject itemObj in (GoGroup)(obj as TreeSubGraph))
                {
                    setUnitVisible(itemObj, visibleFlg, unitType);
                }
            }

            APUNode s = obj as APUNode;
            if (s == null) return;


            if (unitType != s.GetType().Name) return;
            s.Visible = visibleFlg;
        }
        #endregion

        #region Lay_Opening
        private void Tsmi_Lay_DropDownOpening(object sender, EventArgs e)
        {
            // Layer removal is allowed only while more than one layer exists, so at least one
            // always remains.
            if (myLagen.Items.Count <= 1)
            {
                Tsmi_HuidigeLaagVerwijderen.Enabled = false;
            }
            else
            {
                Tsmi_HuidigeLaagVerwijderen.Enabled = true;
            }

            // Grouping needs at least two selected objects, which is shown by the first and last
            // selection items being different.
            if (myView != null && myView.Selection != null && myView.Selection.First != myView.Selection.Last)
            {
                Tsmi_Groepeer.Enabled = true;
            }
            else
            {
                Tsmi_Groepeer.Enabled = false;
            }
            // Ungrouping is enabled only if some selected object is a group.
            Tsmi_Ongroepeer.Enabled = false;
            if (myView != null && myView.Selection != null)
            {
                foreach (GoObject value in myView.Selection)
                { 
                    if (value is GoSubGraph)
                    {
                        Tsmi_Ongroepeer.Enabled = true;
                    }
                }
            }
        }
        #endregion  
    }
}
