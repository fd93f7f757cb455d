/*
 * Shows the program name and the release number from the ReleaseNo setting.
 */
using System.Windows.Forms;
using TorvoVo.Utility;

namespace TorvoVo
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            L_Name.Text = Application.ProductName;
            L_Release.Text = "Versie " + AppConfigHelper.GetValue("ReleaseNo");
        }
    }
}
