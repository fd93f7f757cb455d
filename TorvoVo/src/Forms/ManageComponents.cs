/*
 * The substance database of the project: lists DataProvider.ComponentsDt, adds substances and
 * mixtures, edits them in the grid and deletes them. The lower grid holds the MixtureDt rows
 * (constituent and mass fraction in percent) of the selected mixture; its constituent column holds
 * the chosen name and stores it as MixComponentID. The dialog works on copies
 * of both tables; Accept refuses an empty or duplicate name, then stores the copies in
 * DataProvider, rebuilds DataProvider.Components from them, writes each mixture's values as
 * computed from its constituents into its row and marks the project modified. Cancel drops the
 * copies. The tables reach the project file when the project is saved.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TorvoVo.Database;
using TorvoVo.DataUtils;
using TorvoVo.Resources;
using TorvoVo.Utils;

namespace TorvoVo.forms
{
    public partial class ManageComponents : Form
    {
        /// <summary>
        /// Columns that identify a substance; all others of a mixture row come from its
        /// constituents.
        /// </summary>
        private static readonly string[] IdentityColumns = { "ComponentID", "Name", "CASNummer", "VNNummer", "Bron" };

        private DataTable componentsDt;
        private DataTable mixtureDt;
        private DataView mixtureView;

        public ManageComponents()
        {
            InitializeComponent();
            componentsDt = DataProvider.ComponentsDt.Copy();
            mixtureDt = DataProvider.MixtureDt.Copy();
            mixtureDt.TableNewRow += mixtureDt_TableNewRow;
        }

        private void ManageComponents_Load(object sender, EventArgs e)
        {
            dgvComponents.DataSource = new DataView(componentsDt);
            dgvComponents.Columns["ComponentID"].ReadOnly = true;
            dgvComponents.Columns["isMixture"].ReadOnly = true;

            colMixComponent.DataSource = new DataView(componentsDt, "isMixture = 0", "Name", DataViewRowState.CurrentRows);
            colMixComponent.DisplayMember = "Name";
            colMixComponent.ValueMember = "Name";
            mixtureView = new DataView(mixtureDt, "ComponentID = -1", "", DataViewRowState.CurrentRows);
            dgvMixture.DataSource = mixtureView;
            ShowMixture();
        }

        private DataRow CurrentComponent
        {
            get
            {
                DataRowView view = dgvComponents.CurrentRow == null ? null : dgvComponents.CurrentRow.DataBoundItem as DataRowView;
                return view == null ? null : view.Row;
            }
        }

        /// <summary>
        /// The constituent grid shows and accepts rows only while a mixture is selected.
        /// </summary>
        private void ShowMixture()
        {
            DataRow row = CurrentComponent;
            bool isMixture = row != null && row["isMixture"].ToString() == "1";
            mixtureView.RowFilter = "ComponentID = " + (isMixture ? row["ComponentID"].ToString() : "-1");
            // Mono's grid does not follow a changed filter, so the view is bound anew.
            dgvMixture.DataSource = null;
            dgvMixture.DataSource = mixtureView;
            dgvMixture.Enabled = isMixture;
        }

        private void dgvComponents_CurrentCellChanged(object sender, EventArgs e)
        {
            if (mixtureView != null)
                ShowMixture();
        }

        /// <summary>
        /// The constituent column holds the chosen name; it shows the name of the row's
        /// MixComponentID and a chosen name is stored as its ComponentID.
        /// </summary>
        private void dgvMixture_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataRowView part = dgvMixture.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (e.ColumnIndex == colMixComponent.Index && part != null && !dgvMixture.Rows[e.RowIndex].IsNewRow && part["MixComponentID"] != DBNull.Value)
                e.Value = componentsDt.Select("ComponentID = " + part["MixComponentID"])[0]["Name"];
        }

        private void dgvMixture_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataRowView part = dgvMixture.Rows[e.RowIndex].DataBoundItem as DataRowView;
            DataView names = (DataView)colMixComponent.DataSource;
            if (e.ColumnIndex == colMixComponent.Index && part != null)
                part["MixComponentID"] = names[names.Find(dgvMixture[e.ColumnIndex, e.RowIndex].Value)]["ComponentID"];
        }

        private void mixtureDt_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["MixtureID"] = ManageComponentHelper.GetMaxMixtureId(mixtureDt);
            e.Row["ComponentID"] = CurrentComponent["ComponentID"];
        }

        private void AddComponent(int isMixture)
        {
            if (!dgvComponents.EndEdit())
                return;
            DataRow row = componentsDt.NewRow();
            row["ComponentID"] = ManageComponentHelper.GetMaxComponentId(componentsDt);
            row["Name"] = "";
            row["isMixture"] = isMixture;
            row["ZbFlag"] = 0;
            componentsDt.Rows.Add(row);
            foreach (DataGridViewRow gridRow in dgvComponents.Rows)
            {
                if ((gridRow.DataBoundItem as DataRowView).Row == row)
                    dgvComponents.CurrentCell = gridRow.Cells["Name"];
            }
        }

        private void btnAddStof_Click(object sender, EventArgs e)
        {
            AddComponent(0);
        }

        private void btnAddMengsel_Click(object sender, EventArgs e)
        {
            AddComponent(1);
        }

        /// <summary>
        /// Deletes the selected substance together with the mixture rows that name it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow row = CurrentComponent;
            if (row == null)
                return;
            foreach (DataRow mixRow in mixtureDt.Select(string.Format("ComponentID = {0} or MixComponentID = {0}", row["ComponentID"])))
                mixRow.Delete();
            row.Delete();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (!Validate() || !dgvComponents.EndEdit() || !dgvMixture.EndEdit())
                return;
            BindingContext[dgvComponents.DataSource].EndCurrentEdit();
            BindingContext[dgvMixture.DataSource].EndCurrentEdit();
            // A constituent row left without a substance (the grid's new row) is dropped.
            foreach (DataRow row in mixtureDt.Select("MixComponentID is null"))
                row.Delete();
            if (!ValidateComponents())
                return;

            DataProvider.ComponentsDt = componentsDt;
            DataProvider.MixtureDt = mixtureDt;
            DataProvider.Components = ManageComponentHelper.GetComponentListFromTable();
            foreach (DataRow row in componentsDt.Select("isMixture = 1"))
            {
                Components entity = DataProvider.Components.First(m => m.ComponentID == Convert.ToInt32(row["ComponentID"]));
                Components mixture = ComponentUtil.CalculateMixture(entity);
                if (mixture == entity)
                    continue;
                foreach (DataColumn column in componentsDt.Columns)
                {
                    var property = typeof(Components).GetProperty(column.ColumnName);
                    if (property != null && !IdentityColumns.Contains(column.ColumnName))
                        row[column] = property.GetValue(mixture) ?? DBNull.Value;
                }
            }
            DataProvider.Components = ManageComponentHelper.GetComponentListFromTable();
            AppStatus.SetCurrentDocModified(true);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Selects the first substance without a name or with a name another substance has, and
        /// shows the message.
        /// </summary>
        private bool ValidateComponents()
        {
            foreach (DataGridViewRow gridRow in dgvComponents.Rows)
            {
                DataRow row = (gridRow.DataBoundItem as DataRowView).Row;
                string name = row["Name"].ToString().Trim();
                string error = null;
                if (name == "")
                    error = ManageCompanyDataCode.RequiredValidateMsg;
                else if (ManageComponentHelper.CheckDuplicateName(name, componentsDt, row))
                    error = string.Format("Eigenschap: Naam\r\nheeft geen correcte waarde: {0} bestaat al.", name);
                if (error != null)
                {
                    dgvComponents.CurrentCell = gridRow.Cells["Name"];
                    CommonDialogs.ShowErrorDialog(error);
                    return false;
                }
            }
            return true;
        }

        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            CommonDialogs.ShowErrorDialog(e.Exception);
            e.Cancel = true;
        }
    }
}
