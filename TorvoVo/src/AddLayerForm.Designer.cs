namespace TorvoVo
{
    partial class AddLayerForm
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
            this.Lb_LayerName = new System.Windows.Forms.Label();
            this.Tb_LayerName = new System.Windows.Forms.TextBox();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Btn_Cancle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Lb_LayerName
            // 
            this.Lb_LayerName.AutoSize = true;
            this.Lb_LayerName.Location = new System.Drawing.Point(12, 15);
            this.Lb_LayerName.Name = "Lb_LayerName";
            this.Lb_LayerName.Size = new System.Drawing.Size(38, 13);
            this.Lb_LayerName.TabIndex = 0;
            this.Lb_LayerName.Text = "Naam:";
            // 
            // Tb_LayerName
            // 
            this.Tb_LayerName.Location = new System.Drawing.Point(60, 12);
            this.Tb_LayerName.Name = "Tb_LayerName";
            this.Tb_LayerName.Size = new System.Drawing.Size(200, 20);
            this.Tb_LayerName.TabIndex = 1;
            // 
            // Btn_OK
            // 
            this.Btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_OK.Location = new System.Drawing.Point(104, 45);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(75, 23);
            this.Btn_OK.TabIndex = 2;
            this.Btn_OK.Text = "OK";
            // 
            // Btn_Cancle
            // 
            this.Btn_Cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Cancle.Location = new System.Drawing.Point(185, 45);
            this.Btn_Cancle.Name = "Btn_Cancle";
            this.Btn_Cancle.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancle.TabIndex = 3;
            this.Btn_Cancle.Text = "Annuleer";
            // 
            // AddLayerForm
            // 
            this.AcceptButton = this.Btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Cancle;
            this.ClientSize = new System.Drawing.Size(272, 80);
            this.Controls.Add(this.Lb_LayerName);
            this.Controls.Add(this.Tb_LayerName);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Btn_Cancle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddLayerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nieuwe laag";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label Lb_LayerName;
        private System.Windows.Forms.TextBox Tb_LayerName;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Button Btn_Cancle;
    }
}
