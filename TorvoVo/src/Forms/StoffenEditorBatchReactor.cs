/*
 * Configures the substance grid editor for a batch reactor with two extra float columns: col02
 * with a mass unit box (kg preselected) and col03 with a chance unit box (o/o preselected). The
 * constructor describes the columns and the Load handler disables the grid. The Shown handler adds
 * the grid columns, sizes the per-column arrays and enables the grid again.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorBatchReactor : StoffenEditor
    {
        private System.ComponentModel.IContainer components;

        public StoffenEditorBatchReactor() :
            base("receptbatch")
        {
            // The first argument matches the number in the column name: 2 for col02 and 3 for
            // col03.
            ComboBoxes = new StoffenComboBox[]{
                new StoffenComboBox(2, UnitHelper.GetMassUnit().ToList(),"Weight", "kg"),
                new StoffenComboBox(3, UnitHelper.GetChanceUnit().ToList(),"Chance", "o/o"),
            };

            ColumnIndexOfCoverd = new int[] { 0, 1 };

            Columns.Add(new StoffenColumn
            {
                ColumnName = "col02",
                ColumnType = typeof(float),
                Caption = "Gem. massa in reactor",
                DefaultValue = 100,
                NeedCheck = true
            });
            // Only this column carries a range, 0 to 100, and its default of 100 sits on the upper
            // bound.
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col03",
                ColumnType = typeof(float),
                Caption = "Tijdfractie",
                DefaultValue = 100,
                NeedCheck = true,
                CheckRange = true,
                maxValue = 100f,
                minValue = 0f,
            });

            InitializeComponent();
        }

        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Gem. massa in reactor", "col02");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Tijdfractie", "col03");
        }

        private void StoffenEditorUserDefine_Load(object sender, System.EventArgs e)
        {
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorBatchReactor_Shown(object sender, System.EventArgs e)
        {
            AddAdditionalGridViewColumns();

            // These must follow AddAdditionalGridViewColumns, because if sized earlier they would
            // have no slots for col02 and col03.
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
            // StoffenEditorBatchReactor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorBatchReactor";
            this.Text = "Recepten batch reactor";
            this.Load += new System.EventHandler(this.StoffenEditorUserDefine_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorBatchReactor_Shown);
            this.ResumeLayout(false);
        }
    }
}
