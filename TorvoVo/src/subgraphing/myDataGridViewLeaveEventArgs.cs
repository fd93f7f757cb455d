/*
 * Carries a property browser together with the original event arguments as one settable object.
 */
using System;

using System.Windows.Forms;
using TorvoVo;
using Northwoods.Go;
namespace TorvoVo.subgraphing
{
   public class myDataGridViewLeaveEventArgs
    {
       public myPropertyBrowser MyPropertyBrowser { set; get; }
       public EventArgs e { set; get; }

    }
    
}
