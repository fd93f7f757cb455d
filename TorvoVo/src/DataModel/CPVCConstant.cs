/*
 * Loads the CPVC constants. Field initializers fetch four reaction times (defaults 120, 600, 900
 * and 1800) and the maximum cooling-water leak time (default 5). The constructor then scans the
 * Frequency table for the two CPVC failure Types. Field initializers run before the constructor
 * body, so the scalar constants are read before any frequency row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoVo.DataModel
{
    public class CPVCConstant : Constant
    {
        /// <summary>
        /// Indexed [group, column], with group 0 to 2 and columns minimum, standard and maximum;
        /// cells without a matching row stay 0.
        /// </summary>
        public double[,] freqContinuFalen = new double[3, 3];
        public double[,] freqInstantaanFalen = new double[3, 3];

        #region Declarations
        // Trmin is de minimale
        public float trmin=(float)Constant.GetConstant("CPVC.ReaktieTijd.Minimaal",120f);
        // Trmed is de mediane reactietijd
        public float trmed = (float)Constant.GetConstant("CPVC.ReaktieTijd.Mediaan", 600f);
        // Trgroot is de grote reactietijd
        public float trgroot = (float)Constant.GetConstant("CPVC.ReaktieTijd.Groot", 900f);
        // Trmax is de maximale reakitietijd
        public float trmax = (float)Constant.GetConstant("CPVC.ReaktieTijd.Maximaal", 1800f);
        // MKWLt is maximale koelwaterlektijd
        public float MaximaleKoelwaterLektijd = (float)Constant.GetConstant("CPVC.MaximaleKoelWaterLekTijd", 5f);
        #endregion

        #region Constructors/Destructors
        public CPVCConstant()
        {
            // Each construction creates its own context and rereads the full Frequency table, so
            // every new instance repeats the query.
            List<Frequency> lijstRekenCategorie;
            using (ProteusEntities ctx = new ProteusEntities())
            {
                lijstRekenCategorie =( from column in ctx.Frequency select column).ToList<Frequency>();
            }
            int groups = 0;
            foreach (Frequency rekenCategorie in lijstRekenCategorie)
            {

                switch (rekenCategorie.Type)
                {
                    case "CPVC.ContinuFalen":
                        {
                            // Groups must convert to 0, 1 or 2, otherwise the assignment throws
                            // IndexOutOfRangeException; a later row for the same Type and group
                            // overwrites an earlier one.
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqContinuFalen[groups,0] = rekenCategorie.Minimum;
                            this.freqContinuFalen[groups,1] = rekenCategorie.Standard;
                            this.freqContinuFalen[groups,2] = rekenCategorie.Maximum_;
                        }
                        break;
                    case "CPVC.InstantaanFalen":
                        {
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqInstantaanFalen[groups,0] = rekenCategorie.Minimum;
                            this.freqInstantaanFalen[groups,1] = rekenCategorie.Standard;
                            this.freqInstantaanFalen[groups,2] = rekenCategorie.Maximum_;
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
