// Stand-in for GoDiagram (Northwoods.Go), written from the program's calls:
// nodes (ports, links, PartID), the general node (icon, labels, left and right ports),
// subgraphs with their handle, and the comment and list groups.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;

namespace Northwoods.Go
{
    [Serializable]
    public class GoNode : GoGroup, IGoNode
    {
        private GoText myLabel;
        private int myPartID = -1;
        private string myToolTipText;

        public virtual GoText Label
        {
            get { return myLabel; }
            set
            {
                if (myLabel == value) return;
                if (myLabel != null && myLabel.Parent == this) Remove(myLabel);
                myLabel = value;
                if (value != null) Add(value);
            }
        }

        public virtual string Text
        {
            get { return Label == null ? null : Label.Text; }
            set { if (Label != null) Label.Text = value; }
        }

        // unique within the document (GoDocument.MaintainsPartID); -1 until the node is added
        public int PartID { get { return myPartID; } set { myPartID = value; } }
        public string ToolTipText { get { return myToolTipText; } set { myToolTipText = value; } }

        public GoNodePortEnumerator Ports { get { return new GoNodePortEnumerator(this); } }
        internal virtual IEnumerable<GoPort> PortList() { return ChildList.OfType<GoPort>(); }

        public GoLinkSequence Links { get { return new GoLinkSequence(PortList().SelectMany(p => p.LinkList).Distinct()); } }
        public GoObject GoObject { get { return this; } }
        public IEnumerable<IGoLink> SourceLinks { get { return PortList().SelectMany(p => p.LinkList.Where(l => l.ToPort == p)).Distinct().ToList(); } }
        public IEnumerable<IGoLink> DestinationLinks { get { return PortList().SelectMany(p => p.LinkList.Where(l => l.FromPort == p)).Distinct().ToList(); } }
        public IEnumerable<IGoNode> Sources { get { return SourceLinks.Select(l => l.FromNode).Where(n => n != null).Distinct().ToList(); } }
        public IEnumerable<IGoNode> Destinations { get { return DestinationLinks.Select(l => l.ToNode).Where(n => n != null).Distinct().ToList(); } }

        internal override void OnDocumentMembership(GoDocument doc, bool entered)
        {
            if (entered && doc.MaintainsPartID && myPartID < 0) myPartID = doc.NextPartID();
            base.OnDocumentMembership(doc, entered);
        }

        internal override void CopyFixup(GoObject original, GoCopyDictionary env)
        {
            myPartID = -1;
            base.CopyFixup(original, env);
        }

        internal override void RemapParts(GoCopyDictionary env) { myLabel = Map(env, myLabel); }
    }

    [Serializable]
    public class GoGeneralNode : GoNode
    {
        private GoObject myIcon;
        private GoText myTopLabel, myBottomLabel;

        // Builds the parts again: icon, top label (only when text is given), bottom label,
        // numinports left ports and numoutports right ports, each with a label. Earlier parts go.
        public virtual void Initialize(ResourceManager res, string iconname, string top, string bottom, int numinports, int numoutports)
        {
            PointF? pos = myIcon != null && myIcon.Parent == this ? myIcon.Position : (PointF?)null;
            foreach (GoObject old in new GoObject[] { myIcon, myTopLabel, myBottomLabel }.Concat(PortList()).Concat(PortList().OfType<GoGeneralNodePort>().Select(p => p.Label)).ToList())
                if (old != null && old.Parent == this) Remove(old);
            GoImage icon = new GoImage();
            icon.Selectable = false;
            if (res != null) icon.ResourceManager = res;
            icon.Name = iconname;
            if (pos.HasValue) icon.Position = pos.Value;
            myIcon = icon;
            Add(icon);
            myTopLabel = string.IsNullOrEmpty(top) ? null : MakeLabel(top, MiddleBottom);
            myBottomLabel = MakeLabel(bottom, MiddleTop);
            for (int i = 0; i < numinports; i++) AddPort(MakePort(true), -1);
            for (int i = 0; i < numoutports; i++) AddPort(MakePort(false), -1);
        }

        private GoText MakeLabel(string text, int alignment)
        {
            GoText t = new GoText();
            t.Selectable = false;
            t.Alignment = alignment;
            t.Text = text ?? "";
            Add(t);
            return t;
        }

        private static GoGeneralNodePort MakePort(bool left)
        {
            GoGeneralNodePort p = new GoGeneralNodePort();
            p.SetSide(left);
            p.Label = new GoGeneralNodePortLabel();
            return p;
        }

        private void AddPort(GoGeneralNodePort p, int childIndex)
        {
            Detach(p);
            InsertChild(childIndex < 0 ? ChildList.Count : childIndex, p);
            if (p.Label != null) Add(p.Label);
        }

        public GoObject Icon { get { return myIcon; } set { if (myIcon != null && myIcon.Parent == this) Remove(myIcon); myIcon = value; if (value != null) Add(value); } }
        public GoImage Image { get { return myIcon as GoImage; } }
        public GoText BottomLabel { get { return myBottomLabel; } }

        // the top label when there is one, else the bottom label (the unit's name)
        public override GoText Label
        {
            get { return myTopLabel != null && myTopLabel.Parent == this ? myTopLabel : myBottomLabel; }
            set { if (myBottomLabel != null && myBottomLabel.Parent == this) Remove(myBottomLabel); myBottomLabel = value; if (value != null) Add(value); }
        }

        // the icon's centre
        public override PointF Location
        {
            get { return myIcon != null ? myIcon.Center : Position; }
            set { PointF c = Location; Position = new PointF(Position.X + value.X - c.X, Position.Y + value.Y - c.Y); }
        }

        // left ports top to bottom, then right ports
        internal override IEnumerable<GoPort> PortList()
        {
            List<GoGeneralNodePort> ports = ChildList.OfType<GoGeneralNodePort>().ToList();
            return ports.Where(p => p.myLeftSide).Concat(ports.Where(p => !p.myLeftSide)).Cast<GoPort>()
                .Concat(ChildList.OfType<GoPort>().Where(p => !(p is GoGeneralNodePort)));
        }
        private List<GoGeneralNodePort> SidePorts(bool left) { return ChildList.OfType<GoGeneralNodePort>().Where(p => p.myLeftSide == left).ToList(); }

        public int LeftPortsCount { get { return SidePorts(true).Count; } }
        public GoGeneralNodePort GetRightPort(int i) { List<GoGeneralNodePort> l = SidePorts(false); return i >= 0 && i < l.Count ? l[i] : null; }

        public void InsertRightPort(int i, GoGeneralNodePort port)
        {
            port.SetSide(false);
            GoGeneralNodePort before = GetRightPort(i);
            AddPort(port, before != null ? ChildList.IndexOf(before) : -1);
        }

        // icon fixed; ports spread along its left and right edges, labels above and below it
        internal override void LayoutChildren(GoObject childchanged)
        {
            if (myIcon == null || myIcon.Parent != this) return;
            RectangleF ir = myIcon.Bounds;
            foreach (bool left in new[] { true, false })
            {
                List<GoGeneralNodePort> ports = SidePorts(left);
                for (int i = 0; i < ports.Count; i++)
                {
                    GoGeneralNodePort p = ports[i];
                    float cy = ir.Top + ir.Height * (i + 1) / (ports.Count + 1);
                    p.Position = new PointF(left ? ir.Left - p.Width : ir.Right, cy - p.Height / 2);
                    if (p.Label != null && p.Label.Parent == this)
                        p.Label.Position = new PointF(left ? ir.Left + 2 : ir.Right - p.Label.Width - 2, cy - p.Label.Height / 2);
                }
            }
            float cx = ir.X + ir.Width / 2;
            if (myTopLabel != null && myTopLabel.Parent == this) myTopLabel.Position = new PointF(cx - myTopLabel.Width / 2, ir.Top - myTopLabel.Height);
            if (myBottomLabel != null && myBottomLabel.Parent == this) myBottomLabel.Position = new PointF(cx - myBottomLabel.Width / 2, ir.Bottom);
        }

        internal override void RemapParts(GoCopyDictionary env)
        {
            base.RemapParts(env);
            myIcon = Map(env, myIcon);
            myTopLabel = Map(env, myTopLabel);
            myBottomLabel = Map(env, myBottomLabel);
        }
    }

    [Serializable]
    public class GoSubGraphHandle : GoRectangle
    {
        public GoSubGraphHandle() { Selectable = false; Size = new SizeF(10, 10); BrushColor = Color.White; }

        public override void Paint(Graphics g, GoView view)
        {
            base.Paint(g, view);
            RectangleF r = Bounds;
            using (Pen p = new Pen(Color.Black)) g.DrawLine(p, r.X + 2, r.Y + r.Height / 2, r.Right - 2, r.Y + r.Height / 2);
        }
    }

    // A group node drawn as a coloured area around its members, with a label and a handle above.
    [Serializable]
    public class GoSubGraph : GoNode
    {
        private GoSubGraphHandle myHandle;
        private GoPort myPort;
        private int myLabelSpot = TopLeft;
        private float myOpacity = 1;
        private Color myBackgroundColor = Color.LightGray, myBorderPenColor = Color.Black;
        private SizeF myTopLeftMargin = new SizeF(4, 4), myBottomRightMargin = new SizeF(4, 4);

        public GoSubGraph()
        {
            myHandle = new GoSubGraphHandle();
            Add(myHandle);
            GoText label = new GoText();
            label.Selectable = false;
            label.Editable = true;
            Label = label;
            myPort = CreatePort();
            if (myPort != null) Add(myPort);
        }

        protected virtual GoPort CreatePort()
        {
            GoPort p = new GoPort();
            p.Style = GoPortStyle.None;
            return p;
        }

        public GoObject Handle { get { return myHandle; } }
        public GoPort Port { get { return myPort; } }
        /// <summary>
        /// LabelSpot is stored but LayoutChildren never reads it. The label always sits just right
        /// of the handle, above the member area. GoDiagram's GoSubGraph places its label according
        /// to LabelSpot.
        /// </summary>
        public int LabelSpot { get { return myLabelSpot; } set { myLabelSpot = value; } }
        public float Opacity { get { return myOpacity; } set { myOpacity = value; } }
        public Color BackgroundColor { get { return myBackgroundColor; } set { myBackgroundColor = value; } }
        public Color BorderPenColor { get { return myBorderPenColor; } set { myBorderPenColor = value; } }
        public SizeF TopLeftMargin { get { return myTopLeftMargin; } set { myTopLeftMargin = value; Suppressed(() => OnChildBoundsChanged(null)); } }
        public SizeF BottomRightMargin { get { return myBottomRightMargin; } set { myBottomRightMargin = value; Suppressed(() => OnChildBoundsChanged(null)); } }

        // members are always shown (no collapsing), so there is nothing to expand
        public void Expand() { }

        private bool IsPart(GoObject o) { return o == myHandle || o == myPort || o == Label; }
        private IEnumerable<GoObject> Members() { return ChildList.Where(c => !IsPart(c)); }

        // the area of the members with the margins, or null when there are none
        private RectangleF? MemberArea()
        {
            List<GoObject> m = Members().ToList();
            if (m.Count == 0) return null;
            RectangleF r = m.Select(o => o.Bounds).Aggregate(RectangleF.Union);
            return RectangleF.FromLTRB(r.Left - myTopLeftMargin.Width - 4, r.Top - myTopLeftMargin.Height - 4, r.Right + myBottomRightMargin.Width + 4, r.Bottom + myBottomRightMargin.Height + 4);
        }

        internal override void LayoutChildren(GoObject childchanged)
        {
            RectangleF? area = MemberArea();
            if (area == null) return;
            RectangleF r = area.Value;
            float h = Math.Max(myHandle.Height, Label != null ? Label.Height : 0);
            myHandle.Position = new PointF(r.X, r.Y - h);
            if (Label != null) Label.Position = new PointF(r.X + myHandle.Width + 2, r.Y - h);
            if (myPort != null) myPort.Bounds = r;
        }

        internal override GoObject PickPart(PointF p)
        {
            if (!Visible) return null;
            GoObject o = base.PickPart(p);
            return o ?? (Bounds.Contains(p) ? this : null);
        }

        public override void Paint(Graphics g, GoView view)
        {
            RectangleF? area = MemberArea();
            if (area != null)
            {
                RectangleF r = area.Value;
                using (Brush b = new SolidBrush(Color.FromArgb((int)(Math.Max(0, Math.Min(1, myOpacity)) * 255), myBackgroundColor))) g.FillRectangle(b, r);
                using (Pen pen = new Pen(myBorderPenColor)) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
            }
            base.Paint(g, view);
        }

        internal override void RemapParts(GoCopyDictionary env)
        {
            base.RemapParts(env);
            myHandle = Map(env, myHandle);
            myPort = Map(env, myPort);
        }
    }

    [Serializable]
    public class GoComment : GoGroup
    {
        private GoText myLabel;
        public GoComment() { myLabel = new GoText(); myLabel.Selectable = false; Add(myLabel); }
        public GoText Label { get { return myLabel; } }
        public string Text { get { return myLabel.Text; } set { myLabel.Text = value; } }
        internal override void RemapParts(GoCopyDictionary env) { myLabel = Map(env, myLabel); }
    }

    // Children stacked top to bottom.
    [Serializable]
    public class GoListGroup : GoGroup
    {
        /// <summary>
        /// ResizesRealtime, LinePenColor and BorderPenColor are only stored. This stub paints
        /// nothing with the two colours, whereas GoDiagram's GoListGroup draws separator lines
        /// between items and a border with them.
        /// </summary>
        public bool ResizesRealtime { get; set; }
        public Color LinePenColor { get; set; }
        public Color BorderPenColor { get; set; }

        /// <summary>
        /// Children are stacked vertically from the group's top-left corner with no spacing or
        /// margin between them. GoDiagram's GoListGroup also supports horizontal orientation and a
        /// spacing between items.
        /// </summary>
        internal override void LayoutChildren(GoObject childchanged)
        {
            float y = Position.Y;
            foreach (GoObject c in ChildList) { c.Position = new PointF(Position.X, y); y += c.Height; }
        }
    }
}
