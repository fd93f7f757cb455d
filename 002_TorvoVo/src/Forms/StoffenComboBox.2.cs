/*
 * A combo box that stores the grid column index, unit type and default value passed to its
 * constructor, next to its bound list of key/value pairs.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using TorvoVo.DataModel;
using Catfood.Shapefile;
using Northwoods.Go;
using System.Windows.Forms.DataVisualization.Charting;

using TorvoVo.nodes;
using WeifenLuo.WinFormsUI;
using WeifenLuo.WinFormsUI.Docking;
using Proteus.Classes;
using System.Windows.Forms;
using System.Media;
using TorvoVo.TreeViewMS;
using System.ComponentModel;

namespace TorvoVo.forms
{
    public class StoffenComboBox : ComboBox
    {
        public int ColumnIndex;
        public string UnitType;
        public string DefaultValue;
        public StoffenComboBox(int columnIndex, List<KeyValuePair<string, string>> dataSource, string unitType, string defaultValue)
        {
            this.ColumnIndex = columnIndex;
            // No DisplayMember or ValueMember is set here, so items show as the pair's own text
            // until a caller sets them.
            this.DataSource = dataSource;
            this.UnitType = unitType;
            DefaultValue = defaultValue;
        }
    }
}
