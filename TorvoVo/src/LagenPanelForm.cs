/*
 * Docked panel holding the layer list: one checked entry per layer, its text the layer's
 * Identifier. MainForm fills the list and handles its events.
 */
using System.Windows.Forms;

namespace TorvoVo
{
    public partial class LagenPanelForm : PanelForm
    {
        public LagenPanelForm(Form mainForm)
        {
            InitializeComponent();
        }

        public CheckedListBox getLagen()
        {
            return Clb_Lagen;
        }
    }
}
