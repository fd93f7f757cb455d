/*
 * Holds three delegates, set through the Register overloads, through which GoDocument
 * serialization, building a GoDocument from an IAPUNode and GoView creation are reached; each
 * Register call replaces the previous delegate of its type. The menu helpers create ToolStrip
 * items, append them to a GoContextMenu and return them for further setup.
 */
using System;
using System.Windows.Forms;
using TorvoVo.BaseModel;


using Northwoods.Go;

namespace TorvoVo.Utils
{
    public static class GoUtils
    {
        private static Func<GoDocument, byte[]> _ToBytes;
        private static Func<IAPUNode, GoDocument> _ToGrapDoc;
        private static Func<GoView> _CreateView;

        public static void Register(Func<GoDocument, byte[]> toBytes)
        {
            _ToBytes = toBytes;
        }

        public static void Register(Func<IAPUNode, GoDocument> toGrapDoc)
        {
            _ToGrapDoc = toGrapDoc;
        }

        public static void Register(Func<GoView> createView)
        {
            _CreateView = createView;
        }

        public static ToolStripMenuItem CreateMenuItem(string name, EventHandler onclick = null)
        {
            if (onclick == null)
            {
                return new ToolStripMenuItem(name);
            }
            else
            {
                return new ToolStripMenuItem(name, null, onclick);
            }
        }

        public static ToolStripMenuItem AddMenuItem(GoContextMenu cm, ToolStripMenuItem item)
        {
            cm.Items.Add(item);
            return item;
        }

        public static ToolStripMenuItem AddMenuItem(GoContextMenu cm, string name, EventHandler onclick = null)
        {
            var item = CreateMenuItem(name, onclick);
            return AddMenuItem(cm, item);
        }

        public static ToolStripSeparator AddMenuSeparator(GoContextMenu cm)
        {
            var sep = new ToolStripSeparator();
            cm.Items.Add(sep);
            return sep;
        }

        /// <summary>
        /// Calling ToBytes, ToGrapDoc or CreateView before the matching Register throws
        /// NullReferenceException, because the delegate field is still null.
        /// </summary>
        public static byte[] ToBytes(GoDocument doc)
        {
            return _ToBytes(doc);
        }

        public static GoDocument ToGrapDoc(IAPUNode node)
        {
            return _ToGrapDoc(node);
        }

        public static GoView CreateView()
        {
            return _CreateView();
        }
    }
}
