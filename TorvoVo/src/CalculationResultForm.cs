/*
 * Shows the result of the last calculation: one row per effect that the calculation left in the
 * water systems of the diagram, with the release (unit, installation, scenario, substance,
 * frequency, mass, outflow time, route, fire water) and the effect's size in the column of its
 * effect type. The captions come from the resource class of the same name. "Columns" shows or
 * hides columns; "Export log" copies the calculation log to a file the user chooses.
 * SaveGraphForReport stores the diagram as the model image of the report. The constructor runs on
 * a worker thread, so nothing here creates a window handle before Show.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorvoVo.DataModel;
using TorvoVo.nodes;
using TorvoVo.Utility;
using TorvoVo.Utils;
using R = TorvoVo.Resources.CalculationResultForm;

namespace TorvoVo
{
    public partial class CalculationResultForm : Form
    {
        private GraphView view;

        public CalculationResultForm(GraphView view)
        {
            InitializeComponent();
            this.view = view;
            Tsmi_Columns.Text = R.Tsmi_Columns_Text;
            Tsmi_ExportLog.Text = R.Tsmi_ExportLog_Text;

            string[] captions = { R.Title_Sid, R.Title_Unit, R.Title_Installatie, R.Title_Scenario, R.Title_Stof,
                R.Title_Frequentie, R.Title_Massa_uitstroom, R.Title_Uitstroom_tijd, R.Title_Afstroomroute, R.Title_Bluswater,
                R.Title_LC50_gewogen, R.Title_Oever_contaminatie, R.Title_Volume_contaminatie, R.Title_Actief_slib_beïnvloeding,
                R.Title_Nitrificatie_remming, R.Title_Overbelasting, R.Title_Weegfactor, R.Title_MSI, R.Title_MSI_nfactored,
                R.Title_Kwalificatie, R.Title_Opmerking };
            foreach (string caption in captions)
                dgvResult.Columns.Add(caption, caption);

            foreach (WaterSystemUnitNode node in Calculation.GetAllUnitsIncludeSubNodes(view).OfType<WaterSystemUnitNode>())
            {
                foreach (Effect effect in node.EffectContainer)
                    AddRow(effect);
            }
        }

        /// <summary>
        /// The Columns menu is filled here, on the thread that shows the form: a drop-down made on
        /// the worker thread does not open.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            foreach (DataGridViewColumn column in dgvResult.Columns)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(column.HeaderText);
                item.Checked = true;
                item.CheckOnClick = true;
                item.Tag = column;
                item.CheckedChanged += ColumnItem_CheckedChanged;
                Tsmi_Columns.DropDownItems.Add(item);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Column of the effect's size by effect type; a released mass goes to Massa uitstroom.
        /// </summary>
        private static int EffectColumn(EffectTypeEnum type)
        {
            switch (type)
            {
                case EffectTypeEnum.eiBluswatervolume: return 9;
                case EffectTypeEnum.eiLC50gewogen: return 10;
                case EffectTypeEnum.eiOevercontaminatie: return 11;
                case EffectTypeEnum.eiVolumeContaminatie: return 12;
                case EffectTypeEnum.eiSlibDeactiveringRWZI:
                case EffectTypeEnum.eiSlibDeactiveringBWZI: return 13;
                case EffectTypeEnum.eiInhibitieRWZI:
                case EffectTypeEnum.eiInhibitieBWZI:
                case EffectTypeEnum.eiNOInhibitieRWZI: return 14;
                case EffectTypeEnum.eiFalenRWZI:
                case EffectTypeEnum.eiFalenBWZI: return 15;
                default: return 6;
            }
        }

        private void AddRow(Effect effect)
        {
            QMFT q = effect.QMFT;
            object[] values = new object[dgvResult.Columns.Count];
            int scenario;
            values[0] = q.scenarioID;
            values[1] = Calculation.GetNodeNameById(q.riskUnitID);
            values[2] = q.installationID == null ? null : Calculation.GetNodeNameById(q.installationID);
            values[3] = int.TryParse(q.scenarioID, out scenario) ? ScenarioHelper.GetScenarioByNumber(scenario) : q.scenarioID;
            values[4] = q.Stof == null ? null : q.Stof.Naam;
            values[5] = effect.frequency;
            values[6] = q.M;
            values[7] = q.T;
            values[8] = q.Pad;
            values[9] = q.Bluswatervolume;
            values[EffectColumn(effect.effectType)] = effect.effectGrootte;
            values[16] = effect.WaterSystemFactor;
            values[20] = q.Remark;
            dgvResult.Rows.Add(values);
        }

        /// <summary>
        /// Saves the diagram as the model image of the report.
        /// </summary>
        public void SaveGraphForReport()
        {
            using (Bitmap bitmap = view.GetBitmap())
            {
                bitmap.Save(CommonPath.GetUserReportPath(CommonPath.REPORT_IMG_MODEL), ImageFormat.Png);
            }
        }

        private void ColumnItem_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ((DataGridViewColumn)item.Tag).Visible = item.Checked;
        }

        private void Tsmi_ExportLog_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = CalculationLog.LogFileName;
            dialog.Filter = "Log (*.log)|*.log";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                File.Copy(CommonPath.GetUserLogPath(CalculationLog.LogFileName), dialog.FileName, true);
            }
        }
    }
}
