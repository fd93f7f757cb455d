using ICSharpCode.SharpZipLib.Zip;
using TorvoVo.DataModel;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.Utility
{
    /// <summary>
    /// class to provide a set of usable functions
    /// </summary>
    public class AlgorithmHelper
    {
        /// <summary>
        /// Converteer de inhoud van de string naar een double.
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static double CDouble(string strValue)
        {
            return Convert.ToDouble(strValue);
        }

        /// <summary>
        /// Find the row index of data table that is showing in data gridview
        /// </summary>
        /// <param name="dt">data source</param>
        /// <param name="index">data visualing index</param>
        /// <returns>return the row index</returns>
        public static int GetRowIndex(System.Data.DataTable dt, int index)
        {
            // i counts every row and k counts only non-deleted rows. With rows A, B (deleted) and
            // C, index 1 matches at C, so the method returns 2.
            int i = -1;
            int k = -1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                i++;
                if (dr.RowState != System.Data.DataRowState.Deleted)
                {
                    k++;
                    if (k == index)
                    {
                        break;
                    }
                }
            }

            // If index is past the last visible row, the loop ends and i is the last Rows index,
            // or -1 for an empty table.
            return i;
        }

        /// <summary>
        /// Get the index of current row from data table
        /// </summary>
        /// <param name="dt">data source</param>
        /// <param name="index">index of data</param>
        /// <returns>return the visual row index</returns>
        public static int GetViewRowIndex(DataTable dt, int index)
        {
            // This is the reverse walk: with rows A, B (deleted) and C, index 2 stops at C with k
            // = 1.
            int i = -1;
            int k = -1;
            foreach (DataRow dr in dt.Rows)
            {
                i++;
                if (dr.RowState != DataRowState.Deleted)
                {
                    k++;
                    // The match is only tested inside the non-deleted branch, so a deleted row at
                    // index is never matched and the walk runs to the end.
                    if (i == index)
                    {
                        break;
                    }

                }
            }

            return k;
        }

        /// <summary>
        /// Geeft het aantal rijen, exclusief verwijderde rijen.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int GetRowCountWithoutDeleteRows(DataTable dt)
        {
            // Deleted rows still count in dt.Rows.Count, so the rows are counted one by one here
            // instead.
            int _rowCount = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    _rowCount++;
                }
            }
            return _rowCount;
        }
    }
}
