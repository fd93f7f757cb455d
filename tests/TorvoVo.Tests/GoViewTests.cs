/*
 * Drives the main window's diagram view (a GraphView with a GraphDoc) with simulated mouse input:
 * a link drawn between two units' ports, the direction and single-link rules of ports, and
 * printing the diagram page by page with the view's page numbers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.nodes;

namespace TorvoVo.Tests
{
    /// <summary>
    /// MainFormFixture supplies the view used by every test here.
    /// </summary>
    [TestFixture]
    public class GoViewTests : MainFormFixture
    {
        [SetUp]
        public void NewDocument() { view.Document = new GraphDoc(); }

        private APUNode Place(APUNode prototype, float x, float y)
        {
            return (APUNode)view.Doc.addCopyGoObject(prototype, new PointF(x, y));
        }

        private static GoGeneralNodePort InPort(APUNode unit)
        {
            // The first port of a unit is its input port.
            return (GoGeneralNodePort)unit.Ports.First();
        }

        private void Mouse(string handler, int clicks, Point p)
        {
            // The harness calls the view's mouse handler with a left-button event at view
            // coordinates, so no real input or focus is needed.
            MainFormHarness.Call(view, handler, new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0));
        }

        private void Drag(GoObject from, GoObject to)
        {
            // Mouse events use view coordinates, so the port centers are converted from document
            // coordinates.
            Point a = view.ConvertDocToView(from.Center), b = view.ConvertDocToView(to.Center);
            Mouse("OnMouseDown", 1, a);
            // A move halfway lets the view start a drag before the pointer reaches the target.
            Mouse("OnMouseMove", 0, new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2));
            Mouse("OnMouseMove", 0, b);
            Mouse("OnMouseUp", 1, b);
        }

        [Test]
        public void DrawingFromAnOutputPortToAnInputPortLinksTheUnits()
        {
            APUNode sewer = Place(new RioolNode(), 50, 50), estuary = Place(new EstuariumNode(), 300, 150);
            Drag(sewer.GetRightPort(0), InPort(estuary));

            GraphLink link = view.Document.OfType<GraphLink>().Single();
            Assert.AreSame(sewer.GetRightPort(0), link.FromPort);
            Assert.AreSame(InPort(estuary), link.ToPort);
            Assert.AreSame(view.Document.LinksLayer, link.Layer);
        }

        [Test]
        public void ALinkDrawnFromAnInputPortStartsAtTheOutputPort()
        {
            APUNode sewer = Place(new RioolNode(), 50, 50), estuary = Place(new EstuariumNode(), 300, 150);
            // The drag starts on the input port, yet the link still runs from the output port to
            // the input port.
            Drag(InPort(estuary), sewer.GetRightPort(1));

            GraphLink link = view.Document.OfType<GraphLink>().Single();
            Assert.AreSame(sewer.GetRightPort(1), link.FromPort);
            Assert.AreSame(InPort(estuary), link.ToPort);
        }

        [Test]
        public void AnOccupiedSingleLinkPortTakesNoSecondLink()
        {
            APUNode sewer = Place(new RioolNode(), 50, 50);
            APUNode first = Place(new EstuariumNode(), 300, 50), second = Place(new EstuariumNode(), 300, 200);
            Drag(sewer.GetRightPort(0), InPort(first));
            // The second drag ends on output port 0, which already has a link, so no link is made.
            Drag(InPort(second), sewer.GetRightPort(0));

            Assert.AreEqual(1, view.Document.OfType<GraphLink>().Count());
            Assert.AreEqual(0, InPort(second).LinksCount);
        }

        // Mono's PrintDocument.Print needs an installed printer, so the test runs the print loop
        // of a PrintController itself: each page is drawn into a bitmap.
        private List<Bitmap> PrintToBitmaps()
        {
            // OnBeginPrint and OnPrintPage are protected, so they are called through reflection in
            // the order a PrintController uses.
            PrintDocument document = (PrintDocument)MainFormHarness.Call(view, "CreatePrintDocument");
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(PrintDocument).GetMethod("OnBeginPrint", flags).Invoke(document, new object[] { new PrintEventArgs() });
            List<Bitmap> pages = new List<Bitmap>();
            PrintPageEventArgs page;
            do
            {
                // The page is 850 by 1100 hundredths of an inch, with a 100 margin on each side,
                // so the margin bounds run from 100 to 750 across and from 100 to 1000 down.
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

        private static bool Drawn(Bitmap page, Rectangle area)
        {
            // Every second pixel in each direction is sampled; any pixel that is not white counts
            // as drawn.
            for (int x = area.Left; x < area.Right; x += 2)
                for (int y = area.Top; y < area.Bottom; y += 2)
                    if (page.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) return true;
            return false;
        }

        [Test]
        public void PrintingADiagramGivesAPageWithTheUnitAndThePageNumber()
        {
            Place(new RioolNode(), 50, 50);
            List<Bitmap> pages = PrintToBitmaps();

            Assert.AreEqual(1, pages.Count);
            Assert.IsTrue(Drawn(pages[0], new Rectangle(100, 100, 650, 300)), "the unit");
            // The strip from y 1000 to 1030 lies just below the margin bounds, where the page
            // number is expected.
            Assert.IsTrue(Drawn(pages[0], new Rectangle(100, 1000, 650, 30)), "the page number under the margin");
        }

        [Test]
        public void ADiagramWiderThanAPageIsPrintedOnMorePages()
        {
            Place(new RioolNode(), 0, 0);
            // A unit at x 1000 lies beyond the 650-wide printable area, so the diagram needs a
            // second page.
            Place(new EstuariumNode(), 1000, 0);
            List<Bitmap> pages = PrintToBitmaps();

            Assert.AreEqual(2, pages.Count);
            Assert.IsTrue(Drawn(pages[1], new Rectangle(100, 1000, 650, 30)), "the second page's number");
        }
    }
}
