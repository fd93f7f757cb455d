/*
 * Configures the substance grid editor for a continuous reactor. It adds one float column, col02,
 * defaulting to 100, whose unit box offers mass units with kg preselected. The constructor only
 * describes the columns and unit boxes. The grid columns are added when the form is first shown,
 * and then the per-column arrays are sized and the grid is enabled.
 */
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.forms
{
    public class StoffenEditorContinualReactor : StoffenEditor
    {
        private System.ComponentModel.IContainer components;

        public StoffenEditorContinualReactor() :
            base("stofstroomcontinureactor")
        {
            ComboBoxes = new StoffenComboBox[]{
                new StoffenComboBox(2, UnitHelper.GetMassUnit().ToList(),"Weight", "kg"),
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

            InitializeComponent();
        }

        private void AddAdditionalGridViewColumns()
        {
            AddGridViewColumn(typeof(DataGridViewTextBoxColumn), "Gem. massa in reactor", "col02");
        }

        /// <summary>
        /// The grid stays disabled from Load until the Shown handler has finished its setup.
        /// </summary>
        private void StoffenEditorUserDefine_Load(object sender, System.EventArgs e)
        {
            dataGridView1.Enabled = false;
        }

        private void StoffenEditorContinualReactor_Shown(object sender, System.EventArgs e)
        {
            AddAdditionalGridViewColumns();

            // These arrays are sized only after the extra columns are added, so each has a slot
            // for every grid column, col02 included.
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
            // StoffenEditorContinualReactor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1634, 580);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(1656, 636);
            this.MinimumSize = new System.Drawing.Size(1656, 636);
            this.Name = "StoffenEditorContinualReactor";
            this.Text = "Recepten continu reactor";
            this.Load += new System.EventHandler(this.StoffenEditorUserDefine_Load);
            this.Shown += new System.EventHandler(this.StoffenEditorContinualReactor_Shown);
            this.ResumeLayout(false);
        }
    }
}
