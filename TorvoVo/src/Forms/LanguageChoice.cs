/*
 * Lets the user choose Dutch or English and whether this window is shown at start. OK stores both
 * in the user settings (UserSettingHelper) and saves them; the language applies from the next
 * start. Captions come from the LanguageChoice resources, each key named after its control.
 */
using System;
using System.Windows.Forms;
using TorvoVo.Utils;

namespace TorvoVo.forms
{
    public partial class LanguageChoice : Form
    {
        public LanguageChoice()
        {
            InitializeComponent();
            I18nPage();
            Rb_English.Checked = UserSettingHelper.UseLanguageName == UserSettingHelper.LANGUAGE_EN;
            Rb_Dutch.Checked = !Rb_English.Checked;
            Cb_IsShow.Checked = UserSettingHelper.IsShowLanguageChoice;
        }

        private void I18nPage()
        {
            Text = Resources.LanguageChoice.LanguageChoice_Text;
            Gb_Language.Text = Resources.LanguageChoice.Gb_Language_Text;
            Rb_Dutch.Text = Resources.LanguageChoice.Rb_Dutch_Text;
            Rb_English.Text = Resources.LanguageChoice.Rb_English_Text;
            Cb_IsShow.Text = Resources.LanguageChoice.Cb_IsShow_Text;
            Btn_OK.Text = Resources.LanguageChoice.Btn_OK_Text;
            Btn_Cancle.Text = Resources.LanguageChoice.Btn_Cancle_Text;
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            UserSettingHelper.SetUseLanguageName(Rb_English.Checked ? UserSettingHelper.LANGUAGE_EN : UserSettingHelper.LANGUAGE_NL);
            UserSettingHelper.SetShowLanguageChoice(Cb_IsShow.Checked, true);
            DialogResult = DialogResult.OK;
        }
    }
}
