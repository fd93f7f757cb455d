/*
 * Pairs a ProteusPropertyBrowser with the standard DataGridView cell validating, cell validated or
 * leave event arguments, so one object carries both the browser and the original grid event data.
 */
using WinFormsUI.Docking;
using System.Windows.Forms;

namespace TorvoVo.subgraphing
{
    public class ProteusDataGridViewCellValidatingEventArgs
    {
        public ProteusPropertyBrowser PropertyBrowser { get; set; }
        public DataGridViewCellValidatingEventArgs e { get; set; }
    }
    public class ProteusDataGridViewCellValidatedEventArgs
    {
        public ProteusPropertyBrowser PropertyBrowser { get; set; }
        public DataGridViewCellEventArgs e { get; set; }
    }
    public class ProteusDataGridViewLeaveEventArgs
    {
        public ProteusPropertyBrowser PropertyBrowser { get; set; }
        public System.EventArgs e { get; set; }
    }
}
