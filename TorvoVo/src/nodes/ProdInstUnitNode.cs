/*
 * Derives release scenarios for a production installation unit from a base QMFT record and appends
 * them to the caller's RescQMFT list. Fire duration combines the burn rate with a cap chosen by
 * pool size, and BerekenBrandScenarios uses that duration to decide whether to add one fire
 * scenario. That scenario carries reduced mass, extinguishing water and the ignition share of the
 * frequency. WarmteWisselaar adds four leak scenarios: two hole sizes, each with two frequency
 * factors. Every new scenario starts from a Copy() of the base record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.Resources;
using TorvoVo.Utility;

namespace TorvoVo.nodes
{
    [Serializable]
    public class ProdInstUnitNode : RisicoUnitNode
    {
        #region Public Methods

        /// <summary>
        /// Burn rate is mass divided by VrijePlasDikte times BrandBronSterkte, so it is
        /// proportional to M and is 0 when M is 0.
        /// </summary>
        public double BerekenBrandScenarios_BepaalBrandBronSterkte(QMFT QmftIn)
        {
            double brandBronSterkte = 0.0;

            brandBronSterkte = QmftIn.M / Constant.TPEC.VrijePlasDikte * Constant.BrandBronSterkte;
            return brandBronSterkte;
        }
        public double BerekenBrandScenarios_BepaalBrandDuur(QMFT QmftIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QmftIn);

            double Result;
            double Vc = 0.0;
            double Out = 0.0;
            double Tc = 0.0;

            Result = 0.0;
            
            // Tc only selects the cap band below and does not enter the first duration estimate.
            Tc = QmftIn.M / Constant.TPEC.VrijePlasDikte;

            // Only flash point classes K1, K2 and not-filled get a duration; every other class
            // returns 0.
            if ((QmftIn.Stof.Vlampunt == TVlamPunt.K2.ToString() || QmftIn.Stof.Vlampunt == TVlamPunt.K1.ToString() || QmftIn.Stof.Vlampunt == TVlamPunt.Knietingevuld.ToString()))
            {
                // With M at 0, both Tc and the burn rate are 0, so this guard also prevents a
                // division by zero on the next line.
                if (Tc > 0)
                {
                    // M divided by (M/VrijePlasDikte·BrandBronSterkte) reduces to
                    // VrijePlasDikte/(2·BrandBronSterkte), so this estimate does not depend on the
                    // mass.
                    Out = QmftIn.M / BerekenBrandScenarios_BepaalBrandBronSterkte(QmftIn) / 2.0;
                    // Vc starts at 0, so when Tc is not above bkleina the Min below forces a
                    // duration of 0; each later band is tested only after the previous threshold
                    // is passed.
                    if (Tc > Constant.TPEC.bkleina)
                    {
                        Vc = Constant.TPEC.bkleint;
                        if (Tc > Constant.TPEC.bmediuma)
                        {
                            Vc = Constant.TPEC.bmediumt;
                            if (Tc > Constant.TPEC.bgroota)
                            {
                                Vc = Constant.TPEC.bgroott;
                            }
                        }
                    }
                    Out = Math.Min(Out, Vc);
                }
            }

            Result = Out;
            return Result;
        }

        #endregion Public Methods

        /// <summary>
        /// Adds at most one fire scenario, and only when the duration exceeds bnihilt.
        /// </summary>
        public virtual int BerekenBrandScenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);

            int Result = 0;

            double BrandDuurDashCoeff, BlusWaterMassaStroom;

            // Because this is 0, the water flow below is 0 unless the extinguishing agent is foam,
            // which sets it to RatioWaterSchuim.
            const double AantalPartieel1 = 0.0;

            QMFT kopieQMFT = BasisQMFT.Copy();

            double brandDuur = BerekenBrandScenarios_BepaalBrandDuur(BasisQMFT);
            string blusmiddel = (data as ProdInstUnitData).BlusStof.propertyStandardValue;
            if (brandDuur > Constant.TPEC.bnihilt)
            {
                // Bereken Bluswatermassastroom als functie van inhoud van
                // de plas op het open water.
                BlusWaterMassaStroom = AantalPartieel1 * Constant.QPerA;

                if (blusmiddel == TBlusStof.bsSchuim.ToString())
                {
                    BlusWaterMassaStroom = Constant.RatioWaterSchuim;
                }

                // Berekenen scenario's volgens de factoren uit het TPEC.
                // Het aantal brandscenario's is maximaal 1.
                QMFT newQMFT = BasisQMFT.Copy();

                newQMFT.brand = true;

                newQMFT.M = kopieQMFT.M -
                    BerekenBrandScenarios_BepaalBrandBronSterkte(kopieQMFT) *
                    brandDuur;
                newQMFT.Bluswatervolume = BlusWaterMassaStroom * brandDuur;
                // The volume is the remaining liquid, converted through the substance density,
                // plus the extinguishing water.
                newQMFT.V = newQMFT.M / kopieQMFT.Stof.Dichtheid + newQMFT.Bluswatervolume;
                newQMFT.T = brandDuur;

                // Met een kleine hoeveelheid ontsteking
                if (kopieQMFT.Stof.Vlampunt == TVlamPunt.K1.ToString())
                {
                    BrandDuurDashCoeff = Constant.K1Ontsteking;
                }
                else if (kopieQMFT.Stof.Vlampunt == TVlamPunt.K2.ToString())
                {
                    BrandDuurDashCoeff = Constant.K2Ontsteking;
                }
                else
                {
                    // Other flash points, such as not-filled, get coefficient 0, so the fire
                    // scenario's frequency becomes 0.
                    BrandDuurDashCoeff = 0.0;
                }

                // The fire scenario takes the ignition share of the base frequency, and BasisQMFT
                // keeps the complementary share.
                newQMFT.F = kopieQMFT.F * BrandDuurDashCoeff;
                BasisQMFT.F = kopieQMFT.F * (1.0 - BrandDuurDashCoeff);

                RescQMFT.Add(newQMFT);
            }

            kopieQMFT = null;

            return Result;
        }
        /// <summary>
        /// Scenarios 20 and 22 use DiameterPijp times Lek2DiameterVerhouding, while 21 and 23 use
        /// the full pipe diameter. In each pair, the first scenario caps its duration by
        /// MaxKwReactieTijd and the second keeps the base duration.
        /// </summary>
        public int WarmteWisselaar(ref List<QMFT> RescQMFT, QMFT BasisQMFT, double DiameterPijp, double MaxKwReactieTijd)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);

            int Result = 0;

            double flow;
            QMFT newQMFT;

            // Scenario 20
            flow = Pompflow((float)(DiameterPijp * Constant.Lek2DiameterVerhouding));
            newQMFT = BasisQMFT.Copy();
            newQMFT.scenarioID = "20";

            // The frequency factor comes from the questionnaire when that mode is on, and
            // otherwise from element [1,1] of the TPEC table.
            if (Calculation.CalculationWithQuestionnaire)
                newQMFT.F = newQMFT.F * Questionnaire.GetFrequency(Constant.TPEC.WWIL);
            else
                newQMFT.F = newQMFT.F * Constant.TPEC.WWIL[1, 1];

            // Example: with V 50, flow 0.1 and MaxKwReactieTijd 300, V/flow is 500, so T is 300
            // and V becomes min(50, 30) = 30.
            newQMFT.T = Math.Min(MaxKwReactieTijd, newQMFT.V / flow);
            newQMFT.V = Math.Min(newQMFT.V, flow * newQMFT.T);
            newQMFT.M = newQMFT.V * newQMFT.Stof.Dichtheid;
            RescQMFT.Add(newQMFT);

            // Scenario 22
            newQMFT = BasisQMFT.Copy();
            newQMFT.scenarioID = "22";

            if (Calculation.CalculationWithQuestionnaire)
                newQMFT.F = newQMFT.F * Questionnaire.GetFrequency(Constant.TPEC.WWML);
            else
                newQMFT.F = newQMFT.F * Constant.TPEC.WWML[1, 1];

            // T is still the value copied from BasisQMFT, so only the volume is limited by the
            // flow.
            newQMFT.V = Math.Min(newQMFT.V, flow * newQMFT.T);
            newQMFT.M = newQMFT.V * newQMFT.Stof.Dichtheid;
            RescQMFT.Add(newQMFT);

            // Scenario 21
            flow = Pompflow((float)DiameterPijp);
            newQMFT = BasisQMFT.Copy();
            newQMFT.scenarioID = "21";

            if (Calculation.CalculationWithQuestionnaire)
                newQMFT.F = newQMFT.F * Questionnaire.GetFrequency(Constant.TPEC.WWIB);
            else
                newQMFT.F = newQMFT.F * Constant.TPEC.WWIB[1, 1];

            newQMFT.T = Math.Min(MaxKwReactieTijd, newQMFT.V / flow);
            newQMFT.V = Math.Min(newQMFT.V, flow * newQMFT.T);
            newQMFT.M = newQMFT.V * newQMFT.Stof.Dichtheid;
            RescQMFT.Add(newQMFT);

            // Scenario 23
            newQMFT = BasisQMFT.Copy();
            newQMFT.scenarioID = "23";

            if (Calculation.CalculationWithQuestionnaire)
                newQMFT.F = newQMFT.F * Questionnaire.GetFrequency(Constant.TPEC.WWMB);
            else
                newQMFT.F = newQMFT.F * Constant.TPEC.WWMB[1, 1];

            newQMFT.V = Math.Min(newQMFT.V, flow * newQMFT.T);
            newQMFT.M = newQMFT.V * newQMFT.Stof.Dichtheid;
            RescQMFT.Add(newQMFT);

            // Only the last scenario, 23, is logged.
            CalculationLog.LogMethodName("   WarmteWisselaar Resulting QMFT: ", newQMFT);

            return Result;
        }
    }
}
