namespace TorvoVo
{
    partial class CalculationProgressForm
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
            this.Pb_Complete = new System.Windows.Forms.ProgressBar();
            this.L_Unit = new System.Windows.Forms.Label();
            this.Pb_Unit = new System.Windows.Forms.ProgressBar();
            this.L_Message = new System.Windows.Forms.Label();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Pb_Complete
            // 
            this.Pb_Complete.Location = new System.Drawing.Point(12, 12);
            this.Pb_Complete.Name = "Pb_Complete";
            this.Pb_Complete.Size = new System.Drawing.Size(360, 20);
            this.Pb_Complete.TabIndex = 0;
            // 
            // L_Unit
            // 
            this.L_Unit.Location = new System.Drawing.Point(12, 40);
            this.L_Unit.Name = "L_Unit";
            this.L_Unit.Size = new System.Drawing.Size(360, 16);
            this.L_Unit.TabIndex = 1;
            // 
            // Pb_Unit
            // 
            this.Pb_Unit.Location = new System.Drawing.Point(12, 58);
            this.Pb_Unit.Name = "Pb_Unit";
            this.Pb_Unit.Size = new System.Drawing.Size(360, 14);
            this.Pb_Unit.TabIndex = 2;
            // 
            // L_Message
            // 
            this.L_Message.Location = new System.Drawing.Point(12, 80);
            this.L_Message.Name = "L_Message";
            this.L_Message.Size = new System.Drawing.Size(360, 40);
            this.L_Message.TabIndex = 3;
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(297, 126);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancel.TabIndex = 4;
            this.Btn_Cancel.Text = "Annuleer";
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // CalculationProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 161);
            this.ControlBox = false;
            this.Controls.Add(this.Pb_Complete);
            this.Controls.Add(this.L_Unit);
            this.Controls.Add(this.Pb_Unit);
            this.Controls.Add(this.L_Message);
            this.Controls.Add(this.Btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CalculationProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Berekening";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ProgressBar Pb_Complete;
        private System.Windows.Forms.Label L_Unit;
        private System.Windows.Forms.ProgressBar Pb_Unit;
        private System.Windows.Forms.Label L_Message;
        private System.Windows.Forms.Button Btn_Cancel;
    }
}
