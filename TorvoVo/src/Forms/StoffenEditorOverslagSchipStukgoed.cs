/*
 * Configures the substance grid editor for ship piece-goods transfer. It adds one float column,
 * col02, with a mass unit box preselected to ton, and two enum-backed drop-downs: col03 for
 * TEmballage and col04 for TClustering. The constructor describes the columns and Load disables
 * the grid. Shown adds the grid columns in the same order, sizes the per-column arrays and enables
 * the grid.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorOverslagSchipStukgoed : StoffenEditor
    {
        private System.ComponentModel.IContainer components;

        public StoffenEditorOverslagSchipStukgoed() :
            base("stofstroomosschipstuk")
        {
            ComboBoxes = new StoffenComboBox[]{
                new StoffenComboBox(2,UnitHelper.GetMassUnit().ToList(),"Weight","ton")
            };

            // Every index from 0 to 5 is listed except 2, the only one with a unit box.
            ColumnIndexOfCoverd = new int[] { 0, 1, 3, 4, 5 };

            Columns.Add(new StoffenColumn
            {
                ColumnName = "col02",
                ColumnType = typeof(float),
                Caption = "Doorzet per jaar",
                DefaultValue = 100,
                NeedCheck = true,
                ErrorMessage = "Eigenschap: Laden of lossen\r\nheeft geen correcte waarde: Niet ingevuld."
            });
            // Both drop-downs default to their NoneSelectedString, so new rows start on the
            // not-filled-in value that ErrorMessage names.
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col03",
                ColumnType = typeof(string),
                Caption = "Emballage",
                NoneSelectedString = TEmballage.twNietIngevuld.ToString(),
                DefaultValue = TEmballage.twNietIngevuld.ToString(),
                NeedCheck = true,
                ErrorMessage = "Eigenschap: Emballage\r\nheeft geen correcte waarde: Niet ingevuld."
            });
            Columns.Add(new StoffenColumn
            {
                ColumnName = "col04",
                ColumnType = typeof(string),
                Caption = "Clustering",
                NoneSelectedString = TClustering.clusNietIngevuld.ToString(),
                DefaultValue = TClustering.clusNietIngevuld.ToString(),
                NeedCheck = true,
                ErrorMessage = "Eigenschap: Clustering\r\nheeft geen correcte waarde: Niet ingevuld."
            });

            InitializeComponent();
        }

        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Doorzet per jaar", "col02");
            // Drop-down columns pass their enum type as an extra argument, and the text column
            // uses the overload without it.
            AddGridViewColumn(typeof(DataGridViewComboBoxColumn), typeof(TEmballage), "Emballage", "col03");
            AddGridViewColumn(typeof(DataGridViewComboBoxColumn), typeof(TClustering), "Clustering", "col04");
        }

        /// <summary>
        /// This keeps the grid from taking input until the Shown handler has built its columns.
        /// </summary>
        private void StoffenEditorOverslagSchipStukgoed_Load(object sender, System.EventArgs e)
        {
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorOverslagSchipStukgoed_Shown(object sender, System.EventArgs e)
        {
            AddAdditionalGridViewColumns();

            // The arrays are sized after the three columns are added, so col02 to col04 each get a
            // slot.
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
            // StoffenEditorOverslagSchipStukgoed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorOverslagSchipStukgoed";
            this.Text = "Stoffen voor stukgoed schip";
            this.Load += new System.EventHandler(this.StoffenEditorOverslagSchipStukgoed_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorOverslagSchipStukgoed_Shown);
            this.ResumeLayout(false);
        }
    }
}
