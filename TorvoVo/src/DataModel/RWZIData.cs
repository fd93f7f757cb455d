/*
 * Holds the property set of a treatment plant and keeps its two choice properties consistent while
 * a grid edits them. The constructor builds each property with a label, a default, a unit and a
 * unit group, then puts preset numbers in place of the no-data placeholder. The selection handler
 * reads the edited property's name from row 0 of its grid. It compares the combo box's shown text
 * with the display texts from EnumHelper and rejects a switch to the not-filled option. It writes
 * enum names back into column 2. Choosing a treatment type can also overwrite the flow-type
 * property and its grid, which is found by name among the grids listed by the cell template.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoVo.subgraphing;
using TorvoVo.DataModel;
using TorvoVo.Utility;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// data related to the waste water treatment plant
    /// </summary>
    [Serializable]
    public class RWZIData : WaterSystemUnitData
    {

        public PropertyDataStruct typeZuivering { get; set; }
        public PropertyDataStruct TypeDoorstroming { get; set; }
        public PropertyDataStruct volume { get; set; }
        public PropertyDataStruct ontwerpbelasting { get; set; }
        public PropertyDataStruct DWA { get; set; }
        public PropertyDataStruct infuentBZV { get; set; }

        public RWZIData()
        {
            naam = new PropertyDataStruct("Naam", "RWZI 1", null);
            // Both choice properties start at their not-filled member, and the handler refuses any
            // later switch back to it.
            typeZuivering = new PropertyDataStruct(TypeZuiveringName, TTypeRWZI.trNietingevuld.ToString(), null, APUData.TypeZuiveringSelectionItems, null, typeof(TTypeRWZI));
            TypeDoorstroming = new PropertyDataStruct(TypeDoorstromingName, TDoorstroming.tdNietingevuld.ToString(), null, APUData.TypeDoorstromingSelectionItems, null, typeof(TDoorstroming));
            volume = new PropertyDataStruct("Volume", Resources.strings.NoData, "m3", null, APUData.volumeUnit);
            ontwerpbelasting = new PropertyDataStruct("Ontwerpbelasting", Resources.strings.NoData, "kg/d", null, APUData.massFlowUnit);
            DWA = new PropertyDataStruct("DWA", Resources.strings.NoData, "m3/s", null, APUData.volumeRateUnit);
            infuentBZV = new PropertyDataStruct("Influent BZV", Resources.strings.NoData, "g/l", null, APUData.densityUnit);

            // These assignments replace the no-data text set a few lines above.
            volume.propertyValue = "5000";
            ontwerpbelasting.propertyValue = "2600";
            DWA.propertyValue = 0.1.ToString();
            infuentBZV.propertyValue = 0.1.ToString();
        }

        /// <summary>
        /// While set, nested calls to the handler return at once, so values written into cells
        /// during one call are not handled again.
        /// </summary>
        private bool isChangingSelectedIndex;

        private const string TypeZuiveringName = "Type zuivering";
        private const string TypeDoorstromingName = "Type doorstroming";
        public override void PropertySelectedIndexChanged(object sender, EventArgs e)
        {
            if (isChangingSelectedIndex == true)
                return;
            isChangingSelectedIndex = true;
            // Precondition: the sender is the combo box editing control of a property grid.
            DataGridViewComboBoxEditingControl dgc = sender as DataGridViewComboBoxEditingControl;
            DataGridView dgv = dgc.EditingControlDataGridView;
            // The column 2 cell template carries the list of grids that is searched later for the
            // flow-type grid.
            DataGridViewComboEditBoxCell dgvc = (dgv.Columns[2].CellTemplate as DataGridViewComboEditBoxCell);
            List<DataGridView> dlist = dgvc.myGrids;
            // Each grid holds one property, and its label in row 0, column 0 selects the branch
            // below.
            string name = dgv.Rows[0].Cells[0].Value.ToString();
            string currentValue = dgc.EditingControlFormattedValue.ToString();

            // The dictionary maps each enum member name to its display text. Display texts are
            // compared with the editor, and names are stored in the cells.
            Dictionary<string, string> dicZuiv = new Dictionary<string, string>();
            EnumHelper.GetDictionary(typeof(TTypeRWZI), dicZuiv);
            DataGridView dowstromingGrid;

            if (TypeZuiveringName.Equals(name))
            {
                //niet ingevuld is not allowed
                if (dicZuiv[TTypeRWZI.trNietingevuld.ToString()] == currentValue && dicZuiv[dgv.CurrentCell.Value.ToString()] != currentValue)
                {
                    // The editor and column 2 go back to the cell's previous value. Example: a
                    // cell holding OxidatieBed shows that member's display text again.
                    MessageBox.Show("Type zuivering -niet ingevuld- is geen geldige keuze");
                    dgc.EditingControlFormattedValue = (dicZuiv[dgv.CurrentCell.Value.ToString()]);
                    dgv.Rows[0].Cells[2].Value = dgv.CurrentCell.Value;
                    isChangingSelectedIndex = false;
                    return;
                }
                else
                {
                    // This lookup runs for any valid treatment pick, even one that leaves the flow
                    // type alone.
                    dowstromingGrid = getDataGridViewByName(dlist, TypeDoorstromingName);
                    //"oxydatiebed" changes "type doorstroming" into "propstroom"

                    if (currentValue == dicZuiv[TTypeRWZI.OxidatieBed.ToString()])
                    {
                        // The model property and the flow-type grid's value cell are both set. An
                        // oxidation bed forces plug flow, and a low load forces mixed batch.
                        TypeDoorstroming.propertyValue = TDoorstroming.PropStroom.ToString();
                        dowstromingGrid.Rows[0].Cells[2].Value = TDoorstroming.PropStroom.ToString();
                    }
                    else if (currentValue == dicZuiv[TTypeRWZI.LaagBelast.ToString()])
                    {
                        TypeDoorstroming.propertyValue = TDoorstroming.GemengdeBatch.ToString();
                        dowstromingGrid.Rows[0].Cells[2].Value = TDoorstroming.GemengdeBatch.ToString();
                    }
                    else if ((currentValue == dicZuiv[TTypeRWZI.HoogBelast.ToString()] && currentValue != dicZuiv[typeZuivering.propertyValue]))
                    {
                        // A high load clears the flow type only when the stored treatment value is
                        // not already high load, so picking high load again keeps the chosen flow
                        // type.
                        TypeDoorstroming.propertyValue = TDoorstroming.tdNietingevuld.ToString();
                        dowstromingGrid.Rows[0].Cells[2].Value = TDoorstroming.tdNietingevuld.ToString();
                    }
                    // The display text is turned back into its member name for column 2. If no
                    // text matches, control falls through to the flag reset at the end.
                    foreach (KeyValuePair<string, string> pair in dicZuiv)
                    {
                        if (pair.Value == currentValue)
                        {
                            dgv.Rows[0].Cells[2].Value = pair.Key;
                            isChangingSelectedIndex = false;
                            return;
                        }
                    }

                }
            }
            else if (TypeDoorstromingName.Equals(name))
            {
                // The same name-to-display-text map, built for the flow-type enum.
                Dictionary<string, string> dicDoor = new Dictionary<string, string>();
                EnumHelper.GetDictionary(typeof(TDoorstroming), dicDoor);
                //niet ingevuld is not allowed
                if (dicDoor[TDoorstroming.tdNietingevuld.ToString()] == currentValue && dicDoor[dgv.CurrentCell.Value.ToString()] != currentValue)
                {
                    // This is the same rejection as for the treatment type, here applied to the
                    // flow-type choice.
                    MessageBox.Show("Doorstroming -niet ingevuld- is geen geldige keuze");
                    dgc.EditingControlFormattedValue = (dicDoor[dgv.CurrentCell.Value.ToString()]);
                    dgv.Rows[0].Cells[2].Value = dgv.CurrentCell.Value;
                    isChangingSelectedIndex = false;
                    return;
                }
                else
                {
                    //when high load is selected for zuivering
                    if (typeZuivering.propertyValue != TTypeRWZI.HoogBelast.ToString())
                    {
                        // Unless the stored treatment is high load, the flow type cannot be picked
                        // by hand: the editor and cell are set back to the stored flow type.
                        dgc.EditingControlFormattedValue = (dicDoor[TypeDoorstroming.propertyValue]);
                        dgv.Rows[0].Cells[2].Value = TypeDoorstroming.propertyValue;
                        isChangingSelectedIndex = false;
                        return;
                    }
                    else
                    {
                        // Under high load, any valid flow type is kept and stored as its member
                        // name.
                        foreach (KeyValuePair<string, string> pair in dicDoor)
                        {
                            if (pair.Value == currentValue)
                            {
                                dgv.Rows[0].Cells[2].Value = pair.Key;
                                isChangingSelectedIndex = false;
                                return;
                            }
                        }
                    }
                }
            }
            // This is reached when the grid's label matches neither property name or no display
            // text matches. The flag is cleared so that later changes are handled again.
            isChangingSelectedIndex = false;
        }
    }
}
