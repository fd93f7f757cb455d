/*
 * Base form of the substance editors of the units. A subclass describes its extra columns
 * (Columns), its unit pickers (ComboBoxes, one per unit column, in the order of the units in row
 * 0's extraInfo) and the columns whose unit-row cell is covered (ColumnIndexOfCoverd). The table
 * made by CreateDataSource has col00 (index), col01 (substance name), the extra columns and
 * extraInfo; row 0 is the unit row. Load binds DataSource to the grid; the subclass's Shown adds
 * the extra grid columns and calls InitialCombox, CoverColumns and SetColumnsNotSortable. Rows are
 * added and deleted with the toolbar; Accept checks the rows, writes the chosen units into row 0
 * and keeps the changes, any other close rejects them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorvoVo.DataModel;
using TorvoVo.DataUtils;
using TorvoVo.Resources;
using TorvoVo.Utils;

namespace TorvoVo.forms
{
    public partial class StoffenEditor : BasicStoffenEdit, IStoffenEditor
    {
        public StoffenComboBox[] ComboBoxes = new StoffenComboBox[0];
        public int[] ColumnIndexOfCoverd = new int[0];
        public List<StoffenColumn> Columns = new List<StoffenColumn>();

        /// <summary>
        /// One slot per grid column: the unit shown in that column's picker before a change.
        /// </summary>
        public string[] displayValues;

        public StoffenEditor(string unitName)
        {
            InitializeComponent();
            unitNameForLimitRange = unitName;
        }

        public override DataTable CreateDataSource()
        {
            DataTable dataTableStoffen = new DataTable();
            dataTableStoffen.Columns.Add("col00");
            DataColumn nameColumn = dataTableStoffen.Columns.Add("col01");
            nameColumn.DefaultValue = strings.NoData;
            nameColumn.Caption = col01.HeaderText;
            foreach (StoffenColumn column in Columns)
            {
                DataColumn dataColumn = dataTableStoffen.Columns.Add(column.ColumnName, column.ColumnType);
                dataColumn.DefaultValue = column.DefaultValue ?? DBNull.Value;
                dataColumn.Caption = column.Caption;
            }
            dataTableStoffen.Columns.Add("extraInfo");

            DataRow row = dataTableStoffen.NewRow();
            row["col00"] = "0";
            row["extraInfo"] = string.Join(";", ComboBoxes.Select(c => c.DefaultValue));
            dataTableStoffen.Rows.Add(row);
            // The unit row becomes Unchanged, so a cancelled edit keeps it.
            dataTableStoffen.AcceptChanges();
            return dataTableStoffen;
        }

        public void AddGridViewColumn(Type columnType, string caption, string name)
        {
            DataGridViewColumn column = (DataGridViewColumn)Activator.CreateInstance(columnType);
            column.HeaderText = caption;
            column.Name = name;
            column.DataPropertyName = name;
            dataGridView1.Columns.Add(column);
        }

        /// <summary>
        /// The drop-down lists the members of enumType.
        /// </summary>
        public void AddGridViewColumn(Type columnType, Type enumType, string caption, string name)
        {
            var dict = new Dictionary<string, string>();
            EnumHelper.FetchDictionary(enumType, dict);
            DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)Activator.CreateInstance(columnType);
            column.DataSource = dict.ToList();
            column.DisplayMember = "Value";
            column.ValueMember = "Key";
            column.HeaderText = caption;
            column.Name = name;
            column.DataPropertyName = name;
            dataGridView1.Columns.Add(column);
        }

        /// <summary>
        /// Places each unit picker over row 0 of its column, showing the unit stored in extraInfo.
        /// </summary>
        public void InitialCombox()
        {
            for (int i = 0; i < ComboBoxes.Length; i++)
            {
                StoffenComboBox c = ComboBoxes[i];
                SettingUnitCombox(c, c.ColumnIndex, i, dataGridView1, DataSource, comboBoxs);
                displayValues[c.ColumnIndex] = c.SelectedValue as string;
                c.Enter += ComboBox_Enter;
                c.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Unit-row cells without a unit get a disabled "-" box and become read-only.
        /// </summary>
        public void CoverColumns()
        {
            foreach (int i in ColumnIndexOfCoverd)
            {
                if (i >= dataGridView1.Columns.Count) continue;
                TextBox tb = new TextBox();
                tb.Text = "-";
                tb.Enabled = false;
                tb.Bounds = dataGridView1.GetCellDisplayRectangle(i, 0, true);
                dataGridView1.Controls.Add(tb);
                dataGridView1.Rows[0].Cells[i].ReadOnly = true;
            }
        }

        protected override bool CheckCellValue(DataGridView dgv, int columnIndex, int rowIndex, object formattedValue)
        {
            if (!base.CheckCellValue(dgv, columnIndex, rowIndex, formattedValue))
                return false;
            StoffenColumn column = Columns.FirstOrDefault(m => m.ColumnName == dgv.Columns[columnIndex].DataPropertyName);
            double value;
            if (rowIndex < 1 || column == null || !column.CheckRange || !double.TryParse(Convert.ToString(formattedValue), out value))
                return true;
            string unit = comboBoxs[columnIndex] != null ? comboBoxs[columnIndex].Text : "";
            return CheckRange(column.Caption, value, column.minValue ?? double.MinValue, column.maxValue ?? double.MaxValue, unit);
        }

        private void ComboBox_Enter(object sender, EventArgs e)
        {
            StoffenComboBox c = (StoffenComboBox)sender;
            if (dataGridViewValidating(dataGridView1))
            {
                dataGridView1.EndEdit();
                displayValues[c.ColumnIndex] = c.SelectedValue as string;
            }
            else
                dataGridView1.Focus();
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            StoffenComboBox c = (StoffenComboBox)sender;
            CellSelectedIndexChanged(displayValues, c.ColumnIndex, c.UnitType, c, dataGridView1);
            displayValues[c.ColumnIndex] = c.SelectedValue as string;
        }

        private void StoffenEditor_Load(object sender, EventArgs e)
        {
            // The substance list holds the valid substances plus every name already in the table.
            List<string> names = ManageComponentHelper.GetAllValidComponentName();
            foreach (DataRow row in DataSource.Rows)
            {
                if (row.RowState != DataRowState.Deleted && !names.Contains(row["col01"].ToString()))
                    names.Add(row["col01"].ToString());
            }
            col01.DataSource = names;

            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = DataSource;
            dataGridView1.CellValidating += dataGridView1_Validating;
            FormClosing += StoffenEditor_FormClosing;
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            CommonDialogs.ShowErrorDialog(e.Exception);
            e.Cancel = true;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            if (!dataGridView1.EndEdit())
                return;
            DataSource.Rows.Add(DataSource.NewRow());
            ReSetIndexColumn();
        }

        private void DelButton_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0 || dataGridView1.SelectedRows[0].Index < 1)
                return;
            (dataGridView1.SelectedRows[0].DataBoundItem as DataRowView).Row.Delete();
            ReSetIndexColumn();
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            if (!Validate() || !dataGridView1.EndEdit() || !ValidateRows())
                return;
            DataSource.Rows[0]["extraInfo"] = string.Join(";", ComboBoxes.Select(c => c.Text));
            DataSource.AcceptChanges();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void StoffenEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                DataSource.RejectChanges();
        }

        /// <summary>
        /// Every substance row needs a substance and a value in each column that NeedCheck marks;
        /// the first failing row is selected and its message shown.
        /// </summary>
        private bool ValidateRows()
        {
            foreach (DataGridViewRow gridRow in dataGridView1.Rows)
            {
                if (gridRow.Index < 1) continue;
                DataRow row = (gridRow.DataBoundItem as DataRowView).Row;
                string error = null;
                if (row["col01"].ToString() == strings.NoData || row["col01"].ToString() == "")
                    error = string.Format("Eigenschap: {0}\r\nheeft geen correcte waarde: Niet ingevuld.", col01.HeaderText);
                foreach (StoffenColumn column in Columns.Where(m => m.NeedCheck && error == null))
                {
                    string value = row[column.ColumnName].ToString();
                    if (value == "" || value == column.NoneSelectedString)
                        error = column.ErrorMessage ?? string.Format("Eigenschap: {0}\r\nheeft geen correcte waarde: Niet ingevuld.", column.Caption);
                }
                if (error != null)
                {
                    gridRow.Selected = true;
                    CommonDialogs.ShowErrorDialog(error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes 0, 1, 2, … into col00 of the rows not marked Deleted.
        /// </summary>
        private void ReSetIndexColumn()
        {
            int index = 0;
            foreach (DataRow row in DataSource.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                    row["col00"] = (index++).ToString();
            }
        }
    }
}
