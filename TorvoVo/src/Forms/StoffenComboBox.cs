/*
 * A ComboBox that stores the grid column index it serves, a unit type key and a default unit, with
 * its items bound to pairs of key and value strings.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenComboBox : ComboBox
    {
        public int ColumnIndex;
        public string UnitType;
        /// <summary>
        /// The editors fill this from an enum member's ToString(), for example ton or uur.
        /// </summary>
        public string DefaultValue;

        public StoffenComboBox(int columnIndex, List<KeyValuePair<string, string>> dataSource, string unitType,string defaultValue)
        {
            ColumnIndex = columnIndex;
            DataSource = dataSource;
            UnitType = unitType;
            DefaultValue = defaultValue;
        }
    }
}
