namespace TorvoVo
{
    partial class ReportSectionChoice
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
            this.Clb_Sections = new System.Windows.Forms.CheckedListBox();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Clb_Sections
            // 
            this.Clb_Sections.CheckOnClick = true;
            this.Clb_Sections.Items.AddRange(new object[] {
            "Project",
            "Bedrijfsgegevens",
            "Diagram",
            "Berekende effecten"});
            this.Clb_Sections.Location = new System.Drawing.Point(12, 12);
            this.Clb_Sections.Name = "Clb_Sections";
            this.Clb_Sections.Size = new System.Drawing.Size(360, 64);
            this.Clb_Sections.TabIndex = 2;
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(92, 90);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(90, 25);
            this.Btn_OK.TabIndex = 0;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(202, 90);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(90, 25);
            this.Btn_Cancel.TabIndex = 1;
            this.Btn_Cancel.Text = "Annuleer";
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // ReportSectionChoice
            // 
            this.AcceptButton = this.Btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Cancel;
            this.ClientSize = new System.Drawing.Size(384, 127);
            this.Controls.Add(this.Clb_Sections);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportSectionChoice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rapportage";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox Clb_Sections;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Button Btn_Cancel;
    }
}
