using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Northwoods.Go;
using TorvoVo.subgraphing;
using System.IO;
using TorvoVo.DataModel;
using TorvoVo.nodes;
using TorvoVo.Resources;

using TorvoVo.Utility;

namespace TorvoVo
{
    public class BulkopslagForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkopslagForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAccept = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.bulkOpslagTankButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bulkOpslagGraphView = new TorvoVo.GraphView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.Pg_UnitProperties = new TorvoVo.subgraphing.myPropertyBrowser();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.Menu_Dialog = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Accept = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAccept,
            this.btnCancel,
            this.toolStripButton1,
            this.bulkOpslagTankButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(692, 55);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAccept
            // 
            this.btnAccept.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAccept.Image = global::TorvoVo.Properties.Resources.accepteer;
            this.btnAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(23, 52);
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.AcceptButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCancel.Image = global::TorvoVo.Properties.Resources.cancel;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(23, 52);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(6, 55);

            // 
            // bulkOpslagTankButton
            // 
            this.bulkOpslagTankButton.AutoSize = false;
            this.bulkOpslagTankButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bulkOpslagTankButton.Image = ((System.Drawing.Image)(resources.GetObject("bulkOpslagTankButton.Image")));
            this.bulkOpslagTankButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bulkOpslagTankButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bulkOpslagTankButton.Name = "bulkOpslagTankButton";
            this.bulkOpslagTankButton.Size = new System.Drawing.Size(37, 37);
            this.bulkOpslagTankButton.Text = "toolStripButton1";
            this.bulkOpslagTankButton.ToolTipText = "Bulkopslag Tank";
            this.bulkOpslagTankButton.Click += new System.EventHandler(this.bulkOpslagTankButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 79);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.bulkOpslagGraphView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(692, 317);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 4;
            // 
            // bulkOpslagGraphView
            // 
            this.bulkOpslagGraphView.ArrowMoveLarge = 10F;
            this.bulkOpslagGraphView.ArrowMoveSmall = 1F;
            this.bulkOpslagGraphView.BackColor = System.Drawing.Color.White;
            this.bulkOpslagGraphView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bulkOpslagGraphView.DragsRealtime = true;
            this.bulkOpslagGraphView.Location = new System.Drawing.Point(0, 0);
            this.bulkOpslagGraphView.Name = "bulkOpslagGraphView";
            this.bulkOpslagGraphView.PortHighlightBrush = null;
            this.bulkOpslagGraphView.PrintScale = 1F;
            this.bulkOpslagGraphView.Size = new System.Drawing.Size(300, 317);
            this.bulkOpslagGraphView.StatusMessage = TorvoVo.Resources.Questionnaire.Q39_Option_Ex;
            this.bulkOpslagGraphView.TabIndex = 2;
            this.bulkOpslagGraphView.Text = "graphView1";
            this.bulkOpslagGraphView.ObjectSingleClicked += new GoObjectEventHandler(bulkOpslagGraphView_ObjectSingleClicked);
            this.bulkOpslagGraphView.BackgroundSingleClicked += new GoInputEventHandler(bulkOpslagGraphView_BackgroundSingleClicked);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.Pg_UnitProperties);
            this.splitContainer2.Size = new System.Drawing.Size(388, 317);
            this.splitContainer2.SplitterDistance = 25;
            this.splitContainer2.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Gegevensverkenner";
            // 
            // Pg_UnitProperties
            // 
            this.Pg_UnitProperties.AutoSize = true;
            this.Pg_UnitProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pg_UnitProperties.Location = new System.Drawing.Point(0, 0);
            this.Pg_UnitProperties.Name = "Pg_UnitProperties";
            this.Pg_UnitProperties.SelectedObject = null;
            this.Pg_UnitProperties.Size = new System.Drawing.Size(388, 288);
            this.Pg_UnitProperties.TabIndex = 3;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Dialog});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(692, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // Menu_Dialog
            // 
            this.Menu_Dialog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Accept,
            this.Menu_Cancel});
            this.Menu_Dialog.Name = "Menu_Dialog";
            this.Menu_Dialog.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Alt)));
            this.Menu_Dialog.Size = new System.Drawing.Size(60, 20);
            this.Menu_Dialog.Text = "Dialoog";
            // 
            // Menu_Accept
            // 
            this.Menu_Accept.Image = global::TorvoVo.Properties.Resources.accepteer;
            this.Menu_Accept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_Accept.Name = "Menu_Accept";
            this.Menu_Accept.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.Menu_Accept.Size = new System.Drawing.Size(199, 22);
            this.Menu_Accept.Text = "Accepteer invoer";
            this.Menu_Accept.Click += new System.EventHandler(this.Menu_Accept_Click);
            // 
            // Menu_Cancel
            // 
            this.Menu_Cancel.Image = global::TorvoVo.Properties.Resources.cancel;
            this.Menu_Cancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_Cancel.Name = "Menu_Cancel";
            this.Menu_Cancel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt)));
            this.Menu_Cancel.Size = new System.Drawing.Size(199, 22);
            this.Menu_Cancel.Text = "Opheffen";
            this.Menu_Cancel.Click += new System.EventHandler(this.Menu_Cancel_Click);
            // 
            // BulkopslagForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 396);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "BulkopslagForm";
            this.Text = "Form1";
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStripButton bulkOpslagTankButton;
        private ToolStrip toolStrip1;
        private GraphView bulkOpslagGraphView;
        private myPropertyBrowser Pg_UnitProperties;

        private ToolStripButton btnAccept;
        private ToolStripButton btnCancel;
        private ToolStripSeparator toolStripButton1;
        private SplitContainer splitContainer1;

        private GoObject selectedNodeInToolbar = null;
        public ProteusUnitNode parentNode;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem Menu_Dialog;
        private ToolStripMenuItem Menu_Accept;
        private ToolStripMenuItem Menu_Cancel;
        private Label label1;
        private SplitContainer splitContainer2;


        public BulkopslagForm()
        {
            this.InitializeComponent();
            this.Load += BulkopslagForm_Load;
            this.FormClosed += new FormClosedEventHandler(BulkopslagForm_FormClosed);

            bulkOpslagGraphView.ObjectEdited += new GoSelectionEventHandler(myView_ObjectEdited);
        }

        private void myView_ObjectEdited(object sender, GoSelectionEventArgs e)
        {
            ValidateHelper.myView_ObjectEdited(Pg_UnitProperties, sender, e);
        }


        private void BulkopslagForm_Load(object sender, EventArgs e)
        {
            Menu_Dialog.Text = GeneralForm.Menu_Dialoog;
            Menu_Accept.Text = GeneralForm.Menu_AccepteerInvoer;
            Menu_Cancel.Text = GeneralForm.Menu_Opheffen;

            if (parentNode.graphDocBuffer != null)
            {
                string filepath = Common.TempFilePath;
                File.WriteAllBytes(filepath, parentNode.graphDocBuffer);
                FileStream fs = new FileStream(filepath, FileMode.Open);
                GraphDoc graphDoc = bulkOpslagGraphView.Open(fs, filepath);
                bulkOpslagGraphView.Document = graphDoc;
            }
            else
            {
                bulkOpslagGraphView.Doc.addCopyGoObject(new GoNode(), new PointF(0, 0));
                bulkOpslagGraphView.Doc.Clear();
            }

            bulkOpslagGraphView.ObjectLostSelection += new GoSelectionEventHandler(myView_ObjectLostSelection);
            this.bulkOpslagGraphView.SetBottomLabelVisibility(MainForm.ShowLabel);
            this.bulkOpslagGraphView.SetBottomLabelText(MainForm.BottomLabelType);
        }


        private void myView_ObjectLostSelection(object sender, GoSelectionEventArgs e)
        {
            if (bulkOpslagGraphView.Selection == null || bulkOpslagGraphView.Selection.Primary == null || !(bulkOpslagGraphView.Selection.Primary.ParentNode is APUNode))
            {
                Pg_UnitProperties.SelectedObject = null;
            }
        }

        private void bulkOpslagTankButton_Click(object sender, EventArgs e)
        {
            this.selectedNodeInToolbar = new BulkOpslagTankNode();
        }

        private void bulkOpslagGraphView_BackgroundSingleClicked(object sender, GoInputEventArgs e)
        {
            if (this.selectedNodeInToolbar != null)
            {
                bulkOpslagGraphView.Doc.addCopyGoObject(this.selectedNodeInToolbar, e.DocPoint);
                bulkOpslagGraphView.SetBottomLabelText(MainForm.BottomLabelType);
                this.selectedNodeInToolbar = null;
            }
        }

        private void bulkOpslagGraphView_ObjectSingleClicked(object sender, GoObjectEventArgs e)
        {
            GoObject gop = e.GoObject;
            if (gop.ParentNode is BulkOpslagTankNode)
            {
                BulkOpslagTankNode node = (BulkOpslagTankNode)gop.ParentNode;

                (node.data as OpslagTankData).showButton();
                Pg_UnitProperties.SelectedObject = node.data;
                this.Pg_UnitProperties.SelectedNode = node;
                this.Pg_UnitProperties.PropertySelectedIndexChanged += new EventHandler(Pg_UnitProperties_PropertySelectedIndexChanged);
                this.Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(node.data.PropertyValueValidating);
                this.Pg_UnitProperties.validating += this.myView_ObjectNameSync;
                this.Pg_UnitProperties.UnitSelectedIndexChanged += new EventHandler(node.data.UnitSelectedIndexChanged);
                node.data.PropertyChangedEvent = new Common.PropertyChanged(PropertyChanged);


            }
        }

        public void myView_ObjectNameSync(object s, myDataGridViewCellValidatingEventArgs e)
        {
            ValidateHelper.myView_ObjectNameSync(bulkOpslagGraphView, s, e.e);            
        }


        private void PropertyChanged(string propertyName, APUData data)
        {
            this.SetUnitProperties(data);
        }

        public void SetUnitProperties(APUData data)
        {
            this.Pg_UnitProperties.SelectedObject = data;
            this.Pg_UnitProperties.PropertySelectedIndexChanged += new EventHandler(this.Pg_UnitProperties_PropertySelectedIndexChanged);
            this.Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(data.PropertyValueValidating);
            this.Pg_UnitProperties.validating += this.myView_ObjectNameSync;
            this.Pg_UnitProperties.UnitSelectedIndexChanged += new EventHandler(data.UnitSelectedIndexChanged);
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            if (!Pg_UnitProperties.Validate()) { return; }
            foreach (var item in Pg_UnitProperties.myGrids)
            {
                if (item != null)
                {
                    item.EndEdit();
                }
            }
            Calculation.PropertyErrorList = new List<string>();
            bool isValid = true;
            APUNode node = null;
            foreach (GoObject go in this.bulkOpslagGraphView.Document)
            {
                node = go as APUNode;
                if (node != null && !node.isAllFieldsFilledByUser())
                {
                    isValid = false;
                }
            }
            if (!isValid)
            {
                MessageBox.Show(Calculation.GetPropertyErrorMessage(), Resources.CalculationMSG.Error);
                return;
            }
            this.parentNode.subGraphView = this.bulkOpslagGraphView;
            PointF oldPosition = this.parentNode.Position;
            this.parentNode.Position = new PointF(this.parentNode.Position.X + 5, this.parentNode.Position.Y + 5);
            this.parentNode.Position = oldPosition;
            Pg_UnitProperties.myGrids.ForEach(item => item.EndEdit());

            string filepath = Common.TempFilePath;
            FileStream fs = new FileStream(filepath, FileMode.Create);
            if (this.bulkOpslagGraphView.Save(fs, filepath))
            {
                //lees de bestand in een array

                parentNode.graphDocBuffer = File.ReadAllBytes(filepath);
            }

            // Create list of bulkopslagtanks and fill it in parentNode.
            (parentNode as BulkOpslagNode).GetTankList();

            //set doc modified to true
            MainForm.App.SetDocModified(true);

            //close the form.
            this.Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Menu_Accept_Click(object sender, EventArgs e)
        {
            AcceptButton_Click(null, null);
        }

        private void Menu_Cancel_Click(object sender, EventArgs e)
        {
            CancelButton_Click(null, null);
        }

        public void Pg_UnitProperties_PropertySelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl selection = sender as DataGridViewComboBoxEditingControl;
            if (selection != null && selection.SelectedValue != null)
            {
                string selectedString = selection.SelectedValue.ToString();
                OpslagTankData data = Pg_UnitProperties.SelectedObject as OpslagTankData;
                if (selectedString == TOpslagType.otNietIngevuld.ToString() ||
                    selectedString == TOpslagType.FullContainment.ToString() ||
                    selectedString == TOpslagType.Enkelwandig.ToString() ||
                    selectedString == TOpslagType.EenvoudigeBeschermwand.ToString() ||
                    selectedString == TOpslagType.DoubleContainment.ToString())
                {
                    //hide button
                    (Pg_UnitProperties.SelectedObject as OpslagTankData).Frequency.propertyVisible = false;
                    (Pg_UnitProperties.SelectedObject as OpslagTankData).TypeOpslagtank.propertyValue = selectedString;
                    Pg_UnitProperties.SelectedObject = Pg_UnitProperties.SelectedObject as OpslagTankData;
                }
                if (selectedString == TOpslagType.Custom.ToString())
                {
                    //show button
                    (Pg_UnitProperties.SelectedObject as OpslagTankData).Frequency.propertyVisible = true;
                    (Pg_UnitProperties.SelectedObject as OpslagTankData).TypeOpslagtank.propertyValue = selectedString;
                    Pg_UnitProperties.SelectedObject = Pg_UnitProperties.SelectedObject as OpslagTankData;
                }

                this.Pg_UnitProperties.PropertySelectedIndexChanged += new EventHandler(this.Pg_UnitProperties_PropertySelectedIndexChanged);
                this.Pg_UnitProperties.validating += new myPropertyBrowser.PropertyValueValidatingDelegate(data.PropertyValueValidating);
                this.Pg_UnitProperties.validating += this.myView_ObjectNameSync;
                this.Pg_UnitProperties.UnitSelectedIndexChanged += new EventHandler(data.UnitSelectedIndexChanged);
                data.PropertyChangedEvent = new Common.PropertyChanged(PropertyChanged);
            }
        }


        private void BulkopslagForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.ClipboardClear();
        }
    }
}
