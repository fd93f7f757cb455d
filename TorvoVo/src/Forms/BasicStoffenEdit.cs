/*
 * Base form of the substance and recipe editors. It holds the edited table (DataSource, row 0 being
 * the unit row whose extraInfo lists the units of the unit columns), the unit combo boxes placed
 * over row 0, and the shared grid helpers: unit combo placement and sizing, the cell check (a
 * number, and within the LimitRange of unitNameForLimitRange and the column caption, converted to
 * the column's unit), and the conversion of a column's values when its unit changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorvoVo.Database;
using TorvoVo.DataUtils;
using TorvoVo.Resources;
using TorvoVo.Utils;

namespace TorvoVo.forms
{
    public class BasicStoffenEdit : Form
    {
        public DataTable DataSource;

        /// <summary>
        /// One slot per grid column; a unit column holds its unit combo box.
        /// </summary>
        public ComboBox[] comboBoxs;

        /// <summary>
        /// Unitname under which the LimitRange rows of this editor's columns are stored.
        /// </summary>
        public string unitNameForLimitRange;

        public virtual DataTable CreateDataSource()
        {
            return null;
        }

        public static void SettingUnitCombox(ComboBox c, int columnIndex, int extraInfoIndex, DataGridView dgv, DataTable dataSource, ComboBox[] comboBoxs)
        {
            TorvoVo.Utility.UnitHelper.SettingUnitCombox(c, columnIndex, extraInfoIndex, dgv, dataSource, comboBoxs);
        }

        public static void SetSizeMatchWithCell(ComboBox c, DataGridView dgv, int column, int row)
        {
            Rectangle rect = dgv.GetCellDisplayRectangle(column, row, true);
            c.Bounds = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void SetRowHeight(DataGridView dgv, int height)
        {
            dgv.RowTemplate.Height = height;
            foreach (DataGridViewRow row in dgv.Rows)
                row.Height = height;
        }

        public static void SetColumnsResizable(DataGridView dgv, DataGridViewTriState resizable)
        {
            foreach (DataGridViewColumn column in dgv.Columns)
                column.Resizable = resizable;
        }

        public static void SetColumnsNotSortable(DataGridView dgv)
        {
            foreach (DataGridViewColumn column in dgv.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Fills the empty cells of the substance rows (row 0 is the unit row) with their column's
        /// default value.
        /// </summary>
        public static void setDefaultValue(DataTable dt)
        {
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                if (row.RowState == DataRowState.Deleted) continue;
                foreach (DataColumn column in dt.Columns)
                {
                    if (row[column] == DBNull.Value && column.DefaultValue != DBNull.Value)
                        row[column] = column.DefaultValue;
                }
            }
        }

        /// <summary>
        /// Checks the value being edited in the current cell, if any.
        /// </summary>
        public bool dataGridViewValidating(DataGridView dgv)
        {
            if (dgv.CurrentCell == null || !dgv.IsCurrentCellInEditMode)
                return true;
            return CheckCellValue(dgv, dgv.CurrentCell.ColumnIndex, dgv.CurrentCell.RowIndex, dgv.CurrentCell.EditedFormattedValue);
        }

        public void dataGridView1_Validating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!CheckCellValue((DataGridView)sender, e.ColumnIndex, e.RowIndex, e.FormattedValue))
                e.Cancel = true;
        }

        /// <summary>
        /// Only number columns of substance rows are checked.
        /// </summary>
        protected virtual bool CheckCellValue(DataGridView dgv, int columnIndex, int rowIndex, object formattedValue)
        {
            DataTable table = dgv.DataSource as DataTable;
            string name = dgv.Columns[columnIndex].DataPropertyName;
            if (rowIndex < 1 || table == null || !table.Columns.Contains(name) || table.Columns[name].DataType != typeof(float))
                return true;

            double value;
            if (!double.TryParse(Convert.ToString(formattedValue), out value))
            {
                CommonDialogs.ShowErrorDialog(GeneralForm.MSG_InvalidInput);
                return false;
            }

            if (DataProvider.LimitRanges == null) return true;
            LimitRange range = ManageComponentHelper.GetLimitRange(unitNameForLimitRange, dgv.Columns[columnIndex].HeaderText, DataProvider.LimitRanges);
            if (range == null) return true;

            string unit = comboBoxs != null && comboBoxs[columnIndex] != null ? comboBoxs[columnIndex].Text : "";
            double min = TorvoVo.Utility.UnitHelper.GetFromStandardValue(Convert.ToDouble(range.Minvalue), unit);
            double max = TorvoVo.Utility.UnitHelper.GetFromStandardValue(Convert.ToDouble(range.Maxvalue), unit);
            return CheckRange(dgv.Columns[columnIndex].HeaderText, value, min, max, unit);
        }

        protected static bool CheckRange(string caption, double value, double min, double max, string unit)
        {
            if (value < min || value > max)
            {
                CommonDialogs.ShowErrorDialog(string.Format(ManageComponentsCode.ErrorLimit, caption, min, max, unit));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts the values of the column from the unit still held in displayValues to the unit
        /// now selected in c.
        /// </summary>
        public void CellSelectedIndexChanged(string[] displayValues, int columnIndex, string unitType, ComboBox c, DataGridView dgv)
        {
            string fromUnit = displayValues[columnIndex];
            string toUnit = c.SelectedValue as string;
            if (fromUnit == null || toUnit == null || fromUnit == toUnit)
                return;

            string name = dgv.Columns[columnIndex].DataPropertyName;
            foreach (DataGridViewRow gridRow in dgv.Rows)
            {
                DataRowView view = gridRow.DataBoundItem as DataRowView;
                if (gridRow.Index < 1 || view == null || view.Row[name] == DBNull.Value)
                    continue;
                view.Row[name] = TorvoVo.Utility.UnitHelper.ConvertUnit(Convert.ToDouble(view.Row[name]), fromUnit, toUnit);
            }
            dgv.Refresh();
        }
    }
}
