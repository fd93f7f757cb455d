namespace TorvoVo
{
    partial class ProductieUnitForm
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose( bool disposing ) {
            if ( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAccept = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.batchReactorButton = new System.Windows.Forms.ToolStripButton();
            this.continuReactorButton = new System.Windows.Forms.ToolStripButton();
            this.afvulUnitButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.productieUnitGraphView = new TorvoVo.GraphView();
            this.Pg_UnitProperties = new TorvoVo.subgraphing.myPropertyBrowser();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.Menu_Dialogue = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Accept = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAccept,
            this.btnCancel,
            this.toolStripButton1,
            this.batchReactorButton,
            this.continuReactorButton,
            this.afvulUnitButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(692, 40);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAccept
            // 
            this.btnAccept.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAccept.Image = global::TorvoVo.Properties.Resources.accepteer;
            this.btnAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(23, 37);
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.AcceptButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCancel.Image = global::TorvoVo.Properties.Resources.cancel;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(23, 37);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(6, 40);
            // 
            // batchReactorButton
            // 
            this.batchReactorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.batchReactorButton.Image = global::TorvoVo.Resources.images.MR_BATCH;
            this.batchReactorButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.batchReactorButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.batchReactorButton.Name = "batchReactorButton";
            this.batchReactorButton.Size = new System.Drawing.Size(28, 37);
            this.batchReactorButton.Text = "Batchreactor";
            this.batchReactorButton.Click += new System.EventHandler(this.batchReactorButton_Click);
            // 
            // continuReactorButton
            // 
            this.continuReactorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.continuReactorButton.Image = global::TorvoVo.Resources.images.MR_CONTINU;
            this.continuReactorButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.continuReactorButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.continuReactorButton.Name = "continuReactorButton";
            this.continuReactorButton.Size = new System.Drawing.Size(28, 37);
            this.continuReactorButton.Text = "Continureactor";
            this.continuReactorButton.Click += new System.EventHandler(this.continuReactorButton_Click);
            // 
            // afvulUnitButton
            // 
            this.afvulUnitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.afvulUnitButton.Image = global::TorvoVo.Resources.images.MR_AFVUL;
            this.afvulUnitButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.afvulUnitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afvulUnitButton.Name = "afvulUnitButton";
            this.afvulUnitButton.Size = new System.Drawing.Size(28, 37);
            this.afvulUnitButton.Text = "Afvulunit";
            this.afvulUnitButton.Click += new System.EventHandler(this.afvulUnitButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 64);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.productieUnitGraphView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(692, 259);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 5;
            // 
            // productieUnitGraphView
            // 
            this.productieUnitGraphView.ArrowMoveLarge = 10F;
            this.productieUnitGraphView.ArrowMoveSmall = 1F;
            this.productieUnitGraphView.BackColor = System.Drawing.Color.White;
            this.productieUnitGraphView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productieUnitGraphView.DragsRealtime = true;
            this.productieUnitGraphView.Location = new System.Drawing.Point(0, 0);
            this.productieUnitGraphView.Name = "productieUnitGraphView";
            this.productieUnitGraphView.PortHighlightBrush = null;
            this.productieUnitGraphView.PrintScale = 1F;
            this.productieUnitGraphView.Size = new System.Drawing.Size(300, 259);
            this.productieUnitGraphView.StatusMessage = global::TorvoVo.Resources.Questionnaire.Q39_Option_Ex;
            this.productieUnitGraphView.TabIndex = 2;
            this.productieUnitGraphView.Text = "graphView1";
            this.productieUnitGraphView.ObjectSingleClicked += new Northwoods.Go.GoObjectEventHandler(this.productieUnitGraphView_ObjectSingleClicked);
            this.productieUnitGraphView.BackgroundSingleClicked += new Northwoods.Go.GoInputEventHandler(this.bulkOpslagGraphView_BackgroundSingleClicked);
            // 
            // Pg_UnitProperties
            // 
            this.Pg_UnitProperties.AutoScroll = true;
            this.Pg_UnitProperties.AutoSize = true;
            this.Pg_UnitProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pg_UnitProperties.Location = new System.Drawing.Point(0, 0);
            this.Pg_UnitProperties.Name = "Pg_UnitProperties";
            this.Pg_UnitProperties.SelectedObject = null;
            this.Pg_UnitProperties.Size = new System.Drawing.Size(388, 230);
            this.Pg_UnitProperties.TabIndex = 3;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Dialogue});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(692, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // Menu_Dialogue
            // 
            this.Menu_Dialogue.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Accept,
            this.Menu_Cancel});
            this.Menu_Dialogue.Name = "Menu_Dialogue";
            this.Menu_Dialogue.Size = new System.Drawing.Size(60, 20);
            this.Menu_Dialogue.Text = "Dialoog";
            // 
            // Menu_Accept
            // 
            this.Menu_Accept.Image = global::TorvoVo.Properties.Resources.accepteer;
            this.Menu_Accept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_Accept.Name = "Menu_Accept";
            this.Menu_Accept.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.Menu_Accept.Size = new System.Drawing.Size(171, 22);
            this.Menu_Accept.Text = "Accept";
            this.Menu_Accept.Click += new System.EventHandler(this.Menu_Accept_Click);
            // 
            // Menu_Cancel
            // 
            this.Menu_Cancel.Image = global::TorvoVo.Properties.Resources.cancel;
            this.Menu_Cancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_Cancel.Name = "Menu_Cancel";
            this.Menu_Cancel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt)));
            this.Menu_Cancel.Size = new System.Drawing.Size(171, 22);
            this.Menu_Cancel.Text = "Cancel";
            this.Menu_Cancel.Click += new System.EventHandler(this.Menu_Cancel_Click);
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
            this.splitContainer2.Size = new System.Drawing.Size(388, 259);
            this.splitContainer2.SplitterDistance = 25;
            this.splitContainer2.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Gegevensverkenner";
            // 
            // ProductieUnitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 323);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ProductieUnitForm";
            this.Text = "ProductieUnitForm";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton batchReactorButton;
        private System.Windows.Forms.ToolStripButton continuReactorButton;
        private System.Windows.Forms.ToolStripButton afvulUnitButton;
        private Northwoods.Go.GoObject selectedNodeInToolbar = null;
        private System.Windows.Forms.ToolStripButton btnAccept;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripButton1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private GraphView productieUnitGraphView;
        private TorvoVo.subgraphing.myPropertyBrowser Pg_UnitProperties;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Menu_Dialogue;
        private System.Windows.Forms.ToolStripMenuItem Menu_Accept;
        private System.Windows.Forms.ToolStripMenuItem Menu_Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer2;
    }
}
