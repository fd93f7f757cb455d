/*
 * Loads the TSSC constants with the same scheme as the TOSC loader, under the TSSC. prefix.
 * Frequency rows go into eleven 4 by 4 matrices chosen by GetIndexByName. Two MatrixConstants rows
 * fill 1-based outflow time and fraction arrays. One general constant,
 * Algemeen.PFractieLozingOpSchip, is read by a field initializer with default 0.5 before the
 * constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoVo.DataModel;

namespace TorvoVo.DataModel
{
    public class TSSCConstant : Constant
    {
        /// <summary>
        /// List position n holds the matrix for index n. Position 0 is created but never written,
        /// because indices below 1 are skipped.
        /// </summary>
        public List<double[,]> freqFalenVerpakking = new List<double[,]>();
        /// <summary>
        /// Eleven slots for ten values: positions 1 to 10 receive Value1 to Value10, and position 0
        /// stays 0.
        /// </summary>
        public double[] fractieVerlading = new double[11];
        public double[] uitstroomtijd = new double[11];
        public float SgPfractieLozingOpSchip = (float)Constant.GetConstant("Algemeen.PFractieLozingOpSchip", 0.5f);

        #region Constructors/Destructors

        public TSSCConstant()
        {
            // Both tables are read in full through DataProvider.ProteusEntities and filtered in
            // memory by prefix.
            List<Frequency> lijstRekenCategorie = (from column in DataProvider.ProteusEntities.Frequency select column).ToList<Frequency>();
            for (int i = 1; i <= 11; i++)
            {
                freqFalenVerpakking.Add(new double[4, 4]);
            }
            foreach (Frequency rekenCategorie in lijstRekenCategorie)
            {
                if (rekenCategorie.Type.StartsWith("TSSC."))
                {
                    int Ind=GetIndexByName(rekenCategorie.Type);
                    if (Ind >= 1)
                    {
                        // Groups picks the matrix row, 0 to 3, while columns 1, 2 and 3 take
                        // minimum, standard and maximum. A later row with the same index and group
                        // overwrites the earlier one.
                        int groups = Convert.ToInt32(rekenCategorie.Groups);
                        freqFalenVerpakking[Ind][groups, 1] = rekenCategorie.Minimum;
                        freqFalenVerpakking[Ind][groups, 2] = rekenCategorie.Standard;
                        freqFalenVerpakking[Ind][groups, 3] = rekenCategorie.Maximum_;
                    }

                }
            }
            List<MatrixConstants> lijstMatrixConst = (from column1 in DataProvider.ProteusEntities.MatrixConstants select column1).ToList<MatrixConstants>();
            foreach (MatrixConstants matrixConst in lijstMatrixConst)
            {
                if (matrixConst.Name.StartsWith("TSSC."))
                {
                    // Only a name starting with uppercase TSSC. reaches this check, and the rest
                    // compares case-insensitively. When several rows match, the last one read
                    // wins, and any null Value throws InvalidOperationException.
                    if (matrixConst.Name.ToLower() == "tssc.uitstroomtijd")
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
                    else if (matrixConst.Name.ToLower() == "tssc.fractieverlading")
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
