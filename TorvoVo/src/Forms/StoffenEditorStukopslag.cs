/*
 * Configures the substance grid editor for piece-goods storage. There are two float columns, col02
 * and col03, each with a mass unit box preselected to ton. There are also two enum-backed
 * drop-down columns: col04 for TEmballage and col05 for TClustering. The constructor describes the
 * columns and the Load handler disables the grid. The Shown handler adds the grid columns in the
 * same order, sizes the per-column arrays and enables the grid again.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorStukopslag : StoffenEditor
    {
        private System.ComponentModel.IContainer components;

        public StoffenEditorStukopslag() :
            base("stofstroomstukopslag")
        {
            ComboBoxes = new StoffenComboBox[]{
                new StoffenComboBox(2,UnitHelper.GetMassUnit().ToList(),"Weight","ton"),
                new StoffenComboBox(3,UnitHelper.GetMassUnit().ToList(),"Weight","ton")
            };

            // This list skips 2 and 3, the indices that carry unit boxes.
            ColumnIndexOfCoverd = new int[] { 0, 1, 4, 5, 6 };

            Columns.Add(new StoffenColumn
            {
                ColumnName = "col02",
                ColumnType = typeof(float),
                Caption = "Doorzet per jaar",
                DefaultValue = 100,
                NeedCheck = true,
                NoneSelectedString = TLadenOfLossen.llNietIngevuld.ToString(),
                ErrorMessage = "Eigenschap: Laden of lossen\r\nheeft geen correcte waarde: Niet ingevuld."
            });
            // This column defaults to 1, while the yearly throughput column defaults to 100.
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col03",
                ColumnType = typeof(float),
                Caption = "Opslag",
                DefaultValue = 1,
                NeedCheck = true
            });
            // The default equals NoneSelectedString, so a new row starts on the not-filled-in
            // value that ErrorMessage names until the user picks an entry.
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col04",
                ColumnType = typeof(string),
                Caption = "Emballage",
                DefaultValue = TEmballage.twNietIngevuld.ToString(),
                NeedCheck = true,
                NoneSelectedString = TEmballage.twNietIngevuld.ToString(),
                ErrorMessage = "Eigenschap: Emballage\r\nheeft geen correcte waarde: Niet ingevuld."
            });
            // This follows the same pattern as col04: a new row starts on the not-filled-in
            // TClustering value.
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col05",
                ColumnType = typeof(string),
                Caption = "Clustering",
                DefaultValue = TClustering.clusNietIngevuld.ToString(),
                NeedCheck = true,
                NoneSelectedString = TClustering.clusNietIngevuld.ToString(),
                ErrorMessage = "Eigenschap: Clustering\r\nheeft geen correcte waarde: Niet ingevuld."
            });

            InitializeComponent();
        }

        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Doorzet per jaar", "col02");
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Opslag", "col03");
            // Drop-down columns pass their enum type as an extra argument, and text columns use
            // the overload without it.
            AddGridViewColumn(typeof(DataGridViewComboBoxColumn), typeof(TEmballage), "Emballage", "col04");
            AddGridViewColumn(typeof(DataGridViewComboBoxColumn), typeof(TClustering), "Clustering", "col05");
        }

        private void StoffenEditorStukopslag_Load(object sender, System.EventArgs e)
        {
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorStukopslag_Shown(object sender, System.EventArgs e)
        {
            AddAdditionalGridViewColumns();

            // The arrays are sized after all four columns are added, so slots exist for col02
            // through col05.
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
            // StoffenEditorStukopslag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorStukopslag";
            this.Text = "Stoffen opslagsectie";
            this.Load += new System.EventHandler(this.StoffenEditorStukopslag_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorStukopslag_Shown);
            this.ResumeLayout(false);
        }
    }
}
