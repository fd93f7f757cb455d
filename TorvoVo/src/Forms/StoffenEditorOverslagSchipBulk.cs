/*
 * Defines the substance grid for bulk ship loading and unloading: the constructor describes three
 * unit pickers and four extra columns, and the form's lifecycle turns these into grid columns. The
 * grid is disabled on Load. Shown adds the grid columns, sizes the per-column arrays, runs
 * InitialCombox, CoverColumns and SetColumnsNotSortable, and only then enables the grid again.
 * Everything else comes from the StoffenEditor base.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorOverslagSchipBulk : StoffenEditor
    {
        public StoffenEditorOverslagSchipBulk()
            : base("stofstroomosschipbulk")
        {
            // Unit pickers keyed by column index: 3 and 4 pair with the weight columns col03 and
            // col04 (default ton), and 5 pairs with the time column col05 (default uur).
            ComboBoxes = new StoffenComboBox[]
                {
                    new StoffenComboBox(3, UnitHelper.GetMassUnit().ToList(), "Weight", TMassUnit.ton.ToString()),
                    new StoffenComboBox(4, UnitHelper.GetMassUnit().ToList(), "Weight", TMassUnit.ton.ToString()),
                    new StoffenComboBox(5, UnitHelper.GetTimeUnit().ToList(), "Time", TTimeUnit.uur.ToString())
                };

            ColumnIndexOfCoverd = new int[] { 0, 1, 2 };

            // Default and NoneSelectedString are both llNietIngevuld, so a new row starts in the
            // state that ErrorMessage reports as not filled in.
            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col02",
                ColumnType = typeof(string),
                Caption = "Laden of lossen",
                DefaultValue = TLadenOfLossen.llNietIngevuld.ToString(),
                NeedCheck = true,
                NoneSelectedString = TLadenOfLossen.llNietIngevuld.ToString(),
                ErrorMessage = "Eigenschap: Laden of lossen\r\nheeft geen correcte waarde: Niet ingevuld."
            });

            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col03",
                ColumnType = typeof(float),
                Caption = "Doorzet per jaar",
                DefaultValue = 0,
                NeedCheck = true
            });

            // Each ship row starts at 150 in the weight unit picked for index 4, which is ton
            // unless the user changes it.
            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col04",
                ColumnType = typeof(float),
                Caption = "Verlading per schip",
                DefaultValue = 150,
                NeedCheck = true
            });

            // Default 2 is read in the time unit of index 5, which is uur unless the user changes
            // it.
            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col05",
                ColumnType = typeof(float),
                Caption = "Tijd aanwezig",
                DefaultValue = 2,
                NeedCheck = true
            });

            // Attaches the Load and Shown handlers, so the column definitions above are already in
            // place when those events fire.
            InitializeComponent();
        }

        /// <summary>
        /// Runs from Shown; each caption and name matches a StoffenColumn added in the constructor,
        /// and col02 uses the overload taking TLadenOfLossen so it becomes a drop-down.
        /// </summary>
        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewComboBoxColumn), typeof(TLadenOfLossen), "Laden of lossen", "col02");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Doorzet per jaar", "col03");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Verlading per schip", "col04");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Tijd aanwezig", "col05");
        }

        #region Events

        private void StoffenEditorOverslagSchipBulk_Load(object sender, EventArgs e)
        {
            // Keeps the grid out of reach until Shown has finished building its columns.
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorOverslagSchipBulk_Shown(object sender, EventArgs e)
        {
            AddAdditionalGridViewColumns();
            // Sized only after the extra columns are added, so both arrays get one slot per grid
            // column, col02 to col05 included.
            displayValues = new string[dataGridView1.Columns.Count];
            comboBoxs = new ComboBox[dataGridView1.Columns.Count];

            InitialCombox();
            CoverColumns();
            SetColumnsNotSortable(dataGridView1);

            dataGridView1.Enabled = true;
        }

        #endregion Events

        #region Components

        /// <summary>
        /// Remains null because InitializeComponent creates no container, so Dispose passes
        /// straight to the base.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StoffenEditorOverslagSchipBulk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorOverslagSchipBulk";
            this.Text = "Stoffen voor bulkschip";
            this.Load += new System.EventHandler(this.StoffenEditorOverslagSchipBulk_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorOverslagSchipBulk_Shown);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
