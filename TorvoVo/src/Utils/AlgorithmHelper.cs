/*
 * Converts between a row's position in DataTable.Rows and its position among rows not marked
 * Deleted. Rows keeps deleted rows until changes are accepted, so the two numberings can differ.
 * Also converts text to double.
 */
using System;
using System.Windows.Forms;
using TorvoVo.Resources;

namespace TorvoVo.Utils
{
    public static class AlgorithmHelper
    {
        public static double CDouble(string strValue)
        {
            // This uses the current culture. Null gives 0, and unparsable text throws
            // FormatException.
            return Convert.ToDouble(strValue);
        }

        /// <summary>
        /// Gives the Rows position of the index-th non-deleted row. With states [kept, deleted,
        /// kept], index 1 returns 2. An index past the last kept row returns Rows.Count - 1.
        /// </summary>
        public static int GetRowIndex(System.Data.DataTable dt, int index)
        {
            int result = -1;
            int result2 = -1;
            foreach (System.Data.DataRow dataRow in dt.Rows)
            {
                result++;
                if (dataRow.RowState != System.Data.DataRowState.Deleted)
                {
                    result2++;
                    if (result2 == index)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// This is the reverse mapping: it counts kept rows up to raw position index. With [kept,
        /// deleted, kept], index 2 returns 1. When the row at index is itself deleted, the loop
        /// runs to the end and returns the last visible position.
        /// </summary>
        public static int GetViewRowIndex(System.Data.DataTable dt, int index)
        {
            int num = -1;
            int result = -1;
            foreach (System.Data.DataRow dataRow in dt.Rows)
            {
                num++;
                if (dataRow.RowState != System.Data.DataRowState.Deleted)
                {
                    result++;
                    if (num == index)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        public static int GetRowCountWithoutDeleteRows(System.Data.DataTable dt)
        {
            int num = 0;
            foreach (System.Data.DataRow dataRow in dt.Rows)
            {
                if (dataRow.RowState != System.Data.DataRowState.Deleted)
                {
                    num++;
                }
            }
            return num;
        }
    }
}
