/*
 * Models an estuary as a water-system node whose EstuariumData holds width, depth, dispersion,
 * current speed and harbour settings. The constructor creates that data object, and the other
 * methods read it back through a cast. GetFactor turns the stored width and depth into a factor
 * for two effect types. isAllFieldsFilledByUser collects an error for every required field still
 * at the no-data marker. BindPorpertyValue copies the values from an old project node.
 */
using System;
using TorvoVo.DataModel;

namespace TorvoVo.nodes
{
    [Serializable]
    public class EstuariumNode : WaterSystemUnitNode
    {
        public EstuariumNode()
            : base()
        {
            this.Initialize(null, "MR_ESTUAR", "", Resources.GeneralForm.Node_Estuary, 1, 0);
            // The other methods read data with an "as EstuariumData" cast, so replacing it with
            // another type would make that cast null and their member access throw.
            data = new EstuariumData();
            data.naam.propertyValue = Resources.GeneralForm.Node_Estuary;
            this.Icon.Size = Icon_Default_Size;
            this.ToolTipText = Resources.GeneralForm.Node_TooltipFor + Resources.GeneralForm.Node_Estuary;
            PortsUtl.setAllPort(this.Ports);
        }
        public override double GetFactor(EffectTypeEnum effectType)
        {
            double factor = 0;
            if (effectType == EffectTypeEnum.eiVolumeContaminatie)
            {
                // Example: width 100 and depth 5 give 15000000 / (10000 × 100 × 5) = 3, while
                // width 500 and depth 10 give 0.3, which the clamp below raises to 1.
                factor = 15000000 / (10000 * Convert.ToDouble((data as EstuariumData).breedte.propertyStandardValue) * Convert.ToDouble((data as EstuariumData).diepte.propertyStandardValue));
            }
            else if (effectType == EffectTypeEnum.eiOevercontaminatie)
            {
                // Depends on width alone, for example width 100 gives 12000 / (10000 × 100 ×
                // 0.004) = 3.
                factor = 12000 / (10000 * Convert.ToDouble((data as EstuariumData).breedte.propertyStandardValue) * 0.004);
            }
            // Any other effect type leaves factor at 0, so the result is at least 1 (a NaN also
            // fails the comparison and yields 1).
            return (factor> 1 ? factor : 1);
        }

        /// <summary>
        ///     Validates that all required fields are filled in.
        /// </summary>
        public override bool isAllFieldsFilledByUser() 
        {
            bool result = true;
            string propertyError = "";
            // The checks run on after a failure, so every missing field is reported in one pass
            // rather than just the first.
            if (!this.CheckHaven())
            {
                result = false;
            }
            EstuariumData sdata = data as EstuariumData;
            // Tests the displayed propertyValue against the no-data marker, not the standard value
            // that GetFactor reads.
            if(TorvoVo.Resources.strings.NoData.Equals(sdata.breedte.propertyValue))
            {
                result = false;
                // Reported as "nodeName:propertyName" so the error names both the estuary and the
                // field.
                propertyError = string.Format("{0}:{1}", data.naam.propertyValue ,sdata.breedte.propertyName);
                Calculation.AddPropertyError(propertyError);
            }
            if (TorvoVo.Resources.strings.NoData.Equals(sdata.diepte.propertyValue))
            {
                result = false;
                propertyError = string.Format("{0}:{1}", data.naam.propertyValue, sdata.diepte.propertyName);
                Calculation.AddPropertyError(propertyError);
            }
            if (TorvoVo.Resources.strings.NoData.Equals(sdata.dispersieX.propertyValue))
            {
                result = false;
                propertyError = string.Format("{0}:{1}", data.naam.propertyValue, sdata.dispersieX.propertyName);
                Calculation.AddPropertyError(propertyError);
            }
            if (TorvoVo.Resources.strings.NoData.Equals(sdata.dispersieY.propertyValue))
            {
                result = false;
                propertyError = string.Format("{0}:{1}", data.naam.propertyValue, sdata.dispersieY.propertyName);
                Calculation.AddPropertyError(propertyError);
            }
            if (TorvoVo.Resources.strings.NoData.Equals(sdata.stroomsnelheid.propertyValue))
            {
                result = false;
                propertyError = string.Format("{0}:{1}", data.naam.propertyValue, sdata.stroomsnelheid.propertyName);
                Calculation.AddPropertyError(propertyError);
            }

            return result;
        }
        public override void BindPorpertyValue(OldProjectNode old)
        {
            // Copies the shared base properties before the estuary-specific ones.
            BindBasicPorpertyValue(old);
            EstuariumData tmpData = data as EstuariumData;
            SetPropertyValue(tmpData.breedte, old, "breedte", "Length");
            SetPropertyValue(tmpData.diepte, old, "diepte", "Length");

            SetPropertyValue(tmpData.dispersieX, old, "dispersieX", "");
            SetPropertyValue(tmpData.dispersieY, old, "dispersieY", "");

            // The old project stores current speed under the key "ustroom", not under this
            // property's own name.
            SetPropertyValue(tmpData.stroomsnelheid, old, "ustroom", "Speed");
            SetPropertyValue(tmpData.haven, old, "haven");
            SetPropertyValue(tmpData.LHaven, old, "lhaven", "Length");
            SetPropertyValue(tmpData.BHaven, old, "bhaven", "Length");

            SetPropertyValue(tmpData.dispersieInHaven, old, "dispersiehaven", "");

            SetPropertyValue(tmpData.afstandTotHoofdstroom, old, "xtotHoofdStroom", "Length");
        }
    }
}
