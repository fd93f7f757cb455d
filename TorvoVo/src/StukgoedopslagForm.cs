/*
 * Lets the user edit the sub-diagram of storage sections stored in parentNode, a piece-goods
 * storage, and write it back, like ProductieUnitForm does for a production unit. Load rebuilds the
 * diagram from parentNode.graphDocBuffer through a temp file, or starts empty. The toolbar button
 * stores a storage-section prototype, and the next background click places one copy of it.
 * Clicking a section shows its data in Pg_UnitProperties. Accept validates the property browser,
 * commits grid edits and checks that every APUNode is filled in; then it stores the view and the
 * saved bytes on parentNode, refreshes its section list, marks the main document modified and
 * closes.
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
    public partial class StukgoedopslagForm : Form
    {
        /// <summary>
        /// Must be set before the form is shown: Load reads its graphDocBuffer at once, and Accept
        /// writes the view and the saved bytes back to it and casts it to StukgoedOpslagNode.
        /// </summary>
        public ProteusUnitNode parentNode;

        /// <summary>
        /// The designer wires the clicks, but Load, FormClosed and ObjectEdited are hooked here, so
        /// each handler is attached once for each form instance.
        /// </summary>
        public StukgoedopslagForm()
        {
            InitializeComponent();
            Load += new EventHandler(StukgoedopslagForm_Load);
            FormClosed += new FormClosedEventHandler(StukgoedopslagForm_FormClosed);
            stukgoedOpslagGraphView.ObjectEdited += new GoSelectionEventHandler(myView_ObjectEdited);
        }

        /// <summary>
        /// Passes in-place edits on the diagram to ValidateHelper together with the property
        /// browser, so an edit made on the canvas and one made in the browser go through the same
        /// helper.
        /// </summary>
        private void myView_ObjectEdited(object sender, GoSelectionEventArgs e)
        {
            ValidateHelper.myView_ObjectEdited(Pg_UnitProperties, sender, e);
        }

        private void StukgoedopslagForm_Load(object sender, EventArgs e)
        {
            Menu_Dialogue.Text = TorvoVo.Resources.GeneralForm.Menu_Dialoog;
            Menu_Accept.Text = TorvoVo.Resources.GeneralForm.Menu_AccepteerInvoer;
            Menu_Cancel.Text = TorvoVo.Resources.GeneralForm.Menu_Opheffen;

            // A null buffer means the storage has never been accepted in this dialog, so the view
            // starts with an empty document instead of restoring one.
            if (parentNode.graphDocBuffer != null)
            {
                // Open reads from a file stream, so the bytes that Accept saved earlier are
                // written to the temp file first and then loaded back. The next Accept overwrites
                // the same temp path.
                string tempPath = Common.TempFilePath;
                File.WriteAllBytes(tempPath, parentNode.graphDocBuffer);
                FileStream stream = new FileStream(tempPath, FileMode.Open);
                GraphDoc doc = stukgoedOpslagGraphView.Open(stream, tempPath);
                stukgoedOpslagGraphView.Document = doc;
            }
            else
            {
                // Adding a copy of a blank GoNode and clearing straight away leaves the view's
                // document with no objects.
                stukgoedOpslagGraphView.Doc.addCopyGoObject(new GoNode(), new PointF(0f, 0f));
                stukgoedOpslagGraphView.Doc.Clear();
            }

            // Hooked after the document is in place, so this handler is not attached during the
            // restore above.
            stukgoedOpslagGraphView.ObjectLostSelection += new GoSelectionEventHandler(myView_ObjectLostSelection);
            stukgoedOpslagGraphView.SetBottomLabelVisibility(MainForm.ShowLabel);
            stukgoedOpslagGraphView.SetBottomLabelText(MainForm.BottomLabelType);
        }

        /// <summary>
        /// Empties the property browser unless the primary selection is still part of an APUNode.
        /// For example, clicking the background leaves Primary null, so the browser is cleared.
        /// </summary>
        private void myView_ObjectLostSelection(object sender, GoSelectionEventArgs e)
        {
            if (stukgoedOpslagGraphView.Selection == null
                || stukgoedOpslagGraphView.Selection.Primary == null
                || !(stukgoedOpslagGraphView.Selection.Primary.ParentNode is APUNode))
            {
                Pg_UnitProperties.SelectedObject = null;
            }
        }

        /// <summary>
        /// Only the prototype is stored and it is not in the document. Pressing the button twice
        /// before clicking still places a single section.
        /// </summary>
        private void opslagsectieButton_Click(object sender, EventArgs e)
        {
            selectedNodeInToolbar = new OpslagsectieNode();
        }

        private void stukgoedOpslagGraphView_BackgroundSingleClicked(object sender, GoInputEventArgs e)
        {
            if (selectedNodeInToolbar != null)
            {
                // Places a copy at the click point and then drops the prototype, so each toolbar
                // press gives exactly one placement. Further background clicks do nothing until
                // the button is pressed again. The bottom labels are reapplied so the new node
                // shows them too.
                stukgoedOpslagGraphView.Doc.addCopyGoObject(selectedNodeInToolbar, e.DocPoint);
                stukgoedOpslagGraphView.SetBottomLabelText(MainForm.BottomLabelType);
                selectedNodeInToolbar = null;
            }
        }

        /// <summary>
        /// Clicks on any part of a node other than an OpslagsectieNode are ignored, so the browser
        /// keeps whatever it showed before.
        /// </summary>
        private void stukgoedOpslagGraphView_ObjectSingleClicked(object sender, GoObjectEventArgs e)
        {
            OpslagsectieNode node = e.GoObject.ParentNode as OpslagsectieNode;
            if (node != null)
            {
                (node.data as OpslagsectieData).showButton();
                Pg_UnitProperties.SelectedObject = node.data;
                Pg_UnitProperties.SelectedNode = node;
                SetUnitProperties(node.data);
                // Assignment replaces any earlier handler on this data object, so its property
                // changes reach only this form's PropertyChanged.
                node.data.PropertyChangedEvent = new Common.PropertyChanged(PropertyChanged);
            }
        }

        public void myView_ObjectNameSync(object s, myDataGridViewCellValidatingEventArgs e)
        {
            // Hands the inner cell-validating arguments, e.e, to ValidateHelper together with the
            // diagram view.
            ValidateHelper.myView_ObjectNameSync(stukgoedOpslagGraphView, s, e.e);
        }

        /// <summary>
        /// A changed property reselects the same data, so the browser shows the new values.
        /// </summary>
        private void PropertyChanged(string propertyName, APUData data)
        {
            SetUnitProperties(data);
        }

        public void SetUnitProperties(APUData data)
        {
            Pg_UnitProperties.SelectedObject = data;
            Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(data.PropertyValueValidating);
            Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(myView_ObjectNameSync);
            Pg_UnitProperties.UnitSelectedIndexChanged += new EventHandler(data.UnitSelectedIndexChanged);
        }

        /// <summary>
        /// The order matters: browser validation, then committing open grid edits, then the
        /// per-node check. Only after all three pass is anything written to parentNode. Any failure
        /// returns and keeps the dialog open.
        /// </summary>
        private void AcceptButton_Click(object sender, EventArgs e)
        {
            if (!Pg_UnitProperties.Validate())
            {
                return;
            }
            // Commits cells still being edited, so the check below sees the values the user typed.
            Pg_UnitProperties.myGrids.ForEach(item => item.EndEdit());

            Calculation.PropertyErrorList = new List<string>();
            bool allFieldsFilled = true;
            // The loop does not stop at the first incomplete node, so every APUNode's check runs
            // before one message is shown.
            foreach (GoObject obj in stukgoedOpslagGraphView.Document)
            {
                APUNode apuNode = obj as APUNode;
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

            parentNode.subGraphView = stukgoedOpslagGraphView;
            // nudge the parent node and put it back so that it is redrawn
            PointF originalPosition = parentNode.Position;
            parentNode.Position = new PointF(parentNode.Position.X + 5f, parentNode.Position.Y + 5f);
            parentNode.Position = originalPosition;

            string tempPath = Common.TempFilePath;
            FileStream stream = new FileStream(tempPath, FileMode.Create);
            // parentNode.graphDocBuffer is replaced only when Save reports success. Otherwise it
            // keeps the earlier bytes, and the dialog still closes.
            if (stukgoedOpslagGraphView.Save(stream, tempPath))
            {
                parentNode.graphDocBuffer = File.ReadAllBytes(tempPath);
            }

            (parentNode as StukgoedOpslagNode).GetSubNodes();
            MainForm.App.SetDocModified(true);
            Close();
        }

        /// <summary>
        /// Closes without touching parentNode, so its buffer and view stay as they were before the
        /// dialog opened.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The menu item and its Alt+S shortcut reuse the toolbar handler. The null sender and
        /// arguments are not read there.
        /// </summary>
        private void Menu_Accept_Click(object sender, EventArgs e)
        {
            AcceptButton_Click(null, null);
        }

        private void Menu_Cancel_Click(object sender, EventArgs e)
        {
            CancelButton_Click(null, null);
        }

        /// <summary>
        /// Runs on every close, whether by Accept, Cancel or the window's close box.
        /// </summary>
        private void StukgoedopslagForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.ClipboardClear();
        }
    }
}
