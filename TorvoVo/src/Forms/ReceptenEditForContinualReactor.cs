/*
 * Edits the recipe table of a continuous reactor, in which row 0 is a unit row and every later row
 * is one recipe. The DataTable built by CreateDataSource is bound to the grid. Four unit
 * ComboBoxes sit over row 0, and their texts are written back into that row's extraInfo on accept.
 * Each recipe row carries a StofNo that ties it to its "..." button and to its composition table
 * in StofRegisters. Toolbar handlers add, delete and move rows by copying DataRows, then renumber
 * column col00 and move the buttons. Accept validates and commits, while any other close calls
 * RejectChanges and drops registers whose StofNo no longer appears in a current row.
 */
using TorvoVo.BaseModel;
using TorvoVo.DataModel;
using TorvoVo.DataUtils;
using TorvoVo.Resources;
using TorvoVo.Utils;
using TorvoVo.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace TorvoVo.forms
{
    public class ReceptenEditForContinualReactor : BasicStoffenEdit, IReceptenEditor, IStoffenEditor
    {
        /// <summary>
        /// Unit selectors for columns 2 to 5, in that order. They are created in Load and sized in
        /// Shown, and their texts become the semicolon-separated extraInfo of row 0.
        /// </summary>
        private ComboBox cb1;
        private ComboBox cb2;
        private ComboBox cb3;
        private ComboBox cb4;

        /// <summary>
        /// One slot per grid column, holding the unit value last seen in that column's selector.
        /// The change handler receives it while it still holds the previous unit.
        /// </summary>
        public string[] displayValues;

        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAccept;
        private ToolStripButton btnCancel;
        private ToolStripSeparator toolStripButton1;
        private ToolStripButton AddButton;
        private ToolStripButton DelButton;
        private DataGridView dataGridView1;
        private ToolStripButton upButton;
        private ToolStripButton downButton;
        private DataGridViewTextBoxColumn col00;
        private DataGridViewTextBoxColumn col01;
        private DataGridViewTextBoxColumn col02;
        private DataGridViewTextBoxColumn col03;
        private DataGridViewTextBoxColumn col04;
        private DataGridViewTextBoxColumn col05;
        private DataGridViewComboBoxColumn col06;
        private DataGridViewComboBoxColumn col07;
        private DataGridViewTextBoxColumn col08;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;

        /// <summary>
        /// Composition tables keyed by the StofNo of a recipe row, as a string. The key is the same
        /// value stored in each "..." button's Tag, and "Aantal" shows the table's row count minus
        /// one.
        /// </summary>
        public List<KeyValuePair<string, DataTable>> StofRegisters = new List<KeyValuePair<string, DataTable>>();
        /// <summary>
        /// Next StofNo to hand out. Row 0 uses 1 and the first recipe row 2, so 3 is the start when
        /// no larger number is found in Load.
        /// </summary>
        private int StofNo = 3;

        public ReceptenEditForContinualReactor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the caller's list itself rather than a new one, so entries added or removed here
        /// show in the caller's list.
        /// </summary>
        public void SetStofenRegisters(List<KeyValuePair<string, DataTable>> stofRegisters)
        {
            this.StofRegisters = stofRegisters;
        }

        /// <summary>
        /// Order matters here: the grid must be bound before cell rectangles are read, and the
        /// buttons must exist before UpdateStofCount fills in their counts.
        /// </summary>
        private void StoffenEditForm_Load(object sender, EventArgs e)
        {
            // Only the designer columns are shown, and they bind through DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = DataSource;

            //Make invisible the row header.
            dataGridView1.RowHeadersVisible = false;
                     
            //Resize the column.
            dataGridView1.Columns[0].Width = 20;
            // Column 0 only shows the running index written by ReSetIndexColumn.
            dataGridView1.Columns[0].ReadOnly = true;

            //Make the selection be the complete row
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
           
            //Add Event Handlers
           
            this.dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_Validating);
            dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            dataGridView1.MouseUp += new MouseEventHandler(this.dataGridView1_MouseUp);

            // Both arrays are sized to the column count so they can be indexed by column number,
            // for example displayValues[5] for the pressure unit.
            displayValues = new string[this.dataGridView1.Columns.Count];
            comboBoxs = new ComboBox[dataGridView1.Columns.Count];

            unitNameForLimitRange = "receptcontinu";
            cb1 = new ComboBox();
            cb1.DataSource = UnitHelper.GetChanceUnit().ToList();
            // Called with column 2 and 0 for the first selector; the later selectors pass columns
            // 3, 4 and 5 with 1, 2 and 3.
            BasicStoffenEdit.SettingUnitCombox(cb1, 2, 0, dataGridView1, DataSource, comboBoxs);
            cb1.SelectedIndexChanged += SelectedIndexChanged1;
            cb1.Enter += ComboBoxEnter1;

            cb2 = new ComboBox();
            cb2.DataSource = UnitHelper.GetTimeUnit().ToList();
            BasicStoffenEdit.SettingUnitCombox(cb2, 3, 1, dataGridView1, DataSource, comboBoxs);
            cb2.SelectedIndexChanged += SelectedIndexChanged2;
            cb2.Enter += ComboBoxEnter2;

            cb3 = new ComboBox();
            cb3.DataSource = UnitHelper.GetChanceUnit().ToList();
            BasicStoffenEdit.SettingUnitCombox(cb3, 4, 2, dataGridView1, DataSource, comboBoxs);
            cb3.SelectedIndexChanged += SelectedIndexChanged3;
            cb3.Enter += ComboBoxEnter3;

            cb4 = new ComboBox();
            cb4.DataSource = UnitHelper.GetPressureUnit().ToList();
            BasicStoffenEdit.SettingUnitCombox(cb4, 5, 3, dataGridView1, DataSource, comboBoxs);
            cb4.SelectedIndexChanged += SelectedIndexChanged4;
            cb4.Enter += ComboBoxEnter4;

            // Disabled "-" boxes cover cells 0, 1, 6, 7 and 8 of row 0, and those cells are made
            // read-only, so the unit row takes no name, flags or composition.
            TextBox tb = new TextBox();
            tb.Text = "-";
            tb.Enabled = false;
            Rectangle rectangle = dataGridView1.GetCellDisplayRectangle(0, 0, true);
            tb.Bounds = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
            dataGridView1.Controls.Add(tb);
            dataGridView1.Rows[0].Cells[0].ReadOnly = true;

            tb = new TextBox();
            tb.Text = "-";
            tb.Enabled = false;
            Rectangle rectangle1 = dataGridView1.GetCellDisplayRectangle(1, 0, true);
            tb.Bounds = new Rectangle(rectangle1.X, rectangle1.Y, rectangle1.Width, rectangle1.Height);
            dataGridView1.Controls.Add(tb);
            dataGridView1.Rows[0].Cells[1].ReadOnly = true;

            tb = new TextBox();
            tb.Text = "-";
            tb.Enabled = false;
            Rectangle rectangle6 = dataGridView1.GetCellDisplayRectangle(6, 0 ,true);
            tb.Bounds = new Rectangle(rectangle6.X, rectangle6.Y, rectangle6.Width, rectangle6.Height);
            dataGridView1.Controls.Add(tb);
            dataGridView1.Rows[0].Cells[6].ReadOnly = true;

            tb = new TextBox();
            tb.Text = "-";
            tb.Enabled = false;
            Rectangle rectangle7 = dataGridView1.GetCellDisplayRectangle(7, 0, true);
            tb.Bounds = new Rectangle(rectangle7.X, rectangle7.Y, rectangle7.Width, rectangle7.Height);
            dataGridView1.Controls.Add(tb);
            dataGridView1.Rows[0].Cells[7].ReadOnly = true;

            tb = new TextBox();
            tb.Text = "-";
            tb.Enabled = false;
            Rectangle rectangle8 = dataGridView1.GetCellDisplayRectangle(8, 0, true);
            tb.Bounds = new Rectangle(rectangle8.X, rectangle8.Y, rectangle8.Width, rectangle8.Height);
            dataGridView1.Controls.Add(tb);
            dataGridView1.Rows[0].Cells[8].ReadOnly = true;

            // A table with only the unit row gets a first empty recipe row with StofNo 2, which
            // matches the field's start value of 3.
            if (DataSource.Rows.Count <= 1)
            {
                DataRow newRow = DataSource.NewRow();
                newRow["StofNo"] = 2;
                DataSource.Rows.Add(newRow);
            }
            else
            {
                // Otherwise new rows are numbered one past the largest StofNo present, for example
                // 7 when the largest is 6.
                StofNo = DataSource.Rows.Cast<DataRow>()
                    .Where(r => r.RowState != DataRowState.Deleted && r["StofNo"] != DBNull.Value)
                    .Max(r => Convert.ToInt32(r["StofNo"])) + 1;
            }

            string[] requireds = ManageComponentHelper.GetAllValidComponentName().ToArray();
            //Use dictionary to storage the enum members and description
            var dict = new Dictionary<string, string>();
            EnumHelper.FetchDictionary(typeof(TJaNeeWithoutNi), dict);

            // Both flag columns list the TJaNeeWithoutNi members. Each is given its own list so
            // the two columns don't share one data source.
            col06.DataSource = dict.ToList();
            col07.DataSource = dict.ToList();

            col06.DisplayMember = "Value";
            col06.ValueMember = "Key";
            col07.DisplayMember = "Value";
            col07.ValueMember = "Key";

            // Brings col00 into line with the current row order before the buttons are placed.
            ReSetIndexColumn(DataSource);

            CreateButton();
            
            // Overwrites the "Aantal: 0" text set by CreateButton with the real count for rows
            // that have a register.
            UpdateStofCount();

            // Attached here rather than in the designer, so the rollback in Stof_FormClosing only
            // runs once Load has completed.
            this.FormClosing += Stof_FormClosing;
            
            SetColumnsResizable(dataGridView1, DataGridViewTriState.False);
            
            SetColumnsNotSortable(dataGridView1);
        }

        /// <summary>
        /// Cell bounds are only final once the form is shown, so the selectors are sized here
        /// against row 0 of columns 2 to 5.
        /// </summary>
        private void ReceptenEditForContinualReactor_Shown(object sender, EventArgs e)
        {
            BasicStoffenEdit.SetSizeMatchWithCell(cb1, dataGridView1, 2, 0);
            BasicStoffenEdit.SetSizeMatchWithCell(cb2, dataGridView1, 3, 0);
            BasicStoffenEdit.SetSizeMatchWithCell(cb3, dataGridView1, 4, 0);
            BasicStoffenEdit.SetSizeMatchWithCell(cb4, dataGridView1, 5, 0);

            // When a selector is taller than the 30-pixel row template, every row is given that
            // height, which moves all later rows. The composition buttons are therefore placed
            // again.
            if (cb1.Bounds.Height != dataGridView1.RowTemplate.Height)
            {
                BasicStoffenEdit.SetRowHeight(dataGridView1, cb1.Bounds.Height);
                ResetButtonPostion();
                dataGridView1.Update();
            }
        }

        /// <summary>
        /// Runs when a unit selector gains focus. If the grid holds an invalid edit, focus goes
        /// back to the grid and the stored unit is left unchanged.
        /// </summary>
        private void SettingWhenEnter(int columnInx, ComboBox c)
        {
            if (dataGridViewValidating(dataGridView1))
            {
                dataGridView1.EndEdit();           
                // Records the unit in use before the user picks another, so the change handler can
                // tell which unit it was.
                displayValues[columnInx] = c.SelectedValue as string;
            }
            else
                dataGridView1.Focus();
        }

        /// <summary>
        /// The shared handler gets displayValues before this method stores the new selection, so it
        /// still sees the old unit. Only after the call does the slot take the new unit.
        /// </summary>
        private void SettingWhenSelectedIndexChanged(int columnInx, ComboBox c, string unitType)
        {
            CellSelectedIndexChanged(displayValues, columnInx, unitType, c, dataGridView1);
            displayValues[columnInx] = c.SelectedValue as string;
        }

        /// <summary>
        /// The four Enter/SelectedIndexChanged pairs differ only in column (2 to 5) and unit kind:
        /// "Chance" for columns 2 and 4, "Time" for 3, "Pressure" for 5.
        /// </summary>
        public void ComboBoxEnter1(object sender, EventArgs e)
        {
            var editbox = sender as ComboBox;
            SettingWhenEnter(2, editbox);
        }

        public void SelectedIndexChanged1(object sender, EventArgs e)
        {
            var editbox = sender as ComboBox;
            SettingWhenSelectedIndexChanged(2, editbox, "Chance");
        }

        public void ComboBoxEnter2(object sender, EventArgs e)
        {
            var editbox = sender as ComboBox;
            SettingWhenEnter(3, editbox);
        }

        public void SelectedIndexChanged2(object sender, EventArgs e)
        {
            var editbox = sender as ComboBox;
            SettingWhenSelectedIndexChanged(3, editbox, "Time");
        }

        public void ComboBoxEnter3(object sender, EventArgs e)
        {
            var editbox = sender as ComboBox;
            SettingWhenEnter(4, editbox);
        }

        public void SelectedIndexChanged3(object sender, EventArgs e)
        {
            var editbox = sender as ComboBox;
            SettingWhenSelectedIndexChanged(4, editbox, "Chance");
        }

        public void ComboBoxEnter4(object sender, EventArgs e)
        {
            var editbox = sender as ComboBox;
            SettingWhenEnter(5, editbox);
        }

        public void SelectedIndexChanged4(object sender, EventArgs e)
        {
            var editbox = sender as ComboBox;
            SettingWhenSelectedIndexChanged(5, editbox, "Pressure");
        }

        /// <summary>
        /// Drops every register whose StofNo no longer appears in a current row. It walks backwards
        /// so that removals don't shift the entries still to be checked.
        /// </summary>
        private void RemoveStofList()
        {
            for (int i = StofRegisters.Count - 1; i >= 0; i--)
            {
                // DataTable.Select skips rows marked Deleted, so a deleted recipe's StofNo is not
                // found and its register is removed.
                if (DataSource.Select("StofNo='" + StofRegisters[i].Key + "'").Length == 0)
                {
                    IEnumerable<KeyValuePair<string, DataTable>> query = StofRegisters.Where(m => m.Key == StofRegisters[i].Key);
                    if (query.Any())
                        StofRegisters.Remove(query.First());              
                }
            }
        }

        /// <summary>
        /// Builds the empty table: col00 index, col01 name, col02 to col05 as floats, col06 and
        /// col07 flags defaulting to Nee, col08 composition text, and extraInfo and StofNo as
        /// untyped columns.
        /// </summary>
        public override DataTable CreateDataSource()
        {
            DataTable dataTableStoffen = new DataTable();
            dataTableStoffen.Columns.Add("col00");
            var dataColumn = dataTableStoffen.Columns.Add("col01");
            dataColumn.DefaultValue = strings.NoData;
            dataColumn.Caption = "Naam";
            var dataColumn2 = dataTableStoffen.Columns.Add("col02", typeof (float));
            dataColumn2.DefaultValue = 1;
            dataColumn2.Caption = "Tijdfractie in bedrijf";
            var dataColumn3 = dataTableStoffen.Columns.Add("col03", typeof (float));
            dataColumn3.DefaultValue = 5;
            dataColumn3.Caption = "Verblijftijd";
            var dataColumn4 = dataTableStoffen.Columns.Add("col04", typeof (float));
            dataColumn4.DefaultValue = 75;
            dataColumn4.Caption = "Vergunde vullingsgraad";
            var dataColumn5 = dataTableStoffen.Columns.Add("col05", typeof (float));
            dataColumn5.DefaultValue = 1;
            dataColumn5.Caption = "Druk";
            DataColumn dataColumn6 = dataTableStoffen.Columns.Add("col06");
            dataColumn6.DefaultValue = TJaNee.Nee.ToString();
            dataColumn6.Caption = "Run away reactie mogelijk";
            DataColumn dataColumn7 = dataTableStoffen.Columns.Add("col07");
            dataColumn7.DefaultValue = TJaNee.Nee.ToString();
            dataColumn7.Caption = "Gebruik warmtewisselaar";
            DataColumn dataColumn8 = dataTableStoffen.Columns.Add("col08");
            dataColumn8.DefaultValue = string.Format("Aantal: {0}", 0);
            dataColumn8.Caption = "Samenstelling";
            dataTableStoffen.Columns.Add("extraInfo");
            dataTableStoffen.Columns.Add("StofNo");

            // Creates exactly one row, the unit row with StofNo 1.
            for (int i = 0; i < 1; i++)
            {
                DataRow row = dataTableStoffen.NewRow();
                row["StofNo"] = 1;
                dataTableStoffen.Rows.Add(row);
            }

            ReSetIndexColumn(dataTableStoffen);
            // Units for columns 2 to 5 in selector order, separated by semicolons;
            // AcceptButton_Click later replaces this string with cb1 to cb4's texts.
            dataTableStoffen.Rows[0]["extraInfo"] = string.Format("{0};{1};{2};{3}", "--", "minuut", "o/o", "atm");
            // The unit row becomes Unchanged, so RejectChanges on a cancelled edit keeps it.
            dataTableStoffen.AcceptChanges();
            return dataTableStoffen;
        }

        /// <summary>
        /// Adds a 25-pixel "..." button at the right edge of each row's col08 cell, the unit row
        /// included. Each button is tagged with its row's StofNo so it can be traced back to that
        /// row and its register.
        /// </summary>
        public void CreateButton()
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                Button btn = new Button();
                btn.Text = "...";
                btn.Tag = (row.DataBoundItem as DataRowView).Row["StofNo"];
                btn.Click += new EventHandler(bt_Click);
                // Sets a placeholder count, which UpdateStofCount replaces wherever a register
                // exists.
                row.Cells[8].Value = string.Format("Aantal: {0}", 0);
                Rectangle rectangle = dataGridView1.GetCellDisplayRectangle(8, row.Index, true);
                btn.SetBounds(rectangle.Left + rectangle.Width - 25,
                    rectangle.Top, 25, rectangle.Height);
                dataGridView1.Controls.Add(btn);
            }
        }

        /// <summary>
        /// Moves each tagged button to its row's current col08 cell, after rows were added,
        /// removed, moved or resized. The row is found by StofNo, so moving rows does not unlink a
        /// button from its register.
        /// </summary>
        public void ResetButtonPostion()
        {
            foreach (Control ctrl in dataGridView1.Controls)
            {
                Button btn = ctrl as Button;
                if (btn != null && btn.Tag != null)
                {
                    int RowIndex = GetRowIndexByStofNo(btn.Tag.ToString());
                    // Index 0 is both the unit row and what GetRowIndexByStofNo returns when no
                    // row matches. Such buttons are left where they are.
                    if (RowIndex != 0)
                    {
                        Rectangle rectangle = dataGridView1.GetCellDisplayRectangle(8, RowIndex, true);
                        btn.SetBounds(rectangle.Left + rectangle.Width - 25,
                        rectangle.Top, 25, rectangle.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Scans every grid row and keeps the last index whose StofNo matches, returning 0 when
        /// none does.
        /// </summary>
        public int GetRowIndexByStofNo(string stofNo)
        {
            int RowIndex = 0;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (stofNo == (row.DataBoundItem as DataRowView).Row["StofNo"].ToString())
                {
                    RowIndex = row.Index;
                }
            }
            return RowIndex;
        }

        /// <summary>
        /// Creates the button for a row inserted by AddButton_Click. Its position is provisional,
        /// because the caller runs ResetButtonPostion next.
        /// </summary>
        public void AddNewButton(DataRow r, int index)
        {
            Button btn = new Button();
            btn.Text = "...";
            btn.Tag = r["StofNo"];
            btn.Click += new EventHandler(bt_Click);
            dataGridView1.Rows[0].Cells[8].Value = string.Format("Aantal: {0}", 0);
            Rectangle rectangle = dataGridView1.GetCellDisplayRectangle(8, index, true);
            btn.SetBounds(rectangle.Left + rectangle.Width - 25,
                rectangle.Top, 25, rectangle.Height);
            dataGridView1.Controls.Add(btn);
        }

        /// <summary>
        /// Opens the composition editor for the row whose button was clicked. An edit in progress
        /// must commit first, or nothing opens.
        /// </summary>
        private void bt_Click(object sender, EventArgs e)
        {
            if (!dataGridView1.EndEdit())
                return;

            StoffenEditorContinualReactor asse = new StoffenEditorContinualReactor();
            DataTable stoffenDataTable = null;
            string StofSN = (sender as Button).Tag.ToString();

            IEnumerable<KeyValuePair<string, DataTable>> query = StofRegisters.Where(m => m.Key == StofSN);
            if (query.Any())
            {
                // setDefaultValue receives the existing register table before it is reused.
                setDefaultValue(StofRegisters.Where(m => m.Key == StofSN).First().Value);
                query = StofRegisters.Where(m => m.Key == StofSN);
                stoffenDataTable = query.First().Value;
            }

            // A missing table, or one holding only its first row, is replaced by a fresh table
            // under the same StofNo. This keeps a single entry per key.
            if (stoffenDataTable == null || stoffenDataTable.Rows.Count <= 1)
            {
                stoffenDataTable = new StoffenEditorContinualReactor().CreateDataSource();
                if (query.Any())
                    StofRegisters.Remove(query.First());
                StofRegisters.Add(new KeyValuePair<string, DataTable>(StofSN, stoffenDataTable));
            }

            // The editor is given the table held in StofRegisters, and on OK the counts are read
            // again from the registers.
            asse.DataSource = stoffenDataTable;
            asse.TopMost = true;
            if (asse.ShowDialog() == DialogResult.OK)
            {
                UpdateStofCount();
            }
        }     

        /// <summary>
        /// Writes "Aantal: n" into col08 of each current row, where n is its register's row count
        /// minus one. A register with 4 rows shows "Aantal: 3"; rows without a register keep their
        /// text.
        /// </summary>
        private void UpdateStofCount()
        {
            foreach (DataRow dr in DataSource.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    IEnumerable<KeyValuePair<string, DataTable>> query = StofRegisters.Where(m => m.Key == dr["StofNo"].ToString());
                    if (query.Any())
                        dr["col08"] = string.Format("Aantal: {0}", query.First().Value.Rows.Count - 1);
                }
            }
            dataGridView1.Refresh();
        }

        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Shows the conversion or binding error and cancels it, so the bad value is not committed.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            string displayValue = (sender as DataGridView).CurrentCell.EditedFormattedValue.ToString();
            CommonDialogs.ShowErrorDialog(e.Exception);
            e.Cancel = true;
        }

        /// <summary>
        /// Moves the selected recipe up one place. Row 1 cannot move above the unit row.
        /// </summary>
        private void upButton_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows == null || dataGridView1.SelectedRows.Count == 0) return;

            int viewRowIndex = dataGridView1.SelectedRows[0].Index;
            // View and table indexes are kept apart because rows marked Deleted stay in
            // DataSource.Rows but are not shown in the grid.
            int sourceRowIndex = AlgorithmHelper.GetRowIndex(DataSource, viewRowIndex);

            if (viewRowIndex <= 1 || viewRowIndex > DataSource.Rows.Count - 1) return;

            DataRow row = DataSource.Rows[sourceRowIndex];
            // The row is moved by copying every column, StofNo included, into a new row, so its
            // button and register still match after the move.
            DataRow nR = DataSource.NewRow();
            for (int i = 0; i < DataSource.Columns.Count; i++)
            {
                DataColumn column = DataSource.Columns[i];
                nR[column.ColumnName] = row[column.ColumnName];
            }

            // The copy goes in at the table position of the row shown above, then the original is
            // deleted.
            DataSource.Rows.InsertAt(nR, AlgorithmHelper.GetRowIndex(DataSource, viewRowIndex - 1));
            row.Delete();

            dataGridView1.Rows[viewRowIndex - 1].Selected = true;
            ReSetIndexColumn(DataSource);

            ResetButtonPostion();
        }

        /// <summary>
        /// Moves the selected recipe down one place. The unit row and the last visible row are
        /// refused.
        /// </summary>
        private void downButton_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows == null || dataGridView1.SelectedRows.Count == 0) return;
            int viewRowIndex = dataGridView1.SelectedRows[0].Index;
            int sourceRowIndex = AlgorithmHelper.GetRowIndex(DataSource, viewRowIndex);

            // With four visible rows (0 to 3), only view rows 1 and 2 can move down.
            if (viewRowIndex <= 0 || viewRowIndex >= AlgorithmHelper.GetRowCountWithoutDeleteRows(DataSource) - 1) return;
            DataRow row = DataSource.Rows[sourceRowIndex];
            DataRow nR = DataSource.NewRow();
            for (int i = 0; i < DataSource.Columns.Count; i++)
            {
                DataColumn column = DataSource.Columns[i];
                nR[column.ColumnName] = row[column.ColumnName];
            }

            // The "+ 1" puts the copy just after the next visible row; for view row 2, that is
            // after the row shown at 3.
            DataSource.Rows.InsertAt(nR, AlgorithmHelper.GetRowIndex(DataSource, viewRowIndex + 1) + 1);
            row.Delete();

            dataGridView1.Rows[viewRowIndex + 1].Selected = true;
            ReSetIndexColumn(DataSource);

            ResetButtonPostion();
        }

        /// <summary>
        /// Grid validation and EndEdit run before the row checks, so a cell still being edited is
        /// included in them.
        /// </summary>
        private void AcceptButton_Click(object sender, EventArgs e)
        {
            if (!this.Validate())
                return;
            dataGridView1.EndEdit();

            if (!validateDataGridView())
                return;

            // The four unit texts are saved in row 0 in the same order CreateDataSource uses.
            DataSource.Rows[0]["extraInfo"] = cb1.Text + ";" + cb2.Text + ";" + cb3.Text + ";" + cb4.Text;
            DataSource.AcceptChanges();

            // Registers of deleted rows are pruned after AcceptChanges, so they no longer appear
            // in the caller's list.
            RemoveStofList();
           
            // DialogResult is set before Close so Stof_FormClosing keeps the committed changes.
            DialogResult = DialogResult.OK;
            AppStatus.SetCurrentDocModified(true);
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks every current recipe row below the unit row. It selects the first offending row,
        /// shows one message and returns false: for a missing name, a flag left at ni, or a
        /// composition with no substances.
        /// </summary>
        private bool validateDataGridView()
        {
            for (int i = 1; i < DataSource.Rows.Count; i++)
            {
                DataRow DR = DataSource.Rows[i];   
                if (DR.RowState != DataRowState.Deleted)
                {
                    int index = AlgorithmHelper.GetViewRowIndex(DataSource, i);
                    // strings.NoData is the default of col01, so a row whose name was never typed
                    // fails here.
                    if (DR["col01"].ToString() == strings.NoData)
                    {
                        dataGridView1.Rows[index].Selected = true;
                        CommonDialogs.ShowErrorDialog("Eigenschap: Naam\r\nheeft geen correcte waarde: Niet ingevuld.");
                        return false;
                    }
                    if (DR["col06"].ToString() == TJaNee.ni.ToString())
                    {
                        dataGridView1.Rows[index].Selected = true;
                        CommonDialogs.ShowErrorDialog("Eigenschap: Run away reactie mogelijk\r\nheeft geen correcte waarde: Niet ingevuld.");
                        return false;
                    }
                    if (DR["col07"].ToString() == TJaNee.ni.ToString())
                    {
                        dataGridView1.Rows[index].Selected = true;
                        CommonDialogs.ShowErrorDialog("Eigenschap: Gebruik warmtewisselaar\r\nheeft geen correcte waarde: Niet ingevuld.");
                        return false;
                    }
                    // The composition counts as present only when its table has at least two rows,
                    // that is at least one substance after the first row.
                    if (!CheckStofExisting(DR["StofNo"].ToString()))
                    {
                        dataGridView1.Rows[index].Selected = true;
                        CommonDialogs.ShowErrorDialog("Eigenschap: Stofen\r\nheeft geen correcte waarde: Niet ingevuld.");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// False when no register has this StofNo; otherwise true only for 2 or more rows.
        /// </summary>
        public bool CheckStofExisting(string stofSn)
        {
            IEnumerable<KeyValuePair<string, DataTable>> query = StofRegisters.Where(m => m.Key == stofSn);
            if (query.Any())
            {
                return query.First().Value.Rows.Count >= 2;
            }
            return false;
        }

        /// <summary>
        /// Inserts a new recipe above the current row, or appends it when the unit row is current.
        /// The new row gets a new StofNo, a fresh composition register and a button.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (!dataGridView1.EndEdit())
                return;

            int viewRowIndex = dataGridView1.CurrentRow.Index;
            int sourceRowIndex = AlgorithmHelper.GetRowIndex(DataSource, viewRowIndex);

            DataRow newRow = DataSource.NewRow();
            // Post-increment: the row gets the current number, for example 3, and the field moves
            // on to 4.
            newRow["StofNo"] = StofNo++;
            if (sourceRowIndex == 0) DataSource.Rows.Add(newRow);
            else DataSource.Rows.InsertAt(newRow, sourceRowIndex);

            // The register is created at once, so the new row has a table even before its button
            // is first clicked.
            StofRegisters.Add(new KeyValuePair<string, DataTable>(newRow["StofNo"].ToString(), new StoffenEditorContinualReactor().CreateDataSource()));
            AddNewButton(newRow, sourceRowIndex);
            ReSetIndexColumn(DataSource);

            ResetButtonPostion();
        }

        /// <summary>
        /// Writes 0, 1, 2, … into col00 of the rows not marked Deleted. For rows [unit, A, deleted,
        /// B], A gets "1" and B gets "2".
        /// </summary>
        private void ReSetIndexColumn(DataTable datatable)
        {
            int index = 0;
            for (int i = 0; i < datatable.Rows.Count; i++)
            {
                DataRow DR = datatable.Rows[i];
                if (DR.RowState != DataRowState.Deleted)
                {
                    DR["col00"] = index.ToString();
                    index++;
                }
            }
        }

        /// <summary>
        /// Marks the selected recipe Deleted and removes its button. Its register stays until
        /// RemoveStofList runs on close.
        /// </summary>
        private void DelButton_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows == null || dataGridView1.SelectedRows.Count == 0) return;

            int viewRowIndex = dataGridView1.SelectedRows[0].Index;
            // The unit row cannot be deleted.
            if (viewRowIndex < 1) return;

            string stofNO = (dataGridView1.SelectedRows[0].DataBoundItem as DataRowView).Row["StofNo"].ToString();
            DataRow dataRow = (dataGridView1.SelectedRows[0].DataBoundItem as DataRowView).Row;

            // Delete removes a row added in this session at once, and only marks a loaded row, so
            // RejectChanges can restore it.
            if (dataRow != null) dataRow.Delete();
            foreach (Control ctrl in dataGridView1.Controls)
            {
                Button btn = ctrl as Button;
                if (btn != null && btn.Tag != null && btn.Tag.ToString() == stofNO)
                    dataGridView1.Controls.Remove(btn);
            }
            
            dataGridView1.Rows[viewRowIndex - 1].Selected = true;
            ReSetIndexColumn(DataSource);

            ResetButtonPostion();
        }

        /// <summary>
        /// On any close other than a successful accept, all row edits are undone. Registers whose
        /// StofNo no longer has a current row are then dropped, for example those created for rows
        /// added in this session.
        /// </summary>
        private void Stof_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                DataSource.RejectChanges();
                RemoveStofList();
            }
        }

        #region Dispose

        /// <summary>
        /// Disposes the designer component container when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The grid disallows user adding, deleting and resizing, so rows change only through the
        /// toolbar handlers. col06 and col07 get their item lists in Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceptenEditForContinualReactor));
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.AddButton = new ToolStripButton();
            this.DelButton = new ToolStripButton();
            this.upButton = new ToolStripButton();
            this.downButton = new ToolStripButton();
            this.toolStripButton1 = new ToolStripSeparator();
            this.btnAccept = new ToolStripButton();
            this.btnCancel = new ToolStripButton();
            this.dataGridView1 = new DataGridView();
            this.col00 = new DataGridViewTextBoxColumn();
            this.col01 = new DataGridViewTextBoxColumn();
            this.col02 = new DataGridViewTextBoxColumn();
            this.col03 = new DataGridViewTextBoxColumn();
            this.col04 = new DataGridViewTextBoxColumn();
            this.col05 = new DataGridViewTextBoxColumn();
            this.col08 = new DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new DataGridViewComboBoxColumn();
            this.col06 = new DataGridViewComboBoxColumn();
            this.col07 = new DataGridViewComboBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.ImageScalingSize = new Size(24, 24);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.AddButton,
            this.DelButton,
            this.upButton,
            this.downButton,
            this.toolStripButton1,
            this.btnAccept,
            this.btnCancel});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(0, 0, 2, 0);
            this.toolStrip1.Size = new Size(1467, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // AddButton
            // 
            this.AddButton.AutoSize = false;
            this.AddButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.AddButton.Image = global::TorvoVo.Properties.Resources.AddRecordStof;
            this.AddButton.ImageScaling = ToolStripItemImageScaling.None;
            this.AddButton.ImageTransparentColor = Color.Magenta;
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(37, 37);
            this.AddButton.Text = "Add";
            this.AddButton.ToolTipText = "Add";
            this.AddButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // DelButton
            // 
            this.DelButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.DelButton.Image = global::TorvoVo.Properties.Resources.DelRecordStof;
            this.DelButton.ImageTransparentColor = Color.Magenta;
            this.DelButton.Name = "DelButton";
            this.DelButton.Size = new Size(28, 32);
            this.DelButton.Text = "Del";
            this.DelButton.Click += new EventHandler(this.DelButton_Click);
            // 
            // upButton
            // 
            this.upButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.upButton.Image = ((Image)(resources.GetObject("upButton.Image")));
            this.upButton.ImageTransparentColor = Color.Magenta;
            this.upButton.Name = "upButton";
            this.upButton.Size = new Size(28, 32);
            this.upButton.Text = "Up";
            this.upButton.Click += new EventHandler(this.upButton_Click);
            // 
            // downButton
            // 
            this.downButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.downButton.Image = ((Image)(resources.GetObject("downButton.Image")));
            this.downButton.ImageTransparentColor = Color.Magenta;
            this.downButton.Name = "downButton";
            this.downButton.Size = new Size(28, 32);
            this.downButton.Text = "Down";
            this.downButton.Click += new EventHandler(this.downButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(6, 35);
            // 
            // btnAccept
            // 
            this.btnAccept.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAccept.Image = global::TorvoVo.Properties.Resources.accepteer;
            this.btnAccept.ImageTransparentColor = Color.Magenta;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new Size(28, 32);
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new EventHandler(this.AcceptButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCancel.Image = global::TorvoVo.Properties.Resources.cancel;
            this.btnCancel.ImageTransparentColor = Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(28, 32);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.CancelButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.col00,
            this.col01,
            this.col02,
            this.col03,
            this.col04,
            this.col05,
            this.col06,
            this.col07,
            this.col08});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = defaultCellStyle;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 35);
            this.dataGridView1.Margin = new Padding(4, 5, 4, 5);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Control;
            rowHeadersStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dataGridView1.RowTemplate.Height = 30;
            this.dataGridView1.RowTemplate.Resizable = DataGridViewTriState.True;
            this.dataGridView1.Size = new Size(1467, 433);
            this.dataGridView1.TabIndex = 2;
            // 
            // col00
            // 
            this.col00.DataPropertyName = "col00";
            this.col00.FillWeight = 5F;
            this.col00.HeaderText = "";
            this.col00.Name = "col00";
            this.col00.Resizable = DataGridViewTriState.True;
            this.col00.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col01
            // 
            this.col01.DataPropertyName = "col01";
            this.col01.FillWeight = 10F;
            this.col01.HeaderText = "Naam";
            this.col01.Name = "col01";
            this.col01.Resizable = DataGridViewTriState.True;
            this.col01.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col02
            // 
            this.col02.DataPropertyName = "col02";
            this.col02.FillWeight = 10F;
            this.col02.HeaderText = "Tijdfractie in bedrijf";
            this.col02.Name = "col02";
            // 
            // col03
            // 
            this.col03.DataPropertyName = "col03";
            this.col03.FillWeight = 10F;
            this.col03.HeaderText = "Verblijftijd";
            this.col03.Name = "col03";
            // 
            // col04
            // 
            this.col04.DataPropertyName = "col04";
            this.col04.FillWeight = 10F;
            this.col04.HeaderText = "Vergunde vullingsgraad";
            this.col04.Name = "col04";
            // 
            // col05
            // 
            this.col05.DataPropertyName = "col05";
            this.col05.FillWeight = 10F;
            this.col05.HeaderText = "Druk";
            this.col05.Name = "col05";
            // 
            // col08
            // 
            this.col08.DataPropertyName = "col08";
            this.col08.FillWeight = 16F;
            this.col08.HeaderText = "Samenstelling";
            this.col08.Name = "col08";
            this.col08.ReadOnly = true;
            this.col08.Resizable = DataGridViewTriState.True;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DataPropertyName = "col06";
            this.dataGridViewComboBoxColumn1.FillWeight = 15F;
            this.dataGridViewComboBoxColumn1.HeaderText = "Run away reactie mogelijk";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn1.Width = 212;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.DataPropertyName = "col07";
            this.dataGridViewComboBoxColumn2.FillWeight = 15F;
            this.dataGridViewComboBoxColumn2.HeaderText = "Gebruik warmtewisselaar";
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn2.Width = 211;
            // 
            // col06
            // 
            this.col06.DataPropertyName = "col06";
            this.col06.FillWeight = 15F;
            this.col06.HeaderText = "Run away reactie mogelijk";
            this.col06.Name = "col06";
            this.col06.Resizable = DataGridViewTriState.True;
            this.col06.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // col07
            // 
            this.col07.DataPropertyName = "col07";
            this.col07.FillWeight = 15F;
            this.col07.HeaderText = "Gebruik warmtewisselaar";
            this.col07.Name = "col07";
            this.col07.Resizable = DataGridViewTriState.True;
            this.col07.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // ReceptenEditForContinualReactor
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1467, 468);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new Padding(4, 5, 4, 5);
            this.MaximumSize = new Size(1489, 524);
            this.MinimumSize = new Size(1111, 433);
            this.Name = "ReceptenEditForContinualReactor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Recepten continu reactor";
            this.Load += new EventHandler(this.StoffenEditForm_Load);
            this.Shown += new EventHandler(this.ReceptenEditForContinualReactor_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
