namespace TorvoVo
{
    partial class MessagesForm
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
            this.Flp_Buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // L_Message
            // 
            this.L_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.L_Message.Location = new System.Drawing.Point(0, 0);
            this.L_Message.Name = "L_Message";
            this.L_Message.Padding = new System.Windows.Forms.Padding(12);
            this.L_Message.Size = new System.Drawing.Size(360, 90);
            this.L_Message.TabIndex = 0;
            // 
            // Flp_Buttons
            // 
            this.Flp_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Flp_Buttons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.Flp_Buttons.Location = new System.Drawing.Point(0, 90);
            this.Flp_Buttons.Name = "Flp_Buttons";
            this.Flp_Buttons.Padding = new System.Windows.Forms.Padding(6);
            this.Flp_Buttons.Size = new System.Drawing.Size(360, 42);
            this.Flp_Buttons.TabIndex = 1;
            this.Flp_Buttons.WrapContents = false;
            // 
            // MessagesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 132);
            this.Controls.Add(this.L_Message);
            this.Controls.Add(this.Flp_Buttons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessagesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label L_Message;
        private System.Windows.Forms.FlowLayoutPanel Flp_Buttons;
    }
}
