/*
 * A combo box grid cell that forwards its editing control's SelectedIndexChanged through its own
 * Cell_SelectedIndexChanged event. InitializeEditingControl subscribes to the grid's current
 * editing control and sets a flag around the base initialisation. SelectedIndexChanged drops
 * changes raised while that flag is set, so changes made during initialisation are not forwarded.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TorvoVo.subgraphing
{
    /// <summary>
    /// http://social.msdn.microsoft.com/Forums/es-ES/winformsdesigner/thread/dae1b414-09cf-4740-8ddd-ebe4b2309a20
    /// 
    /// The DataGridViewComboEditBoxCell overrides the DataGridViewComboBoxCell and adds the event Cell_SelectedIndexChanged
    /// </summary>
    public class DataGridViewComboEditBoxCell : DataGridViewComboBoxCell
    {
        public event EventHandler Cell_SelectedIndexChanged;

        private bool isInitializingEditingControl = false;

        public override void InitializeEditingControl(int
        rowIndex, object initialFormattedValue,
        DataGridViewCellStyle dataGridViewCellStyle)
        {
            DataGridViewComboBoxEditingControl comboBoxControl = this.DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
            if (comboBoxControl != null) // if initial Rowindex = -1, the editingcontrol is null.
            {
                // Subscribes only while the control shows no formatted value, so a control that
                // already displays a value is not subscribed again from here.
                if (comboBoxControl.EditingControlFormattedValue == null || string.IsNullOrEmpty(comboBoxControl.EditingControlFormattedValue.ToString()))
                {
                    // add the SelectedIndexChanged event handler
                    comboBoxControl.SelectedIndexChanged += SelectedIndexChanged;
                }

                // The base call sets the control's value and can raise SelectedIndexChanged; the
                // flag keeps that change from reaching Cell_SelectedIndexChanged. When no editing
                // control exists, the base initialisation is skipped entirely.
                this.isInitializingEditingControl = true;
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                this.isInitializingEditingControl = false;
            }
        }

        public override void DetachEditingControl()
        {
            DataGridViewComboBoxEditingControl comboBoxControl = this.DataGridView == null ? null : this.DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
            if (comboBoxControl != null)
            {
                // remove the SelectedIndexChanged event handler before the control is reused
                comboBoxControl.SelectedIndexChanged -= SelectedIndexChanged;
            }
            base.DetachEditingControl();
        }

        // the SelectedIndexChanged event handler
        public void SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Cell_SelectedIndexChanged != null &&
                // only call the Cell_SelectedIndexChanged event if
                // InitializeEditingControl isn't being called
                !this.isInitializingEditingControl)
            {
                this.Cell_SelectedIndexChanged(sender, e);
            }
        }

        public List<DataGridView> myGrids { get; set; }
    }
}
