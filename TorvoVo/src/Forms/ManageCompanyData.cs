/*
 * Edits the single company record held in DataProvider.Companies, of which only the first element
 * is ever read or written. The constructor builds the controls, copies that record into them, then
 * replaces label and button captions with localized resource strings. On OK the control texts are
 * written back into the first record, or into a new one when the array is empty; the array is then
 * reassigned, the current document is marked modified and the dialog closes. Cancel closes without
 * touching the data. The button row is re-centred whenever its panel resizes and once on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorvoVo.Database;
using TorvoVo.DataUtils;
using TorvoVo.Resources;

namespace TorvoVo
{
    public partial class ManageCompanyData : Form
    {
        private string R_RequiredValidateMsg = ManageCompanyDataCode.RequiredValidateMsg;
        private string R_NumericValidateMsg = ManageCompanyDataCode.NumericValidateMsg;
        /// <summary>
        /// Message shown after a successful save in Btn_OK_Click.
        /// </summary>
        private string R_SaveSuccess = ManageCompanyDataCode.SaveSuccess;

        public ManageCompanyData()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the controls this fills.
            InitCompanyData();
            I18nPage();
        }

        private void ManageCompanyData_Load(object sender, EventArgs e)
        {
            // Centres the buttons once before first display, because the designer places them at
            // fixed offsets.
            panelButtons_SizeChanged(sender, e);
        }



        private void Btn_OK_Click(object sender, EventArgs e)

        {
            // Works on a list built from the array so a record can be appended; the list goes back
            // as a new array below.
            List<Bedrijf> m_Bedrijf = DataProvider.Companies.ToList();

            if (m_Bedrijf.Count > 0)
            {
                // Only the first record is edited; any further records are carried over unchanged.
                m_Bedrijf[0].Bedrijfsnaam = Tb_CompanyName.Text;
                m_Bedrijf[0].Omschrijving = Tb_Description.Text;
                m_Bedrijf[0].Contactpersoon = Tb_ContactPerson.Text;
                m_Bedrijf[0].Telefoon = Tb_Phone.Text;
                m_Bedrijf[0].EMail = Tb_Email.Text;
                m_Bedrijf[0].Postadres = Tb_PostalAddress.Text;
                m_Bedrijf[0].Postcode = Tb_PostalCode.Text;
                m_Bedrijf[0].Plaats = Tb_City.Text;
                m_Bedrijf[0].UitgevoerdDoor = Tb_ExecutedBy.Text;
                m_Bedrijf[0].VanBedrijf = Tb_OfCompany.Text;
                m_Bedrijf[0].OppervlakBedrijfsterrein = Convert.ToDouble(Tb_SurfaceCompany.Text);
                m_Bedrijf[0].CentroidX = Convert.ToDouble(Tb_CenterX.Text);
                m_Bedrijf[0].CentroidY = Convert.ToDouble(Tb_CenterY.Text);
            }
            else
            {
                Bedrijf m_Companies = new Bedrijf();
                {
                    // This path runs only when the array is empty, so the record created here gets
                    // id 1.
                    m_Companies.CompanyId = 1;
                    m_Companies.Bedrijfsnaam = Tb_CompanyName.Text;
                    m_Companies.Omschrijving = Tb_Description.Text;
                    m_Companies.Contactpersoon = Tb_ContactPerson.Text;
                    m_Companies.Telefoon = Tb_Phone.Text;
                    m_Companies.EMail = Tb_Email.Text;
                    m_Companies.Postadres = Tb_PostalAddress.Text;
                    m_Companies.Postcode = Tb_PostalCode.Text;
                    m_Companies.Plaats = Tb_City.Text;
                    m_Companies.UitgevoerdDoor = Tb_ExecutedBy.Text;
                    m_Companies.VanBedrijf = Tb_OfCompany.Text;
                    m_Companies.OppervlakBedrijfsterrein = Convert.ToDouble(Tb_SurfaceCompany.Text);
                    m_Companies.CentroidX = Convert.ToDouble(Tb_CenterX.Text);
                    m_Companies.CentroidY = Convert.ToDouble(Tb_CenterY.Text);
                }

                m_Bedrijf.Add(m_Companies);
            }

            // This reassignment is what makes an appended record visible through
            // DataProvider.Companies.
            DataProvider.Companies  = m_Bedrijf.ToArray();
            AppStatus.SetCurrentDocModified(true);
            Utils.CommonDialogs.ShowInfoDialog(R_SaveSuccess);

            Close();
        }

        private void Btn_Cancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitCompanyData()
        {
            List<Bedrijf> m_Bedrijf = DataProvider.Companies.ToList();

            // With no stored record every field keeps its designer default: empty text boxes and
            // zero in the numeric boxes.
            if (m_Bedrijf.Count > 0)
            {
                Tb_CompanyName.Text = m_Bedrijf[0].Bedrijfsnaam.ToString();
                Tb_Description.Text = m_Bedrijf[0].Omschrijving.ToString();
                Tb_ContactPerson.Text = m_Bedrijf[0].Contactpersoon.ToString();
                Tb_Phone.Text = m_Bedrijf[0].Telefoon.ToString();
                Tb_Email.Text = m_Bedrijf[0].EMail.ToString();
                Tb_PostalAddress.Text = m_Bedrijf[0].Postadres.ToString();
                Tb_PostalCode.Text = m_Bedrijf[0].Postcode.ToString();
                Tb_City.Text = m_Bedrijf[0].Plaats.ToString();
                Tb_ExecutedBy.Text = m_Bedrijf[0].UitgevoerdDoor.ToString();
                Tb_OfCompany.Text = m_Bedrijf[0].VanBedrijf.ToString();
                Tb_SurfaceCompany.Text = m_Bedrijf[0].OppervlakBedrijfsterrein.ToString();
                Tb_CenterX.Text = m_Bedrijf[0].CentroidX.ToString();
                Tb_CenterY.Text = m_Bedrijf[0].CentroidY.ToString();
            }
        }

        private void I18nPage()
        {
            // Lb_1 to Lb_13 label the fields in form order, company name down to centre Y; each
            // resource key is named after the text box its label describes.
            Lb_1.Text = Resources.ManageCompanyData.Tb_CompanyName_Text;
            Lb_2.Text = Resources.ManageCompanyData.Tb_Description_Text;
            Lb_3.Text = Resources.ManageCompanyData.Tb_ContactPerson_Text;
            Lb_4.Text = Resources.ManageCompanyData.Tb_Phone_Text;
            Lb_5.Text = Resources.ManageCompanyData.Tb_Email_Text;
            Lb_6.Text = Resources.ManageCompanyData.Tb_PostalAddress_Text;
            Lb_7.Text = Resources.ManageCompanyData.Tb_PostalCode_Text;
            Lb_8.Text = Resources.ManageCompanyData.Tb_City_Text;
            Lb_9.Text = Resources.ManageCompanyData.Tb_ExecutedBy_Text;
            Lb_10.Text = Resources.ManageCompanyData.Tb_OfCompany_Text;
            Lb_11.Text = Resources.ManageCompanyData.Tb_SurfaceCompany_Text;
            Lb_12.Text = Resources.ManageCompanyData.Tb_CenterX_Text;
            Lb_13.Text = Resources.ManageCompanyData.Tb_CenterY_Text;
            Btn_OK.Text = Resources.ManageCompanyData.Btn_OK_Text;
            Btn_Cancle.Text = Resources.ManageCompanyData.Btn_Cancle_Text;
        }

        private void panelButtons_SizeChanged(object sender, EventArgs e)
        {
            // With the designer sizes, a width of 539 gives half 269, so OK starts at 269 - 112 -
            // 10 = 147 and Cancel at 279, leaving a 20 pixel gap centred on the panel.
            int halfPanelWidth = panelButtons.Width / 2;
            Btn_OK.Left = halfPanelWidth - Btn_OK.Width - 10;
            Btn_Cancle.Left = halfPanelWidth + 10;
        }
    }
}
