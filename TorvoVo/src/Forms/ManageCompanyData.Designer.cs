namespace TorvoVo
{
    partial class ManageCompanyData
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Tb_CenterY = new System.Windows.Forms.NumericUpDown();
            this.Tb_CenterX = new System.Windows.Forms.NumericUpDown();
            this.Tb_SurfaceCompany = new System.Windows.Forms.NumericUpDown();
            this.Lb_13 = new System.Windows.Forms.Label();
            this.Lb_12 = new System.Windows.Forms.Label();
            this.Lb_11 = new System.Windows.Forms.Label();
            this.Lb_10 = new System.Windows.Forms.Label();
            this.Lb_9 = new System.Windows.Forms.Label();
            this.Lb_8 = new System.Windows.Forms.Label();
            this.Lb_7 = new System.Windows.Forms.Label();
            this.Lb_6 = new System.Windows.Forms.Label();
            this.Lb_5 = new System.Windows.Forms.Label();
            this.Lb_4 = new System.Windows.Forms.Label();
            this.Lb_3 = new System.Windows.Forms.Label();
            this.Lb_2 = new System.Windows.Forms.Label();
            this.Tb_OfCompany = new System.Windows.Forms.TextBox();
            this.Tb_ExecutedBy = new System.Windows.Forms.TextBox();
            this.Tb_City = new System.Windows.Forms.TextBox();
            this.Tb_PostalCode = new System.Windows.Forms.TextBox();
            this.Tb_PostalAddress = new System.Windows.Forms.TextBox();
            this.Tb_Email = new System.Windows.Forms.TextBox();
            this.Tb_Phone = new System.Windows.Forms.TextBox();
            this.Tb_ContactPerson = new System.Windows.Forms.TextBox();
            this.Tb_Description = new System.Windows.Forms.TextBox();
            this.Tb_CompanyName = new System.Windows.Forms.TextBox();
            this.Lb_1 = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Btn_Cancle = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tb_CenterY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tb_CenterX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tb_SurfaceCompany)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.Tb_CenterY);
            this.groupBox1.Controls.Add(this.Tb_CenterX);
            this.groupBox1.Controls.Add(this.Tb_SurfaceCompany);
            this.groupBox1.Controls.Add(this.Lb_13);
            this.groupBox1.Controls.Add(this.Lb_12);
            this.groupBox1.Controls.Add(this.Lb_11);
            this.groupBox1.Controls.Add(this.Lb_10);
            this.groupBox1.Controls.Add(this.Lb_9);
            this.groupBox1.Controls.Add(this.Lb_8);
            this.groupBox1.Controls.Add(this.Lb_7);
            this.groupBox1.Controls.Add(this.Lb_6);
            this.groupBox1.Controls.Add(this.Lb_5);
            this.groupBox1.Controls.Add(this.Lb_4);
            this.groupBox1.Controls.Add(this.Lb_3);
            this.groupBox1.Controls.Add(this.Lb_2);
            this.groupBox1.Controls.Add(this.Tb_OfCompany);
            this.groupBox1.Controls.Add(this.Tb_ExecutedBy);
            this.groupBox1.Controls.Add(this.Tb_City);
            this.groupBox1.Controls.Add(this.Tb_PostalCode);
            this.groupBox1.Controls.Add(this.Tb_PostalAddress);
            this.groupBox1.Controls.Add(this.Tb_Email);
            this.groupBox1.Controls.Add(this.Tb_Phone);
            this.groupBox1.Controls.Add(this.Tb_ContactPerson);
            this.groupBox1.Controls.Add(this.Tb_Description);
            this.groupBox1.Controls.Add(this.Tb_CompanyName);
            this.groupBox1.Controls.Add(this.Lb_1);
            this.groupBox1.Location = new System.Drawing.Point(4, 5);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(531, 549);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Bedrijfsgegevens";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(424, 514);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.TabIndex = 13;
            this.label3.Text = "(RDS)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(424, 474);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 20);
            this.label2.TabIndex = 13;
            this.label2.Text = "(RDS)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(424, 434);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 20);
            this.label1.TabIndex = 13;
            this.label1.Text = "(m2)";
            // 
            // Tb_CenterY
            // 
            this.Tb_CenterY.DecimalPlaces = 2;
            this.Tb_CenterY.Location = new System.Drawing.Point(220, 511);
            this.Tb_CenterY.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_CenterY.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.Tb_CenterY.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.Tb_CenterY.Name = "Tb_CenterY";
            this.Tb_CenterY.Size = new System.Drawing.Size(195, 26);
            this.Tb_CenterY.TabIndex = 12;
            // 
            // Tb_CenterX
            // 
            this.Tb_CenterX.DecimalPlaces = 2;
            this.Tb_CenterX.Location = new System.Drawing.Point(220, 471);
            this.Tb_CenterX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_CenterX.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.Tb_CenterX.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.Tb_CenterX.Name = "Tb_CenterX";
            this.Tb_CenterX.Size = new System.Drawing.Size(195, 26);
            this.Tb_CenterX.TabIndex = 12;
            // 
            // Tb_SurfaceCompany
            // 
            this.Tb_SurfaceCompany.Location = new System.Drawing.Point(220, 431);
            this.Tb_SurfaceCompany.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_SurfaceCompany.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.Tb_SurfaceCompany.Name = "Tb_SurfaceCompany";
            this.Tb_SurfaceCompany.Size = new System.Drawing.Size(195, 26);
            this.Tb_SurfaceCompany.TabIndex = 11;
            // 
            // Lb_13
            // 
            this.Lb_13.Location = new System.Drawing.Point(46, 514);
            this.Lb_13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_13.Name = "Lb_13";
            this.Lb_13.Size = new System.Drawing.Size(165, 20);
            this.Lb_13.TabIndex = 2;
            this.Lb_13.Text = "Center y:";
            this.Lb_13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_12
            // 
            this.Lb_12.Location = new System.Drawing.Point(46, 474);
            this.Lb_12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_12.Name = "Lb_12";
            this.Lb_12.Size = new System.Drawing.Size(165, 20);
            this.Lb_12.TabIndex = 2;
            this.Lb_12.Text = "Center x:";
            this.Lb_12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_11
            // 
            this.Lb_11.Location = new System.Drawing.Point(46, 434);
            this.Lb_11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_11.Name = "Lb_11";
            this.Lb_11.Size = new System.Drawing.Size(165, 20);
            this.Lb_11.TabIndex = 2;
            this.Lb_11.Text = "Surfacecompany:";
            this.Lb_11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_10
            // 
            this.Lb_10.Location = new System.Drawing.Point(46, 394);
            this.Lb_10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_10.Name = "Lb_10";
            this.Lb_10.Size = new System.Drawing.Size(165, 20);
            this.Lb_10.TabIndex = 2;
            this.Lb_10.Text = "Of company:";
            this.Lb_10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_9
            // 
            this.Lb_9.Location = new System.Drawing.Point(46, 354);
            this.Lb_9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_9.Name = "Lb_9";
            this.Lb_9.Size = new System.Drawing.Size(165, 20);
            this.Lb_9.TabIndex = 2;
            this.Lb_9.Text = "Executed by:";
            this.Lb_9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_8
            // 
            this.Lb_8.Location = new System.Drawing.Point(46, 314);
            this.Lb_8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_8.Name = "Lb_8";
            this.Lb_8.Size = new System.Drawing.Size(165, 20);
            this.Lb_8.TabIndex = 2;
            this.Lb_8.Text = "City:";
            this.Lb_8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_7
            // 
            this.Lb_7.Location = new System.Drawing.Point(46, 274);
            this.Lb_7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_7.Name = "Lb_7";
            this.Lb_7.Size = new System.Drawing.Size(165, 20);
            this.Lb_7.TabIndex = 2;
            this.Lb_7.Text = "Postal code:";
            this.Lb_7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_6
            // 
            this.Lb_6.Location = new System.Drawing.Point(46, 234);
            this.Lb_6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_6.Name = "Lb_6";
            this.Lb_6.Size = new System.Drawing.Size(165, 20);
            this.Lb_6.TabIndex = 2;
            this.Lb_6.Text = "Postal address:";
            this.Lb_6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_5
            // 
            this.Lb_5.Location = new System.Drawing.Point(46, 194);
            this.Lb_5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_5.Name = "Lb_5";
            this.Lb_5.Size = new System.Drawing.Size(165, 20);
            this.Lb_5.TabIndex = 2;
            this.Lb_5.Text = "E-mail:";
            this.Lb_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_4
            // 
            this.Lb_4.Location = new System.Drawing.Point(46, 154);
            this.Lb_4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_4.Name = "Lb_4";
            this.Lb_4.Size = new System.Drawing.Size(165, 20);
            this.Lb_4.TabIndex = 2;
            this.Lb_4.Text = "Phone:";
            this.Lb_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_3
            // 
            this.Lb_3.Location = new System.Drawing.Point(46, 114);
            this.Lb_3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_3.Name = "Lb_3";
            this.Lb_3.Size = new System.Drawing.Size(165, 20);
            this.Lb_3.TabIndex = 2;
            this.Lb_3.Text = "Contact person:";
            this.Lb_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lb_2
            // 
            this.Lb_2.Location = new System.Drawing.Point(46, 74);
            this.Lb_2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_2.Name = "Lb_2";
            this.Lb_2.Size = new System.Drawing.Size(165, 20);
            this.Lb_2.TabIndex = 2;
            this.Lb_2.Text = "Description:";
            this.Lb_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Tb_OfCompany
            // 
            this.Tb_OfCompany.Location = new System.Drawing.Point(220, 389);
            this.Tb_OfCompany.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_OfCompany.MaxLength = 255;
            this.Tb_OfCompany.Name = "Tb_OfCompany";
            this.Tb_OfCompany.Size = new System.Drawing.Size(238, 26);
            this.Tb_OfCompany.TabIndex = 10;
            // 
            // Tb_ExecutedBy
            // 
            this.Tb_ExecutedBy.Location = new System.Drawing.Point(220, 349);
            this.Tb_ExecutedBy.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_ExecutedBy.MaxLength = 255;
            this.Tb_ExecutedBy.Name = "Tb_ExecutedBy";
            this.Tb_ExecutedBy.Size = new System.Drawing.Size(238, 26);
            this.Tb_ExecutedBy.TabIndex = 9;
            // 
            // Tb_City
            // 
            this.Tb_City.Location = new System.Drawing.Point(220, 309);
            this.Tb_City.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_City.MaxLength = 255;
            this.Tb_City.Name = "Tb_City";
            this.Tb_City.Size = new System.Drawing.Size(238, 26);
            this.Tb_City.TabIndex = 8;
            // 
            // Tb_PostalCode
            // 
            this.Tb_PostalCode.Location = new System.Drawing.Point(220, 269);
            this.Tb_PostalCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_PostalCode.MaxLength = 6;
            this.Tb_PostalCode.Name = "Tb_PostalCode";
            this.Tb_PostalCode.Size = new System.Drawing.Size(238, 26);
            this.Tb_PostalCode.TabIndex = 7;
            // 
            // Tb_PostalAddress
            // 
            this.Tb_PostalAddress.Location = new System.Drawing.Point(220, 229);
            this.Tb_PostalAddress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_PostalAddress.MaxLength = 255;
            this.Tb_PostalAddress.Name = "Tb_PostalAddress";
            this.Tb_PostalAddress.Size = new System.Drawing.Size(238, 26);
            this.Tb_PostalAddress.TabIndex = 6;
            // 
            // Tb_Email
            // 
            this.Tb_Email.Location = new System.Drawing.Point(220, 189);
            this.Tb_Email.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_Email.MaxLength = 255;
            this.Tb_Email.Name = "Tb_Email";
            this.Tb_Email.Size = new System.Drawing.Size(238, 26);
            this.Tb_Email.TabIndex = 5;
            // 
            // Tb_Phone
            // 
            this.Tb_Phone.Location = new System.Drawing.Point(220, 149);
            this.Tb_Phone.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_Phone.MaxLength = 255;
            this.Tb_Phone.Name = "Tb_Phone";
            this.Tb_Phone.Size = new System.Drawing.Size(238, 26);
            this.Tb_Phone.TabIndex = 4;
            // 
            // Tb_ContactPerson
            // 
            this.Tb_ContactPerson.Location = new System.Drawing.Point(220, 109);
            this.Tb_ContactPerson.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_ContactPerson.MaxLength = 255;
            this.Tb_ContactPerson.Name = "Tb_ContactPerson";
            this.Tb_ContactPerson.Size = new System.Drawing.Size(238, 26);
            this.Tb_ContactPerson.TabIndex = 3;
            // 
            // Tb_Description
            // 
            this.Tb_Description.Location = new System.Drawing.Point(220, 69);
            this.Tb_Description.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_Description.MaxLength = 255;
            this.Tb_Description.Name = "Tb_Description";
            this.Tb_Description.Size = new System.Drawing.Size(238, 26);
            this.Tb_Description.TabIndex = 2;
            // 
            // Tb_CompanyName
            // 
            this.Tb_CompanyName.Location = new System.Drawing.Point(220, 29);
            this.Tb_CompanyName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Tb_CompanyName.MaxLength = 255;
            this.Tb_CompanyName.Name = "Tb_CompanyName";
            this.Tb_CompanyName.Size = new System.Drawing.Size(238, 26);
            this.Tb_CompanyName.TabIndex = 1;
            // 
            // Lb_1
            // 
            this.Lb_1.Location = new System.Drawing.Point(46, 34);
            this.Lb_1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lb_1.Name = "Lb_1";
            this.Lb_1.Size = new System.Drawing.Size(165, 20);
            this.Lb_1.TabIndex = 0;
            this.Lb_1.Text = "Companyname:";
            this.Lb_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(141, 10);
            this.Btn_OK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(112, 35);
            this.Btn_OK.TabIndex = 14;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Btn_Cancle
            // 
            this.Btn_Cancle.Location = new System.Drawing.Point(290, 10);
            this.Btn_Cancle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Btn_Cancle.Name = "Btn_Cancle";
            this.Btn_Cancle.Size = new System.Drawing.Size(112, 35);
            this.Btn_Cancle.TabIndex = 15;
            this.Btn_Cancle.Text = "Annuleer";
            this.Btn_Cancle.UseVisualStyleBackColor = true;
            this.Btn_Cancle.Click += new System.EventHandler(this.Btn_Cancle_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.Btn_OK);
            this.panelButtons.Controls.Add(this.Btn_Cancle);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 563);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(539, 54);
            this.panelButtons.TabIndex = 16;
            this.panelButtons.SizeChanged += new System.EventHandler(this.panelButtons_SizeChanged);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(539, 563);
            this.panel2.TabIndex = 17;
            // 
            // ManageCompanyData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 617);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ManageCompanyData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bedrijfsgegevens beheren";
            this.Load += new System.EventHandler(this.ManageCompanyData_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tb_CenterY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tb_CenterX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tb_SurfaceCompany)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox Tb_CompanyName;
        private System.Windows.Forms.Label Lb_1;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Button Btn_Cancle;
        private System.Windows.Forms.Label Lb_2;
        private System.Windows.Forms.TextBox Tb_Description;
        private System.Windows.Forms.TextBox Tb_ContactPerson;
        private System.Windows.Forms.TextBox Tb_OfCompany;
        private System.Windows.Forms.TextBox Tb_ExecutedBy;
        private System.Windows.Forms.TextBox Tb_City;
        private System.Windows.Forms.TextBox Tb_PostalCode;
        private System.Windows.Forms.TextBox Tb_PostalAddress;
        private System.Windows.Forms.TextBox Tb_Email;
        private System.Windows.Forms.TextBox Tb_Phone;
        private System.Windows.Forms.Label Lb_13;
        private System.Windows.Forms.Label Lb_12;
        private System.Windows.Forms.Label Lb_11;
        private System.Windows.Forms.Label Lb_10;
        private System.Windows.Forms.Label Lb_9;
        private System.Windows.Forms.Label Lb_8;
        private System.Windows.Forms.Label Lb_7;
        private System.Windows.Forms.Label Lb_6;
        private System.Windows.Forms.Label Lb_5;
        private System.Windows.Forms.Label Lb_4;
        private System.Windows.Forms.Label Lb_3;
        private System.Windows.Forms.NumericUpDown Tb_SurfaceCompany;
        private System.Windows.Forms.NumericUpDown Tb_CenterY;
        private System.Windows.Forms.NumericUpDown Tb_CenterX;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panel2;
    }
}
