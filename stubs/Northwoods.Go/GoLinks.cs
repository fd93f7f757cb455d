// Stand-in for GoDiagram (Northwoods.Go), written from the program's calls:
// strokes (point lists), links between ports and the labeled link (a group around a link;
// deliberately not a GoLink, the program tells the two apart).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Northwoods.Go
{
    [Serializable]
    public class GoStroke : GoShape
    {
        internal const int ChangedPoints = 1201, ChangedHighlight = 1202;
        private List<PointF> myPoints = new List<PointF>();
        private bool myHighlight, myHasHighlightPen;
        private Color myHighlightColor;
        private float myHighlightWidth;
        private GoStrokeStyle myStyle = GoStrokeStyle.Line;
        internal bool myUserPoints; // the route holds points the user placed

        public GoStroke() { Selectable = true; }

        public int PointsCount { get { return myPoints.Count; } }
        public PointF GetPoint(int i) { return myPoints[i]; }
        internal PointF[] CopyPointsArray() { return myPoints.ToArray(); }

        public void SetPoint(int i, PointF p) { PointF[] a = CopyPointsArray(); a[i] = p; SetPoints(a, true); }
        public void InsertPoint(int i, PointF p) { List<PointF> l = myPoints.ToList(); l.Insert(i, p); SetPoints(l.ToArray(), true); }
        public void RemovePoint(int i) { List<PointF> l = myPoints.ToList(); l.RemoveAt(i); SetPoints(l.ToArray(), true); }

        internal void SetPoints(PointF[] pts, bool byUser)
        {
            PointF[] old = CopyPointsArray();
            if (old.SequenceEqual(pts)) return;
            myPoints = pts.ToList();
            if (byUser) myUserPoints = true;
            Changed(ChangedPoints, old, pts, v => SetPoints((PointF[])v, false));
            UpdateBoundsFromPoints();
        }

        private void UpdateBoundsFromPoints()
        {
            if (myPoints.Count == 0) return;
            float x0 = myPoints.Min(p => p.X), y0 = myPoints.Min(p => p.Y), x1 = myPoints.Max(p => p.X), y1 = myPoints.Max(p => p.Y);
            float w = Math.Max(PenWidth, 1);
            SetBoundsRaw(new RectangleF(x0 - w, y0 - w, x1 - x0 + 2 * w, y1 - y0 + 2 * w));
            if (Parent != null) Parent.OnChildBoundsChanged(this);
        }

        // Moving the stroke moves its points.
        protected override void OnBoundsChanged(RectangleF old)
        {
            float dx = Bounds.X - old.X, dy = Bounds.Y - old.Y;
            if (dx != 0 || dy != 0)
            {
                myPoints = myPoints.Select(p => new PointF(p.X + dx, p.Y + dy)).ToList();
                AfterMove();
            }
            UpdateBoundsFromPoints();
            base.OnBoundsChanged(old);
        }
        internal virtual void AfterMove() { }

        public GoStrokeStyle Style { get { return myStyle; } set { myStyle = value; } }

        public bool Highlight
        {
            get { return myHighlight; }
            set { if (myHighlight != value) { myHighlight = value; Changed(ChangedHighlight, !value, value, v => Highlight = (bool)v); } }
        }

        public Pen HighlightPen
        {
            get { return myHasHighlightPen ? new Pen(myHighlightColor, myHighlightWidth) : null; }
            set
            {
                Pen old = HighlightPen;
                myHasHighlightPen = value != null;
                if (value != null) { myHighlightColor = value.Color; myHighlightWidth = value.Width; }
                Changed(ChangedHighlight, old, value, v => HighlightPen = (Pen)v);
            }
        }

        // index i of the segment [i, i+1] nearest to p
        public int GetSegmentNearPoint(PointF p)
        {
            int best = 0;
            double bestd = double.MaxValue;
            for (int i = 0; i + 1 < myPoints.Count; i++)
            {
                double d = DistanceToSegment(myPoints[i], myPoints[i + 1], p);
                if (d < bestd) { bestd = d; best = i; }
            }
            return best;
        }

        // projects p onto the segment a-b (clamped to it); false when a and b coincide
        public static bool NearestPointOnLine(PointF a, PointF b, PointF p, out PointF result)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            if (len == 0) { result = a; return false; }
            float t = Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            result = new PointF(a.X + t * dx, a.Y + t * dy);
            return true;
        }

        internal static double DistanceToSegment(PointF a, PointF b, PointF p)
        {
            PointF q;
            if (!NearestPointOnLine(a, b, p, out q)) q = a;
            return Math.Sqrt((q.X - p.X) * (q.X - p.X) + (q.Y - p.Y) * (q.Y - p.Y));
        }

        internal override bool ContainsPoint(PointF p)
        {
            double tol = Math.Max(PenWidth / 2 + 3, 4);
            for (int i = 0; i + 1 < myPoints.Count; i++)
                if (DistanceToSegment(myPoints[i], myPoints[i + 1], p) <= tol) return true;
            return false;
        }

        /// <summary>
        /// Style is stored but never read here, so every stroke is drawn as straight segments.
        /// GoDiagram's GoStroke draws a curve when Style is a Bezier style.
        /// </summary>
        public override void Paint(Graphics g, GoView view)
        {
            if (myPoints.Count < 2) return;
            PointF[] pts = myPoints.ToArray();
            if (myHighlight && myHasHighlightPen)
                using (Pen hp = new Pen(myHighlightColor, myHighlightWidth) { LineJoin = LineJoin.Round }) g.DrawLines(hp, pts);
            if (HasPen) using (Pen p = new Pen(PenColor, PenWidth)) g.DrawLines(p, pts);
        }

        internal override void CopyFixup(GoObject original, GoCopyDictionary env) { myPoints = myPoints.ToList(); }
    }

    [Serializable]
    public class GoLink : GoStroke, IGoLink
    {
        internal const int ChangedFromPort = 1302, ChangedToPort = 1303, ChangedOrthogonal = 1304;
        private const float StubLength = 10;
        private GoPort myFromPort, myToPort;
        private bool myOrthogonal, myAvoidsNodes;
        private GoLinkAdjustingStyle myAdjustingStyle = GoLinkAdjustingStyle.Calculate;

        public GoLink() { BrushColor = Color.Black; }

        // the link the ports know: the labeled link around this stroke, or this link
        internal IGoLink AbstractLink
        {
            get { GoLabeledLink ll = Parent as GoLabeledLink; return ll != null && ll.RealLink == this ? (IGoLink)ll : this; }
        }

        public GoObject GoObject { get { return this; } }

        public IGoPort FromPort { get { return myFromPort; } set { SetPort(true, value as GoPort); } }
        public IGoPort ToPort { get { return myToPort; } set { SetPort(false, value as GoPort); } }
        public IGoNode FromNode { get { return myFromPort == null ? null : myFromPort.ParentNode; } }
        public IGoNode ToNode { get { return myToPort == null ? null : myToPort.ParentNode; } }
        public IGoNode GetOtherNode(IGoNode n) { return n == FromNode ? ToNode : n == ToNode ? FromNode : null; }

        private void SetPort(bool from, GoPort port)
        {
            GoPort old = from ? myFromPort : myToPort;
            if (old == port) return;
            IGoLink al = AbstractLink;
            if (old != null && (from ? myToPort : myFromPort) != old) old.RemoveLink(al);
            if (from) myFromPort = port; else myToPort = port;
            if (port != null) port.AddLink(al);
            Changed(from ? ChangedFromPort : ChangedToPort, old, port, v => SetPort(from, (GoPort)v));
            Suppressed(CalculateStroke);
        }

        public bool Orthogonal
        {
            get { return myOrthogonal; }
            set { if (myOrthogonal != value) { myOrthogonal = value; Changed(ChangedOrthogonal, !value, value, v => Orthogonal = (bool)v); } }
        }
        public GoLinkAdjustingStyle AdjustingStyle { get { return myAdjustingStyle; } set { myAdjustingStyle = value; } }
        /// <summary>
        /// AvoidsNodes is only stored, and CalculateStroke never reads it. In GoDiagram, a link
        /// with AvoidsNodes set routes around other nodes instead of crossing them.
        /// </summary>
        public bool AvoidsNodes { get { return myAvoidsNodes; } set { myAvoidsNodes = value; } }

        internal override void OnDocumentMembership(GoDocument doc, bool entered)
        {
            IGoLink al = AbstractLink;
            foreach (GoPort p in new[] { myFromPort, myToPort })
                if (p != null) { if (entered) p.AddLink(al); else p.RemoveLink(al); }
        }

        // Recomputes the route from the ports: with Orthogonal, six points (port, stub, two
        // corners, stub, port); else a straight line with stubs where the ports have spots.
        public virtual void CalculateStroke()
        {
            if (myFromPort == null || myToPort == null) return;
            PointF a = myFromPort.LinkPoint(true), b = myToPort.LinkPoint(false);
            PointF da = myFromPort.LinkDirection(true), db = myToPort.LinkDirection(false);
            PointF a1 = new PointF(a.X + da.X * StubLength, a.Y + da.Y * StubLength);
            PointF b1 = new PointF(b.X + db.X * StubLength, b.Y + db.Y * StubLength);
            List<PointF> pts = new List<PointF> { a };
            if (myOrthogonal)
            {
                if (da.Y == 0 && db.Y == 0)
                {
                    float mx = (a1.X + b1.X) / 2;
                    pts.AddRange(new[] { a1, new PointF(mx, a1.Y), new PointF(mx, b1.Y), b1 });
                }
                else
                {
                    float my = (a1.Y + b1.Y) / 2;
                    pts.AddRange(new[] { a1, new PointF(a1.X, my), new PointF(b1.X, my), b1 });
                }
            }
            else
            {
                if (!da.IsEmpty) pts.Add(a1);
                if (!db.IsEmpty) pts.Add(b1);
            }
            pts.Add(b);
            myUserPoints = false;
            SetPoints(pts.ToArray(), false);
        }

        // A port moved: Stretch keeps the user's route and moves only its ends.
        internal void PortMoved()
        {
            if (myAdjustingStyle != GoLinkAdjustingStyle.Stretch || !myUserPoints || PointsCount < 2) { CalculateStroke(); return; }
            if (myFromPort == null || myToPort == null) return;
            PointF[] pts = CopyPointsArray();
            int n = pts.Length;
            AdjustEnd(pts, 0, 1, 2, myFromPort, true);
            AdjustEnd(pts, n - 1, n - 2, n - 3, myToPort, false);
            SetPoints(pts, false);
        }

        private void AdjustEnd(PointF[] pts, int end, int stub, int next, GoPort port, bool from)
        {
            PointF p = port.LinkPoint(from), d = port.LinkDirection(from);
            pts[end] = p;
            if (!myOrthogonal || pts.Length < 6)
            {
                if (pts.Length >= 4 && !d.IsEmpty) pts[stub] = new PointF(p.X + d.X * StubLength, p.Y + d.Y * StubLength);
                return;
            }
            PointF oldStub = pts[stub];
            PointF s = d.IsEmpty ? p : new PointF(p.X + d.X * StubLength, p.Y + d.Y * StubLength);
            pts[stub] = s;
            if (oldStub.X == pts[next].X) pts[next].X = s.X; else pts[next].Y = s.Y;
        }

        internal override void AfterMove() { Suppressed(PortMoved); }

        internal override void CopyFixup(GoObject original, GoCopyDictionary env)
        {
            base.CopyFixup(original, env);
            GoLink orig = (GoLink)original;
            myFromPort = myToPort = null;
            env.Delay(() =>
            {
                GoPort f = env[orig.myFromPort] as GoPort, t = env[orig.myToPort] as GoPort;
                Suppressed(() => { if (f != null) FromPort = f; if (t != null) ToPort = t; });
            });
        }
    }

    [Serializable]
    public class GoLabeledLink : GoGroup, IGoLink
    {
        private GoLink myRealLink;
        private GoObject myMidLabel;

        public GoLabeledLink()
        {
            myRealLink = new GoLink();
            myRealLink.Selectable = false;
            Add(myRealLink);
        }

        public GoLink RealLink { get { return myRealLink; } }

        public GoObject MidLabel
        {
            get { return myMidLabel; }
            set
            {
                if (myMidLabel != null) Remove(myMidLabel);
                myMidLabel = value;
                if (value != null) { Add(value); PlaceLabel(); }
            }
        }

        public GoObject GoObject { get { return this; } }
        public IGoPort FromPort { get { return myRealLink.FromPort; } set { myRealLink.FromPort = value; } }
        public IGoPort ToPort { get { return myRealLink.ToPort; } set { myRealLink.ToPort = value; } }
        public IGoNode FromNode { get { return myRealLink.FromNode; } }
        public IGoNode ToNode { get { return myRealLink.ToNode; } }
        public IGoNode GetOtherNode(IGoNode n) { return myRealLink.GetOtherNode(n); }

        public bool Orthogonal { get { return myRealLink.Orthogonal; } set { myRealLink.Orthogonal = value; } }
        public GoStrokeStyle Style { get { return myRealLink.Style; } set { myRealLink.Style = value; } }
        public GoLinkAdjustingStyle AdjustingStyle { get { return myRealLink.AdjustingStyle; } set { myRealLink.AdjustingStyle = value; } }
        public bool AvoidsNodes { get { return myRealLink.AvoidsNodes; } set { myRealLink.AvoidsNodes = value; } }
        public Color PenColor { get { return myRealLink.PenColor; } set { myRealLink.PenColor = value; } }
        public float PenWidth { get { return myRealLink.PenWidth; } set { myRealLink.PenWidth = value; } }
        public Pen Pen { get { return myRealLink.Pen; } set { myRealLink.Pen = value; } }
        public Brush Brush { get { return myRealLink.Brush; } set { myRealLink.Brush = value; } }
        public bool Highlight { get { return myRealLink.Highlight; } set { myRealLink.Highlight = value; } }
        public Pen HighlightPen { get { return myRealLink.HighlightPen; } set { myRealLink.HighlightPen = value; } }

        public virtual void CalculateStroke() { myRealLink.CalculateStroke(); PlaceLabel(); }

        internal void PortMoved() { myRealLink.PortMoved(); PlaceLabel(); }

        private void PlaceLabel()
        {
            if (myMidLabel == null || myRealLink.PointsCount < 2) return;
            int i = (myRealLink.PointsCount - 1) / 2;
            PointF a = myRealLink.GetPoint(i), b = myRealLink.GetPoint(i + 1);
            Suppressed(() => myMidLabel.Center = new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2));
        }

        internal override void RemapParts(GoCopyDictionary env)
        {
            myRealLink = Map(env, myRealLink);
            myMidLabel = Map(env, myMidLabel);
        }
    }
}
