/*
 * Defines the substance grid of a user-defined unit: col02 is the quantity with a weight unit and
 * col03 the outflow time with a time unit, in the order of UserDefinedData.StofUnitsType, which
 * UserDefinedNode reads as Doorzet and resprop1. Load disables the grid; Shown adds the grid
 * columns, sizes the per-column arrays, runs InitialCombox, CoverColumns and
 * SetColumnsNotSortable, and enables the grid again.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    /// <summary>
    /// Editor for the substances of a user-defined unit, configured entirely in the constructor:
    /// the base gets the StoffenHelper.LimitUserDefined limit, and the unit selectors and two float
    /// value columns are set up before InitializeComponent hooks the Load and Shown handlers.
    /// </summary>
    public class StoffenEditorUserDefine : StoffenEditor
    {
        private System.ComponentModel.IContainer components = null;

        public StoffenEditorUserDefine()
            : base(StoffenHelper.LimitUserDefined)
        {
            // The unit selectors are built in the constructor, so they already exist when Shown
            // later runs InitialCombox.
            ComboBoxes = new StoffenComboBox[]
                {
                    new StoffenComboBox(2, UnitHelper.GetMassUnit().ToList(), "Weight", "ton"),
                    new StoffenComboBox(3, UnitHelper.GetTimeUnit().ToList(), "Time", "uur")
                };

            // Indexes 0 and 1 are the grid columns that CoverColumns acts on in Shown.
            ColumnIndexOfCoverd = new int[] { 0, 1 };

            // Both value columns are float with NeedCheck set; a new row starts with a quantity of
            // 100 and an outflow time of 1.
            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col02",
                ColumnType = typeof(float),
                Caption = "Doorzet",
                DefaultValue = 100,
                NeedCheck = true
            });

            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col03",
                ColumnType = typeof(float),
                Caption = "Uitstroomtijd",
                DefaultValue = 1,
                NeedCheck = true
            });

            InitializeComponent();
        }

        /// <summary>
        /// Uses the same captions and column names as the Columns entries in the constructor, so a
        /// rename on one side must be made on the other too.
        /// </summary>
        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Doorzet", "col02");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Uitstroomtijd", "col03");
        }

        private void StoffenEditorUserDefine_Load(object sender, EventArgs e)
        {
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorUserDefine_Shown(object sender, EventArgs e)
        {
            AddAdditionalGridViewColumns();
            // Sized only after the extra columns are added, so col02 and col03 get a slot as well;
            // sizing them before AddAdditionalGridViewColumns would leave the arrays two entries
            // short.
            displayValues = new string[dataGridView1.Columns.Count];
            comboBoxs = new ComboBox[dataGridView1.Columns.Count];

            InitialCombox();
            CoverColumns();
            SetColumnsNotSortable(dataGridView1);

            dataGridView1.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StoffenEditorUserDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.Name = "StoffenEditorUserDefine";
            this.Text = "Stoffen gebruikergedefinieerde eenheid";
            this.Load += new System.EventHandler(this.StoffenEditorUserDefine_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorUserDefine_Shown);
            this.ResumeLayout(false);
        }
    }
}
