namespace TorvoVo
{
    partial class Questionnaire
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
            this.dgvQuestions = new System.Windows.Forms.DataGridView();
            this.colQuestionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colAnswer = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestions)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvQuestions
            // 
            this.dgvQuestions.AllowUserToAddRows = false;
            this.dgvQuestions.AllowUserToDeleteRows = false;
            this.dgvQuestions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQuestions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colQuestionID,
            this.colGroupID,
            this.colEnabled,
            this.colAnswer});
            this.dgvQuestions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuestions.Location = new System.Drawing.Point(0, 0);
            this.dgvQuestions.Name = "dgvQuestions";
            this.dgvQuestions.RowHeadersVisible = false;
            this.dgvQuestions.Size = new System.Drawing.Size(484, 371);
            this.dgvQuestions.TabIndex = 0;
            // 
            // colQuestionID
            // 
            this.colQuestionID.HeaderText = "Vraag";
            this.colQuestionID.Name = "colQuestionID";
            this.colQuestionID.ReadOnly = true;
            // 
            // colGroupID
            // 
            this.colGroupID.HeaderText = "Groep";
            this.colGroupID.Name = "colGroupID";
            this.colGroupID.ReadOnly = true;
            // 
            // colEnabled
            // 
            this.colEnabled.HeaderText = "Actief";
            this.colEnabled.Name = "colEnabled";
            // 
            // colAnswer
            // 
            this.colAnswer.HeaderText = "Antwoord";
            this.colAnswer.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.colAnswer.Name = "colAnswer";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.Btn_OK);
            this.panelButtons.Controls.Add(this.Btn_Cancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 371);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(484, 40);
            this.panelButtons.TabIndex = 1;
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(140, 8);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(90, 25);
            this.Btn_OK.TabIndex = 0;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(254, 8);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(90, 25);
            this.Btn_Cancel.TabIndex = 1;
            this.Btn_Cancel.Text = "Annuleer";
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Questionnaire
            // 
            this.AcceptButton = this.Btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Cancel;
            this.ClientSize = new System.Drawing.Size(484, 411);
            this.Controls.Add(this.dgvQuestions);
            this.Controls.Add(this.panelButtons);
            this.Name = "Questionnaire";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vragenlijst";
            this.Load += new System.EventHandler(this.Questionnaire_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestions)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvQuestions;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQuestionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroupID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAnswer;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Button Btn_Cancel;
    }
}
