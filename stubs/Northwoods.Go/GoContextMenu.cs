// Stand-in for GoDiagram's GoContextMenu, written from the program's calls: a WinForms ContextMenu
// that remembers the view it was made for, so that a menu item's handler can find the view again.
using System.Windows.Forms;

namespace Northwoods.Go
{
    public class GoContextMenu : ContextMenu
    {
        private ContextMenuStrip myStrip;

        public GoContextMenu(GoView view) { View = view; }

        public GoView View { get; private set; }

        // the view of the GoContextMenu that holds the item (through any submenus), else null
        public static GoView FindView(MenuItem item)
        {
            GoContextMenu menu = item != null ? item.GetContextMenu() as GoContextMenu : null;
            return menu != null ? menu.View : null;
        }

        // the ToolStrip form of the menu's items, for callers written against ContextMenuStrip
        public ToolStripItemCollection Items
        {
            get { return (myStrip ?? (myStrip = new ContextMenuStrip())).Items; }
        }
    }
}
