namespace TorvoVo
{
    partial class About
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
            this.L_Name = new System.Windows.Forms.Label();
            this.L_Release = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // L_Name
            // 
            this.L_Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.L_Name.Location = new System.Drawing.Point(12, 12);
            this.L_Name.Name = "L_Name";
            this.L_Name.Size = new System.Drawing.Size(260, 24);
            this.L_Name.TabIndex = 0;
            // 
            // L_Release
            // 
            this.L_Release.Location = new System.Drawing.Point(12, 42);
            this.L_Release.Name = "L_Release";
            this.L_Release.Size = new System.Drawing.Size(260, 20);
            this.L_Release.TabIndex = 1;
            // 
            // Btn_OK
            // 
            this.Btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_OK.Location = new System.Drawing.Point(197, 72);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(75, 23);
            this.Btn_OK.TabIndex = 2;
            this.Btn_OK.Text = "OK";
            // 
            // About
            // 
            this.AcceptButton = this.Btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_OK;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.Add(this.L_Name);
            this.Controls.Add(this.L_Release);
            this.Controls.Add(this.Btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Over";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label L_Name;
        private System.Windows.Forms.Label L_Release;
        private System.Windows.Forms.Button Btn_OK;
    }
}
