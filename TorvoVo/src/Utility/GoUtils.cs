/*
 * Small helpers for building WinForms context menus on a GoContextMenu. Items are created with an
 * optional click handler and appended to the menu's Items, and each helper returns what it added
 * so the caller can configure it further.
 */
using Northwoods.Go;
using System;
using System.Windows.Forms;

namespace TorvoVo.Utility
{
    public static class GoUtils
    {
        public static ToolStripMenuItem CreateMenuItem(string name, EventHandler onclick = null)
        {
            // A null onclick uses the two-argument constructor, so no Click handler is attached.
            return onclick == null ? new ToolStripMenuItem(name, null) : new ToolStripMenuItem(name, null, onclick);
        }

        public static ToolStripMenuItem AddMenuItem(GoContextMenu cm, ToolStripMenuItem item)
        {
            cm.Items.Add(item);
            return item;
        }
        public static ToolStripMenuItem AddMenuItem(GoContextMenu cm, string name, EventHandler onclick = null)
        {
            ToolStripMenuItem item = CreateMenuItem(name, onclick);
            return AddMenuItem(cm, item);
        }

        public static ToolStripSeparator AddMenuSeparator(GoContextMenu cm)
        {
            ToolStripSeparator sep = new ToolStripSeparator();
            cm.Items.Add(sep);
            return sep;
        }
    }
}
