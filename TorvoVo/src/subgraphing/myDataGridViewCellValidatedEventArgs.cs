/*
 * Holds a myPropertyBrowser together with the WinForms event data for a grid cell that has
 * finished validation; both properties start null.
 */
using System.Windows.Forms;

namespace TorvoVo.subgraphing
{ 
    public class myDataGridViewCellValidatedEventArgs
    { 
        public myPropertyBrowser MyPropertyBrowser { get; set; } 
        public DataGridViewCellEventArgs e { get; set; } 
        public myDataGridViewCellValidatedEventArgs() { 
        } 
    }
}
