// Stand-in for GoDiagram's mouse tools, written from the program's calls: the view hands a mouse
// press to the first registered tool whose CanStart is true; that tool then gets the moves and the
// release. Built in: relinking, drawing a new link, dragging (move, Ctrl-copy, click selection)
// and rubber-band selection on the background.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Northwoods.Go
{
    public class GoTool : IGoTool
    {
        public GoTool(GoView view) { View = view; }
        public GoView View { get; private set; }
        public GoInputEventArgs LastInput { get { return View.LastInput; } }
        public GoSelection Selection { get { return View.Selection; } }
        public bool Shift { get { return (LastInput.Modifiers & Keys.Shift) != 0; } }
        public bool Control { get { return (LastInput.Modifiers & Keys.Control) != 0; } }
        public virtual bool CanStart() { return false; }
        public virtual void Start() { }
        public virtual void Stop() { }
        public virtual void DoMouseDown() { }
        public virtual void DoMouseMove() { }
        public virtual void DoMouseUp() { }
        // draws the tool's feedback, in view coordinates
        internal virtual void PaintTool(Graphics g) { }

        internal bool MovedFrom(Point start)
        {
            Point p = LastInput.ViewPoint;
            return Math.Abs(p.X - start.X) > 2 || Math.Abs(p.Y - start.Y) > 2;
        }
    }

    public class GoToolDragging : GoTool
    {
        private GoObject myHit;
        private bool myWasSelected, myToggle, myMoving, myCopying;
        private Point myStartView;
        private PointF myStartDoc, myOrigin;
        private GoSelection myMoved;

        public GoToolDragging(GoView view) : base(view) { }

        public override bool CanStart()
        {
            return LastInput.Buttons == MouseButtons.Left && View.PickObject(true, false, LastInput.DocPoint, true) != null;
        }

        public override void DoMouseDown()
        {
            myHit = View.PickObject(true, false, LastInput.DocPoint, true);
            myStartView = LastInput.ViewPoint;
            myStartDoc = LastInput.DocPoint;
            myMoving = myCopying = myToggle = false;
            myWasSelected = Selection.Contains(myHit);
            if (!myWasSelected)
            {
                if (Shift || Control) Selection.Add(myHit);
                else Selection.Select(myHit);
            }
            else if (Control) myToggle = true;
        }

        public override void DoMouseMove()
        {
            if (!myMoving)
            {
                if (!MovedFrom(myStartView) || !View.CanInsertObjects()) return;
                myMoving = true;
                View.StartTransaction();
                if (Control && View.CanCopyObjects())
                {
                    List<GoObject> copies = View.Document.CopyFromCollection(ComputeEffectiveSelection(Selection, false), SizeF.Empty);
                    Selection.Clear();
                    foreach (GoObject c in copies) Selection.Add(c);
                    myCopying = true;
                    View.RaiseSelectionCopied();
                }
                myMoved = ComputeEffectiveSelection(Selection, true);
                if (myMoved.Primary == null) return;
                myOrigin = myMoved.Primary.Position;
            }
            if (myMoved == null || myMoved.Primary == null) return;
            PointF target = new PointF(myOrigin.X + LastInput.DocPoint.X - myStartDoc.X, myOrigin.Y + LastInput.DocPoint.Y - myStartDoc.Y);
            if (View.GridSnapDrag == GoViewSnapStyle.Jump) target = View.SnapPoint(target);
            PointF now = myMoved.Primary.Position;
            View.MoveSelection(myMoved, new SizeF(target.X - now.X, target.Y - now.Y), false);
        }

        public override void DoMouseUp()
        {
            if (myMoving)
            {
                View.FinishTransaction(myCopying ? "Copy Selection" : "Move Selection");
                return;
            }
            if (myToggle)
            {
                Selection.Remove(myHit);
                return;
            }
            GoText text = View.PickObject(true, false, LastInput.DocPoint, false) as GoText;
            View.RaiseObjectSingleClicked(myHit);
            if (myWasSelected && text != null && text.Editable && Selection.First == Selection.Last) View.StartEditing(text);
        }

        public override void Stop()
        {
            myHit = null;
            myMoved = null;
        }

        // the nodes without a chosen ancestor, plus the links whose two ends lie in the set
        public virtual GoSelection ComputeEffectiveSelection(IGoCollection coll, bool move)
        {
            List<GoObject> items = new List<GoObject>(coll);
            GoSelection result = new GoSelection();
            foreach (GoObject o in items)
                if (!GoView.HasAncestorIn(o, items) && !result.Contains(o)) result.Add(o);
            List<GoObject> chosen = new List<GoObject>(result);
            foreach (GoObject o in chosen)
            {
                GoNode node = o as GoNode;
                if (node == null) continue;
                foreach (IGoLink link in node.Links)
                {
                    GoObject other = link.GetOtherNode(node) as GoObject;
                    if (other != null && !result.Contains(link.GoObject) && !GoView.HasAncestorIn(link.GoObject, chosen)
                        && (chosen.Contains(other) || GoView.HasAncestorIn(other, chosen)))
                        result.Add(link.GoObject);
                }
            }
            return result;
        }
    }

    internal class GoToolRubberBanding : GoTool
    {
        private Point myStart;
        private Rectangle myBox;

        public GoToolRubberBanding(GoView view) : base(view) { }

        public override bool CanStart()
        {
            return LastInput.Buttons == MouseButtons.Left && View.PickObject(true, false, LastInput.DocPoint, true) == null;
        }

        public override void DoMouseDown()
        {
            myStart = LastInput.ViewPoint;
            myBox = Rectangle.Empty;
        }

        public override void DoMouseMove()
        {
            if (myBox.IsEmpty && !MovedFrom(myStart)) return;
            Point p = LastInput.ViewPoint;
            myBox = Rectangle.FromLTRB(Math.Min(p.X, myStart.X), Math.Min(p.Y, myStart.Y), Math.Max(p.X, myStart.X), Math.Max(p.Y, myStart.Y));
            View.Invalidate();
        }

        public override void DoMouseUp()
        {
            bool extend = Shift || Control;
            if (!extend) Selection.Clear();
            if (myBox.IsEmpty)
            {
                View.RaiseBackgroundSingleClicked();
                return;
            }
            PointF a = View.ConvertViewToDoc(myBox.Location), b = View.ConvertViewToDoc(new Point(myBox.Right, myBox.Bottom));
            RectangleF r = RectangleF.FromLTRB(a.X, a.Y, b.X, b.Y);
            foreach (GoLayer layer in View.Document.Layers)
                if (layer.AllowView)
                    foreach (GoObject o in layer)
                        if (o.Visible && o.Selectable && r.Contains(o.Bounds) && !Selection.Contains(o)) Selection.Add(o);
        }

        internal override void PaintTool(Graphics g)
        {
            if (myBox.IsEmpty) return;
            using (Pen pen = new Pen(Color.Black, 1) { DashStyle = DashStyle.Dot }) g.DrawRectangle(pen, myBox);
        }
    }

    public class GoToolLinking : GoTool
    {
        protected PointF myAnchor;

        public GoToolLinking(GoView view) : base(view) { }

        protected IGoPort PickPort(PointF p)
        {
            for (GoObject o = View.PickObject(true, false, p, false); o != null; o = o.Parent)
                if (o is IGoPort) return (IGoPort)o;
            return null;
        }

        // a port may take one more link unless it is a single-link port that has one already
        protected static bool HasRoom(IGoPort port, IGoLink except)
        {
            GoPort p = port as GoPort;
            if (p == null || !p.IsValidSingleLink || p.LinksCount == 0) return true;
            foreach (IGoLink l in p.Links) if (l != except) return false;
            return true;
        }

        protected static GoObject NodeOf(IGoPort port)
        {
            for (GoObject o = ((GoObject)port).Parent; o != null; o = o.Parent) if (o is IGoNode) return o;
            return null;
        }

        // an output port is one of the right ports of a general node
        protected static bool IsOutput(IGoPort port)
        {
            GoGeneralNode node = ((GoObject)port).Parent as GoGeneralNode;
            if (node == null) return false;
            for (int i = 0; node.GetRightPort(i) != null; i++) if (node.GetRightPort(i) == port) return true;
            return false;
        }

        protected bool IsValidLink(IGoPort from, IGoPort to, IGoLink except)
        {
            if (from == null || to == null || from == to || !((GoPort)to).IsValidTo || !HasRoom(to, except) || !HasRoom(from, except) || NodeOf(from) == NodeOf(to)) return false;
            foreach (IGoLink l in ((GoPort)from).Links)
                if (l != except && ((l.FromPort == from && l.ToPort == to) || (l.FromPort == to && l.ToPort == from))) return false;
            return true;
        }

        internal override void PaintTool(Graphics g)
        {
            using (Pen pen = new Pen(Color.Blue, 2) { DashStyle = DashStyle.Dash })
                g.DrawLine(pen, View.ConvertDocToView(myAnchor), LastInput.ViewPoint);
        }

        public override void DoMouseMove() { View.Invalidate(); }
    }

    public class GoToolLinkingNew : GoToolLinking
    {
        private IGoPort myOrigin;

        public GoToolLinkingNew(GoView view) : base(view) { }

        public override bool CanStart()
        {
            if (LastInput.Buttons != MouseButtons.Left || !View.CanInsertObjects()) return false;
            GoPort port = PickPort(LastInput.DocPoint) as GoPort;
            return port != null && port.CanLinkFrom();
        }

        public override void DoMouseDown()
        {
            myOrigin = PickPort(LastInput.DocPoint);
            myAnchor = ((GoObject)myOrigin).Center;
        }

        public override void DoMouseUp()
        {
            IGoPort from = myOrigin, to = PickPort(LastInput.DocPoint);
            if (to != null && !IsOutput(from) && IsOutput(to)) { from = to; to = myOrigin; }
            if (!IsValidLink(from, to, null)) return;
            View.StartTransaction();
            IGoLink link = CreateLink(from, to);
            View.FinishTransaction("New Link");
            if (link != null) Selection.Select(link.GoObject);
        }

        public override void Stop() { myOrigin = null; }

        // an instance of the view's NewLinkClass, joined to both ports, in the document's links layer
        protected virtual IGoLink CreateLink(IGoPort from, IGoPort to)
        {
            IGoLink link = (IGoLink)Activator.CreateInstance(View.NewLinkClass ?? typeof(GoLink));
            GoLabeledLink proto = View.NewGoLabeledLinkIfAny;
            if (proto != null && link is GoLabeledLink) ((GoLabeledLink)link).Orthogonal = proto.Orthogonal;
            link.FromPort = from;
            link.ToPort = to;
            GoDocument doc = View.Document;
            (doc.LinksLayer ?? doc.DefaultLayer).Add(link.GoObject);
            return link;
        }
    }

    public class GoToolRelinking : GoToolLinking
    {
        private IGoLink myLink;
        private bool myFromEnd;

        public GoToolRelinking(GoView view) : base(view) { }

        // a press on the first or last point of a selected link
        public override bool CanStart()
        {
            if (LastInput.Buttons != MouseButtons.Left || !View.CanInsertObjects()) return false;
            return FindEnd(out myLink, out myFromEnd);
        }

        private bool FindEnd(out IGoLink link, out bool fromEnd)
        {
            float fuzz = 5f / View.DocScale;
            PointF p = LastInput.DocPoint;
            foreach (GoObject o in Selection)
            {
                GoStroke s = o as GoStroke ?? (o is GoLabeledLink ? ((GoLabeledLink)o).RealLink : null);
                if (!(o is IGoLink) || s == null || s.PointsCount < 2) continue;
                link = (IGoLink)o;
                fromEnd = Near(s.GetPoint(0), p, fuzz);
                if (fromEnd || Near(s.GetPoint(s.PointsCount - 1), p, fuzz)) return true;
            }
            link = null;
            fromEnd = false;
            return false;
        }

        private static bool Near(PointF a, PointF b, float fuzz)
        {
            return Math.Abs(a.X - b.X) <= fuzz && Math.Abs(a.Y - b.Y) <= fuzz;
        }

        public override void DoMouseDown()
        {
            IGoPort fixedPort = myFromEnd ? myLink.ToPort : myLink.FromPort;
            myAnchor = ((GoObject)fixedPort).Center;
        }

        public override void DoMouseUp()
        {
            IGoPort port = PickPort(LastInput.DocPoint);
            if (port == null || port == (myFromEnd ? myLink.FromPort : myLink.ToPort)) return;
            if (!(myFromEnd ? IsValidLink(port, myLink.ToPort, myLink) : IsValidLink(myLink.FromPort, port, myLink))) return;
            View.StartTransaction();
            if (myFromEnd) myLink.FromPort = port;
            else myLink.ToPort = port;
            View.FinishTransaction("Relink");
        }

        public override void Stop() { myLink = null; }
    }
}
