/*
 * Docked panel holding the legend: one checked entry per unit type name. MainForm fills the
 * list and handles its events.
 */
using System.Windows.Forms;

namespace TorvoVo
{
    public partial class LegendaPanelForm : PanelForm
    {
        public LegendaPanelForm(Form mainForm)
        {
            InitializeComponent();
        }

        public CheckedListBox getLegenda()
        {
            return Clb_Legenda;
        }
    }
}
