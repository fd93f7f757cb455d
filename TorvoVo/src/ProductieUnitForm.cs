/*
 * Lets the user edit the sub-diagram stored in parentNode and write it back. Load rebuilds the
 * diagram from parentNode.graphDocBuffer through a temp file, or starts empty. A toolbar button
 * stores a prototype node in selectedNodeInToolbar, and the next background click places one copy
 * of it. Clicking a unit node shows its data in Pg_UnitProperties and hooks up the validation and
 * change handlers. Accept then validates the property browser, commits grid edits and checks that
 * every APUNode is filled in. Only then does it store the view and the saved bytes back on
 * parentNode, mark the main document modified and close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.nodes;
using TorvoVo.subgraphing;
using TorvoVo.Utility;

namespace TorvoVo
{
    public partial class ProductieUnitForm : Form
    {
        /// <summary>
        /// Must be set before the form loads, because Load reads its graphDocBuffer without a null
        /// check; Accept writes subGraphView and graphDocBuffer back to it and casts it to
        /// ProductieUnitNode.
        /// </summary>
        public ProteusUnitNode parentNode;

        public ProductieUnitForm()
        {
            InitializeComponent();
            Load += new EventHandler(ProductieUnitForm_Load);
            FormClosed += new FormClosedEventHandler(ProductieUnitForm_FormClosed);
            // In-place edits on the diagram are passed to ValidateHelper along with the property
            // browser, so the browser can react to them.
            productieUnitGraphView.ObjectEdited += new GoSelectionEventHandler(myView_ObjectEdited);
        }

        private void myView_ObjectEdited(object sender, GoSelectionEventArgs e)
        {
            ValidateHelper.myView_ObjectEdited(Pg_UnitProperties, sender, e);
        }

        private void ProductieUnitForm_Load(object sender, EventArgs e)
        {
            // Menu captions come from resources at load time and replace the designer texts.
            Menu_Dialogue.Text = TorvoVo.Resources.GeneralForm.Menu_Dialoog;
            Menu_Accept.Text = TorvoVo.Resources.GeneralForm.Menu_AccepteerInvoer;
            Menu_Cancel.Text = TorvoVo.Resources.GeneralForm.Menu_Opheffen;

            // GraphView.Open reads from a stream with a path, so the stored bytes are first
            // written to the temp file and then reopened from there.
            if (parentNode.graphDocBuffer != null)
            {
                string tempPath = Common.TempFilePath;
                File.WriteAllBytes(tempPath, parentNode.graphDocBuffer);
                FileStream stream = new FileStream(tempPath, FileMode.Open);
                GraphDoc doc = productieUnitGraphView.Open(stream, tempPath);
                productieUnitGraphView.Document = doc;
            }
            else
            {
                // The blank node copied in here is removed again at once by Clear, so a unit
                // without saved bytes opens with an empty diagram.
                productieUnitGraphView.Doc.addCopyGoObject(new GoNode(), new PointF(0f, 0f));
                productieUnitGraphView.Doc.Clear();
            }

            productieUnitGraphView.ObjectLostSelection += new GoSelectionEventHandler(myView_ObjectLostSelection);
            productieUnitGraphView.SetBottomLabelVisibility(MainForm.ShowLabel);
            productieUnitGraphView.SetBottomLabelText(MainForm.BottomLabelType);
        }

        private void myView_ObjectLostSelection(object sender, GoSelectionEventArgs e)
        {
            // When nothing is selected, there is no primary object, or the primary's parent is not
            // an APUNode, the browser is emptied so it does not keep showing the data of a unit
            // that lost selection.
            if (productieUnitGraphView.Selection == null
                || productieUnitGraphView.Selection.Primary == null
                || !(productieUnitGraphView.Selection.Primary.ParentNode is APUNode))
            {
                Pg_UnitProperties.SelectedObject = null;
            }
        }

        private void batchReactorButton_Click(object sender, EventArgs e)
        {
            // The toolbar buttons only store a fresh prototype, and nothing is placed until the
            // background is clicked; pressing another button first replaces the pending prototype.
            selectedNodeInToolbar = new BatchReactorNode();
        }

        private void continuReactorButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new ContinuReactorNode();
        }

        private void afvulUnitButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new AfvulUnitNode();
        }

        private void bulkOpslagGraphView_BackgroundSingleClicked(object sender, GoInputEventArgs e)
        {
            // Example: pressing the batch reactor button and then clicking the background at (120,
            // 80) adds one copy there; the pending node is then cleared, so a second click places
            // nothing. Labels are refreshed so the new node follows MainForm.BottomLabelType.
            if (selectedNodeInToolbar != null)
            {
                productieUnitGraphView.Doc.addCopyGoObject(selectedNodeInToolbar, e.DocPoint);
                productieUnitGraphView.SetBottomLabelText(MainForm.BottomLabelType);
                selectedNodeInToolbar = null;
            }
        }

        private void productieUnitGraphView_ObjectSingleClicked(object sender, GoObjectEventArgs e)
        {
            GoObject clickedObject = e.GoObject;
            // Only clicks on parts of a RisicoUnitNode change the property browser; any other
            // object leaves it as it is.
            if (clickedObject.ParentNode is RisicoUnitNode)
            {
                RisicoUnitNode unitNode = (RisicoUnitNode)clickedObject.ParentNode;
                // Each of the three unit kinds keeps its own data class, so showButton is called
                // through the cast that matches the node type before the data is shown.
                if (unitNode is BatchReactorNode)
                {
                    (unitNode.data as BatchReactorData).showButton();
                }
                else if (unitNode is ContinuReactorNode)
                {
                    (unitNode.data as ContinuReactorData).showButton();
                }
                else if (unitNode is AfvulUnitNode)
                {
                    (unitNode.data as AfvulUnitData).showButton();
                }

                // The browser gets both the data and its node; validating runs the data's own
                // check and then the name sync, and later property changes come back through
                // PropertyChanged.
                Pg_UnitProperties.SelectedObject = unitNode.data;
                Pg_UnitProperties.SelectedNode = unitNode;
                Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(unitNode.data.PropertyValueValidating);
                Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(myView_ObjectNameSync);
                Pg_UnitProperties.UnitSelectedIndexChanged += new EventHandler(unitNode.data.UnitSelectedIndexChanged);
                unitNode.data.PropertyChangedEvent = new Common.PropertyChanged(PropertyChanged);
            }
        }

        public void myView_ObjectNameSync(object s, myDataGridViewCellValidatingEventArgs e)
        {
            // Only the inner event args e.e are passed on, together with the graph view, so names
            // can be synced with the diagram.
            ValidateHelper.myView_ObjectNameSync(productieUnitGraphView, s, e.e);
        }

        private void PropertyChanged(string propertyName, APUData data)
        {
            // The property name is not used; any change simply shows the data again through
            // SetUnitProperties.
            SetUnitProperties(data);
        }

        /// <summary>
        /// Re-shows data with the same three handlers the click handler attaches, but leaves
        /// SelectedNode unchanged.
        /// </summary>
        public void SetUnitProperties(APUData data)
        {
            Pg_UnitProperties.SelectedObject = data;
            Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(data.PropertyValueValidating);
            Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(myView_ObjectNameSync);
            Pg_UnitProperties.UnitSelectedIndexChanged += new EventHandler(data.UnitSelectedIndexChanged);
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            // If validation fails the form stays open; ending grid edits afterwards commits typed
            // but unconfirmed cell values to the data before the fill check reads them.
            if (!Pg_UnitProperties.Validate())
            {
                return;
            }

            foreach (DataGridView grid in Pg_UnitProperties.myGrids)
            {
                if (grid != null)
                {
                    grid.EndEdit();
                }
            }

            // The error list is reset before the units are checked, and GetPropertyErrorMessage is
            // only read after that check.
            Calculation.PropertyErrorList = new List<string>();

            bool allFieldsFilled = true;
            APUNode apuNode = null;
            // The loop does not stop at the first unfilled unit, so every APUNode is checked;
            // objects of other types are skipped.
            foreach (GoObject obj in productieUnitGraphView.Document)
            {
                apuNode = obj as APUNode;
                if (apuNode != null && !apuNode.isAllFieldsFilledByUser())
                {
                    allFieldsFilled = false;
                }
            }

            if (!allFieldsFilled)
            {
                MessageBox.Show(Calculation.GetPropertyErrorMessage(), TorvoVo.Resources.CalculationMSG.Error);
                return;
            }

            parentNode.subGraphView = productieUnitGraphView;

            // nudge the parent node and put it back so that it is redrawn
            PointF originalPosition = parentNode.Position;
            parentNode.Position = new PointF(parentNode.Position.X + 5f, parentNode.Position.Y + 5f);
            parentNode.Position = originalPosition;

            Pg_UnitProperties.myGrids.ForEach(item => item.EndEdit());

            // graphDocBuffer is replaced only when Save reports success; otherwise the bytes from
            // before this edit are kept.
            string tempPath = Common.TempFilePath;
            FileStream stream = new FileStream(tempPath, FileMode.Create);
            if (productieUnitGraphView.Save(stream, tempPath))
            {
                parentNode.graphDocBuffer = File.ReadAllBytes(tempPath);
            }

            (parentNode as ProductieUnitNode).GetSubUnit();
            MainForm.App.SetDocModified(true);
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Menu_Accept_Click(object sender, EventArgs e)
        {
            // The menu items (Alt+S to accept, Alt+Space to cancel) reuse the button handlers and
            // pass null arguments, which those handlers never read.
            AcceptButton_Click(null, null);
        }

        private void Menu_Cancel_Click(object sender, EventArgs e)
        {
            CancelButton_Click(null, null);
        }

        private void ProductieUnitForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether the user accepted or cancelled.
            Common.ClipboardClear();
        }
    }
}
