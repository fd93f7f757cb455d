/*
 * Holds the TSBC constants in two forms. Field initializers read the outflow times, the
 * MFractieLozingOpSchip fractions and the AanvaringGemeerdSchip parameters, each with a fallback
 * default. The constructor fills five frequency tables from the Frequency table. The initializers
 * run first, when the instance is created. The constructor then matches each Frequency row's Type
 * against five TSBC strings and writes its minimum, standard and maximum into row Groups of the
 * matching table. A table whose Type has no rows stays all zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoVo.DataModel
{
    public class TSBCConstant:Constant
    {
        #region Declarations
        /// <summary>
        /// Each 3 by 3 table is indexed [group, column]: columns 0, 1 and 2 hold minimum, standard
        /// and maximum, and groups run from 0 to 2.
        /// </summary>
        public double[,] freqBreukArm = new double[3, 3];
        public double[,] freqBreukSlang = new double[3, 3];
        public double[,] freqLekArm = new double[3, 3];
        public double[,] freqLekSlang = new double[3, 3];
        public double[,] freqOvervullen = new double[3, 3];
        /// <summary>
        /// All five outflow times share the default 20, so without database values the five cases
        /// get the same duration.
        /// </summary>
        public float tUitBreukArm = (float)Constant.GetConstant("TSBC.BreukArm.TUitstroming", 20f);
        public float tUitBreukSlang = (float)Constant.GetConstant("TSBC.BreukSlang.TUitstroming", 20f);
        public float tUitLekArm = (float)Constant.GetConstant("TSBC.LekArm.TUitstroming", 20f);
        public float tUitLekSlang = (float)Constant.GetConstant("TSBC.LekSlang.TUitstroming", 20f);
        public float tUitOvervullen = (float)Constant.GetConstant("TSBC.Overvullen.TUitstroming", 20f);
        /// <summary>
        /// Only the two Breuk and two Lek cases have an MFractieLozingOpSchip constant, each
        /// defaulting to 0.5; Overvullen has an outflow time but no fraction.
        /// </summary>
        public float fracLozingOpSchipBreukArm = (float)Constant.GetConstant("TSBC.BreukArm.MFractieLozingOpSchip", 0.5f);
        public float fracLozingOpSchipBreukSlang = (float)Constant.GetConstant("TSBC.BreukSlang.MFractieLozingOpSchip", 0.5f);
        public float fracLozingOpSchipLekArm = (float)Constant.GetConstant("TSBC.LekArm.MFractieLozingOpSchip", 0.5f);
        public float fracLozingOpSchipLekSlang = (float)Constant.GetConstant("TSBC.LekSlang.MFractieLozingOpSchip", 0.5f);
        /// <summary>
        /// The 6.7e-11 default is a float literal. A float keeps it nonzero, since float reaches
        /// down to about 1e-38, but with only about seven significant digits.
        /// </summary>
        public float agsfinit = (float)Constant.GetConstant("TSBC.AanvaringGemeerdSchip.FInitiele", 6.7e-11f);
        /// <summary>
        /// Small and large outflow each have their own F, V and T constants. Both T defaults are
        /// 1800, while the F and V defaults differ: 0.2 and 30 for small versus 0.1 and 75 for
        /// large.
        /// </summary>
        public float agsfklein = (float)Constant.GetConstant("TSBC.AanvaringGemeerdSchip.FKleineUitstroming", 0.2f);
        public float agsvklein = (float)Constant.GetConstant("TSBC.AanvaringGemeerdSchip.VKleineUitstroming", 30f);
        public float agstklein = (float)Constant.GetConstant("TSBC.AanvaringGemeerdSchip.TKleineUitstroming", 1800f);
        public float agsfgroot = (float)Constant.GetConstant("TSBC.AanvaringGemeerdSchip.FGroteUitstroming", 0.1f);
        public float agsvgroot = (float)Constant.GetConstant("TSBC.AanvaringGemeerdSchip.VGroteUitstroming", 75f);
        public float agstgroot = (float)Constant.GetConstant("TSBC.AanvaringGemeerdSchip.TGroteUitstroming", 1800f);
        #endregion

        #region Constructors/Destructors
        public TSBCConstant()
        {
            List<Frequency> lijstRekenCategorie;
            using (ProteusEntities ctx = new ProteusEntities())
            {
                // ToList materializes the full table before the loop, so the query runs once and rows
                // of unrelated Types fall through the switch untouched.
                lijstRekenCategorie = (from column in ctx.Frequency select column).ToList<Frequency>();
            }
            int groups = 0;
            foreach (Frequency rekenCategorie in lijstRekenCategorie)
            {

                switch (rekenCategorie.Type)
                {
                    case "TSBC.BreukArm":
                        {
                            // Groups outside 0 to 2 throws IndexOutOfRangeException; duplicate
                            // rows for one Type and group keep the values of the last row read.
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqBreukArm[groups, 0] = rekenCategorie.Minimum;
                            this.freqBreukArm[groups, 1] = rekenCategorie.Standard;
                            this.freqBreukArm[groups, 2] = rekenCategorie.Maximum_;
                        }
                        break;
                    case "TSBC.BreukSlang":
                        {
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqBreukSlang[groups, 0] = rekenCategorie.Minimum;
                            this.freqBreukSlang[groups, 1] = rekenCategorie.Standard;
                            this.freqBreukSlang[groups, 2] = rekenCategorie.Maximum_;
                        }
                        break;
                    case "TSBC.LekArm":
                        {
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqLekArm[groups, 0] = rekenCategorie.Minimum;
                            this.freqLekArm[groups, 1] = rekenCategorie.Standard;
                            this.freqLekArm[groups, 2] = rekenCategorie.Maximum_;
                        }
                        break;
                    case "TSBC.LekSlang":
                        {
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqLekSlang[groups, 0] = rekenCategorie.Minimum;
                            this.freqLekSlang[groups, 1] = rekenCategorie.Standard;
                            this.freqLekSlang[groups, 2] = rekenCategorie.Maximum_;
                        }
                        break;
                    case "TSBC.Overvullen":
                        {
                            groups = Convert.ToInt32(rekenCategorie.Groups);
                            this.freqOvervullen[groups, 0] = rekenCategorie.Minimum;
                            this.freqOvervullen[groups, 1] = rekenCategorie.Standard;
                            this.freqOvervullen[groups, 2] = rekenCategorie.Maximum_;
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
