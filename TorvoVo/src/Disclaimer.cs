/*
 * Shows the disclaimer text.
 */
using System.Windows.Forms;

namespace TorvoVo
{
    public partial class Disclaimer : Form
    {
        /// <summary>
        /// Builds the dialog; OK, Enter and Escape all close it with DialogResult.OK.
        /// </summary>
        public Disclaimer()
        {
            InitializeComponent();
        }
    }
}
