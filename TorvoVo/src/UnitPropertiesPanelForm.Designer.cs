namespace TorvoVo
{
    partial class UnitPropertiesPanelForm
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
            this.Pg_UnitProperties = new TorvoVo.subgraphing.myPropertyBrowser();
            this.SuspendLayout();
            // 
            // Pg_UnitProperties
            // 
            this.Pg_UnitProperties.AutoScroll = true;
            this.Pg_UnitProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pg_UnitProperties.Location = new System.Drawing.Point(0, 0);
            this.Pg_UnitProperties.Name = "Pg_UnitProperties";
            this.Pg_UnitProperties.SelectedObject = null;
            this.Pg_UnitProperties.Size = new System.Drawing.Size(250, 300);
            this.Pg_UnitProperties.TabIndex = 0;
            // 
            // UnitPropertiesPanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 300);
            this.Controls.Add(this.Pg_UnitProperties);
            this.Name = "UnitPropertiesPanelForm";
            this.TabText = "Gegevensverkenner";
            this.Text = "Gegevensverkenner";
            this.ResumeLayout(false);
        }

        #endregion

        private TorvoVo.subgraphing.myPropertyBrowser Pg_UnitProperties;
    }
}
