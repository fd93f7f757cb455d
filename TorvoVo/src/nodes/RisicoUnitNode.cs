/*
 * Serializable base node for risk units: a virtual base-scenario hook that only logs and adds
 * nothing, plus a right-click menu with Copy and a greyed-out Paste, and no menu at all in
 * overview views.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.Resources;
using TorvoVo.Utility;

namespace TorvoVo.nodes
{
    [Serializable]
    public class RisicoUnitNode : APUNode
    {
        /// <summary>
        /// Virtual so derived nodes can supply scenarios; this version leaves RescQMFT unchanged
        /// and returns 0.
        /// </summary>
        public virtual int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);

            return 0;
        }

        public override GoContextMenu GetContextMenu(GoView view)
        {
            if (view is GoOverview)
                return null;

            GoContextMenu ctx = new GoContextMenu(view);
            int numItems = 0;

            GraphView gv = view as GraphView;

            ctx.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_Copy_Text, gv.Copy_Command));
            ctx.MenuItems[numItems].Enabled = true;
            numItems++;

            ctx.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_Paste_Text));
            ctx.MenuItems[numItems].Enabled = false;

            return ctx;
        }
    }
}
