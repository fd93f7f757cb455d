/*
 * Drives the diagram view with simulated mouse input: a link drawn between two units' ports, the
 * direction rule and the single-link rule of ports, and printing a diagram page by page.
 * (The program's GraphView does not compile yet, so these run on the view it derives from.)
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Northwoods.Go;
using NUnit.Framework;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class GoViewTests
    {
        private class TestView : GoView
        {
            public int Decorations;

            public void Drag(PointF from, PointF to)
            {
                Point a = ConvertDocToView(from), b = ConvertDocToView(to);
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, (a.X + b.X) / 2, (a.Y + b.Y) / 2, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
            }

            public PrintDocument MakePrintDocument() { return CreatePrintDocument(); }

            protected override void PrintDecoration(Graphics g, PrintPageEventArgs e, int hpnum, int hpmax, int vpnum, int vpmax)
            {
                Decorations++;
            }
        }

        private TestView view;

        [SetUp]
        public void SetUp()
        {
            view = new TestView();
            view.Document.UndoManager = new GoUndoManager();
        }

        [TearDown]
        public void TearDown() { view.Dispose(); }

        private GoGeneralNode AddUnit(float x, float y, int inPorts, int outPorts)
        {
            GoGeneralNode unit = new GoGeneralNode();
            unit.Initialize(null, "", "", "unit", inPorts, outPorts);
            unit.Icon.Size = new SizeF(40, 40);
            unit.Position = new PointF(x, y);
            view.Document.Add(unit);
            return unit;
        }

        // the first left (input) port: left ports come first
        private static GoGeneralNodePort InPort(GoGeneralNode unit)
        {
            return (GoGeneralNodePort)unit.Ports.First();
        }

        [Test]
        public void DrawingFromAnOutputPortToAnInputPortLinksThem()
        {
            GoGeneralNode a = AddUnit(50, 50, 0, 3), b = AddUnit(250, 120, 1, 0);
            view.Drag(a.GetRightPort(1).Center, InPort(b).Center);

            IGoLink link = view.Document.OfType<IGoLink>().Single();
            Assert.AreSame(a.GetRightPort(1), link.FromPort);
            Assert.AreSame(InPort(b), link.ToPort);
            Assert.AreSame(view.Document.LinksLayer, link.GoObject.Layer);
        }

        [Test]
        public void ALinkDrawnFromAnInputPortStartsAtTheOutputPort()
        {
            GoGeneralNode a = AddUnit(50, 50, 0, 1), b = AddUnit(250, 120, 1, 0);
            view.Drag(InPort(b).Center, a.GetRightPort(0).Center);

            IGoLink link = view.Document.OfType<IGoLink>().Single();
            Assert.AreSame(a.GetRightPort(0), link.FromPort);
            Assert.AreSame(InPort(b), link.ToPort);
        }

        [Test]
        public void ASingleLinkPortRefusesASecondLink()
        {
            GoGeneralNode a = AddUnit(50, 50, 0, 1), b = AddUnit(250, 50, 1, 0), c = AddUnit(250, 150, 1, 0);
            a.GetRightPort(0).IsValidSingleLink = true;
            view.Drag(a.GetRightPort(0).Center, InPort(b).Center);
            view.Drag(InPort(c).Center, a.GetRightPort(0).Center);

            Assert.AreEqual(1, view.Document.OfType<IGoLink>().Count());
            Assert.AreEqual(0, InPort(c).LinksCount);
        }

        // Mono's PrintDocument.Print needs an installed printer, so the test runs the print loop
        // of a PrintController itself: each page is drawn into a bitmap.
        private static List<Bitmap> PrintToBitmaps(PrintDocument document)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(PrintDocument).GetMethod("OnBeginPrint", flags).Invoke(document, new object[] { new PrintEventArgs() });
            List<Bitmap> pages = new List<Bitmap>();
            PrintPageEventArgs page;
            do
            {
                Bitmap bitmap = new Bitmap(850, 1100);
                pages.Add(bitmap);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    page = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    typeof(PrintDocument).GetMethod("OnPrintPage", flags).Invoke(document, new object[] { page });
                }
            } while (page.HasMorePages && pages.Count < 100);
            return pages;
        }

        [Test]
        public void PrintingADiagramGivesAPage()
        {
            AddUnit(50, 50, 0, 1);
            List<Bitmap> pages = PrintToBitmaps(view.MakePrintDocument());

            Assert.AreEqual(1, pages.Count);
            Assert.AreEqual(1, view.Decorations);
            bool drawn = false;
            for (int x = 100; x < 750 && !drawn; x += 2)
                for (int y = 100; y < 400 && !drawn; y += 2)
                    drawn = pages[0].GetPixel(x, y).ToArgb() != Color.White.ToArgb();
            Assert.IsTrue(drawn, "the unit is drawn on the page");
        }

        [Test]
        public void ADiagramWiderThanAPageIsPrintedOnMorePagesEachDecorated()
        {
            AddUnit(0, 0, 0, 1);
            AddUnit(1000, 0, 1, 0);
            List<Bitmap> pages = PrintToBitmaps(view.MakePrintDocument());

            Assert.AreEqual(2, pages.Count);
            Assert.AreEqual(2, view.Decorations);
        }
    }
}
