/*
 * Docked document holding the main diagram view. The view is named goProteusDiagramView, the
 * name GraphView checks to offer the main window's context items.
 */
using System.Windows.Forms;

namespace TorvoVo
{
    public partial class DiagramViewPanelForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public DiagramViewPanelForm(Form mainForm)
        {
            InitializeComponent();
        }

        public GraphView getView()
        {
            return goProteusDiagramView;
        }
    }
}
