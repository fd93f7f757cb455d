namespace TorvoVo.forms
{
    partial class LanguageChoice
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
            this.Gb_Language = new System.Windows.Forms.GroupBox();
            this.Rb_Dutch = new System.Windows.Forms.RadioButton();
            this.Rb_English = new System.Windows.Forms.RadioButton();
            this.Cb_IsShow = new System.Windows.Forms.CheckBox();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Btn_Cancle = new System.Windows.Forms.Button();
            this.Gb_Language.SuspendLayout();
            this.SuspendLayout();
            // 
            // Gb_Language
            // 
            this.Gb_Language.Controls.Add(this.Rb_Dutch);
            this.Gb_Language.Controls.Add(this.Rb_English);
            this.Gb_Language.Location = new System.Drawing.Point(12, 12);
            this.Gb_Language.Name = "Gb_Language";
            this.Gb_Language.Size = new System.Drawing.Size(240, 72);
            this.Gb_Language.TabIndex = 0;
            this.Gb_Language.TabStop = false;
            this.Gb_Language.Text = "Taal";
            // 
            // Rb_Dutch
            // 
            this.Rb_Dutch.AutoSize = true;
            this.Rb_Dutch.Location = new System.Drawing.Point(16, 20);
            this.Rb_Dutch.Name = "Rb_Dutch";
            this.Rb_Dutch.Size = new System.Drawing.Size(85, 17);
            this.Rb_Dutch.TabIndex = 0;
            this.Rb_Dutch.Text = "Nederlands";
            // 
            // Rb_English
            // 
            this.Rb_English.AutoSize = true;
            this.Rb_English.Location = new System.Drawing.Point(16, 44);
            this.Rb_English.Name = "Rb_English";
            this.Rb_English.Size = new System.Drawing.Size(85, 17);
            this.Rb_English.TabIndex = 1;
            this.Rb_English.Text = "English";
            // 
            // Cb_IsShow
            // 
            this.Cb_IsShow.AutoSize = true;
            this.Cb_IsShow.Location = new System.Drawing.Point(12, 92);
            this.Cb_IsShow.Name = "Cb_IsShow";
            this.Cb_IsShow.Size = new System.Drawing.Size(200, 17);
            this.Cb_IsShow.TabIndex = 1;
            this.Cb_IsShow.Text = "Toon bij het starten";
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(96, 118);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(75, 23);
            this.Btn_OK.TabIndex = 2;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Btn_Cancle
            // 
            this.Btn_Cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Cancle.Location = new System.Drawing.Point(177, 118);
            this.Btn_Cancle.Name = "Btn_Cancle";
            this.Btn_Cancle.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancle.TabIndex = 3;
            this.Btn_Cancle.Text = "Annuleer";
            // 
            // LanguageChoice
            // 
            this.AcceptButton = this.Btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Cancle;
            this.ClientSize = new System.Drawing.Size(264, 153);
            this.Controls.Add(this.Gb_Language);
            this.Controls.Add(this.Cb_IsShow);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Btn_Cancle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanguageChoice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Taalkeuze";
            this.Gb_Language.ResumeLayout(false);
            this.Gb_Language.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox Gb_Language;
        private System.Windows.Forms.RadioButton Rb_Dutch;
        private System.Windows.Forms.RadioButton Rb_English;
        private System.Windows.Forms.CheckBox Cb_IsShow;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Button Btn_Cancle;
    }
}
