/*
 * Modeless window that follows a calculation run on the worker it gets: an overall bar, a bar and
 * a label for the unit being calculated, and a Cancel button that asks the worker to stop. When
 * the run was cancelled or failed, MainForm shows that here and the button becomes Close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorvoVo
{
    public partial class CalculationProgressForm : Form
    {
        private BackgroundWorker worker;
        private bool finished;

        public CalculationProgressForm(BackgroundWorker worker)
        {
            InitializeComponent();
            this.worker = worker;
        }

        public ProgressBar GetCompletePercentBar()
        {
            return Pb_Complete;
        }

        public ProgressBar GetProgressBar()
        {
            return Pb_Unit;
        }

        public Label GetProgressText()
        {
            return L_Unit;
        }

        public void showCancelMessage()
        {
            ShowEnd("De berekening is afgebroken.");
        }

        public void showErrorMessage(string message)
        {
            ShowEnd(message);
        }

        public void closeWindow()
        {
            Close();
        }

        private void ShowEnd(string message)
        {
            L_Message.Text = message;
            Btn_Cancel.Text = "Sluiten";
            finished = true;
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            if (finished)
            {
                Close();
            }
            else if (worker.IsBusy)
            {
                worker.CancelAsync();
                Btn_Cancel.Enabled = false;
            }
        }
    }
}
