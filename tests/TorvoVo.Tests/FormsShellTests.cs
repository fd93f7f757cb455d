using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace TorvoVo.Tests
{
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FormsShellTests
    {
        [Test]
        public void MessagesFormYesNoCancelReturnsTheButtonClicked()
        {
            using (var form = new MessagesForm("Wijzigingen bewaren?", "Bewaren", MessageBoxButtons.YesNoCancel))
            {
                form.Shown += (s, e) => form.Controls.Find("Flp_Buttons", true)[0].Controls
                    .OfType<Button>().Single(b => b.Text == "Nee").PerformClick();
                Assert.AreEqual(DialogResult.No, form.ShowDialog());
            }
        }
    }
}
