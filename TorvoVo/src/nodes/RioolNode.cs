/*
 * Builds a fixed-size diagram node whose constructor creates its RioolData and styles four ports
 * by position, and whose BindPorpertyValue copies settings from an OldProjectNode into that data.
 */
using System;
using System.Drawing;
using System.Linq;
using Northwoods.Go;
using TorvoVo.DataModel;

namespace TorvoVo.nodes
{
    [Serializable]
    public class RioolNode : ProteusUnitNode
    {
        public RioolNode()
            : base()
        {
            Initialize(null, "MR_RIOOL", "", Resources.GeneralForm.Node_SewageSystem, 1, 3);
            // BindPorpertyValue later casts data to RioolData, so this field must keep that type.
            data = new RioolData();
            data.naam.propertyValue = Resources.GeneralForm.Node_SewageSystem;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = Resources.GeneralForm.Node_TooltipFor + Resources.GeneralForm.Node_SewageSystem;
            // Ports are read by position 0 to 3, so at least four GoGeneralNodePort ports are
            // expected: fewer makes ElementAt throw, and another port type makes the cast throw.
            GoGeneralNodePort p0 = (GoGeneralNodePort)(Ports.ElementAt(0));       
            p0.BrushColor = Color.Black;
            PortsUtl.setDefaultPort(p0);
            GoGeneralNodePort p1 = (GoGeneralNodePort)(Ports.ElementAt(1));
            PortsUtl.setOverstromenPort(p1, true);
            GoGeneralNodePort p2 = (GoGeneralNodePort)(Ports.ElementAt(2));
            PortsUtl.setBufferenPort(p2, true);
            GoGeneralNodePort p3 = (GoGeneralNodePort)(Ports.ElementAt(3));
            PortsUtl.setDoorstromenPort(p3, true);
            SetPortSN(true, true, true);

        }

        public override void BindPorpertyValue(OldProjectNode old)
        {
            // Shared fields are bound first, then the RioolData-specific ones.
            BindBasicPorpertyValue(old);

            // If data is not a RioolData, "as" yields null and the next lines throw
            // NullReferenceException.
            RioolData rData = data as RioolData;
            SetPropertyValue(rData.bergendVolume, old, "bergendvolume", "Volume");
            SetPropertyValue(rData.bufferendVolume, old, "bufferendvolume", "Volume");
            // Each valve value is looked up by name on the old node and converted by
            // GetAfsluiterProperty before it is stored.
            rData.afsluiterDoorstromen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "doorstroomafsluiter"));
            rData.afsluiterBufferen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "bufferstroomafsluiter"));
           
        }
    }
}
