/*
 * The substance register of a unit or recipe: its substance flows, the water added to a recipe,
 * the total mass and volume, and Voorbeeldstof, one fresh substance mixed from the register by
 * mass fraction (the reciprocal rule for the toxicity values and the molar mass, as
 * ManageComponentHelper.CalculateMixture mixes components).
 */
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class Tstofregister : TOIBaseList<TStofstRoomData>
    {
        private const double dichtheidWater = 1000; // kg/m3

        /// <summary>
        /// Water added to the recipe, in kg.
        /// </summary>
        public double addedwater { get; set; }

        /// <summary>
        /// Mass of all flows plus the added water, in kg.
        /// </summary>
        public double totaalmassa
        {
            get
            {
                double m = addedwater;
                for (int i = 0; i < Count; i++) m += this[i].Opslag;
                return m;
            }
        }

        /// <summary>
        /// Volume of all flows plus the added water, in m3; a flow without density adds none.
        /// </summary>
        public double totaalvolume
        {
            get
            {
                double v = addedwater / dichtheidWater;
                for (int i = 0; i < Count; i++)
                {
                    TStof s = this[i].stof;
                    if (s != null && s.Dichtheid > 0) v += this[i].Opslag / s.Dichtheid;
                }
                return v;
            }
        }

        public TStof Voorbeeldstof
        {
            get
            {
                TStof mix = new TStof();
                mix.kenmerk = TAlgKenmerk.akCalc;
                double m = totaalmassa;
                mix.Massa = m;
                if (m <= 0) return mix;
                double v = totaalvolume;
                mix.Dichtheid = v > 0 ? m / v : 0;
                double molin = addedwater > 0 ? addedwater / m / 0.018 : 0, lc50vis = 0, ic50alg = 0, ec50daphnia = 0, ic50bact = 0;
                for (int i = 0; i < Count; i++)
                {
                    TStof s = this[i].stof;
                    double w = this[i].Opslag / m;
                    if (s == null || w <= 0) continue;
                    mix.Oplosbaarheid += w * s.Oplosbaarheid;
                    mix.Dampdruk += w * s.Dampdruk;
                    mix.BZV += w * s.BZV;
                    if (s.Molmassa > 0) molin += w / s.Molmassa;
                    if (s.LC50Vis > 0) lc50vis += w / s.LC50Vis;
                    if (s.IC50Alg > 0) ic50alg += w / s.IC50Alg;
                    if (s.EC50Daphnia > 0) ec50daphnia += w / s.EC50Daphnia;
                    if (s.IC50Bact > 0) ic50bact += w / s.IC50Bact;
                }
                mix.Molmassa = molin > 0 ? 1 / molin : 0;
                mix.LC50Vis = lc50vis > 0 ? 1 / lc50vis : 0;
                mix.IC50Alg = ic50alg > 0 ? 1 / ic50alg : 0;
                mix.EC50Daphnia = ec50daphnia > 0 ? 1 / ec50daphnia : 0;
                mix.IC50Bact = ic50bact > 0 ? 1 / ic50bact : 0;
                return mix;
            }
        }
    }
}
