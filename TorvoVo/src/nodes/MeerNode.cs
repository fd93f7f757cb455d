/*
 * Lake node that reuses the stagnant-water calculation but takes its surface area as input instead
 * of length and breadth. BerekenEffecten turns oppervlakte into a square by setting lengte and
 * breedte to its square root, then runs the stagnant-water calculation. The inherited bank and
 * volume limits therefore work on a square lake of the given area. isAllFieldsFilledByUser reports
 * each empty input, and BindPorpertyValue reads the surface, depth, dispersion and haven settings
 * from an old project node.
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
    public class MeerNode : StagnantWaterNode
    {
        /// <summary>
        /// The base constructor has already set up a stagnant-water node. This one clears it and
        /// sets it up again with lake data, a fixed size and an editable label.
        /// </summary>
        public MeerNode() :base()
        {
	        this.Clear();
            this.Initialize(null, "MR_MEER", "", GeneralForm.Node_Lake, 1, 0);
            data = new DataModel.MeerData();
            data.naam.propertyValue = GeneralForm.Node_Lake;
            this.Resizable = false;
	        Label.Editable = true;
            this.Icon.Size = Icon_Default_Size;
            ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_Lake;

		    PortsUtl.setAllPort(Ports);

	    }

        /// <summary>
        /// Applies the same depth rule as the stagnant-water node, read from MeerData: 300, or for
        /// eiVolumeContaminatie 15000000 / (10000 × diepte), never below 1.
        /// </summary>
        public override Double GetFactor(EffectTypeEnum effectType)
        {
            Double factor =300;

            if (effectType == EffectTypeEnum.eiVolumeContaminatie)
            {
                MeerData StDataTemp = (MeerData)data;
                factor = 15000000 / (10000 * Convert.ToDouble(StDataTemp.diepte.propertyStandardValue));
            }
            if (factor > 1)
                return factor;

            return 1;
        }


        /// <summary>
        /// Every check runs even after one fails. Each empty field is logged as "node name:property
        /// name" through Calculation.AddPropertyError, so all of them are reported, not only the
        /// first.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            bool flag = true;

	        //STILSTAAND WATER
            if (CheckHaven() == false)
                flag = false;

	        // meer
            String PropName = "";
            MeerData CurrentData = (MeerData)data;

            if (strings.NoData.Equals(CurrentData.diepte.propertyValue))
	        {
                flag = false;
                PropName = String.Format("{0}:{1}", data.naam.propertyValue, CurrentData.diepte.propertyName);
                Calculation.AddPropertyError(PropName);
            }
            if (strings.NoData.Equals(CurrentData.dispersieX.propertyValue))
            {
                flag = false;
                PropName = String.Format("{0}:{1}", data.naam.propertyValue, CurrentData.dispersieX.propertyName);
                Calculation.AddPropertyError(PropName);
            }
            if (strings.NoData.Equals(CurrentData.oppervlakte.propertyValue))
            {
                flag = false;
                PropName = String.Format("{0}:{1}", data.naam.propertyValue, CurrentData.oppervlakte.propertyName);
                Calculation.AddPropertyError(PropName);
             }



            return flag;
        }


        public override Int32 BerekenEffecten(QMFT QMFTIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);

            MeerData CurrentData = (MeerData)data;
            Double Surface;
            Int32 Result;


            Surface = Convert.ToDouble(CurrentData.oppervlakte.propertyStandardValue);
            Double val = Math.Sqrt(Surface);

            // A surface of 10000 gives lengte and breedte of 100, so their product in the base
            // calculation gives back the same 10000.
            CurrentData.lengte.propertyValue = Convert.ToString(val);
            CurrentData.breedte.propertyValue = CurrentData.lengte.propertyStandardValue ;

                   Result=base.BerekenEffecten( QMFTIn);
                    return Result;

            }

        public override void BindPorpertyValue(OldProjectNode old){

           BindBasicPorpertyValue(old);
            MeerData CurrentData = (MeerData)data;

            SetPropertyValue(CurrentData.oppervlakte, old, "oppervlak", "SurfaceArea");
            SetPropertyValue(CurrentData.diepte, old, "diepte", "Length");
            SetPropertyValue(CurrentData.dispersieX, old, "dispersieX","");
            SetPropertyValue(CurrentData.haven, old, "haven");
            SetPropertyValue(CurrentData.LHaven, old, "lhaven", "Length");
            SetPropertyValue(CurrentData.BHaven, old, "bhaven", "Length");
            SetPropertyValue(CurrentData.dispersieInHaven, old, "dispersiehaven", "");
            SetPropertyValue(CurrentData.afstandTotHoofdstroom, old, "xtotHoofdStroom", "Length");
        }
    }
}
