/*
 * Shows the PropertyDataStruct properties of SelectedObject, one single-row DataGridView per
 * visible property, stacked from the top. Row 0 holds the name (column 0), the unit (column 1, a
 * combo box when the property has a unit list), the value (column 2, a combo box showing the
 * descriptions when it has a value list) and, hidden, the value that belongs to the unit now in
 * column 1 (column 3), which the unit handlers convert from. Edits are written back into the
 * property. A property with a button gets that button beside its grid. Cell validating and
 * validated, and the selection changes of the unit and value combo boxes, are passed on through
 * validating, validated, UnitSelectedIndexChanged and PropertySelectedIndexChanged. The callers
 * subscribe again on every selection: a handler already subscribed is kept once, and the handlers
 * of the previous object are dropped when another object is selected.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace TorvoVo.subgraphing
{
    public partial class myPropertyBrowser : UserControl
    {
        public delegate void PropertyValueValidatingDelegate(object s, myDataGridViewCellValidatingEventArgs e);
        public delegate void PropertyValueValidatedDelegate(object s, myDataGridViewCellValidatedEventArgs e);

        private object selectedObject;
        private DataGridView validatingGrid;
        private object validatedValue;
        private PropertyValueValidatingDelegate validatingHandlers;
        private PropertyValueValidatedDelegate validatedHandlers;
        private EventHandler unitHandlers;
        private EventHandler propertyHandlers;

        public myPropertyBrowser()
        {
            InitializeComponent();
            myGrids = new List<DataGridView>();
            // Under Mono a combo box cell creates the missing binding context on its first edit,
            // which rebinds the grid and ends that edit at once; a context made here avoids it.
            BindingContext = new BindingContext();
        }

        public List<DataGridView> myGrids { get; private set; }

        public object SelectedNode { get; set; }

        public event PropertyValueValidatingDelegate validating
        {
            add { validatingHandlers = AddOnce(validatingHandlers, value); }
            remove { validatingHandlers -= value; }
        }

        public event PropertyValueValidatedDelegate validated
        {
            add { validatedHandlers = AddOnce(validatedHandlers, value); }
            remove { validatedHandlers -= value; }
        }

        public event EventHandler UnitSelectedIndexChanged
        {
            add { unitHandlers = AddOnce(unitHandlers, value); }
            remove { unitHandlers -= value; }
        }

        public event EventHandler PropertySelectedIndexChanged
        {
            add { propertyHandlers = AddOnce(propertyHandlers, value); }
            remove { propertyHandlers -= value; }
        }

        /// <summary>
        /// null only clears the browser.
        /// </summary>
        public object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                if (value != selectedObject && selectedObject != null)
                {
                    validatingHandlers = DropTarget(validatingHandlers, selectedObject);
                    validatedHandlers = DropTarget(validatedHandlers, selectedObject);
                    unitHandlers = DropTarget(unitHandlers, selectedObject);
                    propertyHandlers = DropTarget(propertyHandlers, selectedObject);
                }
                selectedObject = value;
                Clear();
                if (value == null)
                    return;

                SuspendLayout();
                int top = 0;
                foreach (PropertyDataStruct property in GetProperties(value))
                {
                    if (property != null && property.propertyVisible)
                        top += AddGrid(property, top);
                }
                ResumeLayout();
            }
        }

        /// <summary>
        /// Removes all grids. The controls are disposed later, because this may run inside an
        /// event of one of them.
        /// </summary>
        public void Clear()
        {
            Control[] old = new Control[Controls.Count];
            Controls.CopyTo(old, 0);
            Controls.Clear();
            myGrids.Clear();
            foreach (Control c in old)
            {
                if (IsHandleCreated)
                    BeginInvoke(new Action(c.Dispose));
            }
        }

        /// <summary>
        /// Properties of base classes come first, each class in declaration order.
        /// </summary>
        private static IEnumerable<PropertyDataStruct> GetProperties(object o)
        {
            List<Type> types = new List<Type>();
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                types.Insert(0, t);
            foreach (Type t in types)
            {
                foreach (PropertyInfo pi in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (pi.PropertyType == typeof(PropertyDataStruct) && pi.GetIndexParameters().Length == 0)
                        yield return pi.GetValue(o, null) as PropertyDataStruct;
                }
            }
        }

        /// <summary>
        /// Adds the grid of one property at y = top and returns the height it takes.
        /// </summary>
        private int AddGrid(PropertyDataStruct property, int top)
        {
            DataGridView grid = new DataGridView();
            grid.Name = property.propertyName;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersVisible = false;
            grid.RowHeadersVisible = false;
            grid.ScrollBars = ScrollBars.None;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.EditMode = DataGridViewEditMode.EditOnEnter;
            grid.ReadOnly = property.propertyReadOnly;
            grid.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            grid.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;

            grid.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, FillWeight = 45 });
            grid.Columns.Add(HasItems(property.propertyUnitEnum) ? ComboColumn(property.propertyUnitEnum)
                : new DataGridViewTextBoxColumn { ReadOnly = true });
            grid.Columns[1].FillWeight = 20;
            grid.Columns.Add(HasItems(property.propertyValueEnum) ? ComboColumn(property.propertyValueEnum)
                : new DataGridViewTextBoxColumn());
            grid.Columns[2].FillWeight = 35;
            grid.Columns.Add(new DataGridViewTextBoxColumn { Visible = false });
            grid.Rows.Add(property.propertyName, property.propertyUnit, property.propertyValue, property.propertyValue);

            DataGridViewComboEditBoxCell unitCell = grid.Rows[0].Cells[1] as DataGridViewComboEditBoxCell;
            if (unitCell != null)
                unitCell.Cell_SelectedIndexChanged += (s, e) => { if (unitHandlers != null) unitHandlers(Current(s), e); };
            DataGridViewComboEditBoxCell valueCell = grid.Rows[0].Cells[2] as DataGridViewComboEditBoxCell;
            if (valueCell != null)
                valueCell.Cell_SelectedIndexChanged += (s, e) => { if (propertyHandlers != null) propertyHandlers(Current(s), e); };

            grid.CellValidating += (s, e) =>
            {
                // Under Mono the grid validates again inside a handler, when the handler ends the
                // edit or its message box takes the focus; that inner round is refused, the outer
                // one decides.
                if (validatingGrid == grid)
                {
                    e.Cancel = true;
                    return;
                }
                validatingGrid = grid;
                DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                object before = cell.Value;
                try
                {
                    if (validatingHandlers != null)
                        validatingHandlers(s, new myDataGridViewCellValidatingEventArgs { MyPropertyBrowser = this, e = e });
                    // A value the handler puts in the cell being edited (NoData for an emptied
                    // entry) is kept: Mono then commits the typed text over it.
                    if (!e.Cancel && !Equals(before, cell.Value) && grid.IsCurrentCellInEditMode)
                        validatedValue = cell.Value;
                }
                finally
                {
                    validatingGrid = null;
                }
            };
            grid.CellValidated += (s, e) =>
            {
                if (validatedHandlers != null)
                    validatedHandlers(s, new myDataGridViewCellValidatedEventArgs { MyPropertyBrowser = this, e = e });
            };
            grid.CellValueChanged += (s, e) => CellValueChanged(grid, property, e);
            grid.CellFormatting += (s, e) =>
            {
                string text;
                if (e.ColumnIndex == 2 && HasItems(property.propertyValueEnum) && e.Value != null
                    && property.propertyValueEnum.TryGetValue(e.Value.ToString(), out text))
                {
                    e.Value = text;
                    e.FormattingApplied = true;
                }
            };
            grid.EditingControlShowing += (s, e) => SelectStoredValue(grid, e.Control as ComboBox);
            // A stored value missing from the value list shows as an empty choice.
            grid.DataError += (s, e) => { };

            int height = grid.RowTemplate.Height + 3;
            Control row = grid;
            if (property.propertyButton != null)
            {
                row = new Panel();
                grid.Dock = DockStyle.Fill;
                property.propertyButton.Dock = DockStyle.Right;
                property.propertyButton.Width = 24;
                row.Controls.Add(grid);
                row.Controls.Add(property.propertyButton);
            }
            row.SetBounds(0, top, ClientSize.Width, height);
            row.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(row);
            myGrids.Add(grid);
            return height;
        }

        /// <summary>
        /// Column 3 follows the value only while the unit is not being changed, so it keeps the
        /// value in the unit shown in column 1 until the new unit is committed.
        /// </summary>
        private void CellValueChanged(DataGridView grid, PropertyDataStruct property, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != 0)
                return;
            DataGridViewCellCollection cells = grid.Rows[0].Cells;
            if (e.ColumnIndex == 2)
            {
                if (validatedValue != null)
                {
                    object kept = validatedValue;
                    validatedValue = null;
                    cells[2].Value = kept;
                    return;
                }
                string value = Convert.ToString(cells[2].Value);
                if (HasItems(property.propertyValueEnum) && !property.propertyValueEnum.ContainsKey(value))
                {
                    foreach (KeyValuePair<string, string> item in property.propertyValueEnum)
                    {
                        if (item.Value == value)
                        {
                            cells[2].Value = item.Key;
                            return;
                        }
                    }
                }
                property.propertyValue = value;
                if (grid.CurrentCell == null || grid.CurrentCell.ColumnIndex != 1)
                    cells[3].Value = cells[2].Value;
            }
            else if (e.ColumnIndex == 1)
            {
                property.propertyUnit = Convert.ToString(cells[1].Value);
                cells[3].Value = cells[2].Value;
            }
        }

        /// <summary>
        /// Mono fills the combo box from the list but selects nothing, so the stored key is
        /// selected here, without passing that selection on as a change.
        /// </summary>
        private static void SelectStoredValue(DataGridView grid, ComboBox comboBox)
        {
            DataGridViewComboEditBoxCell cell = grid.CurrentCell as DataGridViewComboEditBoxCell;
            if (comboBox == null || cell == null || cell.Value == null || Equals(comboBox.SelectedValue, cell.Value))
                return;
            comboBox.SelectedIndexChanged -= cell.SelectedIndexChanged;
            comboBox.SelectedValue = cell.Value;
            comboBox.SelectedIndexChanged += cell.SelectedIndexChanged;
        }

        /// <summary>
        /// The handlers read the new choice from EditingControlFormattedValue, which Mono only
        /// updates when it is set; it is set to the shown text first.
        /// </summary>
        private static object Current(object editingControl)
        {
            ((IDataGridViewEditingControl)editingControl).EditingControlFormattedValue = ((Control)editingControl).Text;
            return editingControl;
        }

        private static bool HasItems(Dictionary<string, string> items)
        {
            return items != null && items.Count > 0;
        }

        /// <summary>
        /// Cells hold the dictionary's keys and show its values. Mono neither formats nor parses
        /// through ValueMember and DisplayMember, so CellFormatting and CellValueChanged translate.
        /// </summary>
        private DataGridViewColumn ComboColumn(Dictionary<string, string> items)
        {
            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
            column.CellTemplate = new DataGridViewComboEditBoxCell { myGrids = myGrids };
            column.DataSource = new List<KeyValuePair<string, string>>(items);
            column.ValueMember = "Key";
            column.DisplayMember = "Value";
            column.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            return column;
        }

        private static T AddOnce<T>(T handlers, T value) where T : Delegate
        {
            if (handlers != null && Array.IndexOf(handlers.GetInvocationList(), value) >= 0)
                return handlers;
            return (T)Delegate.Combine(handlers, value);
        }

        private static T DropTarget<T>(T handlers, object target) where T : Delegate
        {
            if (handlers == null)
                return null;
            foreach (Delegate d in handlers.GetInvocationList())
            {
                if (d.Target == target)
                    handlers = (T)Delegate.Remove(handlers, d);
            }
            return handlers;
        }
    }
}
