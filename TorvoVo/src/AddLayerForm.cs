/*
 * Asks for the name of a new layer. MainForm adds the layer when the dialog closes with OK and
 * reads the name through getLayerName.
 */
using System.Windows.Forms;

namespace TorvoVo
{
    public partial class AddLayerForm : Form
    {
        public AddLayerForm(Form mainForm)
        {
            InitializeComponent();
        }

        public string getLayerName()
        {
            return Tb_LayerName.Text;
        }
    }
}
