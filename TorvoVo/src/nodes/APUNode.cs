/*
 * Abstract base for process-unit nodes drawn with Northwoods GoDiagram. It builds an identifier
 * and bottom label for each node, maps three flow kinds onto port positions, checks that ports are
 * linked and fields filled, and supplies a context menu whose items call into GraphView. It also
 * holds substance helpers that copy values between TStof and Components, blend substances into a
 * mass-weighted mixture, and compute pump flow and outflowing mass. The Bind methods import an
 * OldProjectNode: basic properties, then stof and recepten tables filled row by row with unit
 * conversion, each finished by SetStofUnit, AcceptChanges and a count-refresh hook. PortsIndex and
 * data are the state most methods share.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using System.Linq;

using Northwoods.Go;
using TorvoVo.subgraphing;
using TorvoVo.DataModel;
using TorvoVo.Database;
using TorvoVo.Utility;
using System.Data;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using TorvoVo.Resources;
using TorvoVo.forms;
using System.Globalization;


namespace TorvoVo.nodes
{
    /// <summary>
    /// Marked serializable so nodes can be stored with the graph; fields that must not travel with
    /// it are marked NonSerialized.
    /// </summary>
    [Serializable]
    public abstract class APUNode : GoGeneralNode, BaseModel.IAPUNode
    {
        public String Identity { get; set; }
        public TRecept Recepten { get; set; }    
        public Tstofregister StofRegister;
        /// <summary>
        /// Property store of the unit; validation reads it by reflection, isAllPortsConnected casts
        /// it to ProteusUnitData, and the import methods fill its DataTables.
        /// </summary>
        public APUData data;
        /// <summary>
        /// Four slots; slots 0 to 2 hold the port position for each of the three flow kinds, set by
        /// the constructor or SetPortSN, and 999 marks a flow kind that has no port.
        /// </summary>
        public int[] PortsIndex;
        /// <summary>
        /// Excluded from serialization, so after deserializing this view reference is null until
        /// set again.
        /// </summary>
        [NonSerialized]
        public GraphView subGraphView;
        /// <summary>
        /// Collects every mixture made by CreateVoorbeeldstof; created on first use, so it can be
        /// null before then.
        /// </summary>
        public List<TStof> fUsedStoffen;
        public byte[] graphDocBuffer;


        #region UniqueID

        /// <summary>
        /// Built lazily and cached on first read, so later changes to PartID or node type do not
        /// change it unless the setter is used.
        /// </summary>
        public string UniqueId { get { 
            if (!String.IsNullOrEmpty(_uniqueId)) { return _uniqueId;}
            
                string s = "";
                // WaterSystemUnitNode is tested before the risk-unit branch, so a water node gets
                // "W" even when it has no left ports.
                if (this is WaterSystemUnitNode)
                {
                    s = "W" + this.PartID;
                }
                else if (IsRiskUnit())
                {
                    // Inside the risk branch the prefix is chosen by concrete type, e.g. a
                    // BatchReactorNode with PartID 4 yields "BR4"; any other risk type falls back
                    // to "R".
                    if (this is BulkOpslagTankNode)
                    {
                        s = "T" + this.PartID;
                    }
                    else if (this is OpslagsectieNode)
                    {
                              s = "SO" + this.PartID;
                    }
                    else if (this is AfvulUnitNode)
                    {
                        s = "AU" + this.PartID;
                    }
                    else if (this is BatchReactorNode)
                    {
                            s = "BR" + this.PartID;
                    }
                    else if (this is ContinuReactorNode)
                    {

                            s = "CBR" + this.PartID;
                    }
                    else
                    {
                        s = "R" + this.PartID;
                    }
                }
                else
                {
                    // Nodes that have left ports and are not water nodes get "D".
                    s = "D" + this.PartID;
                }
                _uniqueId = s;
                return _uniqueId;
            }

            // Assigning overrides the cached value; assigning null or empty makes the next read
            // compute it again.
            set
            {
                _uniqueId = value;
            }
        
        }
        private string _uniqueId { get; set; }

        #endregion
        /// <summary>
        /// Visibility follows the global MainForm.ShowLabel switch, and the text is the cached
        /// UniqueId rather than the unit name.
        /// </summary>
        public void SetBottomLabel()
        {
            BottomLabel.Visible = MainForm.ShowLabel;
            BottomLabel.Text = UniqueId;
        }

        /// <summary>
        /// Checks every port for at least one link, adding an error "naam:PortN" with a 1-based N
        /// for each bare port; returns false if any port is bare.
        /// </summary>
        public Boolean isAllPortsConnected()
        {
            String mes = "";
            Boolean flag = true;
            ProteusUnitData d = data as ProteusUnitData;
            for (int i = 0; i < Ports.Count; i++)
            {
                // The port at PortsIndex[1] may stay unlinked when afsluiterBufferen is set to
                // openstand; values are compared as the enum's integer text.
                if (i == PortsIndex[1] && d.afsluiterBufferen != null && d.afsluiterBufferen.propertyValue == ((int)TAfsluiter.openstand).ToString())
                {
                    continue;
                }
                // Likewise the port at PortsIndex[2] is skipped when afsluiterDoorstromen is in
                // openstand.
                if (i == PortsIndex[2] && d.afsluiterDoorstromen != null && d.afsluiterDoorstromen.propertyValue == ((int)TAfsluiter.openstand).ToString())
                {
                    continue;
                }
                if (Ports.ToList()[i].LinksCount == 0)
                {
                    mes = string.Format("{0}:Port{1}", data.naam.propertyValue, (i + 1).ToString());
                    Calculation.AddPropertyError(mes);
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Walks all public properties of data by reflection; plain properties count as missing
        /// when they equal NoData, PropertyDataStruct properties only when visible and holding
        /// NoData.
        /// </summary>
        public virtual Boolean isAllFieldsFilledByUser()
        {
            bool ret = true;
            string str = "";
            foreach (System.Reflection.PropertyInfo p in data.GetType().GetProperties())
            {
                PropertyDataStruct s = p.GetValue(data, null) as PropertyDataStruct;
                if (s == null)
                {
                    if (strings.NoData.Equals(p.GetValue(data, null)))
                    {
                        ret = false;
                        // Errors are recorded only while an error list exists, but the result
                        // turns false either way.
                        if (Calculation.PropertyErrorList != null)
                        {
                            str = string.Format("{0}:{1}", data.naam.propertyValue, p.Name);
                            Calculation.AddPropertyError(str);
                        }
                    }
                    continue;
                }
                if (s.propertyVisible && strings.NoData.Equals(s.propertyValue))
                {
                    ret = false;
                    if (Calculation.PropertyErrorList != null)
                    {
                        str = string.Format("{0}:{1}", data.naam.propertyValue,
                            p.Name);
                        Calculation.AddPropertyError(str);
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Applied to the icon in the constructor; field initializers run before the constructor
        /// body, so it is set by then.
        /// </summary>
        public SizeF Icon_Default_Size = new SizeF(40, 40);
        /// <summary>
        /// Sets the image resource source and builds the node with no ports from the base
        /// Initialize, then sets the default port map and port look.
        /// </summary>
        public APUNode()
        {
            GoImage.DefaultResourceManager = new System.Resources.ResourceManager("TorvoVo.Resources.images", this.GetType().Assembly);
            base.Initialize(null, "", "", "", 0, 0);
            Resizable = false;
            this.Label.Editable = true;
            this.Icon.Size = Icon_Default_Size;

            // IsRiskUnit reads LeftPortsCount, so the chosen map depends on the left ports present
            // at this point; risk and water nodes number ports from 0, others from 1.
            if (IsRiskUnit() || this is WaterSystemUnitNode)
            {
                PortsIndex = new int[] { 0, 1, 2, 0 };
            }
            else
            {
                PortsIndex = new int[] {1, 2, 3, 0};
            }

            // Styles each existing port as an unlabeled black 10 by 14 block with no outline pen.
            GoNodePortEnumerator ge = (GoNodePortEnumerator)this.Ports;
            foreach (IGoPort p in ge)
            {
                GoGeneralNodePort newPort = (GoGeneralNodePort)p;
                newPort.Label = null;
                newPort.BrushColor = Color.Black;
                newPort.Height = 14;
                newPort.Width = 10;
                newPort.Pen = null;
            }
          
        }

        /// <summary>
        /// Forwards unchanged to the base node setup.
        /// </summary>
        public override void Initialize(System.Resources.ResourceManager res, string iconname, string top, string bottom, int numinports, int numoutports)
        {
            base.Initialize(res, iconname, top, bottom, numinports, numoutports);
        }

        /// <summary>
        /// Menu items are added in a fixed order, and i tracks the index of the last one added so
        /// its Enabled state can be set.
        /// </summary>
        public override Northwoods.Go.GoContextMenu GetContextMenu(Northwoods.Go.GoView view)
        {
            // for overview return no context menu
            if (view is GoOverview) return null;

            GoContextMenu cxmenu = new GoContextMenu(view);

            int i = 0;

            cxmenu.MenuItems.Add(new System.Windows.Forms.MenuItem(strings.NodeContexMenuPathfromhere, new EventHandler(pathFrom_Click)));
            cxmenu.MenuItems.Add(new System.Windows.Forms.MenuItem(strings.NodeContexMenuPathtohere, new EventHandler(pathTo_Click)));
            cxmenu.MenuItems.Add(new System.Windows.Forms.MenuItem(strings.NodeContexMenuclear, new EventHandler(pathClear_Click)));

            i = 3;
            GraphView gv = view as GraphView;
            // Copy is wired to the view's Copy_Command, which requires the view to be a GraphView;
            // Paste below has no handler and is always disabled.
            cxmenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Resources.MainForm.Tsmi_Copy_Text, new EventHandler(gv.Copy_Command)));
            cxmenu.MenuItems[i].Enabled = true;
            i += 1;
            cxmenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Resources.MainForm.Tsmi_Paste_Text));
            cxmenu.MenuItems[i].Enabled = false;
            i += 1;
            cxmenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_Groepeer_Text, new EventHandler(GroupUnits_Click)));

            // Grouping is enabled only when the first and last selected objects differ, which
            // needs at least two objects selected.
            if (view != null && view.Selection != null && view.Selection.First != view.Selection.Last)
            {
                cxmenu.MenuItems[i].Enabled = true;
            }
            else
            {
                cxmenu.MenuItems[i].Enabled = false;
            }

            i += 1;
            cxmenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_Ongroepeer_Text, new EventHandler(UnGroupUnits_Click)));
            cxmenu.MenuItems[i].Enabled = false;

            // Ungroup is enabled if any selected object is a subgraph.
            if (view != null && view.Selection != null)
            {
                foreach (GoObject o in view.Selection)
                {
                    if (o is GoSubGraph)
                    {
                        cxmenu.MenuItems[i].Enabled = true;
                    }
                }
            }

            return cxmenu;
        }

        /// <summary>
        /// Each menu handler finds the owning view from the clicked item and casts it to GraphView
        /// before calling it.
        /// </summary>
        private void pathFrom_Click(Object sender, EventArgs e)
        {
           
            GoView view = GoContextMenu.FindView(sender as System.Windows.Forms.MenuItem);
            {
                if (view != null)
                {
                    (view as GraphView).ShowForwardPathFromNode();
                }
            }
        }

        private void pathTo_Click(Object sender, EventArgs e)
        {
            
            GoView view = GoContextMenu.FindView(sender as System.Windows.Forms.MenuItem);
            {
                if (view != null)
                {
                    (view as GraphView).ShowBackwardPathFromNode();
                }
            }
        }

        private void pathClear_Click(Object sender, EventArgs e)
        {
            GoView view = GoContextMenu.FindView(sender as System.Windows.Forms.MenuItem);
            {
                if (view != null)
                {
                    (view as GraphView).RemoveAllLinkHighlights();
                }
            }
        }

        private void GroupUnits_Click(Object sender, EventArgs e)
        {
            GoView view = GoContextMenu.FindView(sender as System.Windows.Forms.MenuItem);
            {
                if (view != null)
                {
                    (view as GraphView).MakeSubGraph(typeof(TreeSubGraph));
                }
            }
        }

        private void UnGroupUnits_Click(Object sender, EventArgs e)
        {
            
            GoView view = GoContextMenu.FindView(sender as System.Windows.Forms.MenuItem);
            {
                if (view != null)
                {
                    (view as GraphView).UnGroupUnits();
                }
            }
        }


        /// <summary>
        /// Numbers the enabled flow kinds in order, starting at 0 for risk units and at 1
        /// otherwise; a disabled kind gets 999. Example: a non-risk unit with only buffer and door
        /// flows yields slots {999, 1, 2}.
        /// </summary>
        public void SetPortSN(bool portOverStromen, bool portBufferStromen, bool portDoorStromen)
        {
            {
                int p = 0;
                if (!IsRiskUnit())
                {
                    p = 1;
                }
                if (portOverStromen)
                {
                    PortsIndex[0] = p++;
                }
                else
                {
                    PortsIndex[0] = 999;
                }
                if (portBufferStromen)
                {
                    PortsIndex[1] = p++;
                }
                else
                {
                    PortsIndex[1] = 999;
                }
                if (portDoorStromen)
                {
                    PortsIndex[2] = p++;
                }
                else
                {
                    PortsIndex[2] = 999;
                }
            }
        }

        /// <summary>
        /// Looks up the port for a flow kind and returns the node at the far end of its first link,
        /// or null if there is no port or no link.
        /// </summary>
        public APUNode GetNextAttachedUnit(int portType)
        {
            int p = PortsIndex[portType];
            if (this.Ports.Count < p - 1) return null;
            // Non-risk units store 1-based positions, so one is subtracted before the lookup.
            // Example: slot value 2 becomes port 1.
            if (!IsRiskUnit())
            {
                p--;
            }
            GoGeneralNodePort port = GetRightPort(p);
            if (port == null) return null;

            if (port.LinksCount == 0)
                return null;
            // Only the first link is followed, and its ToNode is taken even if this node is that
            // end.
            APUNode node = port.Links.First.ToNode as APUNode;
            return node;
        }

        /// <summary>
        /// Type.IsSubclassOf returns false when both types are the same, so a type is not treated
        /// as inheriting from itself.
        /// </summary>
        public bool InheritsFrom(Type subType, Type parentType)
        {
            return subType.IsSubclassOf(parentType);
        }

        /// <summary>
        /// Returns the first component whose Name matches exactly, or null when none does.
        /// </summary>
        public Components FindComponent(List<Components> allComponent, String key)
        {
            Components ret = null;
            foreach (Components c in allComponent)
            {
                if (c.Name == key)
                {
                    ret = c;
                    break;
                }

            }
            return ret;
        }

        /// <summary>
        /// Copies component values into a substance; each nullable numeric value that is null
        /// becomes 0.
        /// </summary>
        public static void BindValueFromComponentToStof(Components com, TStof stof)
        {
            stof.Naam = com.Name;
            stof.ComponentName = com.Name;
            stof.ComponentID = com.ComponentID;
            stof.Vlampunt = com.Vlampunt;
            stof.Dichtheid = (com.Dichtheid != null ? (double)com.Dichtheid : 0);
            stof.Oplosbaarheid = (com.Oplosbaarheid != null ? (double)com.Oplosbaarheid : 0);
            stof.LC50Vis = (com.LC50Vis != null ? (double)com.LC50Vis : 0);
            stof.EC50Daphnia = (com.EC50Daphnia != null ? (double)com.EC50Daphnia : 0);
            stof.IC50Bact = (com.IC50Bacterie != null ? (double)com.IC50Bacterie : 0);
            stof.IC50Alg = (com.IC50Algae != null ? (double)com.IC50Algae : 0);
            stof.BZV = (com.BZV != null ? (double)com.BZV : 0);
            stof.Dampdruk = (com.DampDruk != null ? (double)com.DampDruk : 0);
            stof.Molmassa = (com.MolecuulMassa != null ? (double)com.MolecuulMassa : 0);
            stof.id = com.ComponentID;
            stof.TLC50Vis = com.BlootstellingsduurLC50Vis != null ? (double)com.BlootstellingsduurLC50Vis : 0;
            
        }

        /// <summary>
        /// Reverse copy into a component; ComponentID is written twice and ends with stof.id.
        /// </summary>
        public static void BindValueFromStofToComponent(TStof stof, Components com)
        {
            com.Name = stof.ComponentName;
            com.ComponentID = stof.ComponentID;
            com.Vlampunt = stof.Vlampunt;
            com.Dichtheid = stof.Dichtheid;
            com.Oplosbaarheid = stof.Oplosbaarheid;
            com.LC50Vis = stof.LC50Vis;
            com.EC50Daphnia = stof.EC50Daphnia;
            com.IC50Bacterie = stof.IC50Bact;
            com.IC50Algae = stof.IC50Alg;
            com.BZV = stof.BZV;
            com.DampDruk = stof.Dampdruk;
            com.MolecuulMassa = stof.Molmassa;
            com.ComponentID = stof.id;
            com.BlootstellingsduurLC50Vis = stof.TLC50Vis;
        }

        /// <summary>
        /// Builds a calculated substance as the mass-weighted mix of the list; returns null for a
        /// null or empty list.
        /// </summary>
        public TStof CreateVoorbeeldstof(ArrayList stoflist)
        {
            int i;
            TStof itemStof;
            TStof voorbeeldStof = null;

            if (stoflist == null || stoflist.Count == 0)
            {
                return null;
            }

            voorbeeldStof = new TStof();
            voorbeeldStof.kenmerk = TAlgKenmerk.akCalc;

            // Only positive masses add to the total.
            for (i = 0; i < stoflist.Count; i++)
            {
                itemStof = (TStof)stoflist[i];
                if (itemStof.Massa > 0)
                {
                    voorbeeldStof.Massa += itemStof.Massa;
                }
            }

            double[] weigths = new double[stoflist.Count];
            Components[] comps = new Components[stoflist.Count];

            for (i = 0; i < stoflist.Count; i++)
            {
                itemStof = (TStof)stoflist[i];

                Components temp = new Components();
                BindValueFromStofToComponent(itemStof, temp);
                comps[i] = temp;
                // Each weight is its mass over the total. Example: masses 2 and 6 give total 8 and
                // weights 0.25 and 0.75.
                weigths[i] = itemStof.Massa / voorbeeldStof.Massa;
            }

            Components mix = DataUtils.ManageComponentHelper.CalculateMixture(comps, weigths);
            // Stops with an exception when the mixture could not be computed, before anything is
            // copied into the result.
            CheckMixingResult(mix);
            BindValueFromComponentToStof(mix, voorbeeldStof);
            // Set again because the copy above does not touch kenmerk; this keeps the result
            // marked as calculated.
            voorbeeldStof.kenmerk = TAlgKenmerk.akCalc;

            if (fUsedStoffen == null)
            {
                fUsedStoffen = new List<TStof>();
            }

            fUsedStoffen.Add(voorbeeldStof);
            return voorbeeldStof;

        }

        /// <summary>
        /// Returns Pompdebiet times the area of a circle of the given diameter, pi d squared over
        /// 4, and logs the same value first.
        /// </summary>
        public double Pompflow(float diameter)
        {
            CalculationLog.LogMethodName("Pompflow = " + (Constant.Pompdebiet * diameter * diameter * Math.PI / 4));

            return Constant.Pompdebiet * diameter * diameter * Math.PI / 4;
        }

        /// <summary>
        /// Fills a substance from a database component, converting each value from its GUI unit to
        /// the standard unit; missing optional values become 0.
        /// </summary>
        public void BindStofFromDB(TStof ss, Components currentComponents)
        {
            ss.ComponentID = currentComponents.ComponentID;
            ss.id = currentComponents.ComponentID;
            ss.Naam = currentComponents.Name;
            ss.ComponentName = currentComponents.Name;
            ss.Vlampunt = currentComponents.Vlampunt;
            ss.Dichtheid = TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.Dichtheid, currentComponents.DichtheidGuiUnit);

            ss.Oplosbaarheid = currentComponents.Oplosbaarheid != null ? TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.Oplosbaarheid, currentComponents.OplosbaarheidGuiUnit) : 0;
            ss.LC50Vis = currentComponents.LC50Vis != null ? TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.LC50Vis, currentComponents.LC50VisGuiUnit) : 0;
            ss.EC50Daphnia = (currentComponents.EC50Daphnia != null ? TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.EC50Daphnia, currentComponents.EC50DaphniaGuiUnit) : 0);
            ss.IC50Bact = (currentComponents.IC50Bacterie != null ? TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.IC50Bacterie, currentComponents.IC50BacterieGuiUnit) : 0);

            // BZV is copied without unit conversion, unlike the other values.
            ss.BZV = (currentComponents.BZV != null ? (double)currentComponents.BZV : 0);
            ss.Dampdruk = (currentComponents.DampDruk != null ? TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.DampDruk, currentComponents.DampDrukGuiUnit) : 0);
            ss.Molmassa = (currentComponents.MolecuulMassa != null ? TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.MolecuulMassa, currentComponents.MolMassaGuiUnit) : 0);
            ss.TLC50Vis = currentComponents.BlootstellingsduurLC50Vis != null ? TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.BlootstellingsduurLC50Vis, currentComponents.ExposureLC50FishGuiUnit) : 0;
            
            ss.IC50Alg = (currentComponents.IC50Algae != null ? TorvoVo.Utility.UnitHelper.GetToStandardValue((double)currentComponents.IC50Algae, currentComponents.IC50AlgaeGuiUnit) : 0);

        }

        /// <summary>
        /// Mass that flows out through an opening of diameter d in time t, assuming the flow falls
        /// linearly from q to zero; t is passed by ref and comes back capped at the time the flow
        /// reaches zero.
        /// </summary>
        public static double GeleBoekUitgestroomdeMassa(double A, double h, double d, double P, double Rho, ref double t)
        {
            double ret;
            double time;
            double flow;
            // v is the area of the opening; q is the starting mass flow from pressure above Pa
            // plus the liquid head h.
            double v = d * d * Math.PI / 4;

            double q = Constant.doorstroomcoeff * v * Rho * Math.Sqrt(2 * (P - Constant.Pa) / Rho + 2 * Constant.gravity * h);
            // An area of 0 is replaced by 1 so the rate of decline below can be computed.
            if (A == 0) A = 1;
            double p = Constant.doorstroomcoeff * Constant.doorstroomcoeff * v * v * Rho * Constant.gravity / A;

            // q over p is when the flow reaches zero; with p not positive the given t is kept.
            if (p > 0)
            {
                time = q / p;
            }
            else
            {
                time = t;
            }
            t = Math.Min(time, t);
            // Integral of q minus p times t, clamped at 0. Example: q = 2, p = 0.5, t = 10 gives a
            // zero-flow time of 4, so t becomes 4 and the mass is 4 * (2 - 1) = 4.
            flow = t * (q - p * t / 2);
            if (flow < 0) ret = 0; else ret = flow;


            return ret;
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            GoObject newnode = base.CopyObject(env);

            return newnode;
        }

        /// <summary>
        /// These three parse an enum member name case-insensitively and return its integer value as
        /// text; an unknown name throws from Enum.Parse.
        /// </summary>
        public string GetAfsluiterProperty(String value)
        {
            return ((int)(TAfsluiterSet)System.Enum.Parse(typeof(TAfsluiterSet), value, true)).ToString();
        }

        public string GetTypeLoodsProperty(String value)
        {
            return ((int)(TTypeLoods)System.Enum.Parse(typeof(TTypeLoods), value, true)).ToString();
        }

        public string GetBlusInstallatieProperty(String value)
        {
            return ((int)(TBlusInstallatie)System.Enum.Parse(typeof(TBlusInstallatie), value, true)).ToString();
        }

        /// <summary>
        /// Hook for subclasses to import their own properties from an old project node.
        /// </summary>
        public virtual void BindPorpertyValue(OldProjectNode old)
        {

        }

        /// <summary>
        /// Fills the stof table from the old node's components; nothing happens unless the table
        /// already has at least one row.
        /// </summary>
        public void BindStofValue(OldProjectNode old)
        {
            if (data.StoffenSubData == null || data.StoffenSubData.Rows.Count == 0) return;
            DataTable dt = data.StoffenSubData;
            DataRow dr = null;
            List<string[]> xAxisValueUnitType = new List<string[]>();
            string[] unitsType = data.StofUnitsType;

            int num = 0;
            CultureInfo culture = Utility.Common.GetP2ImportCulture();
            // Units are read from the first component only, pairing each unit-bearing column with
            // that component's unit index; this runs even if that component is not imported below.
            foreach (OldComponentNode cn in old.Components)
            {
                if (num == 0)
                {
                    for (int i = 0; i < unitsType.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(unitsType[i]))
                            xAxisValueUnitType.Add(new string[] { unitsType[i], cn.Property[i][2] });
                    }
                }
                num++;
                //Bind stof data
                if (ImportOldProjectHelper.ComponentList.Contains(cn.Property[0][1]))
                {
                    dr = dt.NewRow();
                    for (int i = 0; i < unitsType.Length; i++)
                    {

                        // Table columns are offset by one from the property index. Columns with no
                        // unit type copy text, except Laden, where Ja becomes Laden, Nee becomes
                        // Lossen and anything else becomes NoData.
                        if (String.IsNullOrEmpty(unitsType[i]))
                        {
                            if (cn.Property[i][0] == "Laden")
                            {
                                if (cn.Property[i][1] == "Ja")
                                {
                                    dr[i + 1] = "Laden";
                                }
                                else if (cn.Property[i][1] == "Nee")
                                {
                                    dr[i + 1] = "Lossen";
                                }
                                else
                                {
                                    dr[i + 1] = strings.NoData;
                                }
                            }
                            else
                            {
                                dr[i + 1] = cn.Property[i][1];
                            }
                        }
                        else
                        {
                            // Numbers are parsed with the import culture and converted from the
                            // standard unit into the old node's unit.
                            dr[i + 1] = UnitHelper.GetFromStandardValue(double.Parse(cn.Property[i][1], culture), unitsType[i], cn.Property[i][2]);
                        }
                    }
                    dt.Rows.Add(dr);  
                }
            }
            // Units go into the first row, changes are accepted and the subclass count hook runs.
            SetStofUnit(dt, xAxisValueUnitType);
            dt.AcceptChanges();
            UpdateStofCount();
        }

        /// <summary>
        /// Fills the recepten table, one row per old recipe, and builds a separate stof table for
        /// each recipe.
        /// </summary>
        public void BindReceptenValue(OldProjectNode old)
        {
            if (data.ReceptenSubData == null || data.ReceptenSubData.Rows.Count == 0) return;
            DataTable dt = data.ReceptenSubData;
            DataRow dr = null;
            List<string[]> stofXAxisValueUnitType = new List<string[]>();
            List<string[]> receptenXAxisValueUnitType = new List<string[]>();
            string[] stofUnitsType = data.StofUnitsType;
            string[] receptenUnitsType = data.ReceptenUnitsType;

            int num = 0;
            int num2 = 0;
            // Each recipe's StofNo starts at 2 and rises by one, and the same number keys its stof
            // table in StofRegisters.
            int stofno = 2;
            CultureInfo culture = Utility.Common.GetP2ImportCulture();
            foreach (OldReceptenNode rn in old.Receptens)
            {
                // Reset for each recipe, so every stof table gets its units from its own first
                // component.
                stofXAxisValueUnitType = new List<string[]>();
                if (num == 0)
                {
                    for (int j = 0; j < receptenUnitsType.Length; j++)
                    {
                        if (!String.IsNullOrEmpty(receptenUnitsType[j]))
                            receptenXAxisValueUnitType.Add(new string[] { receptenUnitsType[j], rn.Property[j][2] });
                    }
                }
                num++;

                dr = dt.NewRow();
                dr["StofNo"] = stofno;
                for (int j = 0; j < receptenUnitsType.Length; j++)
                {
                    if (String.IsNullOrEmpty(receptenUnitsType[j]))
                    {
                        // These two fields turn "True" into Ja and any other text into Nee.
                        if (rn.Property[j][0] == "RunAwayReactie" || rn.Property[j][0] == "WarmteWisselaarsGebruikt")
                        {
                            if (rn.Property[j][1] == "True")
                                dr[j + 1] = "Ja";
                            else
                                dr[j + 1] = "Nee";
                        }
                        else
                        {
                            dr[j + 1] = rn.Property[j][1];
                        }
                    }
                    else
                    {
                        dr[j + 1] = UnitHelper.GetFromStandardValue(double.Parse(rn.Property[j][1], culture), receptenUnitsType[j], rn.Property[j][2]);
                    }
                }
                dt.Rows.Add(dr);
                DataTable stofDataTable;
                // The stof table layout comes from the batch reactor editor for batch reactor
                // nodes and from the continual reactor editor for all others.
                if (old.NodeType == typeof(BatchReactorNode))
                {
                    stofDataTable = new StoffenEditorBatchReactor().CreateDataSource();
                }
                else
                {
                    stofDataTable = new StoffenEditorContinualReactor().CreateDataSource();
                }
                num2 = 0;
                foreach (OldComponentNode cn in rn.Components)
                {
                    if (num2 == 0)
                    {
                        for (int i = 0; i < stofUnitsType.Length; i++)
                        {
                            
                            if (!String.IsNullOrEmpty(stofUnitsType[i]))
                                stofXAxisValueUnitType.Add(new string[] { stofUnitsType[i], cn.Property[i][2] });
                        }
                    }
                    num2++;
                    dr = stofDataTable.NewRow();
                    for (int i = 0; i < stofUnitsType.Length; i++)
                    {
                        if (String.IsNullOrEmpty(stofUnitsType[i]))
                        {
                            dr[i + 1] = cn.Property[i][1];
                        }
                        else
                        {
                            dr[i + 1] = UnitHelper.GetFromStandardValue(double.Parse(cn.Property[i][1], culture), stofUnitsType[i], cn.Property[i][2]);
                        }
                    }
                    stofDataTable.Rows.Add(dr);
                }
                data.StofRegisters.Add(new KeyValuePair<string, DataTable>(stofno.ToString(), stofDataTable));
                stofno++;
                SetStofUnit(stofDataTable, stofXAxisValueUnitType);
                stofDataTable.AcceptChanges();
            }
            // Recepten units come from the first recipe only and go into the first row of the
            // recepten table.
            SetStofUnit(dt, receptenXAxisValueUnitType);
            dt.AcceptChanges();
            UpdateReceptenCount();
        }

        /// <summary>
        /// Update stofsubpanel and recipesubpanel count information
        /// </summary>
        public virtual void UpdateStofCount() { }
        /// <summary>
        /// Hook for subclasses to refresh their recepten count display.
        /// </summary>
        public virtual void UpdateReceptenCount() { }
        /// <summary>
        /// Reports one less than the row count, e.g. 5 rows gives "Aantal: 4"; returns null when
        /// there is no table.
        /// </summary>
        public string GetStofCount()
        {
            if (data.StoffenSubData == null) return null;
            return "Aantal: " + (data.StoffenSubData.Rows.Count - 1).ToString();
        }

        /// <summary>
        /// Writes the unit names, each followed by ";", into the extraInfo column of the first row;
        /// an empty list leaves the row unchanged.
        /// </summary>
        public void SetStofUnit(DataTable dt, List<string[]> units)
        {
            if (units.Count > 0)
            {
                dt.Rows[0]["extraInfo"] = "";
                foreach (string[] item in units)
                {
                    dt.Rows[0]["extraInfo"] = dt.Rows[0]["extraInfo"] + UnitHelper.GetUnitNameByTypeAndIndex(item[0], item[1]) + ";";
                }
            }
        }

        /// <summary>
        /// Copies id, naam and omschrijving from the old node and shows naam as the bottom label;
        /// an empty or NoData omschrijving is replaced by naam.
        /// </summary>
        public void BindBasicPorpertyValue(OldProjectNode old)
        {
            data.id = old.ShapeId;
            data.naam.propertyValue = GetPropertyValueByName(old, "naam");
            BottomLabel.Text = data.naam.propertyValue;
            data.omschrijving.propertyValue = GetPropertyValueByName(old, "omschrijving");
            if (strings.NoData.Equals(data.omschrijving.propertyValue) || String.IsNullOrEmpty(data.omschrijving.propertyValue))
            {
                data.omschrijving.propertyValue = data.naam.propertyValue;
            }
        }

        /// <summary>
        /// Finds the first property whose name matches exactly, including case, and returns its
        /// value, or "" when absent or without a value.
        /// </summary>
        public string GetPropertyValueByName(OldProjectNode node, string name)
        {
            List<string[]> list = node.Property;
            string[] ss = list.FirstOrDefault(m => m[0] == name);
            if (ss == null || ss.Length < 2) return "";
            return ss[1];
        }

        /// <summary>
        /// Leaves the property unchanged when the name is missing; either of the two listed strings
        /// becomes NoData, any other value is copied as text.
        /// </summary>
        public void SetPropertyValue(PropertyDataStruct property, OldProjectNode node, string name)
        {
            List<string[]> list = node.Property;
            string[] ss = list.FirstOrDefault(m => m[0] == name);
            if (ss != null && ss.Length > 1)
            {
                if (ss[1] == "-2147483646" || ss[1] == "-2147483648")
                {
                    property.propertyValue = strings.NoData;
                    return;
                }
                property.propertyValue = ss[1];
            }
        }

        /// <summary>
        /// Name matching ignores case here; the value is parsed with the import culture and either
        /// reformatted or converted into the unit picked by type and index.
        /// </summary>
        public void SetPropertyValue(PropertyDataStruct property, OldProjectNode node, string name, string unitType)
        {
            List<string[]> list = node.Property;
            string[] ss = list.FirstOrDefault(m => m[0].ToLower() == name.ToLower());
            CultureInfo culture = Utility.Common.GetP2ImportCulture();
            if (ss != null && ss.Length > 1)
            {
                if (ss[1] == "-2147483646" || ss[1] == "-2147483648")
                {
                    property.propertyValue = strings.NoData;
                }
                else if (String.IsNullOrEmpty(unitType))
                {
                    property.propertyValue = Convert.ToDouble(ss[1], culture).ToString();
                }
                else
                {
                    property.propertyValue = TorvoVo.Utility.UnitHelper.GetFromStandardValue(Convert.ToDouble(ss[1], culture), TorvoVo.Utility.UnitHelper.GetUnitNameByTypeAndIndex(unitType, ss[2])).ToString();
                }
            }
            // The unit is set whenever a third element is present, even when the value became
            // NoData.
            if (ss != null && ss.Length > 2)
            {
                property.propertyUnit = TorvoVo.Utility.UnitHelper.GetUnitNameByTypeAndIndex(unitType, ss[2]);
            }
        }

        /// <summary>
        /// A unit counts as a risk unit when it has no left ports.
        /// </summary>
        private bool IsRiskUnit()
        {
            if (LeftPortsCount <= 0)
                return true;
                      
            return false;
        }

       
        /// <summary>
        /// Hook for subclasses to collect their substances.
        /// </summary>
        public virtual void GetAllStofs()
        {
            
        }
        /// <summary>
        /// Turns a null mixture result into an exception with a user-facing message.
        /// </summary>
        public static void CheckMixingResult(Components compent)
        {
            if (compent == null)
            {
                throw new Exception("Ongeldige waarde voor totale massafractie en/of totale volume.");
            }
        }
    }
}
