using System.Windows.Forms;
using NUnit.Framework;
using WeifenLuo.WinFormsUI.Docking;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class MainFormTests
    {
        [Test]
        public void TheStartShowsTheDiagramViewAndThePanels()
        {
            MainForm form = MainFormHarness.Start();
            try
            {
                GraphView view = MainFormHarness.Get<GraphView>(form, "myView");
                Assert.AreSame(view, MainForm.App.GetCurrentGraphView());
                Assert.AreEqual("goProteusDiagramView", view.Name);
                Assert.IsTrue(view.Visible);
                Assert.AreEqual(0, view.Document.Count);
                foreach (string panel in new[] { "lagenPanel", "legendaDockPanel", "unitPropertiesPanel" })
                {
                    Assert.AreEqual(DockState.DockRight, MainFormHarness.Get<DockContent>(form, panel).DockState);
                }
                Assert.IsNotEmpty(MainFormHarness.Get<CheckedListBox>(form, "myLagen").Items);
            }
            finally
            {
                MainFormHarness.Stop(form);
            }
        }
    }
}
