/*
 * Defines the substance grid for filling units: a yearly throughput column with a weight unit, and
 * a packaging drop-down built from TEmballage. The constructor only describes the columns and unit
 * pickers. Shown turns them into grid columns, sizes the per-column arrays, runs InitialCombox,
 * CoverColumns and SetColumnsNotSortable, and re-enables the grid that Load disabled.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorAfvul : StoffenEditor
    {
        public StoffenEditorAfvul()
            : base("stofstroomafvulunit")
        {
            // A single picker: index 2 gives col02 a weight unit, ton by default.
            ComboBoxes = new StoffenComboBox[]
                {
                    new StoffenComboBox(2, UnitHelper.GetMassUnit().ToList(), "Weight", TMassUnit.ton.ToString())
                };

            // Lists 0, 1 and 3 but not 2, the index that carries the weight unit picker.
            ColumnIndexOfCoverd = new int[] { 0, 1, 3 };

            // A new row starts at 100 in the weight unit of index 2.
            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col02",
                ColumnType = typeof(float),
                Caption = "Doorzet per jaar",
                DefaultValue = 100,
                NeedCheck = true
            });

            // Default and NoneSelectedString are both twNietIngevuld, so a new row starts in the
            // state that ErrorMessage describes.
            Columns.Add(new StoffenColumn()
            {
                ColumnName = "col03",
                ColumnType = typeof(string),
                Caption = "Emballage",
                NoneSelectedString = TEmballage.twNietIngevuld.ToString(),
                DefaultValue = TEmballage.twNietIngevuld.ToString(),
                NeedCheck = true,
                ErrorMessage = "Eigenschap: Emballage\r\nheeft geen correcte waarde: Niet ingevuld."
            });

            InitializeComponent();
        }

        /// <summary>
        /// The overload taking TEmballage turns col03 into a drop-down, while col02 stays a text
        /// box.
        /// </summary>
        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Doorzet per jaar", "col02");
            AddGridViewColumn(typeof(DataGridViewComboBoxColumn), typeof(TEmballage), "Emballage", "col03");
        }

        #region Events

        private void StoffenEditorAfvul_Load(object sender, EventArgs e)
        {
            // Disabled until Shown finishes building the columns.
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorAfvul_Shown(object sender, EventArgs e)
        {
            AddAdditionalGridViewColumns();
            // Created after the extra columns are added, so the arrays cover every column.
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
        /// Stays null, so Dispose only reaches the base.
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
            // StoffenEditorAfvul
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorAfvul";
            this.Text = "Stoffen voor afvuleeneheid";
            this.Load += new System.EventHandler(this.StoffenEditorAfvul_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorAfvul_Shown);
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
