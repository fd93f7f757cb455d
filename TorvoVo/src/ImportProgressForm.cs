/*
 * Modeless window that follows the import of an old project on the worker it gets: a bar, a
 * status line and a Cancel button that asks the worker to stop. MainForm closes it when the
 * import ends.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorvoVo
{
    public partial class ImportProgressForm : Form
    {
        private BackgroundWorker worker;

        public ImportProgressForm(BackgroundWorker worker)
        {
            InitializeComponent();
            this.worker = worker;
        }

        public ProgressBar GetCompletePercentBar()
        {
            return Pb_Complete;
        }

        public Label GetMsgLabel()
        {
            return L_Message;
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            if (worker.IsBusy)
            {
                worker.CancelAsync();
                Btn_Cancel.Enabled = false;
            }
        }
    }
}
