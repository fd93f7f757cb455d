/*
 * Modeless "please wait" window shown while the calculation results are collected; MainForm
 * closes it when they are ready.
 */
using System.Windows.Forms;
using TorvoVo.Resources;

namespace TorvoVo
{
    public partial class WaitingForm : Form
    {
        public WaitingForm()
        {
            InitializeComponent();
            L_Message.Text = CalculationMSG.ResultInCollecting;
        }
    }
}
