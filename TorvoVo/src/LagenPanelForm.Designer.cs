namespace TorvoVo
{
    partial class LagenPanelForm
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
            this.Clb_Lagen = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // Clb_Lagen
            // 
            this.Clb_Lagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Clb_Lagen.FormattingEnabled = true;
            this.Clb_Lagen.IntegralHeight = false;
            this.Clb_Lagen.Location = new System.Drawing.Point(0, 0);
            this.Clb_Lagen.Name = "Clb_Lagen";
            this.Clb_Lagen.Size = new System.Drawing.Size(200, 150);
            this.Clb_Lagen.TabIndex = 0;
            // 
            // LagenPanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 150);
            this.Controls.Add(this.Clb_Lagen);
            this.Name = "LagenPanelForm";
            this.TabText = "Lagen";
            this.Text = "Lagen";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckedListBox Clb_Lagen;
    }
}
