/*
 * Reads a project of the older version (.p2z): a zip archive holding one XML document of its units
 * and links (layout in README.md, "Import of older projects"). Each unit is created at its centre
 * and bound through its Bind* methods; child units go into the sub-diagram of their parent. The
 * new diagram is left in doc; a file that cannot be read leaves an error text in e.Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Northwoods.Go;
using TorvoVo.nodes;
using TorvoVo.Resources;

namespace TorvoVo
{
    public partial class ImportOldProjectHelper
    {
        /// <summary>
        /// Replaced by a new GraphDoc on each Import call; MainForm's import completion handler
        /// reads it once the worker has finished.
        /// </summary>
        public static GraphDoc doc;

        public void Import(string fileName, MainForm form, CultureInfo culture, ImportProgressForm progressForm, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Set on the worker thread so resource texts such as strings.Error are looked up in
            // the user's culture.
            Thread.CurrentThread.CurrentUICulture = culture;
            doc = new GraphDoc();
            try
            {
                XElement root;
                using (ZipFile zip = new ZipFile(fileName))
                {
                    // Only the first file entry in the archive is read; an archive with no file
                    // makes First throw, and the catch below turns that into the error text.
                    root = XDocument.Load(zip.GetInputStream(zip.Cast<ZipEntry>().First(z => z.IsFile))).Root;
                }
                // Coordinates are parsed with the import culture rather than the current one, so
                // they read the same whatever the user's locale.
                CultureInfo number = Utility.Common.GetP2ImportCulture();
                // The type is resolved by name with throwOnError set, so an unknown NodeType fails
                // the whole import; a missing CenterX or CenterY casts to null and makes
                // double.Parse throw.
                List<OldProjectNode> olds = root.Elements("Node").Select(n => new OldProjectNode
                {
                    NodeType = typeof(APUNode).Assembly.GetType("TorvoVo.nodes." + (string)n.Attribute("NodeType"), true),
                    ShapeId = (string)n.Attribute("ShapeId"),
                    CenterX = double.Parse((string)n.Attribute("CenterX"), number),
                    CenterY = double.Parse((string)n.Attribute("CenterY"), number),
                    Property = Properties(n),
                    Components = Components(n),
                    Receptens = n.Elements("Recepten").Select(r => new OldReceptenNode { Property = Properties(r), Components = Components(r) }).ToList(),
                    ChildShapeIds = n.Elements("ChildShapeId").Select(c => c.Value).ToList()
                }).ToList();
                List<OldProjectLink> links = root.Elements("Link").Select(l => new OldProjectLink
                {
                    ShapeId = (string)l.Attribute("ShapeId"),
                    FromNodeShapeId = (string)l.Attribute("FromNodeShapeId"),
                    FromNodePort = (string)l.Attribute("FromNodePort"),
                    ToNodeShapeId = (string)l.Attribute("ToNodeShapeId"),
                    ToNodePort = (string)l.Attribute("ToNodePort")
                }).ToList();

                // Keyed by ShapeId; a duplicate ShapeId makes Add throw and ends the import with
                // error text.
                Dictionary<string, APUNode> units = new Dictionary<string, APUNode>();
                for (int i = 0; i < olds.Count; i++)
                {
                    // Cancellation is checked before each unit; at this point nothing has been
                    // added to doc yet.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    APUNode unit = (APUNode)Activator.CreateInstance(olds[i].NodeType);
                    unit.BindPorpertyValue(olds[i]);
                    unit.BindStofValue(olds[i]);
                    unit.BindReceptenValue(olds[i]);
                    unit.Center = new PointF((float)olds[i].CenterX, (float)olds[i].CenterY);
                    units.Add(olds[i].ShapeId, unit);
                    // Unit creation covers 0 to 90 percent and the final report gives 100: with 3
                    // units the reports are 30, 60 and 90. With no units the loop does not run, so
                    // the division never sees zero.
                    worker.ReportProgress((i + 1) * 90 / olds.Count, unit.data.naam.propertyValue);
                }

                // a child unit lies in the sub-diagram of the unit naming it, the others in doc
                Dictionary<APUNode, GraphDoc> subDocs = new Dictionary<APUNode, GraphDoc>();
                foreach (OldProjectNode old in olds)
                {
                    // A unit named as a child by more than one parent goes only into the first
                    // such parent's sub-diagram.
                    OldProjectNode parent = olds.FirstOrDefault(p => p.ChildShapeIds.Contains(old.ShapeId));
                    GraphDoc target = doc;
                    // TryGetValue leaves target null when it fails, so the new GraphDoc is both
                    // stored and assigned; units with no parent keep doc.
                    if (parent != null && !subDocs.TryGetValue(units[parent.ShapeId], out target))
                    {
                        subDocs.Add(units[parent.ShapeId], target = new GraphDoc());
                    }
                    target.Add(units[old.ShapeId]);
                }
                foreach (OldProjectLink l in links)
                {
                    GraphLink link = new GraphLink();
                    // Ports are picked by zero-based position; a port text that is not a number
                    // makes int.Parse throw.
                    link.FromPort = units[l.FromNodeShapeId].Ports.ElementAt(int.Parse(l.FromNodePort));
                    link.ToPort = units[l.ToNodeShapeId].Ports.ElementAt(int.Parse(l.ToNodePort));
                    // The link goes into the document holding the from-unit, so a link between
                    // units of one sub-diagram stays in that sub-diagram.
                    units[l.FromNodeShapeId].Document.LinksLayer.Add(link);
                }
                // Only units placed directly in doc are visited here; nested units are reached
                // through the recursion in StoreSubDoc.
                foreach (APUNode unit in doc.OfType<APUNode>().ToList())
                {
                    StoreSubDoc(unit, subDocs);
                }
                worker.ReportProgress(100, "");
            }
            catch (Exception ex)
            {
                // Any failure, including a ShapeId missing from units, ends up here; with Result
                // set, the completion handler leaves the current document in place.
                e.Result = strings.Error + ": " + fileName + Environment.NewLine + ex.Message;
            }
        }

        // each property is [name, value, unit index]; the unit index may be left out
        private static List<string[]> Properties(XElement x)
        {
            return x.Elements("Property").Select(p => new[] { (string)p.Attribute("Name"), (string)p.Attribute("Value"), (string)p.Attribute("Unit") }).ToList();
        }

        /// <summary>
        /// Recurses through nested Component elements, so sub-components at any depth are kept.
        /// </summary>
        private static List<OldComponentNode> Components(XElement x)
        {
            return x.Elements("Component").Select(c => new OldComponentNode { Property = Properties(c), SubComponents = Components(c) }).ToList();
        }

        // the sub-diagram is kept in graphDocBuffer, as the unit editors keep it; deeper levels first
        private static void StoreSubDoc(APUNode unit, Dictionary<APUNode, GraphDoc> subDocs)
        {
            GraphDoc sub;
            // Units that have no children leave graphDocBuffer untouched.
            if (!subDocs.TryGetValue(unit, out sub)) return;
            // Children are stored first, so each child's graphDocBuffer is already set when
            // sub.Store writes the diagram that contains it.
            foreach (APUNode child in sub.OfType<APUNode>().ToList())
            {
                StoreSubDoc(child, subDocs);
            }
            MemoryStream buffer = new MemoryStream();
            sub.Store(buffer, "");
            unit.graphDocBuffer = buffer.ToArray();
        }
    }
}
