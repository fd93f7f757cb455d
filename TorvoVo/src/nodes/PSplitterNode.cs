/*
 * Splits a release arriving at a splitter unit between two downstream units and passes each share
 * on. BerekenOntwikkelingen reads the split chance kansTop from PSplitterData. It sends a copy
 * carrying the share 1 − kansTop to the unit attached at index 2 and the remainder to the unit at
 * index 0. Each hop is appended to the release's path text, and the walk recurses through further
 * process units until a water-system unit's BerekenEffecten is called. The constructor styles the
 * input port and marks the two output ports.
 */
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.forms;
using TorvoVo.nodes;
using TorvoVo.subgraphing;
using TorvoVo.Utility;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.nodes
{
    [Serializable]
    public class PSplitterNode : ProteusUnitNode
    {
        public PSplitterNode()
        {
            base.Initialize(null, "MR_PSplitter", "", Resources.GeneralForm.Node_PSplitter, 1, 2);
            data = new PSplitterData();
            data.naam.propertyValue = Resources.GeneralForm.Node_PSplitter;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            ToolTipText = Resources.GeneralForm.Node_TooltipFor + Resources.GeneralForm.Node_PSplitter;

            // The first port is the input. Ports 1 and 2 each accept a single link and are flagged
            // as the overstromen and doorstromen outputs through PortsUtl.
            var port = Ports.First() as GoGeneralNodePort;
            port.Label = null;
            port.BrushColor = Color.Black;
            port.Height = 14;
            port.Width = 10;
            var port1 = Ports.ElementAt(1) as GoGeneralNodePort;
            port1.IsValidSingleLink = true;
            PortsUtl.setOverstromenPort(port1, true);
            var port2 = Ports.ElementAt(2) as GoGeneralNodePort;
            port2.IsValidSingleLink = true;
            PortsUtl.setDoorstromenPort(port2, true);
            SetPortSN(true, false, true);
        }

        public override int BerekenOntwikkelingen(QMFT QMFTIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            int retVal = 0;
            QMFT newQMFT;
            double f = 1.0;
            // The unit at index 2 gets share 1 − kansTop and the unit at index 0 gets the rest.
            // With no unit at index 2, f stays 1.0 and the whole release goes to index 0.
            object nextNodeOver = GetNextAttachedUnit(2);
            object nextNodeDoor = GetNextAttachedUnit(0);
            PSplitterData data0 = (PSplitterData)this.data;
            double fractieOver = Convert.ToDouble(data0.kansTop.propertyStandardValue);
            if (nextNodeOver != null)
            {
                f = 1.0 - fractieOver;
            }
            // Example: kansTop 0.3 and F 1e-4 give the copy F 7e-5 and leave 3e-5 on QMFTIn. With
            // kansTop 1, f is 0, so this block is skipped and index 0 gets everything. With
            // kansTop 0, QMFTIn.F becomes 0 and the second block is skipped. Shares at or below
            // 1e-20 are not split off.
            if (f * QMFTIn.F > 1e-20 && nextNodeOver != null)
            {
                // The copy is taken before any hop is appended, so each branch records its own
                // next hop in path and _Pad.
                newQMFT = QMFTIn.Copy();
                newQMFT.F = newQMFT.F * f;
                QMFTIn.F = (1 - f) * QMFTIn.F;
                CalculationLog.LogMethodName("   Doorstromen Correction QMFTIn: ", QMFTIn);
                CalculationLog.LogMethodName("   Doorstromen  QMFTnw: ", newQMFT);

                if (newQMFT.F > 0 && newQMFT.V > 0 && newQMFT.M > 0 && newQMFT.T > 0)
                {
                    // A false result means the path text repeats a hop already taken, so the split
                    // stops with 7 instead of looping.
                    if (!newQMFT.AppendPathSuccess(2, (nextNodeOver as APUNode).data.id))
                        return 7;
                    // Process units continue the walk recursively, and water-system units end it
                    // by calling BerekenEffecten.
                    if (InheritsFrom(nextNodeOver.GetType(), typeof(ProteusUnitNode)))
                        (nextNodeOver as ProteusUnitNode).BerekenOntwikkelingen(newQMFT);
                    else if (InheritsFrom(nextNodeOver.GetType(), typeof(WaterSystemUnitNode)))
                        (nextNodeOver as WaterSystemUnitNode).BerekenEffecten(newQMFT);
                }
                else
                    newQMFT = null;
            }
            // The remainder travels on only with positive F, V, M and T, whatever happened in the
            // branch above.
            if (QMFTIn.F > 0 && nextNodeDoor != null && QMFTIn.V > 0 && QMFTIn.M > 0 && QMFTIn.T > 0)
            {
                if (!QMFTIn.AppendPathSuccess(0, (nextNodeDoor as APUNode).data.id))
                    return 7;
                if (InheritsFrom(nextNodeDoor.GetType(), typeof(ProteusUnitNode)))
                    (nextNodeDoor as ProteusUnitNode).BerekenOntwikkelingen(QMFTIn);
                else if (InheritsFrom(nextNodeDoor.GetType(), typeof(WaterSystemUnitNode)))
                    (nextNodeDoor as WaterSystemUnitNode).BerekenEffecten(QMFTIn);
            }
            else
                QMFTIn = null;

            return retVal;
        }

        public override void BindPorpertyValue(OldProjectNode old)
        {
            this.BindBasicPorpertyValue(old);
            PSplitterData data = (PSplitterData)base.data;
            // Loads kansTop from an older project node, using the names fractieOver and Chance.
            SetPropertyValue(data.kansTop, old, "fractieOver", "Chance");
        }
    }
}
