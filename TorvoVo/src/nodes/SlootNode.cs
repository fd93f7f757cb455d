/*
 * Ditch node that runs the river calculation with zero flow velocity and bounds its results by the
 * ditch's own size. BerekenEffecten stores lengte × breedte in foppervlak and sets stroomsnelheid
 * to 0, then calls the river calculation. The bank, toxic-volume and oxygen methods read
 * foppervlak and diepte, so they depend on BerekenEffecten having run first on the same node;
 * until then foppervlak is 0. BindPorpertyValue reads width, depth and both dispersions from an
 * old project node.
 */
using System;
using Northwoods.Go;
using TorvoVo.Utility;
using TorvoVo.DataModel;
using System.Resources;
using TorvoVo.Resources;

namespace TorvoVo.nodes
{
    [Serializable]
    public class SlootNode : RivierNode
    {
        public SlootNode() : base()
        {
	       this.Clear();
            this.Initialize(null, "MR_SLOOT", "", GeneralForm.Node_Ditch, 1, 0);

            data = new DataModel.SlootData();
            data.naam.propertyValue = GeneralForm.Node_Ditch;
		    this.Icon.Size = Icon_Default_Size;

            ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_Ditch;

		    PortsUtl.setAllPort(Ports);
	    }

        /// <summary>
        /// Surface of the ditch, set only by BerekenEffecten and shared by the three effect methods
        /// below.
        /// </summary>
        private Double foppervlak;

        /// <summary>
        /// Applies the same depth rule as the stagnant-water node: 300, or for eiVolumeContaminatie
        /// 15000000 / (10000 × diepte), raised to 1 if smaller; e.g. diepte 0.5 gives 3000.
        /// </summary>
        public override Double GetFactor(EffectTypeEnum effectType)
        {
            Double factor = 300;

            if (effectType == EffectTypeEnum.eiVolumeContaminatie)
            {
                SlootData StDataTemp = (SlootData)data;
                factor = 15000000 / (10000*Convert.ToDouble(StDataTemp.diepte.propertyStandardValue));
            }
            if (factor > 1)
                return factor;

            return 1;
        }


        /// <summary>
        /// Checks breedte, diepte and both dispersions against NoData. Each empty one is logged as
        /// "node name:property name" and checking continues, so all of them are reported in one
        /// pass.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            bool flag = true;

	        // node
            String PropName = "";
            SlootData SlootDataTemp = (SlootData)data;
            #region check
            if (strings.NoData.Equals(SlootDataTemp.breedte.propertyValue))
            {
                flag = false;
                PropName = String.Format("{0}:{1}", data.naam.propertyValue, SlootDataTemp.breedte.propertyName);
                Calculation.AddPropertyError(PropName);
            }
            if (strings.NoData.Equals(SlootDataTemp.diepte.propertyValue))
            {
                flag = false;
                PropName = String.Format("{0}:{1}", data.naam.propertyValue, SlootDataTemp.diepte.propertyName);
                Calculation.AddPropertyError(PropName);
            }
            if (strings.NoData.Equals(SlootDataTemp.dispersieX.propertyValue))
            {
                flag = false;
                PropName = String.Format("{0}:{1}", data.naam.propertyValue, SlootDataTemp.dispersieX.propertyName);
                Calculation.AddPropertyError(PropName);
            }            
            if (strings.NoData.Equals(SlootDataTemp.dispersieY.propertyValue))
            {
                flag = false;
                PropName = String.Format("{0}:{1}", data.naam.propertyValue, SlootDataTemp.dispersieY.propertyName);
                Calculation.AddPropertyError(PropName);
            }
#endregion
            return flag;
        }


        public override Double BerekenOeverContaminatie(QMFT QMFTIn){

            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            SlootData SlootDataTemp = (SlootData)data;
            Double result;
            // A ditch has two banks, so when A exceeds foppervlak the result is twice the length,
            // e.g. 500 gives 1000; otherwise the river result is capped at that value.
            if (QMFTIn.A > foppervlak)
                result = 2 * Convert.ToDouble(SlootDataTemp.lengte.propertyStandardValue);
            else
            {
                result = Math.Min(2 * Convert.ToDouble(SlootDataTemp.lengte.propertyStandardValue), base.BerekenOeverContaminatie(QMFTIn));

            }

            return result;
        }

        public override Double BerekenToxVolumeContaminatie(QMFT QMFTIn){

            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            Double Result = 0;
	        Double Colonne;
            SlootData CurrentData = (SlootData)data;

            Double depth = Convert.ToDouble(CurrentData.diepte.propertyStandardValue);

            // The column volume is the surface times the depth, e.g. 1000 × 1.5 gives 1500.
            Colonne = foppervlak * depth;

	        // When M / LC50 exceeds the column, the whole column is the result.
	        if (QMFTIn.M / QMFTIn.Stof.LC50 > Colonne)
		        Result = Colonne;
		    else
		        Result = Math.Min(Colonne, base.BerekenToxVolumeContaminatie(QMFTIn));

            return Result;
	   }

        public override Double Berekeneffectenzuurstof(QMFT QMFTIn, Double dx){
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            SlootData CurrentData = (SlootData)data;

            Double Result;
	        Double Colonne;

            Double depth = Convert.ToDouble(CurrentData.diepte.propertyStandardValue);

            // A dx of 0 or -1 becomes 1 before it is passed to the river calculation.
            if (dx == 0 || dx == -1)
                dx = 1;
	
	        Colonne = foppervlak * depth;

	        // If M × BZV is more than the column can take between the two O2 concentrations, the
	        // whole column counts; otherwise the river result is capped at the column.
	        if (QMFTIn.M * QMFTIn.Stof.BZV > Colonne * (ModCascade.Bzv_conc_O2_verz - ModCascade.Bzv_conc_O2_lc50))
		        Result = Colonne;
		    else
		    {
                Result = Math.Min(Colonne, base.Berekeneffectenzuurstof(QMFTIn, dx));

		    }


	        return Result;
        }


        public override Int32 BerekenEffecten( QMFT QMFTIn){
           CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);

            SlootData CurrentData = (SlootData)data;

            Double Breedte = Convert.ToDouble(CurrentData.breedte.propertyStandardValue);

        	// For example, length 500 and breadth 2 give a foppervlak of 1000.
        	foppervlak = Convert.ToDouble(CurrentData.lengte.propertyStandardValue) * Breedte;

	        // The flow velocity is forced to 0 for the river calculation that follows.
	        CurrentData.stroomsnelheid.propertyValue = "0";
            Int32 result = base.BerekenEffecten(QMFTIn);
           return result;
	}

        public override void BindPorpertyValue(OldProjectNode old) {
            BindBasicPorpertyValue(old);
            SlootData CurrentData = (SlootData)data;
            SetPropertyValue(CurrentData.breedte, old, "breedte","Length");
            SetPropertyValue(CurrentData.diepte, old, "diepte", "Length");
            SetPropertyValue(CurrentData.dispersieX, old, "dispersieX","");
            SetPropertyValue(CurrentData.dispersieY, old, "dispersieY", "");


        }
    }
}   
