/*
 * Computes three lake effects from a spill input, each logging its method name first: an
 * oxygen-demand effect through ModCascade, a shoreline length from the spread area, and a toxic
 * volume from substance mass, lake depth and X dispersion.
 */
using System;
using System.Linq;
using TorvoVo.DataModel;
using TorvoVo.Utility;

namespace TorvoVo.nodes
{
    [Serializable]
    public class GrootMeerNode : WaterSystemUnitNode
    {
        public override double Berekeneffectenzuurstof(QMFT QMFTIn, double dx)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            double BZVeffect = 0;
            // Non-BZV substances or a null input yield zero; the depth is passed with a zero Sy0.
            if (QMFTIn != null && QMFTIn.Stof != null && QMFTIn.Stof.IsBZVrel)
            {
                WaterSystemUnitData dataa = data as WaterSystemUnitData;
                double diepte = Convert.ToDouble(dataa.diepte.propertyStandardValue);
                double Sy0 = 0;
                BZVeffect = ModCascade.Bereken_BZV(QMFTIn, 0, diepte, Sy0, dx);
            }
            return BZVeffect;
        }


        public override double BerekenOeverContaminatie(QMFT QMFTIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            // This is twice the radius of a half circle of area A; A = π/2 gives 2.
            return Math.Sqrt(8 * QMFTIn.A / Math.PI);
        }

        public override double BerekenToxVolumeContaminatie(QMFT QMFTIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            double tox = 0;
            WaterSystemUnitData dataa = data as WaterSystemUnitData;
            double diepte = Convert.ToDouble(dataa.diepte.propertyStandardValue);
            double D = Convert.ToDouble(dataa.dispersieX.propertyStandardValue);
            // Without positive M and F the toxic volume stays zero.
            if (QMFTIn.M > 0 && QMFTIn.F > 0)
            {
                QMFT QMFTnieuw = QMFTIn.Copy();
                if (QMFTIn.A > 0)
                {
                    QMFTnieuw.M = DM2_H2O(QMFTIn.Stof) * QMFTIn.A;

                    // Scaling T by old M over new M keeps M·T unchanged: M=10, new M=5, T=2 gives
                    // T=4.
                    if ((QMFTnieuw.M * QMFTnieuw.T) == 0)
                        QMFTnieuw.T = 1;
                    else
                        QMFTnieuw.T = QMFTIn.M / QMFTnieuw.M * QMFTnieuw.T;
                }

                double St = QMFTnieuw.M / (QMFTnieuw.Stof.LC50 * Math.Exp(1));
                double cdav = St / (2 * Math.PI) / (diepte * D);

                // Capping z at 1100 bounds the power term, so large ratios drive tox towards zero.
                double z = Math.Min(QMFTnieuw.T / cdav, 1100);

                tox = St * Math.Exp(-0.055 * Math.Pow(z, 1.55));


            }
            return tox;
        }

    }
}
