/*
 * Tests the diagram model without a view. Add places a copy of a fresh RioolNode through
 * addCopyGoObject, and Connect links right port 0 of one node to the first port of another. The
 * tests store a document to a MemoryStream and load it back, group several changes into one
 * undoable transaction, and check that a copied node shares nothing with its source.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Northwoods.Go;
using NUnit.Framework;
using TorvoVo.nodes;

namespace TorvoVo.Tests
{
    // The diagram model through the program's GraphDoc, GraphLink and a unit (a sewer: one left
    // port, three right ports).
    [TestFixture]
    public class GoModelTests
    {
        private static GoGeneralNode Add(GraphDoc doc, float x, float y)
        {
            // addCopyGoObject returns the copy that was placed in the document, not the prototype
            // passed in.
            return (GoGeneralNode)doc.addCopyGoObject(new RioolNode(), new PointF(x, y));
        }

        private static GraphLink Connect(GraphDoc doc, GoGeneralNode from, GoGeneralNode to)
        {
            GraphLink link = new GraphLink();
            link.FromPort = from.GetRightPort(0);
            // The first port is the unit's single left port; "as" yields null if it is not a
            // GoGeneralNodePort.
            link.ToPort = to.Ports.First() as GoGeneralNodePort;
            doc.Add(link);
            return link;
        }

        [Test]
        public void StoreAndLoad_KeepNodesPortsLinksAndLayers()
        {
            GraphDoc doc = new GraphDoc();
            GoGeneralNode a = Add(doc, 50, 50);
            GoGeneralNode b = Add(doc, 250, 80);
            Connect(doc, a, b);

            MemoryStream stream = new MemoryStream();
            doc.Store(stream, "project");
            // The stream is rewound so that Load reads from the start of what Store wrote.
            stream.Position = 0;
            GraphDoc loaded = GraphDoc.Load(stream, "project");

            // Loaded nodes are new objects, so they are matched to the originals by PartID.
            GoGeneralNode la = loaded.OfType<RioolNode>().Single(n => n.PartID == a.PartID);
            GoGeneralNode lb = loaded.OfType<RioolNode>().Single(n => n.PartID == b.PartID);
            GraphLink link = loaded.OfType<GraphLink>().Single();
            Assert.AreEqual("Links", link.Layer.Identifier);
            Assert.AreSame(loaded.LinksLayer, link.Layer);
            Assert.AreSame(la.GetRightPort(0), link.FromPort);
            Assert.AreSame(lb, link.ToNode);
            Assert.AreEqual(1, lb.Ports.First().LinksCount);
            // Four ports: one left port and three right ports.
            Assert.AreEqual(4, la.Ports.Count);
            // A document that has just been loaded counts as unmodified.
            Assert.IsFalse(loaded.IsModified);
        }

        [Test]
        public void Transaction_UndoesAndRedoesAsOneStep()
        {
            GraphDoc doc = new GraphDoc();
            GoGeneralNode a = Add(doc, 50, 50);
            GoGeneralNode b = Add(doc, 250, 80);
            PointF start = a.Position;
            string name = a.Text;

            doc.StartTransaction();
            a.Position = new PointF(400, 400);
            a.Text = "renamed";
            GraphLink link = Connect(doc, a, b);
            // The move, the rename and the added link become one undo step named "several".
            doc.FinishTransaction("several");

            Assert.AreEqual("several", doc.UndoManager.UndoPresentationName);
            doc.Undo();
            Assert.AreEqual(start, a.Position);
            Assert.AreEqual(name, a.Text);
            Assert.IsNull(link.Document);
            Assert.AreEqual(0, b.Ports.First().LinksCount);
            // After the undo, the next step down is the placing of b, which addCopyGoObject names
            // "AddCopy Object".
            Assert.AreEqual("AddCopy Object", doc.UndoManager.UndoPresentationName);

            doc.Redo();
            Assert.AreEqual(new PointF(400, 400), a.Position);
            Assert.AreEqual("renamed", a.Text);
            Assert.AreSame(doc, link.Document);
            Assert.AreSame(b, link.ToNode);
        }

        [Test]
        public void AddCopy_GivesAnIndependentCopy()
        {
            GraphDoc doc = new GraphDoc();
            GoGeneralNode a = Add(doc, 50, 50);
            GoGeneralNode b = Add(doc, 250, 80);
            Connect(doc, a, b);

            string name = a.Text;
            GoGeneralNode copy = (GoGeneralNode)doc.addCopyGoObject(a, new PointF(100, 300));
            // The copy is placed with its icon's center at the given point.
            Assert.AreEqual(new PointF(100, 300), copy.Icon.Center);
            copy.Text = "copy";
            copy.GetRightPort(1).BrushColor = Color.Red;
            copy.Position = new PointF(500, 500);

            Assert.AreNotEqual(a.PartID, copy.PartID);
            Assert.AreEqual(name, a.Text);
            Assert.AreNotEqual(Color.Red, a.GetRightPort(1).BrushColor);
            Assert.AreEqual(new PointF(50, 50), a.Icon.Center);
            Assert.IsInstanceOf<RioolNode>(copy);
            Assert.AreEqual(4, copy.Ports.Count);
            // Links are not copied: the copy's port 0 has none, while the source keeps its one
            // link.
            Assert.AreEqual(0, copy.GetRightPort(0).LinksCount);
            Assert.AreEqual(1, a.GetRightPort(0).LinksCount);
        }
    }
}
