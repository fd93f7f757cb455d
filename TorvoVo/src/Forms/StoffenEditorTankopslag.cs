/*
 * Configures the substance grid editor for bulk tank storage with two extra float columns: col02
 * defaulting to 75 and col03 defaulting to 100. Each has its own chance unit box preselected to
 * o/o. The columns are described in the constructor and added to the grid on Shown. The grid stays
 * disabled from Load until that setup ends.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorTankopslag : StoffenEditor
    {
        private System.ComponentModel.IContainer components;

        public StoffenEditorTankopslag() :
            base("stofstroomtankopslag")
        {
            ComboBoxes = new StoffenComboBox[]{
                new StoffenComboBox(2,UnitHelper.GetChanceUnit().ToList(),"Chance","o/o"),
                new StoffenComboBox(3,UnitHelper.GetChanceUnit().ToList(),"Chance","o/o")
            };

            // The covered indices 0 and 1 never overlap the unit-box indices 2 and 3.
            ColumnIndexOfCoverd = new int[] { 0, 1 };

            Columns.Add(new StoffenColumn
            {
                ColumnName = "col02",
                ColumnType = typeof(float),
                Caption = "Vergunde vullingsgraad",
                DefaultValue = 75,
                NeedCheck = true,
            });
            // No CheckRange or bounds are set on either column here.
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col03",
                ColumnType = typeof(float),
                Caption = "Fractie van de tijd aanwezig",
                DefaultValue = 100,
                NeedCheck = true
            });

            InitializeComponent();
        }

        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Vergunde vullingsgraad", "col02");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Fractie van de tijd aanwezig", "col03");
        }

        private void StoffenEditorTankopslag_Load(object sender, System.EventArgs e)
        {
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorTankopslag_Shown(object sender, System.EventArgs e)
        {
            AddAdditionalGridViewColumns();

            // The arrays are sized by the grid's column count after the two columns are added, so
            // indices 2 and 3 get slots.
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
            // StoffenEditorTankopslag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorTankopslag";
            this.Text = "Stoffen bulkopslag";
            this.Load += new System.EventHandler(this.StoffenEditorTankopslag_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorTankopslag_Shown);
            this.ResumeLayout(false);
        }
    }
}
