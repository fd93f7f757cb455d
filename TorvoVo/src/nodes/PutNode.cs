/*
 * Diagram node for a standard well, with PutData and four ports. The constructor builds the node
 * and sets up each port for its role. BindPorpertyValue copies values from an OldProjectNode into
 * the data model. SkimmerNode derives from this class, so these fields and this constructor also
 * run for every skimmer.
 */
using System;
using System.Drawing;
using System.Linq;
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.Resources;
using TorvoVo.Utility;

namespace TorvoVo.nodes
{
    [Serializable]
    public class PutNode : ProteusUnitNode
    {
        /// <summary>
        /// Each value is looked up by name through Constant.GetConstant, with the listed number
        /// passed along, and converted to float for every new instance before the constructor body
        /// runs.
        /// </summary>
        public float ic50bactlimiet = Convert.ToSingle(Constant.GetConstant("ic50bactlimiet", 0.001));
        public float rwzi_oxidbed = Convert.ToSingle(Constant.GetConstant("RWZI.oxidbed", 1.25));
        public float rwzi_laag = Convert.ToSingle(Constant.GetConstant("RWZI.laag", 2f));
        public float rwzi_hoog = Convert.ToSingle(Constant.GetConstant("RWZI.hoog", 1.5));
        public float reag_tijd = Convert.ToSingle(Constant.GetConstant("reageertijd", 28800f));

        public PutNode()
        {
            this.Initialize(null, "MR_Put", "", GeneralForm.Node_StandardWell, 1, 3);
            this.data = new DataModel.PutData();
            data.naam.propertyValue = GeneralForm.Node_StandardWell;
            this.Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_StandardWell;
            
            // The casts and ElementAt calls assume Initialize made at least four GoGeneralNodePort
            // ports: port 0 stays black with default settings, and ports 1 to 3 go through
            // setOverstromenPort, setBufferenPort and setDoorstromenPort.
            GoGeneralNodePort port = (GoGeneralNodePort)(this.Ports).ElementAt(0);
            port.BrushColor = Color.Black;
            PortsUtl.setDefaultPort(port);

            GoGeneralNodePort port1 = (GoGeneralNodePort)(this.Ports).ElementAt(1);
            PortsUtl.setOverstromenPort(port1, true);

            GoGeneralNodePort port2 = (GoGeneralNodePort)(this.Ports).ElementAt(2);
            PortsUtl.setBufferenPort(port2, true);

            GoGeneralNodePort port3 = (GoGeneralNodePort)(this.Ports).ElementAt(3);
            PortsUtl.setDoorstromenPort(port3, true);

            SetPortSN(true, true, true);
        }

        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            // The cast assumes data is still the PutData set in the constructor; both volumes use
            // the Volume unit category, and the valve settings go through GetAfsluiterProperty.
            PutData newData = this.data as PutData;
            SetPropertyValue(newData.bergendVolume, old, "bergendvolume", "Volume");
            SetPropertyValue(newData.bufferendVolume, old, "bufferendvolume", "Volume");
            newData.afsluiterDoorstromen.propertyValue = this.GetAfsluiterProperty(GetPropertyValueByName(old, "doorstroomafsluiter"));
            newData.afsluiterBufferen.propertyValue = this.GetAfsluiterProperty(GetPropertyValueByName(old, "bufferstroomafsluiter"));
        }
    }
}
