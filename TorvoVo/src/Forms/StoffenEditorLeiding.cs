/*
 * Defines the substance grid for pipelines: a time-fraction column with a 0 to 100 range check and
 * a pipe diameter column, each with its own unit picker. The grid is disabled on Load. Shown adds
 * the grid columns, sizes the per-column arrays, runs InitialCombox, CoverColumns and
 * SetColumnsNotSortable, and then enables the grid.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorLeiding : StoffenEditor
    {
        public StoffenEditorLeiding()
            : base("stofstroomleiding")
        {
            // Index 2 gives col02 a chance unit (default o/o), and index 3 gives col03 a length
            // unit (default m).
            ComboBoxes = new StoffenComboBox[]
                {
                    new StoffenComboBox(2, UnitHelper.GetChanceUnit().ToList(), "Chance",ChanceUnitEnum.o_o),
                    new StoffenComboBox(3, UnitHelper.GetLengthUnit().ToList(), "Length", TLengthUnit.m.ToString())
                };

            ColumnIndexOfCoverd = new int[] { 0, 1 };

            // Defaults to 100, the top of the 0 to 100 range that CheckRange turns on through
            // minValue and maxValue.
            Columns.Add(new StoffenColumn()
                            {
                                ColumnName = "col02",
                                ColumnType = typeof(float),
                                Caption = "Fractie van de tijd in",
                                DefaultValue = 100,
                                NeedCheck = true,
                                CheckRange = true,
                                minValue = 0,
                                maxValue = 100
                            });

            // Default 0.075 is read in the length unit of index 3, which is m unless the user
            // changes it.
            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col03",
                ColumnType = typeof(float),
                Caption = "Diameter leiding",
                DefaultValue = 0.075,
                NeedCheck = true
            });

            InitializeComponent();
        }

        /// <summary>
        /// Called from Shown; both are text box columns, with captions and names matching the
        /// StoffenColumn entries above.
        /// </summary>
        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Fractie van de tijd in", "col02");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Diameter leiding", "col03");
        }

        #region Events

        private void StoffenEditorLeiding_Load(object sender, EventArgs e)
        {
            // Blocks input until Shown has added the columns and set up the combo boxes.
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorLeiding_Shown(object sender, EventArgs e)
        {
            AddAdditionalGridViewColumns();
            // Sized after the two extra columns exist, so every grid column has a slot.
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
                /// Never assigned by InitializeComponent, so Dispose skips it and defers to the
                /// base.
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
            // StoffenEditorLeiding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorLeiding";
            this.Text = "Stoffen voor leiding";
            this.Load += new System.EventHandler(this.StoffenEditorLeiding_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorLeiding_Shown);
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
