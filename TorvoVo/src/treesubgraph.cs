/*
 * Defines the group node that collects selected units into one subgraph, along with its context
 * menu for grouping and ungrouping through the GraphView. The group has a green-yellow fill, a
 * gray border, no margins and its label at the top left.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Northwoods.Go;
using System.Drawing;
using TorvoVo.Resources;
using TorvoVo.forms;
using ICSharpCode.SharpZipLib.Zip;

#endregion
//Resource references
#region ResourceReferences
using TorvoVo.subgraphing;
using TorvoVo.nodes;
using TorvoVo.DataModel;
using TorvoVo.Utility;
#endregion

namespace TorvoVo
{
    /// <summary>
    /// Summary description for TreeSubGraph.
    /// </summary>
    [Serializable()]
    public class TreeSubGraph : GoSubGraph
	{
		public TreeSubGraph()
		{
            LabelSpot = GoObject.TopLeft;
            Opacity = 1.0f;
            BackgroundColor = System.Drawing.Color.GreenYellow;

            
            TopLeftMargin = new SizeF(0, 0);
            BottomRightMargin = new SizeF(0, 0);
            BorderPenColor = Color.Gray;
		}

        /// <summary>
        /// The group's port cannot start links, is not drawn and has no fixed link spots.
        /// </summary>
        protected override GoPort CreatePort()
        {
            GoPort port1;
        
            port1 = new GoPort();
            port1.IsValidFrom = false;

            port1.Style = GoPortStyle.None;
            port1.FromSpot = GoObject.NoSpot;
            port1.ToSpot = GoObject.NoSpot;

            return (port1);
        }
        /// <summary>
        /// Returns no menu in the overview window. Group is enabled only when the selection holds
        /// more than one object, and Ungroup only when at least one selected object is a
        /// GoSubGraph. Enabling by index relies on the two items being added in this order.
        /// </summary>
        public override GoContextMenu GetContextMenu(GoView view)
        {
            if (view is GoOverview)
            {
                return null;
            }
            GoContextMenu ct = new GoContextMenu(view);
            ct.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_Groepeer_Text, new EventHandler(GroupUnits_Click)));
            if (view != null && view.Selection != null && view.Selection.First != view.Selection.Last)
            {
                ct.MenuItems[0].Enabled = true;
            }
            else
            {
                ct.MenuItems[0].Enabled = false;
            }
            ct.MenuItems.Add(new MenuItem(TorvoVo.Resources.MainForm.Tsmi_Ongroepeer_Text, new EventHandler(UnGroupUnits_Click)));
            ct.MenuItems[1].Enabled = false;
            if (view != null && view.Selection != null)
            {
                foreach (GoObject obj in view.Selection)
                {
                    if (obj is GoSubGraph)
                    {
                        ct.MenuItems[1].Enabled = true;
                    }
                }
            }
            return (ct);
        }
        /// <summary>
        /// Finds the view from the clicked menu item and does nothing when there is none. Otherwise
        /// the view, used as a GraphView, makes a TreeSubGraph.
        /// </summary>
        private void GroupUnits_Click(object sender, EventArgs e)
        { 
            GoView view = GoContextMenu.FindView(sender as System.Windows.Forms.MenuItem);
            if (view != null)
            {
                (view as GraphView).MakeSubGraph(typeof(TorvoVo.TreeSubGraph));

            }
        }
        /// <summary>
        /// Same lookup as grouping; the GraphView then ungroups the units.
        /// </summary>
        private void UnGroupUnits_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MenuItem item1 = sender as System.Windows.Forms.MenuItem;
            // this menu item Click handler gets the GoView for this context menu dynamically
            GoView view = GoContextMenu.FindView(item1);
            if (view != null)
            {
                (view as GraphView).UnGroupUnits();

            }
        }
    }
}
