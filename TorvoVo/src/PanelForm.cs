/*
 * Common base of the docked tool panels (layers, legend, unit properties). MainForm finds a panel
 * by walking up from its control to the PanelForm and shows, hides or activates it there.
 */
using WeifenLuo.WinFormsUI.Docking;

namespace TorvoVo
{
    public class PanelForm : DockContent
    {
    }
}
