/*
 * Docked panel holding the property browser that shows the selected unit's data.
 */
using System.Windows.Forms;
using TorvoVo.subgraphing;

namespace TorvoVo
{
    public partial class UnitPropertiesPanelForm : PanelForm
    {
        public UnitPropertiesPanelForm(Form mainForm)
        {
            InitializeComponent();
        }

        public myPropertyBrowser getUnitProperties()
        {
            return Pg_UnitProperties;
        }
    }
}
