namespace TorvoVo
{
    partial class Disclaimer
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
            this.Tb_Disclaimer = new System.Windows.Forms.TextBox();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Tb_Disclaimer
            // 
            this.Tb_Disclaimer.Location = new System.Drawing.Point(12, 12);
            this.Tb_Disclaimer.Multiline = true;
            this.Tb_Disclaimer.Name = "Tb_Disclaimer";
            this.Tb_Disclaimer.ReadOnly = true;
            this.Tb_Disclaimer.Size = new System.Drawing.Size(360, 110);
            this.Tb_Disclaimer.TabIndex = 0;
            this.Tb_Disclaimer.Text = "De resultaten van dit programma zijn schattingen op basis van de ingevoerde gegevens. " +
                "Aan de resultaten kunnen geen rechten worden ontleend.";
            // 
            // Btn_OK
            // 
            this.Btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_OK.Location = new System.Drawing.Point(297, 130);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(75, 23);
            this.Btn_OK.TabIndex = 1;
            this.Btn_OK.Text = "OK";
            // 
            // Disclaimer
            // 
            this.AcceptButton = this.Btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_OK;
            this.ClientSize = new System.Drawing.Size(384, 165);
            this.Controls.Add(this.Tb_Disclaimer);
            this.Controls.Add(this.Btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Disclaimer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Disclaimer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox Tb_Disclaimer;
        private System.Windows.Forms.Button Btn_OK;
    }
}
