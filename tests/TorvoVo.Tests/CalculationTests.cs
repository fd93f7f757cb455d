/*
 * These tests run the risk calculation end to end on small diagrams built in code. BuildChain
 * serialises a one-tank diagram into a bulk storage node's buffer and links that node through a
 * pit to a river. Run reloads the database and the one-component table through InitData, puts the
 * diagram in a view and calls RekenMR directly. The event args' Result stays null when the run
 * succeeds and otherwise holds the message that stopped it. The loop test calls the static
 * PathIsLoop on a two-unit chain and on a two-unit cycle.
 */
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.nodes;
using TorvoVo.Utils;

namespace TorvoVo.Tests
{
    /// <summary>
    /// InitDB, called from InitData, is not declared here and is inherited from the NUnitTest base
    /// class.
    /// </summary>
    [TestFixture]
    public class CalculationTests : TorvoVo.test.NUnitTest
    {
        /// <summary>
        /// Only the link is added to doc; the caller adds the nodes that own the two ports.
        /// </summary>
        private static void Link(GraphDoc doc, IGoPort from, IGoPort to)
        {
            GraphLink link = new GraphLink();
            link.FromPort = from;
            link.ToPort = to;
            doc.Add(link);
        }

        // The diagram is built before a view shows it, as after opening a project.
        private static GraphView Show(GraphDoc doc)
        {
            GraphView view = new GraphView();
            // Both RekenMR and PathIsLoop take the view rather than the document, so every diagram
            // is attached to a fresh view first.
            view.Document = doc;
            return view;
        }

        // A bulk storage whose one tank holds one floating substance, overflowing through a pit
        // into a river.
        private static RivierNode BuildChain(GraphDoc doc, string tankVolume)
        {
            BulkOpslagTankNode tank = new BulkOpslagTankNode();
            OpslagTankData td = (OpslagTankData)tank.data;
            // Every property is held as a string, so the enum value is stored by its name.
            td.TypeOpslagtank.propertyValue = TOpslagType.EenvoudigeBeschermwand.ToString();
            td.Volume.propertyValue = tankVolume;
            td.HoogteVanDeTank.propertyValue = "10";
            td.HoogteGrondvlak.propertyValue = "0";
            td.DiameterGrootsteAansluiting.propertyValue = "0.1";
            // Column col01 names the component, which must match the "olie" entry that InitData
            // registers; col02 and col03 are both set to 1.
            DataRow row = td.StoffenSubData.NewRow();
            row["col01"] = "olie";
            row["col02"] = 1;
            row["col03"] = 1;
            td.StoffenSubData.Rows.Add(row);
            // The tank lives in its own diagram, which is serialised; the bulk storage keeps only
            // the resulting bytes in graphDocBuffer.
            GraphDoc sub = new GraphDoc();
            sub.Add(tank);
            MemoryStream buffer = new MemoryStream();
            sub.Store(buffer, "sub");

            BulkOpslagNode bulk = new BulkOpslagNode();
            bulk.graphDocBuffer = buffer.ToArray();
            ((BulkOpslagData)bulk.data).Oppervlak.propertyValue = "1000";
            ((BulkOpslagData)bulk.data).bergendVolume.propertyValue = "0";
            PutNode put = new PutNode();
            ((PutData)put.data).bergendVolume.propertyValue = "0";
            RivierNode river = new RivierNode();
            doc.Add(bulk);
            doc.Add(put);
            doc.Add(river);
            // Port indexes: the bulk storage's port 0 feeds the pit's port 0, and the pit's port 1
            // feeds the river's port 0.
            Link(doc, bulk.Ports.ElementAt(0), put.Ports.ElementAt(0));
            Link(doc, put.Ports.ElementAt(1), river.Ports.ElementAt(0));
            return river;
        }

        private DoWorkEventArgs Run(GraphDoc doc)
        {
            // The database and components are set up again on every call, so a test that runs
            // twice starts from the same data each time.
            InitData();
            // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
            // true, so progress reports from RekenMR can't stop the run.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            DoWorkEventArgs e = new DoWorkEventArgs(null);
            // RekenMR is called directly rather than through RunWorkerAsync, so it runs
            // synchronously and e.Result is final once it returns.
            new Calculation().RekenMR(CultureInfo.CurrentUICulture, Show(doc), null, worker, e);
            return e;
        }

        private void InitData()
        {
            InitDB();
            CommonPath.Initialize();
            // The component table is replaced with a single entry whose ID 1 and name "olie" match
            // the tank's substance row.
            DataProvider.Components = new[] { new Components { Name = "olie", ComponentID = 1, Vlampunt = "K3", Dichtheid = 800, Oplosbaarheid = 1, BZV = 0, DampDruk = 100, MolecuulMassa = 0.2 } };
        }

        [Test]
        public void StoredSpillReachesTheRiverWithEffects()
        {
            GraphDoc doc = new GraphDoc(), larger = new GraphDoc();
            RivierNode river = BuildChain(doc, "20"), largerRiver = BuildChain(larger, "40");
            Assert.IsNull(Run(doc).Result);
            Assert.IsNotEmpty(river.QmftContainer);
            // Every result entry must have positive F, M, V and T.
            Assert.IsTrue(river.QmftContainer.All(q => q.F > 0 && q.M > 0 && q.V > 0 && q.T > 0));
            Assert.IsNotEmpty(river.EffectContainer);
            double mass = river.QmftContainer.Sum(q => q.M);

            Assert.IsNull(Run(larger).Result);
            // Doubling the tank volume from 20 to 40 must double the mass reaching the river,
            // within a relative tolerance: a mass of 5 expects 10 ± 0.000005.
            Assert.AreEqual(2 * mass, largerRiver.QmftContainer.Sum(q => q.M), 1e-6 * mass);
        }

        [Test]
        public void AnErrorInAUnitEndsTheRunWithItsMessage()
        {
            GraphDoc doc = new GraphDoc();
            RivierNode river = BuildChain(doc, "20");
            ((BulkOpslagData)doc.OfType<BulkOpslagNode>().Single().data).Oppervlak.propertyValue = "1";
            Assert.AreEqual(TorvoVo.Resources.CalculationMSG.TankSurfaceError, Run(doc).Result);
            Assert.IsEmpty(river.QmftContainer);
        }

        [Test]
        public void PathIsLoopFindsTwoUnitsLinkedBothWays()
        {
            GraphDoc chain = new GraphDoc(), loop = new GraphDoc();
            // The chain runs a to b only. The loop links c to d and d back to c.
            PutNode a = new PutNode(), b = new PutNode(), c = new PutNode(), d = new PutNode();
            chain.Add(a);
            chain.Add(b);
            Link(chain, a.Ports.ElementAt(1), b.Ports.ElementAt(0));
            loop.Add(c);
            loop.Add(d);
            Link(loop, c.Ports.ElementAt(1), d.Ports.ElementAt(0));
            Link(loop, d.Ports.ElementAt(1), c.Ports.ElementAt(0));

            Assert.IsFalse(Calculation.PathIsLoop(Show(chain)));
            Assert.IsTrue(Calculation.PathIsLoop(Show(loop)));
            // PathIsLoop leaves the paths it finds in the static LoopPaths, and the first of these
            // names c.
            StringAssert.Contains(c.UniqueId, Calculation.LoopPaths[0]);
        }
    }
}
