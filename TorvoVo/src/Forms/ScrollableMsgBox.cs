/*
 * Shows a long message in a modal, fixed-size dialog. It has a read-only text box that scrolls
 * both ways and a single OK button that closes it. Callers use the static Show, which builds a
 * fresh form each time and blocks until it is closed.
 */
using System.Windows.Forms;

namespace TorvoVo.forms
{
    /// <summary>
    /// 以滚动文本框的形式显示消息
    /// </summary>
    public class ScrollableMsgBox : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel2;
        private Button btnClose;
        private Panel panel3;
        private TextBox txtMsgs;

        /// <summary>
        /// Passing a null owner sends this call down the taskbar branch of the other overload.
        /// </summary>
        public static void Show(string message, string caption = null)
        {
            Show(null, message, caption);
        }

        /// <summary>
        /// A null caption gives an empty title bar instead of the designer's default. With an owner
        /// the dialog stays out of the taskbar, and without one it gets its own taskbar button.
        /// </summary>
        public static void Show(IWin32Window owner, string message, string caption = null)
        {
            // The using block disposes the form once ShowDialog returns, because closing a modal
            // form hides it rather than disposing it.
            using (var ins = new ScrollableMsgBox())
            {
                ins.Text = (caption != null ? caption : string.Empty);
                // The message is set before ShowDialog, because ShowDialog blocks until the dialog
                // is closed.
                ins.SetMessage(message);
                if (owner != null)
                {
                    ins.ShowInTaskbar = false;
                    ins.ShowDialog(owner);
                }
                else
                {
                    ins.ShowInTaskbar = true;
                    ins.ShowDialog();
                }
            }
        }

        public ScrollableMsgBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The whole text is replaced, so a second call discards the earlier message.
        /// </summary>
        public void SetMessage(string msg)
        {
            this.txtMsgs.Text = msg;
        }

        private void panel2_Resize(object sender, System.EventArgs e)
        {
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // On a modal form, Close ends ShowDialog, which returns control to Show so the using
            // block can dispose the form.
            Close();
        }

        /// <summary>
        /// Focus starts on the button, so pressing Enter closes the dialog.
        /// </summary>
        private void ScrollableMsgBox_Load(object sender, System.EventArgs e)
        {
            this.btnClose.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK button sits in a bottom-docked strip, and the text box fills the rest of the
        /// fixed-size dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtMsgs = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 280);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(576, 32);
            this.panel2.TabIndex = 1;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(219, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(113, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "OK";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtMsgs);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(576, 280);
            this.panel3.TabIndex = 2;
            // 
            // txtMsgs
            // 
            this.txtMsgs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsgs.Location = new System.Drawing.Point(0, 0);
            this.txtMsgs.Multiline = true;
            this.txtMsgs.Name = "txtMsgs";
            this.txtMsgs.ReadOnly = true;
            this.txtMsgs.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMsgs.Size = new System.Drawing.Size(576, 280);
            this.txtMsgs.TabIndex = 0;
            // 
            // ScrollableMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 312);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScrollableMsgBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Messages";
            this.Load += new System.EventHandler(this.ScrollableMsgBox_Load);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
