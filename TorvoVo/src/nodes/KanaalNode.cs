/*
 * Channel node: a river with the channel's own data and icon.
 */
using System;
using TorvoVo.DataModel;
using TorvoVo.Resources;

namespace TorvoVo.nodes
{
    [Serializable]
    public class KanaalNode : RivierNode
    {
        public KanaalNode()
            : base()
        {
            this.Clear();
            data = new KanaalData();
            // Initialize runs after data is replaced, so the label starts as the name from the new
            // KanaalData, which the tooltip below also uses.
            this.Initialize(null, "MR_KANAAL", "", data.naam.propertyValue, 1, 0);
            this.Icon.Size = Icon_Default_Size;
            this.ToolTipText = GeneralForm.Node_TooltipFor + data.naam.propertyValue;
            PortsUtl.setAllPort(this.Ports);
        }
    }
}
