/*
 * Loads the TAC constants. Three F-factors and four reaction times come from named constants with
 * fallback defaults. The constructor then fills three frequency tables, one per TAC failure Type,
 * from the Frequency rows whose Type matches exactly. Each table row is a group and each column a
 * minimum, standard or maximum value. For example, freqOvervullen[1, 2] is the maximum
 * TAC.Overvullen frequency of group 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoVo.DataModel
{
    public class TACConstant : Constant
    {
        public double[,] freqInstantaanFalen = new double[3, 3];
        public double[,] freqOvervullen = new double[3, 3];
        public double[,] freqIncorrectAansluiten = new double[3, 3];
        #region Declarations
        /// <summary>
        /// The F-factor defaults are float literals, like the float the returned value is cast to,
        /// which keeps about seven significant digits.
        /// </summary>
        public float ffan = (float)Constant.GetConstant("TAC.FFactor.AutomatischeNiveauControl", 0.01f);
        public float ffva= (float)Constant.GetConstant("TAC.FFactor.VolledigAutomatisch", 0.005f);
        public float ffvh= (float)Constant.GetConstant("TAC.FFactor.VolledigHandBediend",0.05f);
        /// <summary>
        /// The reaction-time defaults rise from 5 for the minimal case through 10 and 30 to 60 for
        /// the maximal case.
        /// </summary>
        public float trmin= (float)Constant.GetConstant("TAC.ReactieTijd.Minimaal", 5f);
        public float trmed=(float)Constant.GetConstant("TAC.ReactieTijd.Mediaan",10F);
        public float trgroot=(float)Constant.GetConstant("TAC.ReactieTijd.Groot",30f);
        public float trmax= (float)Constant.GetConstant("TAC.ReactieTijd.Maximaal",60f);
        #endregion

        #region Constructors/Destructors
        public TACConstant()
        {
            ProteusEntities ctx = new ProteusEntities();
            // Rows of every installation type are loaded. Only the three TAC Type strings below
            // are used, and the switch compares them case-sensitively.
            List<Frequency> lijstRekenCategorie = (from column in ctx.Frequency select column).ToList<Frequency>();
            ctx.Dispose();
            int groups = 0;
            foreach (Frequency rekenCategorie in lijstRekenCategorie)
            {

                switch (rekenCategorie.Type)
                {
                    case "TAC.InstantaanFalen":
                        {
                            // Groups must be 0, 1 or 2 or the write throws
                            // IndexOutOfRangeException; a later row with the same Type and group
                            // overwrites the earlier values.
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqInstantaanFalen[groups, 0] = rekenCategorie.Minimum;
                            this.freqInstantaanFalen[groups, 1] = rekenCategorie.Standard;
                            this.freqInstantaanFalen[groups, 2] = rekenCategorie.Maximum_;
                        }
                        break;
                    case "TAC.Overvullen":
                        {
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqOvervullen[groups, 0] = rekenCategorie.Minimum;
                            this.freqOvervullen[groups, 1] = rekenCategorie.Standard;
                            this.freqOvervullen[groups, 2] = rekenCategorie.Maximum_;
                        }
                        break;
                    case "TAC.IncorrectAansluiten":
                        {
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqIncorrectAansluiten[groups, 0] = rekenCategorie.Minimum;
                            this.freqIncorrectAansluiten[groups, 1] = rekenCategorie.Standard;
                            this.freqIncorrectAansluiten[groups, 2] = rekenCategorie.Maximum_;
                        }
                        break;
                }
            }
        }

        #endregion
    }
}
