/*
 * Modal dialog shown before a calculation without questionnaire, asking for a name for the run.
 * Closing it without OK cancels the run.
 */
using System.Windows.Forms;
using TorvoVo.Resources;

namespace TorvoVo
{
    public partial class CalculationName : Form
    {
        public CalculationName()
        {
            InitializeComponent();
            Lb_Name.Text = CalculationMSG.EnterCalculationText;
        }
    }
}
