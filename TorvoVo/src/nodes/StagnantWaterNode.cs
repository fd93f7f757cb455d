/*
 * Stagnant-water node that models a rectangular body of water from its lengte, breedte and diepte,
 * and uses it to bound the base class's effect results. BerekenEffecten first stores lengte ×
 * breedte as oppervlakte. The oxygen, bank and toxic-volume methods then build their limits from
 * that surface: the column volume oppervlakte × diepte and the perimeter 2 × lengte + 2 × breedte.
 * Each method returns the full limit when the load already exceeds it, and otherwise the smaller
 * of the limit and the base result.
 */
using System;
using Northwoods.Go;
using TorvoVo.DataModel;
using System.Resources;
using TorvoVo.Resources;
using TorvoVo.Utility;

namespace TorvoVo.nodes
{
    [Serializable]
    public class StagnantWaterNode : GrootMeerNode
    {
        /// <summary>
        /// Replaces the base node's data with StagnantWaterData, and sets the name and tooltip to
        /// stagnant water before the ports are set.
        /// </summary>
        public StagnantWaterNode() : base()
        {
            this.Initialize(null, "MR_STAGNT",  "", GeneralForm.Node_StagnantWater, 1, 0);
            data = new DataModel.StagnantWaterData();
            data.naam.propertyValue = GeneralForm.Node_StagnantWater;
            this.Icon.Size = Icon_Default_Size;
            ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_StagnantWater;

		    PortsUtl.setAllPort(Ports);
	    }

        /// <summary>
        /// Returns 300 for every effect type except eiVolumeContaminatie, which uses 15000000 /
        /// (10000 × diepte); e.g. diepte 2 gives 750. Any result of 1 or less is raised to 1, so
        /// diepte 1500 or more yields 1.
        /// </summary>
        public override double GetFactor(EffectTypeEnum effectType)
        {
	        double factor = 300;

            if (effectType == EffectTypeEnum.eiVolumeContaminatie)
            {
            StagnantWaterData StDataTemp = (StagnantWaterData)data;
            factor = 15000000 / (10000 * Convert.ToDouble(StDataTemp.diepte.propertyStandardValue));
            }
            if (factor > 1)
                return factor;

	        return 1;
        }
        public override Int32 BerekenEffecten( QMFT QMFTIn)
	    {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);

            StagnantWaterData CurrentData = (StagnantWaterData)data;
            Double LengthTemp = Convert.ToDouble(CurrentData.lengte.propertyStandardValue);
            Double BreedteTemp = Convert.ToDouble(CurrentData.breedte.propertyStandardValue);


            // The surface is length times breadth, e.g. 100 × 20 gives 2000, and it is written
            // before the base calculation runs.
            CurrentData.oppervlakte.propertyValue = Convert.ToString(LengthTemp * BreedteTemp);

            Int32 Result;
            Result = base.BerekenEffecten(QMFTIn);

            return Result;

        }

        public override Double Berekeneffectenzuurstof(QMFT QMFTIn, Double dx)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            StagnantWaterData CurrentData = (StagnantWaterData)data;
            Double Result;
	        Double Colonne;

            Double depth = Convert.ToDouble(CurrentData.diepte.propertyStandardValue);
            Double Dispersie_X = Convert.ToDouble(CurrentData.dispersieX.propertyStandardValue);

	        // A dx of 0 or -1 is replaced by 1 before it reaches the base calculation.
	        if (dx == 0 || dx == -1)
            dx = 1;

	        Colonne = Convert.ToDouble(CurrentData.oppervlakte.propertyStandardValue) * depth;

	        // If M × BZV is more than the column volume can take between the two O2
	        // concentrations, the whole column counts as affected; otherwise the base result is
	        // used unchanged.
	        if (QMFTIn.M * QMFTIn.Stof.BZV > Colonne * (ModCascade.Bzv_conc_O2_verz - ModCascade.Bzv_conc_O2_lc50))
	        {
                CalculationLog.LogMethodName("M_BZV > Volume * ( O2_verzadiging - O2_lethaal): Result = Volume meer");
                Result = Colonne;
	        }
	        else
	        {
                Result = base.Berekeneffectenzuurstof(QMFTIn, dx);

	        }


	        return Result;

        }

        public override Double BerekenOeverContaminatie(QMFT QMFTIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            StagnantWaterData CurrentData = (StagnantWaterData)data;
	        Double L;
	        Double B;

            L = Convert.ToDouble(CurrentData.lengte.propertyStandardValue);
            B = Convert.ToDouble(CurrentData.breedte.propertyStandardValue);


	        Double result;
	        // When A is larger than the surface, the whole perimeter counts; e.g. L 100 and B 20
	        // give 240. Otherwise the base result is capped at that perimeter.
	        if (QMFTIn.A > Convert.ToDouble(CurrentData.oppervlakte.propertyStandardValue))
                result = (2 * L + 2 * B);
		    else
		    {
                result = Math.Min(2 * L + 2 * B, base.BerekenOeverContaminatie(QMFTIn));
		    }

            return result;
        }

        public override Double BerekenToxVolumeContaminatie(QMFT QMFTIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            Double Result = 0;
	        Double Colonne;
            StagnantWaterData CurrentData = (StagnantWaterData)data;

            Double depth = Convert.ToDouble(CurrentData.diepte.propertyStandardValue);


            Colonne = Convert.ToDouble(CurrentData.oppervlakte.propertyStandardValue) * depth;

	        // When M / LC50 exceeds the column volume, the whole column is returned; otherwise the
	        // base volume is capped at the column.
	        if (QMFTIn.M / QMFTIn.Stof.LC50 > Colonne)
		        Result = Colonne;
		    else
		    {
                Result = Math.Min(Colonne, base.BerekenToxVolumeContaminatie(QMFTIn));

		    }

            return Result;
        }

        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            StagnantWaterData CurrentData = (StagnantWaterData)data;

            // Each dimension is read from its old-project key with the Length unit.
            SetPropertyValue(CurrentData.breedte, old, "breedte", "Length");
            SetPropertyValue(CurrentData.diepte, old, "diepte", "Length");
            SetPropertyValue(CurrentData.lengte, old, "Lengte", "Length");
        }
    }
}
