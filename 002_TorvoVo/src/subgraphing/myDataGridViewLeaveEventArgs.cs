using System;

using System.Windows.Forms;
using TorvoVo;
using Northwoods.Go;
using Northwoods.Go.Tools;
namespace TorvoVo.subgraphing
{
   public class myDataGridViewLeaveEventArgs
    {
       public myPropertyBrowser MyPropertyBrowser { set; get; }
       public EventArgs e { set; get; }

    }
    
}
