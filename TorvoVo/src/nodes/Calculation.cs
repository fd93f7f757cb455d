/*
 * Drives the risk calculation over a diagram and holds the state the units share while it runs:
 * the unit id counter, the list of missing properties, the questionnaire mode and the worker that
 * reports progress. RekenMR clears the results of an earlier run, starts every risk unit (a unit
 * without left ports) and lets the units carry their scenarios along the links to the water
 * systems, where the effects are stored. The unit lists come from the diagram itself, from the
 * subgraph groups in it and, with sub nodes, from the sub-diagrams kept in graphDocBuffer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Northwoods.Go;
using TorvoVo.Resources;
using TorvoVo.Utility;

namespace TorvoVo.nodes
{
    public class Calculation
    {
        private static int unitID;
        private static List<APUNode> nodeList = new List<APUNode>();

        /// <summary>
        /// Each read hands out the next id, so every new APUData gets its own.
        /// </summary>
        public static int UnitID
        {
            get { return unitID++; }
            set { unitID = value; }
        }

        public static bool CalculationWithQuestionnaire { get; set; }

        public static BackgroundWorker Worker { get; set; }

        public static List<string> PropertyErrorList { get; set; }

        public static List<string> LoopPaths { get; set; }

        public static void AddPropertyError(string text)
        {
            if (PropertyErrorList != null)
            {
                PropertyErrorList.Add(text);
            }
        }

        public static string GetPropertyErrorMessage()
        {
            return CalculationMSG.DataMissing + Environment.NewLine + string.Join(Environment.NewLine, PropertyErrorList);
        }

        public static string GetNodeNameById(string id)
        {
            APUNode node = nodeList.FirstOrDefault(n => n.data.id == id);
            return node == null ? id : node.data.naam.propertyValue;
        }

        public static string GetNodeShortNameById(string id)
        {
            APUNode node = nodeList.FirstOrDefault(n => n.data.id == id);
            return node == null ? id : node.UniqueId;
        }

        private static string GetNodeOmschrijvingById(string id)
        {
            APUNode node = nodeList.FirstOrDefault(n => n.data.id == id);
            return node == null ? "" : node.data.omschrijving.propertyValue;
        }

        /// <summary>
        /// One more than the highest numeric unit id in the diagram and its sub-diagrams.
        /// </summary>
        public static int GetMaxAvailabelUnitID(GraphView view)
        {
            int max = 0, id;
            foreach (APUNode node in GetAllUnitsIncludeSubNodes(view))
            {
                if (int.TryParse(node.data.id, out id) && id > max)
                {
                    max = id;
                }
            }
            return max + 1;
        }

        public static List<APUNode> GetAllUnitsNotIncludeSubNodes(GraphView view)
        {
            List<APUNode> nodes = new List<APUNode>();
            if (view != null && view.Doc != null)
            {
                GetUnitsNotIncludeSubNodes(nodes, view.Doc);
            }
            return nodes;
        }

        public static List<APUNode> GetAllUnitsIncludeSubNodes(GraphView view)
        {
            List<APUNode> nodes = GetAllUnitsNotIncludeSubNodes(view);
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].graphDocBuffer != null)
                {
                    GetUnitsNotIncludeSubNodes(nodes, GraphDoc.Load(new MemoryStream(nodes[i].graphDocBuffer), ""));
                }
            }
            return nodes;
        }

        /// <summary>
        /// Adds the units of the collection, descending into subgraph groups but not into the
        /// sub-diagrams of the units.
        /// </summary>
        public static void GetUnitsNotIncludeSubNodes(List<APUNode> nodes, IEnumerable<GoObject> objects)
        {
            foreach (GoObject o in objects)
            {
                if (o is APUNode)
                {
                    nodes.Add((APUNode)o);
                }
                else if (o is GoSubGraph)
                {
                    GetUnitsNotIncludeSubNodes(nodes, (GoSubGraph)o);
                }
            }
        }

        /// <summary>
        /// Keeps the units of the diagram for the id lookups and empties the result containers of
        /// every water system.
        /// </summary>
        public static void SetNodeListAndClearEffect(GraphView view)
        {
            nodeList = GetAllUnitsIncludeSubNodes(view);
            foreach (WaterSystemUnitNode node in nodeList.OfType<WaterSystemUnitNode>())
            {
                node.EffectContainer.Clear();
                node.QmftContainer.Clear();
            }
        }

        /// <summary>
        /// True when a unit can be reached again from itself along the links; every loop found is
        /// added to LoopPaths as the short names along it.
        /// </summary>
        public static bool PathIsLoop(GraphView view)
        {
            LoopPaths = new List<string>();
            List<APUNode> done = new List<APUNode>();
            foreach (APUNode node in GetAllUnitsNotIncludeSubNodes(view))
            {
                FindLoops(node, new List<APUNode>(), done);
            }
            return LoopPaths.Count > 0;
        }

        private static void FindLoops(APUNode node, List<APUNode> path, List<APUNode> done)
        {
            int index = path.IndexOf(node);
            if (index >= 0)
            {
                LoopPaths.Add(string.Join("->", path.Skip(index).Concat(new[] { node }).Select(n => n.UniqueId)));
                return;
            }
            if (done.Contains(node)) return;
            path.Add(node);
            foreach (IGoNode next in ((IGoNode)node).Destinations)
            {
                if (next is APUNode)
                {
                    FindLoops((APUNode)next, path, done);
                }
            }
            path.Remove(node);
            done.Add(node);
        }

        /// <summary>
        /// Runs every risk unit of the diagram. Cancellation is seen between units; an error ends
        /// the run with its message in e.Result.
        /// </summary>
        public void RekenMR(CultureInfo culture, GraphView view, CalculationProgressForm progressForm, BackgroundWorker worker, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = culture;
            Worker = worker;
            SetNodeListAndClearEffect(view);
            CalculationLog.InitialLog(GetNodeShortNameById, GetNodeOmschrijvingById);
            List<ProteusUnitNode> riskUnits = GetAllUnitsNotIncludeSubNodes(view).OfType<ProteusUnitNode>().Where(n => n.LeftPortsCount == 0).ToList();
            try
            {
                for (int i = 0; i < riskUnits.Count; i++)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    riskUnits[i].RekenMR();
                    worker.ReportProgress((i + 1) * 100 / riskUnits.Count);
                }
            }
            catch (Exception ex)
            {
                CalculationLog.Add(ex.ToString());
                e.Result = ex.Message;
            }
            finally
            {
                CalculationLog.Save();
            }
        }
    }
}
