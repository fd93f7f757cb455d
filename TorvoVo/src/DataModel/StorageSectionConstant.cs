/*
 * Loads the TOSC storage constants into indexed tables rather than named fields. Frequency rows
 * whose Type starts with TOSC. are placed, by the index GetIndexByName returns, into one of eleven
 * 4 by 4 matrices. Two MatrixConstants rows fill the ten-entry outflow time and fraction arrays.
 * All tables use 1-based positions, leaving index 0 unused. Reads go through the shared
 * DataProvider.ProteusEntities context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoVo.DataModel
{
    public class StorageSectionConstant : Constant
    {
        /// <summary>
        /// The constructor adds eleven matrices at list positions 0 to 10. Only positions 1 to 10
        /// are written, since an index below 1 is skipped and one above 10 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public List<double[,]> Frequenties = new List<double[,]>();
        public double[] fractieVerlading = new double[11];
        public double[] uitstroomtijd = new double[11];
        #region Constructors/Destructors
        public StorageSectionConstant()
        {
            List<Frequency> lijstRekenCategorie = (from column in DataProvider.ProteusEntities.Frequency select column).ToList<Frequency>();
            for (int i = 1; i <= 11; i++)
            {
                Frequenties.Add(new double[4, 4]);
            }
            foreach (Frequency rekenCategorie in lijstRekenCategorie)
            {
                // StartsWith is case-sensitive and is called directly on Type, so every Frequency
                // row must have a non-null Type.
                if (rekenCategorie.Type.StartsWith("TOSC."))
                {
                    int Ind=GetIndexByName(rekenCategorie.Type);
                    if (Ind >= 1)
                    {
                         // Columns 1 to 3 get minimum, standard and maximum, and column 0 stays 0;
                         // Groups must be 0 to 3. Example: Groups 2 with index 5 writes
                         // Frequenties[5][2, 1], [2, 2] and [2, 3].
                         int groups = Convert.ToInt32(rekenCategorie.Groups);
                        Frequenties[Ind][groups, 1] = rekenCategorie.Minimum;
                        Frequenties[Ind][groups, 2] = rekenCategorie.Standard;
                        Frequenties[Ind][groups, 3] = rekenCategorie.Maximum_;
                    }

                }
            }
            List<MatrixConstants> lijstMatrixConst = (from column1 in DataProvider.ProteusEntities.MatrixConstants select column1).ToList<MatrixConstants>();
            foreach (MatrixConstants matrixConst in lijstMatrixConst)
            {
                if (matrixConst.Name.StartsWith("TOSC."))
                {
                    // The prefix test is case-sensitive but this comparison is not. So
                    // TOSC.UitstroomTijd matches here, while tosc.uitstroomtijd never passes the
                    // prefix test. Every Value property must be non-null, or .Value throws
                    // InvalidOperationException.
                    if (matrixConst.Name.ToLower() == "tosc.uitstroomtijd")
                    {
                        uitstroomtijd[1] = matrixConst.Value1.Value;
                        uitstroomtijd[2] = matrixConst.Value2.Value;
                        uitstroomtijd[3] = matrixConst.Value3.Value;
                        uitstroomtijd[4] = matrixConst.Value4.Value;
                        uitstroomtijd[5] = matrixConst.Value5.Value;
                        uitstroomtijd[6] = matrixConst.Value6.Value;
                        uitstroomtijd[7] = matrixConst.Value7.Value;
                        uitstroomtijd[8] = matrixConst.Value8.Value;
                        uitstroomtijd[9] = matrixConst.Value9.Value;
                        uitstroomtijd[10] = matrixConst.Value10.Value;
                    }
                    else if (matrixConst.Name.ToLower() == "tosc.fractieverlading")
                    {
                        fractieVerlading[1] = matrixConst.Value1.Value;
                        fractieVerlading[2] = matrixConst.Value2.Value;
                        fractieVerlading[3] = matrixConst.Value3.Value;
                        fractieVerlading[4] = matrixConst.Value4.Value;
                        fractieVerlading[5] = matrixConst.Value5.Value;
                        fractieVerlading[6] = matrixConst.Value6.Value;
                        fractieVerlading[7] = matrixConst.Value7.Value;
                        fractieVerlading[8] = matrixConst.Value8.Value;
                        fractieVerlading[9] = matrixConst.Value9.Value;
                        fractieVerlading[10] = matrixConst.Value10.Value;
                    }
                }
            }
        }

        #endregion
    }
}
