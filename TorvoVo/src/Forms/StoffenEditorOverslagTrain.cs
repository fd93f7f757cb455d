/*
 * Configures the substance grid editor for rail transfer. It adds a load-or-unload drop-down,
 * col02, backed by TLadenOfLossen, then three float columns with unit boxes: col03 and col04 in
 * mass units preselected to ton, and col05 in time units preselected to uur. The constructor only
 * describes these. On Shown the grid columns are added in the same order, the per-column arrays
 * are sized to the grid, and the grid disabled at Load is enabled again.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorOverslagTrain : StoffenEditor
    {
        private System.ComponentModel.IContainer components;

        public StoffenEditorOverslagTrain() :
            base("stofstroomosstrain")
        {
            // The first argument matches the column number: 3, 4 and 5 for col03 to col05. The
            // drop-down col02 has no unit box.
            ComboBoxes = new StoffenComboBox[]{
                new StoffenComboBox(3,UnitHelper.GetMassUnit().ToList(),"Weight","ton"),
                new StoffenComboBox(4,UnitHelper.GetMassUnit().ToList(),"Weight","ton"),
                new StoffenComboBox(5,UnitHelper.GetTimeUnit().ToList(),"Time","uur")
            };

            // The covered indices 0 to 2 stop where the unit-box indices 3 to 5 begin.
            ColumnIndexOfCoverd = new int[] { 0, 1, 2 };

            // DefaultValue equals NoneSelectedString, so a new row starts on the not-filled-in
            // choice that ErrorMessage reports.
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col02",
                ColumnType = typeof(string),
                Caption = "Laden of lossen",
                DefaultValue = TLadenOfLossen.llNietIngevuld.ToString(),
                NeedCheck = true,
                NoneSelectedString = TLadenOfLossen.llNietIngevuld.ToString(),
                ErrorMessage = "Eigenschap: Laden of lossen\r\nheeft geen correcte waarde: Niet ingevuld."
            });
            // The defaults are 0 for throughput per year, 57 for load weight and 2 for time
            // present, in the preselected ton, ton and uur.
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col03",
                ColumnType = typeof(float),
                Caption = "Doorzet per jaar",
                DefaultValue = 0,
                NeedCheck = true
            });
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col04",
                ColumnType = typeof(float),
                Caption = "Laadgewicht transportmiddel",
                DefaultValue = 57,
                NeedCheck = true
            });
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col05",
                ColumnType = typeof(float),
                Caption = "Tijd aanwezig",
                DefaultValue = 2,
                NeedCheck = true
            });

            InitializeComponent();
        }

        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewComboBoxColumn), typeof(TLadenOfLossen), "Laden of lossen", "col02");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Doorzet per jaar", "col03");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Laadgewicht transportmiddel", "col04");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Tijd aanwezig", "col05");
        }

        private void StoffenEditorOverslagTrain_Load(object sender, System.EventArgs e)
        {
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorOverslagTrain_Shown(object sender, System.EventArgs e)
        {
            AddAdditionalGridViewColumns();

            // This must come after AddAdditionalGridViewColumns so that slots exist for the four
            // added columns.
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
            // StoffenEditorOverslagTrain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorOverslagTrain";
            this.Text = "Stoffen overslag";
            this.Load += new System.EventHandler(this.StoffenEditorOverslagTrain_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorOverslagTrain_Shown);
            this.ResumeLayout(false);
        }
    }
}
