/*
 * Holds a myPropertyBrowser together with the WinForms cell-validating event data, whose Cancel
 * flag can reject the edit; both properties start null.
 */
using System.Windows.Forms;

namespace TorvoVo.subgraphing
{ 
    public class myDataGridViewCellValidatingEventArgs
    { 
        public myPropertyBrowser MyPropertyBrowser { get; set; } 
        public DataGridViewCellValidatingEventArgs e { get; set; } 
        public myDataGridViewCellValidatingEventArgs() { 
        } 
    }
}
