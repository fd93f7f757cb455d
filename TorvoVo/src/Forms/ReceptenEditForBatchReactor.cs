/*
 * Edits a table of batch-reactor recipes shown in a DataGridView, where data row 0 is a unit row
 * and not a recipe: four unit combo boxes and disabled "-" text boxes are laid over its cells, and
 * its extraInfo field stores the chosen units as a ';'-joined string when the dialog is accepted.
 * Every recipe row carries a StofNo that keys a composition table in StofRegisters and tags a
 * "..." button drawn over its col08 cell; that button opens a StoffenEditorBatchReactor on the
 * table, and the row then shows the table's row count minus one. Add, delete, up and down change
 * the DataTable directly, then renumber col00 and move each button back onto the row with its
 * StofNo. Accept validates and commits with AcceptChanges, any other close calls RejectChanges,
 * and both paths drop register entries whose StofNo no longer has a row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using TorvoVo.DataModel;
using TorvoVo.Resources;
using TorvoVo.Utils;
using TorvoVo.Utility;
using TorvoVo.BaseModel;
using TorvoVo.DataUtils;

namespace TorvoVo.forms
{
  /// <summary>
  /// Grid column indices are fixed by InitializeComponent: 2 to 5 hold values whose unit sits in
  /// row 0, 6 and 7 are yes/no choices, and 8 is the composition count with its button.
  /// </summary>
  public class ReceptenEditForBatchReactor : BasicStoffenEdit, IReceptenEditor, IStoffenEditor
  {
    /// <summary>
    /// Unit pickers laid over row 0 of grid columns 2, 3, 4 and 5, for frequency, time, chance and
    /// pressure units in that order.
    /// </summary>
    private ComboBox cb1;
    private ComboBox cb2;
    private ComboBox cb3;
    private ComboBox cb4;
    /// <summary>
    /// Indexed by grid column; holds the unit each unit column showed before its combo box changed,
    /// which CellSelectedIndexChanged receives as the old unit.
    /// </summary>
    public string[] displayValues;
    private IContainer components = null;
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
    /// <summary>
    /// Composition tables keyed by a recipe row's StofNo as a string; only the first entry with a
    /// given key is ever read.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, DataTable>> StofRegisters = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, DataTable>>();
    /// <summary>
    /// Next StofNo that AddButton_Click hands out; Load raises it above the largest StofNo already
    /// in the table.
    /// </summary>
    private Int32 StofNo = 3;
    public ReceptenEditForBatchReactor()
    {
      // Load reads DataSource, so the caller must assign it before the form is shown.
      this.InitializeComponent();
    }

    private void StoffenEditForm_Load(Object sender, EventArgs e)
    {
      // Columns come only from the designer, each bound to its DataTable column through
      // DataPropertyName.
      this.dataGridView1.AutoGenerateColumns = false;
      this.dataGridView1.DataSource = this.DataSource;
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.Columns[0].Width = 20;
      this.dataGridView1.Columns[0].ReadOnly = true;
      this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridView1_Validating);
      this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
      this.dataGridView1.MouseUp += new MouseEventHandler(this.dataGridView1_MouseUp);
      // Both arrays are sized by column count so a grid column index can address them directly.
      this.displayValues = new String[this.dataGridView1.Columns.Count];
      this.comboBoxs = new ComboBox[this.dataGridView1.Columns.Count];
      this.unitNameForLimitRange = "receptbatch";
      //Init combobox
      this.cb1 = new ComboBox();
      this.cb1.DataSource = UnitHelper.GetFrequencyUnit().ToList();
      // Places cb1 on the unit row for column 2; the Enter and SelectedIndexChanged handlers below
      // pass the same column index 2.
      BasicStoffenEdit.SettingUnitCombox(this.cb1, 2, 0, this.dataGridView1, this.DataSource, this.comboBoxs);
      this.cb1.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged1);
      this.cb1.Enter += new EventHandler(this.ComboBoxEnter1);

      this.cb2 = new ComboBox();
      this.cb2.DataSource = UnitHelper.GetTimeUnit().ToList();
      BasicStoffenEdit.SettingUnitCombox(this.cb2, 3, 1, this.dataGridView1, this.DataSource, this.comboBoxs);
      this.cb2.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged2);
      this.cb2.Enter += new EventHandler(this.ComboBoxEnter2);

      this.cb3 = new ComboBox();
      this.cb3.DataSource = UnitHelper.GetChanceUnit().ToList();
      BasicStoffenEdit.SettingUnitCombox(this.cb3, 4, 2, this.dataGridView1, this.DataSource, this.comboBoxs);
      this.cb3.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged3);
      this.cb3.Enter += new EventHandler(this.ComboBoxEnter3);

      this.cb4 = new ComboBox();
      this.cb4.DataSource = UnitHelper.GetPressureUnit().ToList();
      BasicStoffenEdit.SettingUnitCombox(this.cb4, 5, 3, this.dataGridView1, this.DataSource, this.comboBoxs);
      this.cb4.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged4);
      this.cb4.Enter += new EventHandler(this.ComboBoxEnter4);

      //also init the units
      TextBox textBox = new TextBox();
      // Row 0 cells with no unit (columns 0, 1, 6, 7 and 8) are covered by a disabled "-" box and
      // made read-only so the unit row cannot be edited there; their bounds are set once here and
      // nothing moves them later.
      textBox.Text = "-";
      textBox.Enabled = false;
      Rectangle cell = this.dataGridView1.GetCellDisplayRectangle(0, 0, true);
      textBox.Bounds = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
      this.dataGridView1.Controls.Add(textBox);
      this.dataGridView1.Rows[0].Cells[0].ReadOnly = true;

      //also init the units
      textBox = new TextBox();
      textBox.Text = "-";
      textBox.Enabled = false;
      cell = this.dataGridView1.GetCellDisplayRectangle(1, 0, true);
      textBox.Bounds = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
      this.dataGridView1.Controls.Add(textBox);
      this.dataGridView1.Rows[0].Cells[1].ReadOnly = true;

      //also init the units
      textBox = new TextBox();
      textBox.Text = "-";
      textBox.Enabled = false;
      cell = this.dataGridView1.GetCellDisplayRectangle(6, 0, true);
      textBox.Bounds = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
      this.dataGridView1.Controls.Add(textBox);
      this.dataGridView1.Rows[0].Cells[6].ReadOnly = true;

      //also init the units
      textBox = new TextBox();
      textBox.Text = "-";
      textBox.Enabled = false;
      cell = this.dataGridView1.GetCellDisplayRectangle(7, 0, true);
      textBox.Bounds = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
      this.dataGridView1.Controls.Add(textBox);
      this.dataGridView1.Rows[0].Cells[7].ReadOnly = true;

      //also init the units
      textBox = new TextBox();
      textBox.Text = "-";
      textBox.Enabled = false;
      cell = this.dataGridView1.GetCellDisplayRectangle(8, 0, true);
      textBox.Bounds = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
      this.dataGridView1.Controls.Add(textBox);
      this.dataGridView1.Rows[0].Cells[8].ReadOnly = true;



      // A count of one means only the unit row exists, so a first recipe row numbered 2 is added
      // and StofNo stays at 3; this row is not accepted, so a cancel removes it again through
      // RejectChanges.
      if (DataSource.Rows.Count <= 1)
      {
        var newRow = DataSource.NewRow();
        newRow["StofNo"] = 2;
        DataSource.Rows.Add(newRow);
      }
      else
      {
        // For example, StofNo values 1, 2 and 5 in the table give a next number of 6.
        StofNo = DataSource.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r["StofNo"] != DBNull.Value).Max(r => Convert.ToInt32(r["StofNo"])) + 1;
      }
      String[] allValidChemicalNames = ManageComponentHelper.GetAllValidComponentName().ToArray();
      System.Collections.Generic.Dictionary<String, String> items = new System.Collections.Generic.Dictionary<String, String>();
      EnumHelper.FetchDictionary(typeof(TJaNeeWithoutNi), items);

      // Both yes/no columns list KeyValuePairs built from TJaNeeWithoutNi and store the Key in the
      // cell.
      this.col06.DataSource = items.ToList();
      this.col07.DataSource = items.ToList();
      this.col06.DisplayMember = "Value";
      this.col06.ValueMember = "Key";
      this.col07.DisplayMember = "Value";
      this.col07.ValueMember = "Key";
      // Order matters: CreateButton writes "Aantal: 0" into every row, and UpdateStofCount then
      // replaces that with the real counts from StofRegisters.
      this.ReSetIndexColumn(this.DataSource);
      this.CreateButton();
      this.UpdateStofCount();
      // Runs for every close, including after Accept, which is why the handler checks
      // DialogResult.
      this.FormClosing += new FormClosingEventHandler(this.Stof_FormClosing);

      SetColumnsResizable(dataGridView1, DataGridViewTriState.False);
      SetColumnsNotSortable(dataGridView1);
    }

    void ReceptenEditForBatchReactor_Shown(object sender, EventArgs e)
    {
      // Sizing happens in Shown rather than Load because the cell display rectangles only match
      // the final layout once the form is visible.
      BasicStoffenEdit.SetSizeMatchWithCell(this.cb1, this.dataGridView1, 2, 0);
      BasicStoffenEdit.SetSizeMatchWithCell(this.cb2, this.dataGridView1, 3, 0);
      BasicStoffenEdit.SetSizeMatchWithCell(this.cb3, this.dataGridView1, 4, 0);
      BasicStoffenEdit.SetSizeMatchWithCell(this.cb4, this.dataGridView1, 5, 0);
      // With the designer row height of 30, a combo box of another height makes every row take the
      // combo's height, and the "..." buttons are then moved onto the resized cells.
      if (cb1.Bounds.Height != this.dataGridView1.RowTemplate.Height)
      {
        BasicStoffenEdit.SetRowHeight(this.dataGridView1, cb1.Bounds.Height);
        ResetButtonPostion();
        this.dataGridView1.Update();
      }
    }

    public void SetStofenRegisters(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, DataTable>> stofRegisters)
    {
      this.StofRegisters = stofRegisters;
    }

    private void SettingWhenEnter(Int32 columnInx, ComboBox c)
    {
      // Entering a unit combo first commits the grid edit, but only if the grid validates;
      // otherwise focus goes back to the grid so the bad value can be corrected.
      if (dataGridViewValidating(this.dataGridView1))
      {
        this.dataGridView1.EndEdit();
        // Records the unit in force before the user picks a new one.
        displayValues[columnInx] = c.SelectedValue as String;
      }
      else
      {
        this.dataGridView1.Focus();
      }
    }

    private void SettingWhenSelectedIndexChanged(Int32 columnInx, ComboBox c, String unitType)
    {
      // Must run before displayValues is updated, since it is handed the previous unit still
      // stored there.
      CellSelectedIndexChanged(this.displayValues, columnInx, unitType, c, this.dataGridView1);

      displayValues[columnInx] = c.SelectedValue as String;
    }

    public void ComboBoxEnter1(Object sender, EventArgs e)
    {
      ComboBox c = sender as ComboBox;
      this.SettingWhenEnter(2, c);
    }
    public void SelectedIndexChanged1(Object sender, EventArgs e)
    {
      ComboBox c = sender as ComboBox;
      this.SettingWhenSelectedIndexChanged(2, c, "Frequency");
    }

    public void ComboBoxEnter2(Object sender, EventArgs e)
    {
      ComboBox c = sender as ComboBox;
      this.SettingWhenEnter(3, c);
    }
    public void SelectedIndexChanged2(Object sender, EventArgs e)
    {
      ComboBox c = sender as ComboBox;
      this.SettingWhenSelectedIndexChanged(3, c, "Time");
    }

    public void ComboBoxEnter3(Object sender, EventArgs e)
    {
      ComboBox c = sender as ComboBox;
      this.SettingWhenEnter(4, c);
    }
    public void SelectedIndexChanged3(Object sender, EventArgs e)
    {
      ComboBox c = sender as ComboBox;
      this.SettingWhenSelectedIndexChanged(4, c, "Chance");
    }
    public void ComboBoxEnter4(Object sender, EventArgs e)
    {
      ComboBox c = sender as ComboBox;
      this.SettingWhenEnter(5, c);
    }
    public void SelectedIndexChanged4(Object sender, EventArgs e)
    {
      ComboBox c = sender as ComboBox;
      this.SettingWhenSelectedIndexChanged(5, c, "Pressure");
    }

    /// <summary>
    /// Builds an empty recipe table: row 0 gets StofNo 1 and default units in extraInfo, and
    /// AcceptChanges marks it unchanged so that RejectChanges on cancel keeps it.
    /// </summary>
    public override DataTable CreateDataSource()
    {
      var source = new DataTable();
      source.Columns.Add("col00");//用来显示序列号
      DataColumn column = source.Columns.Add("col01"); column.DefaultValue = TorvoVo.Resources.strings.NoData; column.Caption = "Naam";
      DataColumn c02 = source.Columns.Add("col02", typeof(Single)); c02.DefaultValue = 1; c02.Caption = "Aantal batches";
      DataColumn c03 = source.Columns.Add("col03", typeof(Single)); c03.DefaultValue = 5; c03.Caption = "reactieduur";
      DataColumn c04 = source.Columns.Add("col04", typeof(Single)); c04.DefaultValue = 75; c04.Caption = "Vergunde vullingsgraad";
      DataColumn c05 = source.Columns.Add("col05", typeof(Single)); c05.DefaultValue = 1; c05.Caption = "Druk";
      DataColumn c06 = source.Columns.Add("col06"); c06.DefaultValue = TJaNee.Nee.ToString(); c06.Caption = "Run away reactie mogelijk";
      DataColumn c07 = source.Columns.Add("col07"); c07.DefaultValue = TJaNee.Nee.ToString(); c07.Caption = "Gebruik warmtewisselaar";
      DataColumn c08 = source.Columns.Add("col08"); c08.DefaultValue = "Aantal: 0"; c08.Caption = "Samenstelling";
      source.Columns.Add("extraInfo");
      // StofNo is added without a type, so it holds strings; lookups elsewhere compare it through
      // ToString.
      source.Columns.Add("StofNo");
      for (Int32 index = 0; index < 1; index++)
      {
        var dr = source.NewRow();
        dr["StofNo"] = 1;
        source.Rows.Add(dr);
      }
      this.ReSetIndexColumn(source);
      // The four units are frequency, time, chance and pressure, matching cb1 to cb4.
      source.Rows[0]["extraInfo"] = String.Format("{0};{1};{2};{3}", "1/jaar", "minuut", "o/o", "atm");
      source.AcceptChanges();
      return source;
    }

    /// <summary>
    /// Adds one button per grid row, tagged with the row's StofNo, sized 25 pixels wide at the
    /// right edge of the col08 cell.
    /// </summary>
    public void CreateButton()
    {
      foreach (DataGridViewRow dr in this.dataGridView1.Rows)
      {
        Button bt = new Button();
        bt.Text = "...";
        bt.Tag = (dr.DataBoundItem as DataRowView).Row["StofNo"];
        bt.Click += new EventHandler(this.bt_Click);
        dr.Cells[8].Value = "Aantal: 0";
        Rectangle rectangle = this.dataGridView1.GetCellDisplayRectangle(8, dr.Index, true);

        bt.SetBounds(rectangle.Left + rectangle.Width - 25, rectangle.Top, 25, rectangle.Height);
        dataGridView1.Controls.Add(bt);
      }
    }

    public void ResetButtonPostion()
    {
      foreach (Control ctrl in this.dataGridView1.Controls)
      {
        if (ctrl is Button && ((Button)ctrl).Tag != null)
        {
          // GetRowIndexByStofNo returns 0 both for the unit row and for a tag with no row, so
          // neither case is moved here.
          Int32 index = GetRowIndexByStofNo(((Button)ctrl).Tag.ToString());
          if (index != 0)
          {
            Rectangle rectangle = this.dataGridView1.GetCellDisplayRectangle(8, index, true);
            ((Button)ctrl).SetBounds(rectangle.Left + rectangle.Width - 25, rectangle.Top, 25, rectangle.Height);
          }
        }
      }
    }

    /// <summary>
    /// Scans every grid row and keeps the last match; returns 0 when nothing matches.
    /// </summary>
    public Int32 GetRowIndexByStofNo(String stofNo)
    {
      Int32 index = 0;
      foreach (DataGridViewRow dr in this.dataGridView1.Rows)
      {
        if (stofNo == (dr.DataBoundItem as DataRowView).Row["StofNo"].ToString())
        {
          index = dr.Index;
        }
      }
      return index;
    }

    /// <summary>
    /// A composition counts as filled when its table has at least two rows, the same first row that
    /// UpdateStofCount leaves out of the count.
    /// </summary>
    public bool CheckStofExisting(String stofSn)
    {
      var selectedElements = from m in this.StofRegisters
                             where m.Key == stofSn
                             select m;
      if (selectedElements.Any())
      {
        return selectedElements.First().Value.Rows.Count >= 2;
      }
      return false;
    }

    /// <summary>
    /// Unlike CreateButton, this writes "Aantal: 0" into row 0, and the given index only sets the
    /// first position; ResetButtonPostion later moves the button by its StofNo.
    /// </summary>
    public void AddNewButton(DataRow r, Int32 index)
    {
      Button bt = new Button();
      bt.Text = "...";
      bt.Tag = r["StofNo"];
      bt.Click += new EventHandler(this.bt_Click);
      this.dataGridView1.Rows[0].Cells[8].Value = "Aantal: 0";
      Rectangle rectangle = this.dataGridView1.GetCellDisplayRectangle(8, index, true);

      bt.SetBounds(rectangle.Left + rectangle.Width - 25, rectangle.Top, 25, rectangle.Height);
      dataGridView1.Controls.Add(bt);
    }



    private void bt_Click(Object sender, EventArgs e)
    {
      // A pending edit that fails validation blocks opening the composition dialog.
      if (!this.dataGridView1.EndEdit())
        return;
      var dlg = new StoffenEditorBatchReactor();
      DataTable source = null;
      String stofSn = (sender as Button).Tag.ToString();
      var mset = from m in this.StofRegisters
                 where m.Key == stofSn
                 select m;
      if (mset.Any())
      {
        // setDefaultValue is applied to an existing composition table before it is shown again.
        BasicStoffenEdit.setDefaultValue(((from m in this.StofRegisters
                                           where m.Key == stofSn
                                           select m).First()).Value);
        mset = from m in this.StofRegisters
               where m.Key == stofSn
               select m;
        source = (mset.First()).Value;
      }

      // A missing table, or one with at most one row, is replaced by a fresh one from
      // StoffenEditorBatchReactor, and any old entry with that key is removed first so the
      // register keeps one entry per StofNo.
      if (source == null || source.Rows.Count <= 1)
      {
        source = new StoffenEditorBatchReactor().CreateDataSource();

        if (mset.Any())
        {
          StofRegisters.Remove(mset.First());
        }

        StofRegisters.Add(new System.Collections.Generic.KeyValuePair<String, DataTable>(stofSn, source));
      }
      // The table handed to the dialog is the same object held in StofRegisters.
      dlg.DataSource = source;
      dlg.TopMost = true;
      if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        this.UpdateStofCount();
      }
    }

    /// <summary>
    /// Deleted rows are skipped because reading their fields throws; rows with no register entry
    /// keep their current text. Example: a composition table of 4 rows shows "Aantal: 3".
    /// </summary>
    private void UpdateStofCount()
    {
      foreach (DataRow dr in DataSource.Rows)
      {
        if (dr.RowState != DataRowState.Deleted)
        {
          var mset = from m in StofRegisters
                     where m.Key == dr["StofNo"].ToString()
                     select m;
          if (mset.Any())
          {
            dr["col08"] = "Aantal: " + (mset.First().Value.Rows.Count - 1).ToString();
          }
        }
      }
      this.dataGridView1.Refresh();
    }

    private void dataGridView1_MouseUp(Object sender, MouseEventArgs e)
    {
    }

    private void dataGridView1_DataError(Object sender, DataGridViewDataErrorEventArgs e)
    {
      String value = (sender as DataGridView).CurrentCell.EditedFormattedValue.ToString();
      Utils.CommonDialogs.ShowErrorDialog(e.Exception.Message, TorvoVo.Resources.GeneralForm.MSG_Error);
      // Cancelling keeps the cell in edit mode with the rejected text after the error dialog.
      e.Cancel = true;
    }

    /// <summary>
    /// A DataTable row cannot be moved, so the selected row is copied into a new row inserted above
    /// its upper neighbour and the original is deleted; AlgorithmHelper maps grid indices to data
    /// indices because deleted rows stay in Rows. Example with no deleted rows, selecting grid row
    /// 2 of rows 0 to 3: the copy goes in at 1, giving 0, copy, 1, original, 3, and the original is
    /// deleted.
    /// </summary>
    private void upButton_Click(Object sender, EventArgs e)
    {
      if (this.dataGridView1.SelectedRows == null || this.dataGridView1.SelectedRows.Count == 0)
      {
        return;
      }
      Int32 viewIndex = this.dataGridView1.SelectedRows[0].Index;
      Int32 dataIndex = AlgorithmHelper.GetRowIndex(DataSource, viewIndex);
      // Grid row 0 is the unit row and row 1 is the first recipe, so neither moves up.
      if (viewIndex <= 1 || viewIndex > DataSource.Rows.Count - 1)
      {
        return;
      }

      var currentDr = DataSource.Rows[dataIndex];
      var dr = DataSource.NewRow();
      for (Int32 index = 0; index < DataSource.Columns.Count; index++)
      {
        var column = DataSource.Columns[index];
        dr[column.ColumnName] = currentDr[column.ColumnName];
      }

      // The copy is inserted before the original is deleted so the index mapping is still taken on
      // the unchanged table.
      DataSource.Rows.InsertAt(dr, AlgorithmHelper.GetRowIndex(DataSource, viewIndex - 1));
      currentDr.Delete();

      this.dataGridView1.Rows[viewIndex - 1].Selected = true;

      // The copy keeps its StofNo, so the buttons, looked up by StofNo, follow it once
      // repositioned.
      ReSetIndexColumn(DataSource);
      ResetButtonPostion();
    }

    private void downButton_Click(Object sender, EventArgs e)
    {
      if (this.dataGridView1.SelectedRows == null || this.dataGridView1.SelectedRows.Count == 0)
      {
        return;
      }
      Int32 viewIndex = this.dataGridView1.SelectedRows[0].Index;
      Int32 dataIndex = AlgorithmHelper.GetRowIndex(DataSource, viewIndex);
      // The unit row and the last non-deleted row cannot move down.
      if (viewIndex <= 0 || viewIndex >= AlgorithmHelper.GetRowCountWithoutDeleteRows(DataSource) - 1)
      {
        return;
      }

      var currentDr = DataSource.Rows[dataIndex];
      var dr = DataSource.NewRow();
      for (Int32 index = 0; index < DataSource.Columns.Count; index++)
      {
        var column = DataSource.Columns[index];
        dr[column.ColumnName] = currentDr[column.ColumnName];
      }
      // Inserts just after the lower neighbour. Example with no deleted rows, selecting grid row 1
      // of rows 0 to 3: the copy goes in at 3, giving 0, 1, 2, copy, 3, and deleting the original
      // leaves 0, 2, copy, 3.
      DataSource.Rows.InsertAt(dr, AlgorithmHelper.GetRowIndex(DataSource, viewIndex + 1) + 1);
      currentDr.Delete();

      this.dataGridView1.Rows[viewIndex + 1].Selected = true;
      ReSetIndexColumn(DataSource);
      ResetButtonPostion();
    }

    private void AcceptButton_Click(Object sender, EventArgs e)
    {
      // Form validation runs first, then the grid edit is committed and every recipe row is
      // checked.
      if (!this.Validate())
      {
        return;
      }
      this.dataGridView1.EndEdit();
      if (!this.validateDataGridView())
      {
        return;
      }

      // The unit texts are read from the combo boxes as shown, each followed by ';'.
      DataSource.Rows[0]["extraInfo"] = this.cb1.Text + ";" + cb2.Text + ";" + cb3.Text + ";" + cb4.Text + ";";
      // AcceptChanges makes the edits permanent, so deleted rows vanish before RemoveStofList
      // looks up keys.
      DataSource.AcceptChanges();
      // Setting DialogResult to OK here keeps Stof_FormClosing from rolling the table back.
      RemoveStofList();
      DialogResult = DialogResult.OK;
      TorvoVo.DataUtils.AppStatus.SetCurrentDocModified(true);
      this.Close();
    }

    private void CancelButton_Click(Object sender, EventArgs e)
    {
      this.Close();
    }

    private Boolean validateDataGridView()
    {
      // Starts at data row 1 to skip the unit row; stops at the first failing recipe, selects its
      // grid row and reports the field.
      for (Int32 index = 1; index < DataSource.Rows.Count; index++)
      {
        var row = this.DataSource.Rows[index];
        if (row.RowState != DataRowState.Deleted)
        {
          // Error selection needs the grid index, which differs from the data index when deleted
          // rows sit before it.
          Int32 rowIndex = AlgorithmHelper.GetViewRowIndex(this.DataSource, index);
          if (row["col01"].ToString() == TorvoVo.Resources.strings.NoData)
          {
            this.dataGridView1.Rows[rowIndex].Selected = true;
            Utils.CommonDialogs.ShowErrorDialog("Eigenschap: Naam\r\nheeft geen correcte waarde: Niet ingevuld.");
            return false;
          }
          if (row["col06"].ToString() == TJaNee.ni.ToString())
          {
            this.dataGridView1.Rows[rowIndex].Selected = true;
            Utils.CommonDialogs.ShowErrorDialog("Eigenschap: Run away reactie mogelijk\r\nheeft geen correcte waarde: Niet ingevuld.");
            return false;
          }
          if (row["col07"].ToString() == TJaNee.ni.ToString())
          {
            this.dataGridView1.Rows[rowIndex].Selected = true;
            Utils.CommonDialogs.ShowErrorDialog("Eigenschap: Gebruik warmtewisselaar\r\nheeft geen correcte waarde: Niet ingevuld.");
            return false;
          }
          // Fails when the row has no register entry or its composition table has fewer than two
          // rows.
          if (!this.CheckStofExisting(row["StofNo"].ToString()))
          {
            this.dataGridView1.Rows[rowIndex].Selected = true;
            Utils.CommonDialogs.ShowErrorDialog("Eigenschap: Stofen\r\nheeft geen correcte waarde: Niet ingevuld.");
            return false;
          }
        }
      }
      return true;
    }

    private void AddButton_Click(Object sender, EventArgs e)
    {
      // The current edit must commit before a row is added.
      if (!this.dataGridView1.EndEdit())
        return;
      Int32 viewIndex = this.dataGridView1.CurrentRow.Index;
      Int32 dataIndex = AlgorithmHelper.GetRowIndex(DataSource, viewIndex);
      DataRow dr = DataSource.NewRow();
      dr["StofNo"] = StofNo++;
      // With the unit row current the new row is appended at the end; otherwise it is inserted at
      // the current row's data index, above that row.
      if (dataIndex == 0)
      {
        DataSource.Rows.Add(dr);
      }
      else
      {
        DataSource.Rows.InsertAt(dr, dataIndex);
      }

      // Each new row gets a fresh composition table right away so its button always finds an
      // entry.
      StofRegisters.Add(new System.Collections.Generic.KeyValuePair<String, System.Data.DataTable>(dr["StofNo"].ToString(), (new StoffenEditorBatchReactor().CreateDataSource())));

      AddNewButton(dr, dataIndex);
      ReSetIndexColumn(DataSource);
      ResetButtonPostion();
    }
    //DataSource,  StofNo 得从3开始 2留给最新增加的
    private void ReSetIndexColumn(System.Data.DataTable datatable)
    {
      // Numbers only non-deleted rows from 0 upward, so the unit row gets 0 under its "-" box and
      // recipes show 1, 2 and so on.
      Int16 inx = 0;
      for (Int32 index = 0; index < datatable.Rows.Count; index++)
      {
        DataRow dr = datatable.Rows[index];
        if (dr.RowState != DataRowState.Deleted)
        {
          dr["col00"] = inx.ToString();//用来显示序列号
          inx++;
        }
      }
    }

    private void DelButton_Click(Object sender, EventArgs e)
    {
      if (this.dataGridView1.SelectedRows == null || this.dataGridView1.SelectedRows.Count == 0)
      {
        return;
      }
      Int32 viewIndex = dataGridView1.SelectedRows[0].Index;
      // Grid row 0 is the unit row and cannot be deleted.
      if (viewIndex < 1)
      {
        return;
      }
      // The StofNo is read before Delete, because a deleted row's fields can no longer be read.
      String stoNo = (this.dataGridView1.SelectedRows[0].DataBoundItem as DataRowView).Row["StofNo"].ToString();
      DataRow row = (this.dataGridView1.SelectedRows[0].DataBoundItem as DataRowView).Row;
      if (row != null)
      {
        row.Delete();
      }

      // Only the button is removed here; the register entry stays until RemoveStofList runs on
      // accept or close.
      foreach (Control ctrl in this.dataGridView1.Controls)
      {
        if (ctrl is Button && ((Button)ctrl).Tag != null && ((Button)ctrl).Tag.ToString() == stoNo)
        {
          this.dataGridView1.Controls.Remove(ctrl);
        }
      }

      // Moves the selection to the row above, which is at worst the unit row.
      dataGridView1.Rows[viewIndex - 1].Selected = true;

      ReSetIndexColumn(DataSource);
      ResetButtonPostion();
    }

    private void RemoveStofList()
    {
      // Walks backwards so removing an entry does not shift entries still to be visited.
      for (Int32 index = StofRegisters.Count - 1; index >= 0; index--)
      {
        // DataTable.Select ignores deleted rows, so a key whose row is deleted or gone counts as
        // unused.
        if (this.DataSource.Select("StofNo='" + StofRegisters[index].Key + "'").Length == 0)
        {
          var mset = from m in this.StofRegisters
                     where m.Key == this.StofRegisters[index].Key
                     select m;
          if (mset.Any())
          {
            StofRegisters.Remove(mset.First());
          }
        }
      }
    }

    private void Stof_FormClosing(Object sender, FormClosingEventArgs e)
    {
      // Any close other than Accept restores the table to its last AcceptChanges state, and
      // register entries for rows that disappear with it are dropped.
      if (this.DialogResult != DialogResult.OK)
      {
        this.DataSource.RejectChanges();
        this.RemoveStofList();
      }
    }
    protected override void Dispose(Boolean disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the column order here fixes the indices 0 to 8 used throughout, and Load
    /// and Shown are hooked up here.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorvoVo.forms.ReceptenEditForBatchReactor));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.AddButton = new System.Windows.Forms.ToolStripButton();
      this.DelButton = new System.Windows.Forms.ToolStripButton();
      this.upButton = new System.Windows.Forms.ToolStripButton();
      this.downButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
      this.btnAccept = new System.Windows.Forms.ToolStripButton();
      this.btnCancel = new System.Windows.Forms.ToolStripButton();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.col00 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col06 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.col07 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.col08 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.toolStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.AutoSize = false;
      this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddButton,
            this.DelButton,
            this.upButton,
            this.downButton,
            this.toolStripButton1,
            this.btnAccept,
            this.btnCancel});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
      this.toolStrip1.Size = new System.Drawing.Size(1467, 54);
      this.toolStrip1.TabIndex = 1;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // AddButton
      // 
      this.AddButton.AutoSize = false;
      this.AddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.AddButton.Image = global::TorvoVo.Properties.Resources.AddRecordStof;
      this.AddButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.AddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.AddButton.Name = "AddButton";
      this.AddButton.Size = new System.Drawing.Size(37, 37);
      this.AddButton.Text = "Add";
      this.AddButton.ToolTipText = "Add";
      this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
      // 
      // DelButton
      // 
      this.DelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.DelButton.Image = global::TorvoVo.Properties.Resources.DelRecordStof;
      this.DelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.DelButton.Name = "DelButton";
      this.DelButton.Size = new System.Drawing.Size(28, 51);
      this.DelButton.Text = "Del";
      this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
      // 
      // upButton
      // 
      this.upButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.upButton.Image = ((System.Drawing.Image)(resources.GetObject("upButton.Image")));
      this.upButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.upButton.Name = "upButton";
      this.upButton.Size = new System.Drawing.Size(28, 51);
      this.upButton.Text = "Up";
      this.upButton.Click += new System.EventHandler(this.upButton_Click);
      // 
      // downButton
      // 
      this.downButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.downButton.Image = ((System.Drawing.Image)(resources.GetObject("downButton.Image")));
      this.downButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.downButton.Name = "downButton";
      this.downButton.Size = new System.Drawing.Size(28, 51);
      this.downButton.Text = "Down";
      this.downButton.Click += new System.EventHandler(this.downButton_Click);
      // 
      // toolStripButton1
      // 
      this.toolStripButton1.Name = "toolStripButton1";
      this.toolStripButton1.Size = new System.Drawing.Size(6, 54);
      // 
      // btnAccept
      // 
      this.btnAccept.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnAccept.Image = global::TorvoVo.Properties.Resources.accepteer;
      this.btnAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnAccept.Name = "btnAccept";
      this.btnAccept.Size = new System.Drawing.Size(28, 51);
      this.btnAccept.Text = "Accept";
      this.btnAccept.Click += new System.EventHandler(this.AcceptButton_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnCancel.Image = global::TorvoVo.Properties.Resources.cancel;
      this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(28, 51);
      this.btnCancel.Text = "Cancel";
      this.btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.AllowUserToResizeColumns = false;
      this.dataGridView1.AllowUserToResizeRows = false;
      this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col00,
            this.col01,
            this.col02,
            this.col03,
            this.col04,
            this.col05,
            this.col06,
            this.col07,
            this.col08});
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
      this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridView1.Location = new System.Drawing.Point(0, 54);
      this.dataGridView1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.dataGridView1.MultiSelect = false;
      this.dataGridView1.Name = "dataGridView1";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dataGridView1.RowTemplate.Height = 30;
      this.dataGridView1.Size = new System.Drawing.Size(1467, 414);
      this.dataGridView1.TabIndex = 2;
      // 
      // col00
      // 
      this.col00.DataPropertyName = "col00";
      this.col00.FillWeight = 5F;
      this.col00.HeaderText = "";
      this.col00.Name = "col00";
      this.col00.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.col00.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // col01
      // 
      this.col01.DataPropertyName = "col01";
      this.col01.FillWeight = 10F;
      this.col01.HeaderText = "Naam";
      this.col01.Name = "col01";
      this.col01.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.col01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // col02
      // 
      this.col02.DataPropertyName = "col02";
      this.col02.FillWeight = 10F;
      this.col02.HeaderText = "Aantal batches";
      this.col02.Name = "col02";
      // 
      // col03
      // 
      this.col03.DataPropertyName = "col03";
      this.col03.FillWeight = 10F;
      this.col03.HeaderText = "reactieduur";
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
      // col06
      // 
      this.col06.DataPropertyName = "col06";
      this.col06.FillWeight = 15F;
      this.col06.HeaderText = "Run away reactie mogelijk";
      this.col06.Name = "col06";
      this.col06.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.col06.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // col07
      // 
      this.col07.DataPropertyName = "col07";
      this.col07.FillWeight = 15F;
      this.col07.HeaderText = "Gebruik warmtewisselaar";
      this.col07.Name = "col07";
      this.col07.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.col07.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // col08
      // 
      this.col08.DataPropertyName = "col08";
      this.col08.FillWeight = 16F;
      this.col08.HeaderText = "Samenstelling";
      this.col08.Name = "col08";
      this.col08.ReadOnly = true;
      this.col08.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      // 
      // ReceptenEditForBatchReactor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1467, 468);
      this.Controls.Add(this.dataGridView1);
      this.Controls.Add(this.toolStrip1);
      this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.MaximumSize = new System.Drawing.Size(1489, 524);
      this.MinimumSize = new System.Drawing.Size(1111, 433);
      this.Name = "ReceptenEditForBatchReactor";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Recepten batch reactor";
      this.Load += new System.EventHandler(this.StoffenEditForm_Load);
      this.Shown += new EventHandler(ReceptenEditForBatchReactor_Shown);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
