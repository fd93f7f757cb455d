/*
 * The dialog the report menu opens modelessly for the diagram in view. It lists the report
 * sections, checked as last chosen: UserSettingHelper.ReportSelection holds the chosen section
 * numbers, comma separated, and with nothing stored every section is checked. OK stores the
 * choice, writes the report and opens it; Cancel closes. The report is a plain HTML document in
 * the user Report folder, one block per chosen section under its sub-report section name, with
 * the diagram image (the model image the result form saves for the report) beside it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using TorvoVo.Database;
using TorvoVo.DataUtils;
using TorvoVo.Utils;
using R = TorvoVo.Resources.ManageCompanyData;

namespace TorvoVo
{
    public partial class ReportSectionChoice : Form
    {
        private GraphView view;

        public ReportSectionChoice(GraphView view)
        {
            InitializeComponent();
            this.view = view;
            string[] selection = UserSettingHelper.ReportSelection.Split(',');
            for (int i = 0; i < Clb_Sections.Items.Count; i++)
            {
                Clb_Sections.SetItemChecked(i, selection[0] == string.Empty || selection.Contains((i + 1).ToString()));
            }
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            UserSettingHelper.SetReportSelection(string.Join(",", Clb_Sections.CheckedIndices.Cast<int>().Select(i => i + 1)), true);
            Process.Start("xdg-open", "\"" + WriteReport() + "\"");
            Close();
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the chosen sections (1 project, 2 company data, 3 diagram, 4 calculated effects as
        /// the result form lists them) and returns the path of the report.
        /// </summary>
        internal string WriteReport()
        {
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>");
            html.Append(WebUtility.HtmlEncode(Text)).Append("</title></head><body>");
            using (CalculationResultForm results = new CalculationResultForm(view))
            {
                foreach (int index in Clb_Sections.CheckedIndices)
                {
                    html.AppendFormat("<div id=\"{0}\"><h2>", CommonPath.GetUserReportSubReportSectionName(index + 1));
                    html.Append(WebUtility.HtmlEncode(Clb_Sections.Items[index].ToString())).Append("</h2><table border=\"1\">");
                    switch (index + 1)
                    {
                        case 1:
                            Row(html, "Project", AppStatus.CurrentProjectName);
                            Row(html, "Diagram", view.Document.Name);
                            Row(html, "Datum", DateTime.Now);
                            break;
                        case 2:
                            Bedrijf company = DataProvider.Companies.FirstOrDefault();
                            if (company != null)
                            {
                                object[] fields = { R.Tb_CompanyName_Text, company.Bedrijfsnaam, R.Tb_Description_Text, company.Omschrijving,
                                    R.Tb_ContactPerson_Text, company.Contactpersoon, R.Tb_Phone_Text, company.Telefoon, R.Tb_Email_Text, company.EMail,
                                    R.Tb_PostalAddress_Text, company.Postadres, R.Tb_PostalCode_Text, company.Postcode, R.Tb_City_Text, company.Plaats,
                                    R.Tb_ExecutedBy_Text, company.UitgevoerdDoor, R.Tb_OfCompany_Text, company.VanBedrijf,
                                    R.Tb_SurfaceCompany_Text, company.OppervlakBedrijfsterrein, R.Tb_CenterX_Text, company.CentroidX, R.Tb_CenterY_Text, company.CentroidY };
                                for (int i = 0; i < fields.Length; i += 2)
                                {
                                    Row(html, fields[i], fields[i + 1]);
                                }
                            }
                            break;
                        case 3:
                            results.SaveGraphForReport();
                            html.AppendFormat("<tr><td><img src=\"{0}\"></td></tr>", CommonPath.REPORT_IMG_MODEL);
                            break;
                        case 4:
                            DataGridView grid = (DataGridView)results.Controls["dgvResult"];
                            html.Append("<tr>");
                            foreach (DataGridViewColumn column in grid.Columns)
                            {
                                Cell(html, "th", column.HeaderText);
                            }
                            foreach (DataGridViewRow row in grid.Rows)
                            {
                                html.Append("</tr><tr>");
                                foreach (DataGridViewCell cell in row.Cells)
                                {
                                    Cell(html, "td", cell.Value);
                                }
                            }
                            html.Append("</tr>");
                            break;
                    }
                    html.Append("</table></div>");
                }
            }
            html.Append("</body></html>");
            string reportPath = Path.ChangeExtension(CommonPath.GetUserReportPath(CommonPath.REPORT_RDLC_DYNAMIC), ".html");
            File.WriteAllText(reportPath, html.ToString());
            return reportPath;
        }

        private static void Row(StringBuilder html, object label, object value)
        {
            html.Append("<tr>");
            Cell(html, "th", label);
            Cell(html, "td", value);
            html.Append("</tr>");
        }

        private static void Cell(StringBuilder html, string tag, object value)
        {
            html.AppendFormat("<{0}>{1}</{0}>", tag, WebUtility.HtmlEncode(Convert.ToString(value)));
        }
    }
}
