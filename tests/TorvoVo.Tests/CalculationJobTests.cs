/*
 * Drives the main form end to end. SetUp starts the form and installs an EventQueue as the
 * thread's synchronization context. Each test then builds a diagram in the view's document from
 * storage, pit, sewer and receiver nodes, invokes the form's calculation handlers by name and
 * reads their result grid. Modal dialogs are answered by scheduling a polling timer with WhenShown
 * before the call that opens them, since that call does not return until the dialog closes.
 * Calculate pumps the queued worker events until the result window is visible or 60 seconds pass.
 * TearDown disposes every other open form, stops the main form and restores the default context.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.DataUtils;
using TorvoVo.nodes;
using TorvoVo.Utility;
using TorvoVo.Utils;
using static TorvoVo.Tests.MainFormHarness;

namespace TorvoVo.Tests
{
    /// <summary>
    /// From the main window: substances (Analyse > Stoffen), the risk calculation
    /// (Analyse > Bereken risico's), its result window, and the hidden calculation with
    /// questionnaire, on the template's own frequencies.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class CalculationJobTests
    {
        /// <summary>
        /// Both fields are set anew in SetUp for each test. doc is the document behind the form's
        /// myView, so nodes added to it form the diagram the calculation handlers read.
        /// </summary>
        private MainForm form;
        private GraphDoc doc;

        [SetUp]
        public void StartMainForm()
        {
            form = Start();
            // With AutoInstall off, Windows Forms does not install its own context when later
            // controls are created. The EventQueue set next therefore stays current, and
            // BackgroundWorker events posted to it wait for events.Run.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(events);
            doc = (GraphDoc)Get<GraphView>(form, "myView").Document;
        }

        /// <summary>
        /// Brings the workers' progress and completion events back to the test thread, as the
        /// program's message loop does: Mono posts WinForms events to the thread that first made
        /// its synchronization context, which may be another fixture's thread.
        /// </summary>
        private class EventQueue : System.Threading.SynchronizationContext
        {
            private readonly System.Collections.Concurrent.ConcurrentQueue<Action> queue = new System.Collections.Concurrent.ConcurrentQueue<Action>();

            /// <summary>
            /// Posted callbacks are only queued here. Send is not overridden, so a Send still runs
            /// at once on the caller's thread.
            /// </summary>
            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                queue.Enqueue(() => d(state));
            }

            /// <summary>
            /// Drains the queue until it is empty, including callbacks queued by the ones it runs.
            /// It then lets the message loop handle pending messages, such as WhenShown timer ticks
            /// and forms being shown.
            /// </summary>
            public void Run()
            {
                Action a;
                while (queue.TryDequeue(out a))
                    a();
                Application.DoEvents();
            }
        }

        private readonly EventQueue events = new EventQueue();

        [TearDown]
        public void StopMainForm()
        {
            // ToArray takes a copy first, because disposing a form removes it from
            // Application.OpenForms and would break enumeration of the live collection.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Dispose();
            Stop(form);
            // Restores the defaults changed in SetUp, so later fixtures on this thread get the
            // usual Windows Forms context.
            WindowsFormsSynchronizationContext.AutoInstall = true;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
        }

        /// <summary>
        /// Runs act on the first shown form of type T while a modal dialog of the program runs.
        /// </summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks through the message loop, so it keeps firing inside the
            // modal loop of a dialog that a handler call blocks on. WhenShown must therefore be
            // called before that handler call.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // A form can be in OpenForms before it is shown, so only a visible one counts.
                // Until one appears, the tick just returns and polls again 50 ms later.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // The timer is disposed before act runs, so a tick while act is clicking cannot
                // find the same form and run act a second time.
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        private static void Click(Form f, string name)
        {
            // Searches only ToolStrips placed directly on the form, not nested ones. First throws
            // InvalidOperationException when no item has that name, which fails the test.
            f.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name).PerformClick();
        }

        private static void AddSubstance(forms.ManageComponents dialog, string name, string vlampunt, double dichtheid)
        {
            // The row filled below is whichever grid row is current after the add click, so this
            // relies on btnAddStof making the new row current. Find with true also searches nested
            // controls.
            Click(dialog, "btnAddStof");
            DataGridView grid = (DataGridView)dialog.Controls.Find("dgvComponents", true)[0];
            DataRow row = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            // Only the name, flash-point class and density vary between calls; every other
            // property and unit is the same for both substances.
            row["Name"] = name;
            row["Vlampunt"] = vlampunt;
            row["Dichtheid"] = dichtheid;
            row["DichtheidGuiUnit"] = "kg/m3";
            row["BZV"] = 1.0;
            row["MolecuulMassa"] = 100.0;
            row["Oplosbaarheid"] = 1.0;
            row["OplosbaarheidGuiUnit"] = "g/l";
            row["DampDruk"] = 100.0;
            row["DampDrukGuiUnit"] = "Pa";
            row["LC50Vis"] = 10.0;
            row["LC50VisGuiUnit"] = "mg/l";
            row["IC50Bacterie"] = 100.0;
            row["IC50BacterieGuiUnit"] = "mg/l";
        }

        /// <summary>Analyse > Stoffen: adds "olie" and "zuur" and accepts.</summary>
        private void AddSubstancesThroughStoffen()
        {
            // The action is scheduled before the Call below, which opens the modal Stoffen dialog
            // and does not return until btnAccept closes it.
            WhenShown<forms.ManageComponents>(dialog =>
            {
                AddSubstance(dialog, "olie", "K2", 850);
                AddSubstance(dialog, "zuur", "K4", 1800);
                Click(dialog, "btnAccept");
            });
            Call(form, "Tsmi_Stoffen_Click", null, EventArgs.Empty);
        }

        private void Link(IGoPort from, IGoPort to)
        {
            GraphLink link = new GraphLink();
            link.FromPort = from;
            link.ToPort = to;
            doc.Add(link);
        }

        private static BulkOpslagTankNode Tank(double olieVulling)
        {
            BulkOpslagTankNode tank = new BulkOpslagTankNode();
            OpslagTankData td = (OpslagTankData)tank.data;
            td.omschrijving.propertyValue = "tank";
            td.TypeOpslagtank.propertyValue = TOpslagType.Enkelwandig.ToString();
            td.HoogteVanDeTank.propertyValue = "10";
            td.HoogteGrondvlak.propertyValue = "0";
            td.DiameterGrootsteAansluiting.propertyValue = "0.1";
            td.BrandbeveiligingsSysteem.propertyValue = TBrandBeveiligingsSysteem.bbsGeen.ToString();
            td.Toezicht.propertyValue = TToezicht.toezicht_backup.ToString();
            td.Overvulbeveiliging.propertyValue = TOvervulBeveiliging.DubbelOnafhankelijk.ToString();
            // Adds two substance rows in this order: olie with the given fill in col02, then zuur
            // with 50. StoffenAddsSubstances expects StofRegister to follow this order. The olie
            // fill scales the released mass: 75 gives 12750 and 25 gives 4250.
            foreach (object[] stof in new[] { new object[] { "olie", olieVulling }, new object[] { "zuur", 50.0 } })
            {
                DataRow row = td.StoffenSubData.NewRow();
                row["col01"] = stof[0];
                row["col02"] = stof[1];
                row["col03"] = 100.0;
                td.StoffenSubData.Rows.Add(row);
            }
            return tank;
        }

        /// <summary>
        /// A filled-in storage unit whose tank holds olie and zuur, overflowing through a pit and a
        /// sewer into the given water system, every port linked.
        /// </summary>
        private static byte[] Stored(BulkOpslagTankNode tank)
        {
            // The tank is stored alone in a fresh document under the name sub, and the serialized
            // bytes become a storage unit's graphDocBuffer.
            GraphDoc sub = new GraphDoc();
            sub.Add(tank);
            MemoryStream buffer = new MemoryStream();
            sub.Store(buffer, "sub");
            return buffer.ToArray();
        }

        /// <summary>Stores the tank in the storage unit as accepting the unit's dialog does.</summary>
        private static void SetTank(BulkOpslagNode bulk, double olieVulling)
        {
            // Called on an existing unit, this replaces its stored tank. ResultWindowShowsRows
            // uses that to change the fill between two runs.
            bulk.graphDocBuffer = Stored(Tank(olieVulling));
            bulk.GetTankList();
        }

        private BulkOpslagNode Chain(APUNode end, double olieVulling, PutNode put = null)
        {
            // Builds the storage unit, pit, sewer and the given receiver, and adds all four to
            // doc. A caller may pass its own pit, such as a pump pit, but its data must derive
            // from ProteusUnitData or the cast below throws.
            BulkOpslagNode bulk = new BulkOpslagNode();
            SetTank(bulk, olieVulling);
            BulkOpslagData bd = (BulkOpslagData)bulk.data;
            bd.omschrijving.propertyValue = "opslag";
            // Both volumes are 0 and the surface is 1000. CalculateRefuses replaces Oppervlak with
            // NoData to make the diagram incomplete.
            bd.bergendVolume.propertyValue = "0";
            bd.bufferendVolume.propertyValue = "0";
            bd.Oppervlak.propertyValue = "1000";
            bd.Blusstof.propertyValue = TBlusStof.bsWater.ToString();
            put = put ?? new PutNode();
            RioolNode riool = new RioolNode();
            foreach (ProteusUnitNode n in new ProteusUnitNode[] { put, riool })
            {
                ProteusUnitData pd = (ProteusUnitData)n.data;
                pd.omschrijving.propertyValue = "doorvoer";
                pd.bergendVolume.propertyValue = "0";
                pd.bufferendVolume.propertyValue = "0";
            }
            end.data.omschrijving.propertyValue = "ontvanger";
            foreach (APUNode n in new APUNode[] { bulk, put, riool, end })
                doc.Add(n);
            // Every port of the storage unit feeds the pit's first port. Every port after the
            // first on the pit and on the sewer feeds the next node's first port. The first port
            // thus acts as the inlet and the rest as outlets, giving storage -> pit -> sewer ->
            // receiver.
            foreach (IGoPort p in bulk.Ports)
                Link(p, put.Ports.ElementAt(0));
            foreach (IGoPort p in put.Ports.Skip(1))
                Link(p, riool.Ports.ElementAt(0));
            foreach (IGoPort p in riool.Ports.Skip(1))
                Link(p, end.Ports.ElementAt(0));
            return bulk;
        }

        private static RWZINode Rwzi()
        {
            RWZINode rwzi = new RWZINode();
            RWZIData d = (RWZIData)rwzi.data;
            d.typeZuivering.propertyValue = TTypeRWZI.HoogBelast.ToString();
            d.TypeDoorstroming.propertyValue = TDoorstroming.GemengdeBatch.ToString();
            return rwzi;
        }

        private BulkOpslagNode BuildDiagram(double olieVulling)
        {
            // Builds two chains: the treatment-plant one with a fixed olie fill of 50, and the
            // river one with olieVulling, whose unit is returned. Changing that tank later leaves
            // the treatment-plant mass of 8500 unchanged.
            Chain(Rwzi(), 50);
            return Chain(new RivierNode(), olieVulling);
        }

        /// <summary>
        /// Starts the calculation with the given menu handler (by default Analyse > Bereken
        /// risico's, Alt+R) answering the name dialog, then waits for the result window that
        /// follows the progress window.
        /// </summary>
        private DataGridView Calculate(string handler = "Tsmi_BerekenRisWithoutQ_Click")
        {
            // Clearing both fields first stops a window left from an earlier run from satisfying
            // the checks below.
            Set(form, "resultForm", null);
            Set(form, "progressForm", null);
            AnswerDialogs(DialogResult.OK);
            Call(form, handler, null, EventArgs.Empty);
            // A missing progress form means the handler refused to start; the property error
            // message is then shown as the failure text.
            Assert.IsNotNull(Get<CalculationProgressForm>(form, "progressForm"), Calculation.GetPropertyErrorMessage());
            DateTime end = DateTime.Now.AddSeconds(60);
            CalculationResultForm result;
            // Worker progress and completion events arrive only through events.Run, so this loop
            // pumps them until the result window is visible, failing after 60 seconds.
            while ((result = Get<CalculationResultForm>(form, "resultForm")) == null || !result.Visible)
            {
                Assert.Less(DateTime.Now, end, "no result window");
                events.Run();
            }
            return (DataGridView)result.Controls.Find("dgvResult", true)[0];
        }

        private static double[] Masses(DataGridView grid, string stof, string sid)
        {
            // Column 4 holds the substance, column 0 the id matched against sid, and column 6 the
            // mass. Distinct collapses rows with equal masses, so two receivers give values such
            // as 12750 and 8500.
            return grid.Rows.Cast<DataGridViewRow>()
                .Where(r => (string)r.Cells[4].Value == stof && (string)r.Cells[0].Value == sid)
                .Select(r => Convert.ToDouble(r.Cells[6].Value)).Distinct().ToArray();
        }

        [Test]
        public void StoffenAddsSubstancesThatAUnitOffersAndCalculatesWith()
        {
            AddSubstancesThroughStoffen();

            // The density entered in the dialog must reach the component list and, through
            // GetAllStofs, the tank's register in row order.
            Assert.AreEqual(850.0, DataProvider.Components.Single(c => c.Name == "olie").Dichtheid);
            CollectionAssert.IsSubsetOf(new[] { "olie", "zuur" }, ManageComponentHelper.GetAllValidComponentName());
            BulkOpslagTankNode tank = Tank(75);
            tank.GetAllStofs();
            Assert.AreEqual(850.0, tank.StofRegister[0].stof.Dichtheid);
            Assert.AreEqual(1800.0, tank.StofRegister[1].stof.Dichtheid);
        }

        [Test]
        public void CalculateRefusesAnIncompleteDiagramAndRunsACompleteOne()
        {
            AddSubstancesThroughStoffen();
            BulkOpslagNode bulk = Chain(new RivierNode(), 75);
            ((BulkOpslagData)bulk.data).Oppervlak.propertyValue = TorvoVo.Resources.strings.NoData;
            // With Oppervlak set to NoData the handler must refuse: no progress form is created,
            // and the error message names the property.
            AnswerDialogs(DialogResult.OK);
            Call(form, "Tsmi_BerekenRisWithoutQ_Click", null, EventArgs.Empty);
            Assert.IsNull(Get<CalculationProgressForm>(form, "progressForm"));
            StringAssert.Contains("Oppervlak", Calculation.GetPropertyErrorMessage());

            ((BulkOpslagData)bulk.data).Oppervlak.propertyValue = "1000";
            // After the surface is repaired, cancelling the name dialog must still start nothing
            // before a full run is made.
            AnswerDialogs(DialogResult.Cancel);
            Call(form, "Tsmi_BerekenRisWithoutQ_Click", null, EventArgs.Empty);
            Assert.IsNull(Get<CalculationProgressForm>(form, "progressForm"));
            DataGridView rows = Calculate();
            Assert.IsNotEmpty(Masses(rows, "olie", "3"));
            // The worker must have finished by the time the result window shows.
            Assert.IsFalse(Get<BackgroundWorker>(form, "backgroundCalculationWorker").IsBusy);
        }

        [Test]
        public void APumpPitPassesTheSpillOnWithEachStepOnceInItsPath()
        {
            AddSubstancesThroughStoffen();
            PompPutNode pit = new PompPutNode();
            ((PompPutData)pit.data).capaciteitPomp.propertyValue = "1";
            Chain(new RivierNode(), 75, pit);

            // Column 8 holds each row's path as unit ids joined by "->".
            string[] paths = Calculate().Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[8].Value).ToArray();
            Assert.IsTrue(paths.Any(p => p.Contains(pit.UniqueId + "[D]->")), string.Join("\n", paths));
            foreach (string path in paths)
            {
                // Each step is cut at its first '[' to keep only the unit id, so "7[D]->8" gives 7
                // and 8. A step equal to the one before it means a unit repeated in a row.
                string[] steps = path.Split(new[] { "->" }, StringSplitOptions.None).Select(x => x.Split('[')[0]).ToArray();
                CollectionAssert.IsEmpty(steps.Where((x, i) => i > 0 && x == steps[i - 1]), path);
            }
        }

        [Test]
        public void CalculateReportsALoopAndStartsNothing()
        {
            // Two pits feed each other and form a cycle. No substances are added, and the run must
            // be refused with the loop reported in LoopPaths.
            PutNode a = new PutNode(), b = new PutNode();
            foreach (PutNode n in new[] { a, b })
            {
                ProteusUnitData pd = (ProteusUnitData)n.data;
                pd.omschrijving.propertyValue = "put";
                pd.bergendVolume.propertyValue = "0";
                pd.bufferendVolume.propertyValue = "0";
                doc.Add(n);
            }
            foreach (IGoPort p in a.Ports.Skip(1))
                Link(p, b.Ports.ElementAt(0));
            foreach (IGoPort p in b.Ports.Skip(1))
                Link(p, a.Ports.ElementAt(0));
            AnswerDialogs(DialogResult.OK);
            Call(form, "Tsmi_BerekenRisWithoutQ_Click", null, EventArgs.Empty);

            Assert.IsNull(Get<CalculationProgressForm>(form, "progressForm"));
            StringAssert.Contains(a.UniqueId, Calculation.LoopPaths[0]);
        }

        [Test]
        public void CancelEndsTheRunBeforeTheNextUnit()
        {
            AddSubstancesThroughStoffen();
            BuildDiagram(75);
            // Cancellation is requested on a fresh worker before RekenMR runs. The calculation,
            // run synchronously on this thread, therefore sees CancellationPending from the start.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            CalculationProgressForm progress = new CalculationProgressForm(worker);
            Set(form, "progressForm", progress);
            worker.CancelAsync();
            DoWorkEventArgs e = new DoWorkEventArgs(null);
            new Calculation().RekenMR(CultureInfo.CurrentUICulture, Get<GraphView>(form, "myView"), progress, worker, e);
            // The completion handler is called by hand, with Cancelled taken from e.Cancel as the
            // worker would report it.
            Call(form, "backgroundCalculationWorker_RunWorkerCompleted", worker, new RunWorkerCompletedEventArgs(null, null, e.Cancel));

            Assert.IsTrue(e.Cancel);
            // A cancelled run leaves no effects on any water-system unit and opens no waiting
            // form.
            Assert.IsEmpty(doc.OfType<WaterSystemUnitNode>().SelectMany(n => n.EffectContainer));
            Assert.IsNull(Get<WaitingForm>(form, "waitingForm"));

            // a worker that failed starts no result stage either
            Call(form, "backgroundCalculationWorker_RunWorkerCompleted", worker, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("run"), false));
            Assert.IsNull(Get<WaitingForm>(form, "waitingForm"));
            progress.Dispose();
        }

        [Test]
        public void ResultWindowShowsRowsFromTheInputsAndHidesColumns()
        {
            AddSubstancesThroughStoffen();
            BulkOpslagNode bulk = BuildDiagram(75);
            // The start time is set one second back, so a file written just as the run begins
            // still counts as not older than the start.
            DateTime start = DateTime.Now.AddSeconds(-1);
            DataGridView rows = Calculate();

            // Instantaneous failure releases the whole fill, 20 m3 × 850 kg/m3 times 75 % (to the
            // river) or 50 % (to the treatment plant).
            CollectionAssert.AreEquivalent(new[] { 12750.0, 8500.0 }, Masses(rows, "olie", "3"));
            // Every real row, not the grid's new-row placeholder, must carry a positive frequency
            // in column 5. Column 14 or 15 must show an effect from the treatment-plant chain.
            Assert.IsTrue(rows.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).All(r => Convert.ToDouble(r.Cells[5].Value) > 0), "a row without frequency");
            Assert.IsTrue(rows.Rows.Cast<DataGridViewRow>().Any(r => r.Cells[14].Value != null || r.Cells[15].Value != null), "no treatment-plant effect");
            Assert.GreaterOrEqual(File.GetLastWriteTime(CommonPath.GetUserReportPath(CommonPath.REPORT_IMG_MODEL)), start);
            Assert.GreaterOrEqual(File.GetLastWriteTime(CommonPath.GetUserLogPath(CalculationLog.LogFileName)), start);
            // The first menu of the result window lists the columns, and its seventh entry hides
            // column 6.
            ToolStripMenuItem columns = (ToolStripMenuItem)rows.FindForm().MainMenuStrip.Items[0];
            columns.DropDownItems[6].PerformClick();
            Assert.IsFalse(rows.Columns[6].Visible);

            // Only the river chain's fill changes, so its mass drops from 12750 to 4250 (20 m3 ×
            // 850 kg/m3 × 25 %), while the treatment-plant mass of 8500 stays.
            SetTank(bulk, 25);
            CollectionAssert.AreEquivalent(new[] { 4250.0, 8500.0 }, Masses(Calculate(), "olie", "3"));
        }

        [Test]
        public void QuestionnaireRunIsHiddenAndSetsTheFlagCalculationReads()
        {
            // Both questionnaire menu items are hidden, so that run is reached only by calling its
            // handler by name. The static flag it sets must be cleared again by an ordinary run.
            Assert.IsFalse(Get<ToolStripMenuItem>(form, "Tsmi_BerekenRisicos").Available);
            Assert.IsFalse(Get<ToolStripMenuItem>(form, "Tsmi_Questionnaire").Available);
            AddSubstancesThroughStoffen();
            BuildDiagram(75);
            Calculate("berekenRisicosToolStripMenuItem_Click");
            Assert.IsTrue(Calculation.CalculationWithQuestionnaire);

            Calculate();
            Assert.IsFalse(Calculation.CalculationWithQuestionnaire);
        }
    }
}
