/*
 * Shows a list of remark strings as a numbered, read-only, scrolling text. The constructor only
 * stores the list, and the text is built when the form loads. Reset swaps in a new list and
 * rebuilds the text at once.
 */
using TorvoVo.Resources;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace TorvoVo.forms
{
	public class RemarkTextForm : Form
	{
		private List<string> remarks;
		private System.ComponentModel.IContainer components;
		private TextBox txtRemark;

		public List<string> Remarks
		{
			get { return remarks; }
		}

		public RemarkTextForm(List<string> remark)
		{
			InitializeComponent();

			remarks = remark;
			Text = strings.Remark;

			txtRemark.Text = string.Empty;
		}

		public void Reset(List<string> remark)
		{
			remarks = remark;
			DisplayRemarks();
		}

		/// <summary>
		/// A null list leaves the current text as it is, and an empty list gives an empty box.
		/// Entries ["a", "b"] become "1.a" and "2.b", each ending in a line break.
		/// </summary>
		private void DisplayRemarks()
		{
			if(remarks == null)
			{
				return;
			}

			StringBuilder builder = new StringBuilder();

			for(int i = 0; i < remarks.Count; i++)
			{
				builder.Append(i + 1).Append('.').AppendLine(remarks[i]);
			}

			txtRemark.Text = builder.ToString();
		}

		private void RemarkTextForm_Load(object sender, System.EventArgs e)
		{
			DisplayRemarks();
		}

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
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtRemark
			// 
			this.txtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtRemark.Location = new System.Drawing.Point(0, 0);
			this.txtRemark.Multiline = true;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.ReadOnly = true;
			this.txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtRemark.Size = new System.Drawing.Size(826, 461);
			this.txtRemark.TabIndex = 0;
			// 
			// RemarkTextForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(826, 461);
			this.Controls.Add(this.txtRemark);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemarkTextForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RemarkTextForm";
			this.Load += new System.EventHandler(this.RemarkTextForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
