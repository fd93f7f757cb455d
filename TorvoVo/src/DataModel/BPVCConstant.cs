/*
 * Builds the BPVC constants. Field initializers first read the reaction times and the maximum
 * cooling-water leak time, each with a fallback default. The constructor body then fills two
 * frequency tables from every row of the Frequency table. Each row is matched on its Type string.
 * Its Groups value picks the table row, and the three columns receive the row's minimum, standard
 * and maximum frequency.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoVo.DataModel
{
    public class BPVCConstant : Constant
    {
        /// <summary>
        /// Indexed [group, column], with group 0 to 2 and columns 0, 1 and 2 for minimum, standard
        /// and maximum; a cell with no matching database row stays 0.
        /// </summary>
        public double[,] freqContinuFalen = new double[3, 3];
        public double[,] freqInstantaanFalen = new double[3, 3];
        #region Declarations
        // Trmin is de minimale
        public float trmin=(float)Constant.GetConstant("BPVC.ReaktieTijd.Minimaal", 120f);
        // Trmed is de mediane reactietijd
        public float trmed = (float)Constant.GetConstant("BPVC.ReaktieTijd.Mediaan", 600f);
        // Trgroot is de grote reactietijd
        public float trgroot = (float)Constant.GetConstant("BPVC.ReaktieTijd.Groot", 900f);
        // Trmax is de maximale reakitietijd
        public float trmax = (float)Constant.GetConstant("BPVC.ReaktieTijd.Maximaal", 1800f);
        // MKWLt is maximale koelwaterlektijd
        public float mkwlt = (float)Constant.GetConstant("BPVC.MaximaleKoelWaterLekTijd", 5f);
        #endregion

        #region Constructors/Destructors
        public BPVCConstant()
        {
            ProteusEntities ctx = new ProteusEntities();
            // The whole Frequency table is materialized first and filtered in code, so rows of
            // other installation types simply match no case in the switch.
            List<Frequency> lijstRekenCategorie =( from column in ctx.Frequency select column).ToList<Frequency>();
            ctx.Dispose();
            int groups = 0;
            foreach (Frequency rekenCategorie in lijstRekenCategorie)
            {

                switch (rekenCategorie.Type)
                {
                    case "BPVC.ContinuFalen":
                        {
                            // Groups must convert to 0, 1 or 2, or the array write throws
                            // IndexOutOfRangeException; two rows with the same Type and group
                            // leave the values of the one read last.
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqContinuFalen[groups , 0] = rekenCategorie.Minimum;
                            this.freqContinuFalen[groups , 1] = rekenCategorie.Standard;
                            this.freqContinuFalen[groups , 2] = rekenCategorie.Maximum_;
                        }
                        break;
                    case "BPVC.InstantaanFalen":
                        {
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqInstantaanFalen[groups, 0] = rekenCategorie.Minimum;
                            this.freqInstantaanFalen[groups, 1] = rekenCategorie.Standard;
                            this.freqInstantaanFalen[groups, 2] = rekenCategorie.Maximum_;
                        }break;
                }
            }
        }
        #endregion
    }
}
