using System.Windows.Forms;

namespace TorvoVo.forms
{
    partial class ManageComponents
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddStof = new System.Windows.Forms.ToolStripButton();
            this.btnAddMengsel = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAccept = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvComponents = new System.Windows.Forms.DataGridView();
            this.dgvMixture = new System.Windows.Forms.DataGridView();
            this.colMixComponent = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colMassafractie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComponents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMixture)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddStof,
            this.btnAddMengsel,
            this.btnDelete,
            this.toolStripSeparator1,
            this.btnAccept,
            this.btnCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 31);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnAddStof
            // 
            this.btnAddStof.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddStof.Image = global::TorvoVo.Properties.Resources.AddRecordStof;
            this.btnAddStof.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddStof.Name = "btnAddStof";
            this.btnAddStof.Size = new System.Drawing.Size(28, 28);
            this.btnAddStof.Text = "Stof toevoegen";
            this.btnAddStof.Click += new System.EventHandler(this.btnAddStof_Click);
            // 
            // btnAddMengsel
            // 
            this.btnAddMengsel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddMengsel.Image = global::TorvoVo.Properties.Resources.AddRecordMengsel;
            this.btnAddMengsel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddMengsel.Name = "btnAddMengsel";
            this.btnAddMengsel.Size = new System.Drawing.Size(28, 28);
            this.btnAddMengsel.Text = "Mengsel toevoegen";
            this.btnAddMengsel.Click += new System.EventHandler(this.btnAddMengsel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = global::TorvoVo.Properties.Resources.DelRecordStof;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.Text = "Verwijderen";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // btnAccept
            // 
            this.btnAccept.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAccept.Image = global::TorvoVo.Properties.Resources.accepteer;
            this.btnAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(28, 28);
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCancel.Image = global::TorvoVo.Properties.Resources.cancel;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(28, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 31);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgvComponents);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgvMixture);
            this.splitContainer1.Size = new System.Drawing.Size(984, 530);
            this.splitContainer1.SplitterDistance = 360;
            this.splitContainer1.TabIndex = 1;
            // 
            // dgvComponents
            // 
            this.dgvComponents.AllowUserToAddRows = false;
            this.dgvComponents.AllowUserToDeleteRows = false;
            this.dgvComponents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvComponents.Location = new System.Drawing.Point(0, 0);
            this.dgvComponents.MultiSelect = false;
            this.dgvComponents.Name = "dgvComponents";
            this.dgvComponents.Size = new System.Drawing.Size(984, 360);
            this.dgvComponents.TabIndex = 0;
            this.dgvComponents.CurrentCellChanged += new System.EventHandler(this.dgvComponents_CurrentCellChanged);
            this.dgvComponents.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            // 
            // dgvMixture
            // 
            this.dgvMixture.AutoGenerateColumns = false;
            this.dgvMixture.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMixture.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMixComponent,
            this.colMassafractie});
            this.dgvMixture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMixture.Location = new System.Drawing.Point(0, 0);
            this.dgvMixture.Name = "dgvMixture";
            this.dgvMixture.Size = new System.Drawing.Size(984, 166);
            this.dgvMixture.TabIndex = 0;
            this.dgvMixture.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMixture_CellFormatting);
            this.dgvMixture.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMixture_CellValueChanged);
            this.dgvMixture.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            // 
            // colMixComponent
            // 
            this.colMixComponent.HeaderText = "Stof";
            this.colMixComponent.Name = "colMixComponent";
            this.colMixComponent.Width = 300;
            // 
            // colMassafractie
            // 
            this.colMassafractie.DataPropertyName = "Massafractie";
            this.colMassafractie.HeaderText = "Massafractie (%)";
            this.colMassafractie.Name = "colMassafractie";
            this.colMassafractie.Width = 150;
            // 
            // ManageComponents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ManageComponents";
            this.ShowInTaskbar = false;
            this.Text = "Stoffenbestand";
            this.Load += new System.EventHandler(this.ManageComponents_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvComponents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMixture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStrip toolStrip1;
        private ToolStripButton btnAddStof;
        private ToolStripButton btnAddMengsel;
        private ToolStripButton btnDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnAccept;
        private ToolStripButton btnCancel;
        private SplitContainer splitContainer1;
        private DataGridView dgvComponents;
        private DataGridView dgvMixture;
        private DataGridViewComboBoxColumn colMixComponent;
        private DataGridViewTextBoxColumn colMassafractie;
    }
}
