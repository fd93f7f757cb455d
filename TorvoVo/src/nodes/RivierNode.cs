/*
 * River node: the water system whose effects the base class computes with the 1D and 2D dispersion
 * chains from width, depth, flow velocity and dispersion. A harbour, when present, adds its delay.
 * KanaalNode and SlootNode derive from it.
 */
using System;
using TorvoVo.DataModel;
using TorvoVo.Resources;
using TorvoVo.subgraphing;

namespace TorvoVo.nodes
{
    [Serializable]
    public class RivierNode : WaterSystemUnitNode
    {
        public RivierNode()
            : base()
        {
            data = new RivierData();
            this.Initialize(null, "MR_RIVIER", "", data.naam.propertyValue, 1, 0);
            this.Icon.Size = Icon_Default_Size;
            this.ToolTipText = GeneralForm.Node_TooltipFor + data.naam.propertyValue;
            PortsUtl.setAllPort(this.Ports);
        }

        /// <summary>
        ///     Validates the harbour and the five river inputs; every empty one is reported.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            bool result = this.CheckHaven();
            WaterSystemUnitData sdata = data as WaterSystemUnitData;
            foreach (PropertyDataStruct p in new[] { sdata.breedte, sdata.diepte, sdata.dispersieX, sdata.dispersieY, sdata.stroomsnelheid })
            {
                if (strings.NoData.Equals(p.propertyValue))
                {
                    result = false;
                    Calculation.AddPropertyError(string.Format("{0}:{1}", data.naam.propertyValue, p.propertyName));
                }
            }
            return result;
        }

        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            WaterSystemUnitData tmpData = data as WaterSystemUnitData;
            SetPropertyValue(tmpData.breedte, old, "breedte", "Length");
            SetPropertyValue(tmpData.diepte, old, "diepte", "Length");
            SetPropertyValue(tmpData.dispersieX, old, "dispersieX", "");
            SetPropertyValue(tmpData.dispersieY, old, "dispersieY", "");
            SetPropertyValue(tmpData.stroomsnelheid, old, "ustroom", "Speed");
            SetPropertyValue(tmpData.haven, old, "haven");
            SetPropertyValue(tmpData.LHaven, old, "lhaven", "Length");
            SetPropertyValue(tmpData.BHaven, old, "bhaven", "Length");
            SetPropertyValue(tmpData.dispersieInHaven, old, "dispersiehaven", "");
            SetPropertyValue(tmpData.afstandTotHoofdstroom, old, "xtotHoofdStroom", "Length");
        }
    }
}
