namespace TorvoVo
{
    partial class LegendaPanelForm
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
            this.Clb_Legenda = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // Clb_Legenda
            // 
            this.Clb_Legenda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Clb_Legenda.FormattingEnabled = true;
            this.Clb_Legenda.IntegralHeight = false;
            this.Clb_Legenda.Location = new System.Drawing.Point(0, 0);
            this.Clb_Legenda.Name = "Clb_Legenda";
            this.Clb_Legenda.Size = new System.Drawing.Size(200, 150);
            this.Clb_Legenda.TabIndex = 0;
            // 
            // LegendaPanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 150);
            this.Controls.Add(this.Clb_Legenda);
            this.Name = "LegendaPanelForm";
            this.TabText = "Legenda";
            this.Text = "Legenda";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckedListBox Clb_Legenda;
    }
}
