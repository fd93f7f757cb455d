/*
 * Skimmer node that keeps the well's constants but replaces its parts, data and ports.
 * BerekenOntwikkelingen takes a QMFT flow, works out how much passes the skimmer, and hands a
 * reduced copy to the unit linked at port 1 through CalculateNextUnit. CalculateNextUnit either
 * continues into another unit or ends in a water system. Each forwarded copy adds the next unit's
 * id to its path, and a failed append stops the walk with qmftRetourHerhaling.
 */
using System;
using Northwoods.Go;
using System.Linq;
using TorvoVo.Resources;
using TorvoVo.DataModel;
using static TorvoVo.Utility.CalculationLog;
namespace TorvoVo.nodes
{
    [Serializable]
    public class SkimmerNode : PutNode
    {
        /// <summary>
        /// faalkans
        /// </summary>
        public const double PompFaalkans = 0.01;
        /// <summary>
        /// Kans dat een pomp goed werkt
        /// </summary>
        /// <remarks>
        /// Aant pompen: 1,2,3,4,5,6
        /// Kans pomp aan: 1-faalkans,0.99*(1-faalkans),0.99*0.99*(1-faalkans)........
        /// </remarks>
        public double[,] KansPompAan = new double[2, 6];

        public SkimmerNode()
        {
            // The PutNode constructor has already run and built its own parts, so they are cleared
            // before the skimmer's are built.
            Clear();
            this.Initialize(null, "MR_Skimmer", "", GeneralForm.Node_Skimmer, 1, 1);
            this.data = new DataModel.SkimmerData();
            data.naam.propertyValue = GeneralForm.Node_Skimmer;
            this.Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_Skimmer;

            PortsUtl.setAllPort(Ports);
            GoGeneralNodePort port1 = (GoGeneralNodePort)(this.Ports).ElementAt(1);
            port1.IsValidSingleLink = true;
            PortsUtl.setBufferenPort(port1, true);

            SetPortSN(false, true, false);
        }

        public override int BerekenOntwikkelingen(DataModel.QMFT QMFTIn)
        {
            LogMethodName(data.naam.propertyValue, QMFTIn);
            int iRet = 0;
            double V;
            // Both casts to APUNode below assume a unit is linked at port 1 whenever flow is
            // passed on.
            object nextUnit = GetNextAttachedUnit(1);
            
            double bergvolume = Convert.ToDouble((this.data as ProteusUnitData).bergendVolume.propertyStandardValue);
          
            double afvoerdebietDrijflaag = Convert.ToDouble((data as SkimmerData).afvoerdebietDrijflaag.propertyStandardValue);
            Utility.CalculationLog.Add($"Skimmer Stof.dichtheid: {QMFTIn.Stof.Dichtheid}, Stof.Oplosbaarheid: {QMFTIn.Stof.Oplosbaarheid}");
            // Only a substance with Dichtheid below 1000 and Oplosbaarheid below 100 is held back;
            // any other substance is passed on whole.
            if (QMFTIn.Stof.Dichtheid < 1000 && QMFTIn.Stof.Oplosbaarheid < 100)
            {
                Utility.CalculationLog.Add($" Skimmer (QMFTIn.Stof.Dichtheid < 1000) && (QMFTIn.Stof.Oplosbaarheid < 100)");
                // The passing volume is the inflow minus the stored volume and what
                // afvoerdebietDrijflaag carries off during T: for V 50, bergvolume 20,
                // afvoerdebiet 0.5 and T 40 it is 50 - (20 + 20) = 10, and a result of 0 or less
                // forwards nothing.
                V = QMFTIn.V - (bergvolume + afvoerdebietDrijflaag * QMFTIn.T);
                Utility.CalculationLog.Add($"Skimmer (bergendVolume + afvoerdebietDrijflaag * QMFTIn.T): {(bergvolume + afvoerdebietDrijflaag * QMFTIn.T)}");
                Utility.CalculationLog.Add($"Skimmer doorgestroomd volume{V}");

                if (V > 0)
                {
                    DataModel.QMFT newQMFT = QMFTIn.Copy();
                    if (!newQMFT.AppendPathSuccess((UInt16)1, ((APUNode)nextUnit).data.id))
                    {
                        return (int)TRetourmelding.qmftRetourHerhaling;
                    }
                    // T becomes the time to fill the storage at the inflow rate, but never less
                    // than the incoming T: with V 50 and T 40 the rate is 1.25, and 20 / 1.25 =
                    // 16, so T stays 40.
                    newQMFT.T = Math.Max(bergvolume / (QMFTIn.V / QMFTIn.T), QMFTIn.T);
                    // Mass scales with the share of volume passed on, so M 100 becomes 100 * 10 /
                    // 50 = 20.
                    newQMFT.M = QMFTIn.M * V / QMFTIn.V;
                    newQMFT.V = V;
                    // A copy with any F, V, M or T that is not positive is dropped without error,
                    // and the method still returns 0.
                    if (newQMFT.F > 0 && newQMFT.V > 0 && newQMFT.M > 0 && newQMFT.T > 0)
                    {
                        LogMethodName("Skimmer calling bufferflow next unit ", newQMFT);
                        CalculateNextUnit(nextUnit, newQMFT);
                    }
                    else
                    {
                        newQMFT = null;
                    }
                }
            }
            else
            {
                DataModel.QMFT newQMFT = QMFTIn.Copy();
                // Here the check runs before T changes; since Math.Max never lowers T, a copy that
                // passes stays positive.
                if (newQMFT.F > 0 && newQMFT.V > 0 && newQMFT.M > 0 && newQMFT.T > 0)
                {
                    newQMFT.T = Math.Max(bergvolume / (QMFTIn.V / QMFTIn.T), QMFTIn.T);

                    if (!newQMFT.AppendPathSuccess((UInt16)1, ((APUNode)nextUnit).data.id))
                    {
                        return (int)TRetourmelding.qmftRetourHerhaling;
                    }
                    LogMethodName("Skimmer calling bufferflow next unit ", newQMFT);
                    CalculateNextUnit(nextUnit, newQMFT);
                }
                else
                {
                    newQMFT = null;
                }
            }
            QMFTIn = null;
            return iRet;
        }
        private void CalculateNextUnit(object nextUnit, QMFT refQMFT)
        {
            LogMethodName(data.naam.propertyValue, refQMFT);
            // ProteusUnitNode is tested first, so the calculation continues through process units,
            // and only WaterSystemUnitNode types get BerekenEffecten; other types are ignored and
            // returned codes are discarded.
            if (InheritsFrom(nextUnit.GetType(), typeof(ProteusUnitNode)))
            {
                ((ProteusUnitNode)nextUnit).BerekenOntwikkelingen(refQMFT);
            }
            else if (InheritsFrom(nextUnit.GetType(), typeof(WaterSystemUnitNode)))
            {
                WaterSystemUnitNode node = nextUnit as WaterSystemUnitNode;
                node.BerekenEffecten(refQMFT);
            }
        }
        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);

            SkimmerData newdata = this.data as SkimmerData;
            // The old bergendvolume value goes into capaciteit, and the PutNode version is not
            // called, so the inherited volume and valve fields keep what SkimmerData set.
            SetPropertyValue(newdata.capaciteit, old, "bergendvolume", "Volume");
            SetPropertyValue(newdata.afvoerwijzeDrijflaag, old, "AfvoerwijzeDrijflaag");
            SetPropertyValue(newdata.afvoerdebietDrijflaag, old, "AfvoerDebietDrijflaag", "FlowOrLoad");
        }
    }
}
