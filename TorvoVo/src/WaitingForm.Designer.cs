namespace TorvoVo
{
    partial class WaitingForm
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
            this.L_Message = new System.Windows.Forms.Label();
            this.Pb_Waiting = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // L_Message
            // 
            this.L_Message.Location = new System.Drawing.Point(12, 12);
            this.L_Message.Name = "L_Message";
            this.L_Message.Size = new System.Drawing.Size(300, 20);
            this.L_Message.TabIndex = 0;
            // 
            // Pb_Waiting
            // 
            this.Pb_Waiting.Location = new System.Drawing.Point(12, 38);
            this.Pb_Waiting.Name = "Pb_Waiting";
            this.Pb_Waiting.Size = new System.Drawing.Size(300, 16);
            this.Pb_Waiting.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.Pb_Waiting.TabIndex = 1;
            // 
            // WaitingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 66);
            this.ControlBox = false;
            this.Controls.Add(this.L_Message);
            this.Controls.Add(this.Pb_Waiting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WaitingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Even geduld";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label L_Message;
        private System.Windows.Forms.ProgressBar Pb_Waiting;
    }
}
