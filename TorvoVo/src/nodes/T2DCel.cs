/*
 * One cell of the 2-D BZV/oxygen grid of T2DCascade: the BZV and O2 concentrations at two time
 * levels (old/new index 0/1). Afbraak_bzv and Reaeratie return the change for one step; the
 * cascade applies them together with the dispersion (TCel does the same in 1-D).
 */
using System;

namespace TorvoVo.nodes
{
    public class T2DCel
    {
        private double[] conc_bzv = new double[2];
        private double[] conc_O2 = new double[2];
        public double lengthCell, breadthCell, depthCell, dispersionX, dispersionY;

        public T2DCel(double lengthCell, double breadthCell, double depthCell, double dispersionX, double dispersionY)
        {
            this.lengthCell = lengthCell;
            this.breadthCell = breadthCell;
            this.depthCell = depthCell;
            this.dispersionX = dispersionX;
            this.dispersionY = dispersionY;
            for (int i = 0; i <= 1; i++)
            {
                conc_bzv[i] = 0.0;
                conc_O2[i] = T2DCascade.Bzv_conc_O2;
            }
        }

        public double GetO2ConcAt(byte idx) { return conc_O2[idx]; }
        public void SetO2ConcAt(byte idx, double value) { conc_O2[idx] = value; }
        public double GetBzvConcAt(byte idx) { return conc_bzv[idx]; }
        public void SetBzvConcAt(byte idx, double value) { conc_bzv[idx] = value; }
        public string GetFormatedBzvAt(byte idx) { return conc_bzv[idx].ToString("0.000000"); }
        public string GetFormatedO2At(byte idx) { return conc_O2[idx].ToString("0.000000"); }

        public void Input_bzv(double tijdstap, double dMlozdt, double Vcel, byte oud, byte nieuw)
        {
            conc_bzv[nieuw] += dMlozdt / Vcel;
        }

        /// <summary>
        /// First-order decay of BZV, slowed by lack of oxygen and never taking more oxygen than is
        /// there above the minimum.
        /// </summary>
        public double Afbraak_bzv(double localDeltaT, byte oud, byte nieuw)
        {
            double abzv = conc_O2[oud] / (conc_O2[oud] + T2DCascade.min_conc_o2) * conc_bzv[oud] * (1.0 - Math.Exp(-T2DCascade.BZV_afbraakcoef * localDeltaT));
            return Math.Max(Math.Min(conc_O2[oud] - T2DCascade.min_conc_o2, abzv), 0);
        }

        public double Reaeratie(double reaerationConstantPerSecond, double timeInSimulation, double localDeltaT, byte oud, byte nieuw)
        {
            return reaerationConstantPerSecond * localDeltaT * (T2DCascade.Bzv_conc_O2_verz - conc_O2[oud]);
        }
    }
}
