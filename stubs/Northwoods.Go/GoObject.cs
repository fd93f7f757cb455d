// Stand-in for GoDiagram (Northwoods.Go), written from the program's calls:
// GoObject (geometry, flags, parent/layer, change recording, copying, picking, painting) and GoGroup.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Northwoods.Go
{
    [Serializable]
    public class GoObject
    {
        // spots: points on a rectangle (only distinctness matters)
        public const int NoSpot = 0, Middle = 1, TopLeft = 2, TopRight = 4, BottomRight = 8, BottomLeft = 16,
            MiddleTop = 32, MiddleRight = 64, MiddleBottom = 128, MiddleLeft = 256;
        // sub hints of GoDocument.ChangedObject
        internal const int ChangedBounds = 1001, ChangedVisible = 1003, ChangedSelectable = 1004, ChangedShadowed = 1005,
            ChangedOther = 1099;

        private RectangleF myBounds = new RectangleF(0, 0, 10, 10);
        private bool myVisible = true, mySelectable = true, myResizable = true, myShadowed, myAutoRescales = true, myDragsNode;
        internal GoGroup myParent;
        internal GoLayer myLayer;

        // Consequences of a change (children moved, parts laid out, links rerouted) are not
        // recorded: undo and redo replay the initiating change and its consequences follow.
        [ThreadStatic] private static int ourSuppress;

        public GoObject() { }

        public RectangleF Bounds
        {
            get { return myBounds; }
            set
            {
                if (value == myBounds) return;
                RectangleF old = myBounds;
                myBounds = value;
                Changed(ChangedBounds, old, value, v => Bounds = (RectangleF)v);
                ourSuppress++;
                try { OnBoundsChanged(old); } finally { ourSuppress--; }
            }
        }
        internal void SetBoundsRaw(RectangleF r) { myBounds = r; }

        public PointF Position { get { return myBounds.Location; } set { Bounds = new RectangleF(value, myBounds.Size); } }
        public virtual PointF Location { get { return Position; } set { Position = value; } }
        public PointF Center
        {
            get { return new PointF(myBounds.X + myBounds.Width / 2, myBounds.Y + myBounds.Height / 2); }
            set { Position = new PointF(value.X - myBounds.Width / 2, value.Y - myBounds.Height / 2); }
        }
        public float Left { get { return myBounds.Left; } set { Position = new PointF(value, myBounds.Y); } }
        public float Top { get { return myBounds.Top; } set { Position = new PointF(myBounds.X, value); } }
        public float Right { get { return myBounds.Right; } set { Position = new PointF(value - myBounds.Width, myBounds.Y); } }
        public float Bottom { get { return myBounds.Bottom; } set { Position = new PointF(myBounds.X, value - myBounds.Height); } }
        public float Width { get { return myBounds.Width; } set { Size = new SizeF(value, myBounds.Height); } }
        public float Height { get { return myBounds.Height; } set { Size = new SizeF(myBounds.Width, value); } }
        public SizeF Size { get { return myBounds.Size; } set { Bounds = new RectangleF(myBounds.Location, value); } }

        public bool Visible { get { return myVisible; } set { if (myVisible != value) { myVisible = value; Changed(ChangedVisible, !value, value, v => Visible = (bool)v); } } }
        public bool Selectable { get { return mySelectable; } set { if (mySelectable != value) { mySelectable = value; Changed(ChangedSelectable, !value, value, v => Selectable = (bool)v); } } }
        public bool Shadowed { get { return myShadowed; } set { if (myShadowed != value) { myShadowed = value; Changed(ChangedShadowed, !value, value, v => Shadowed = (bool)v); } } }
        /// <summary>
        /// Setting Resizable, AutoRescales or DragsNode records no change and notifies no document
        /// in this stub, while GoDiagram reports changes to these properties as it does for the
        /// others.
        /// </summary>
        public bool Resizable { get { return myResizable; } set { myResizable = value; } }
        public bool AutoRescales { get { return myAutoRescales; } set { myAutoRescales = value; } }
        public bool DragsNode { get { return myDragsNode; } set { myDragsNode = value; } }

        public GoGroup Parent { get { return myParent; } }
        internal GoObject TopLevelObject { get { GoObject o = this; while (o.myParent != null) o = o.myParent; return o; } }
        public GoLayer Layer { get { return TopLevelObject.myLayer; } }
        public GoDocument Document { get { GoLayer l = Layer; return l == null ? null : l.Document; } }

        // the object itself when it is a node, else the nearest ancestor that is a node
        public IGoNode ParentNode
        {
            get
            {
                for (GoObject o = this; o != null; o = o.myParent)
                    if (o is IGoNode) return (IGoNode)o;
                return null;
            }
        }

        public virtual GoObject SelectionObject { get { return this; } }

        internal bool IsChildOf(GoObject group)
        {
            for (GoObject o = myParent; o != null; o = o.myParent)
                if (o == group) return true;
            return false;
        }

        public static GoObject FindCommonParent(GoObject a, GoObject b)
        {
            if (a == null || b == null) return null;
            for (GoObject o = a; o != null; o = o.myParent)
                if (o == b || b.IsChildOf(o)) return o;
            return null;
        }

        internal PointF GetSpotLocation(int spot)
        {
            RectangleF r = myBounds;
            switch (spot)
            {
                case TopLeft: return r.Location;
                case TopRight: return new PointF(r.Right, r.Top);
                case BottomRight: return new PointF(r.Right, r.Bottom);
                case BottomLeft: return new PointF(r.Left, r.Bottom);
                case MiddleTop: return new PointF(r.X + r.Width / 2, r.Top);
                case MiddleRight: return new PointF(r.Right, r.Y + r.Height / 2);
                case MiddleBottom: return new PointF(r.X + r.Width / 2, r.Bottom);
                case MiddleLeft: return new PointF(r.Left, r.Y + r.Height / 2);
                default: return Center;
            }
        }

        internal void SetSpotLocation(int spot, PointF p)
        {
            PointF s = GetSpotLocation(spot);
            Position = new PointF(myBounds.X + p.X - s.X, myBounds.Y + p.Y - s.Y);
        }

        public void SetSpotLocation(int spot, GoObject obj, int otherSpot)
        {
            SetSpotLocation(spot, obj.GetSpotLocation(otherSpot));
        }

        // Removes the object from its group or layer; ports' links go with it.
        public void Remove()
        {
            if (myParent != null) myParent.Remove(this);
            else if (myLayer != null) myLayer.Remove(this);
        }

        /// <summary>
        /// Only the document's IsModifiable is checked here; GoDiagram's CanDelete also takes the
        /// object's Deletable flag and its layer into account, and this stub has neither.
        /// </summary>
        public virtual bool CanDelete()
        {
            GoDocument doc = Document;
            return doc == null || doc.IsModifiable;
        }

        public virtual GoContextMenu GetContextMenu(GoView view) { return null; }

        protected virtual void OnLayerChanged(GoLayer oldlayer, GoLayer newlayer, GoObject mainObj) { }

        internal void CallLayerChanged(GoLayer oldlayer, GoLayer newlayer, GoObject mainObj)
        {
            OnLayerChanged(oldlayer, newlayer, mainObj);
            GoGroup g = this as GoGroup;
            if (g != null) foreach (GoObject c in g.ChildList.ToList()) c.CallLayerChanged(oldlayer, newlayer, mainObj);
        }

        // Selection handles are painted by the view from the selection; a repaint is all that is needed.
        public virtual void AddSelectionHandles(GoSelection sel, GoObject selectedObj)
        {
            // GoDiagram adds handle objects to the selection at this point; this stub adds none
            // and only asks the document to repaint its views.
            GoDocument doc = Document;
            if (doc != null) doc.UpdateViews();
        }

        // Records and reports a property change (see GoDocument.ChangedObject).
        protected internal void Changed(int subhint, object oldVal, object newVal, Action<object> setter)
        {
            if (ourSuppress > 0) return;
            GoLayer layer = Layer;
            if (layer == null) return;
            if (layer.Document != null) layer.Document.RaiseObjectChanged(this, subhint, oldVal, newVal, setter);
            else if (layer.ViewChanged != null) layer.ViewChanged();
        }

        internal static void Suppressed(Action a)
        {
            ourSuppress++;
            try { a(); } finally { ourSuppress--; }
        }

        protected virtual void OnBoundsChanged(RectangleF old)
        {
            if (myParent != null) myParent.OnChildBoundsChanged(this);
        }

        // Copying: same runtime type with all fields (memberwise), parts copied by the groups.
        public virtual GoObject CopyObject(GoCopyDictionary env)
        {
            GoObject c = env[this];
            if (c != null) return c;
            c = (GoObject)MemberwiseClone();
            env[this] = c;
            c.myParent = null;
            c.myLayer = null;
            c.CopyFixup(this, env);
            return c;
        }
        internal virtual void CopyFixup(GoObject original, GoCopyDictionary env) { }

        // Entering or leaving a document (links connect to or disconnect from their ports).
        internal virtual void OnDocumentMembership(GoDocument doc, bool entered) { }

        // Hit testing and painting (used by the view).
        internal virtual bool ContainsPoint(PointF p)
        {
            RectangleF r = myBounds;
            r.Inflate(1, 1);
            return r.Contains(p);
        }

        // The front-most visible part at p (the deepest child), or null.
        internal virtual GoObject PickPart(PointF p)
        {
            return myVisible && ContainsPoint(p) ? this : null;
        }

        public virtual void Paint(Graphics g, GoView view) { }
    }

    [Serializable]
    public class GoGroup : GoObject, IEnumerable<GoObject>
    {
        private List<GoObject> myChildren = new List<GoObject>();
        [NonSerialized] private bool myBusy;

        internal List<GoObject> ChildList { get { return myChildren; } }

        public IEnumerator<GoObject> GetEnumerator() { return myChildren.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        // Adds a child; an object that belongs elsewhere is moved here.
        public virtual void Add(GoObject obj)
        {
            if (obj == null || obj == this || obj.myParent == this) return;
            Detach(obj);
            InsertChild(myChildren.Count, obj);
        }

        public virtual bool Remove(GoObject obj)
        {
            if (obj == null || obj.myParent != this) return false;
            GoDocument doc = Document;
            if (doc != null) doc.RemoveAttachedLinks(obj);
            RemoveChild(obj);
            return true;
        }

        public virtual void Clear()
        {
            foreach (GoObject c in myChildren.ToList()) Remove(c);
        }

        // Moves every object of coll into this group, keeping document positions; with
        // reparentLinks, links whose both ends are now inside the group come along.
        public virtual void AddCollection(IGoCollection coll, bool reparentLinks)
        {
            foreach (GoObject o in coll.ToList())
                if (o != this && !IsChildOf(o)) Add(o);
            if (!reparentLinks) return;
            foreach (GoPort port in Descendants().OfType<GoPort>().ToList())
                foreach (IGoLink link in port.LinkList.ToList())
                {
                    GoObject lo = link.GoObject;
                    GoObject f = link.FromPort as GoObject, t = link.ToPort as GoObject;
                    if (!lo.IsChildOf(this) && f != null && t != null && f.IsChildOf(this) && t.IsChildOf(this)) Add(lo);
                }
        }

        internal IEnumerable<GoObject> Descendants()
        {
            foreach (GoObject c in myChildren.ToList())
            {
                yield return c;
                GoGroup g = c as GoGroup;
                if (g != null) foreach (GoObject d in g.Descendants()) yield return d;
            }
        }

        // Takes obj out of its current owner (a move: attached links stay).
        internal static void Detach(GoObject obj)
        {
            if (obj.myParent != null) obj.myParent.RemoveChild(obj);
            else if (obj.myLayer != null) obj.myLayer.RemoveChild(obj);
        }

        internal void InsertChild(int index, GoObject obj)
        {
            obj.myParent = this;
            myChildren.Insert(Math.Min(index, myChildren.Count), obj);
            GoDocument doc = Document;
            if (doc != null)
            {
                obj.OnDocumentMembership(doc, true);
                doc.RaiseInsertRemove(GoDocument.InsertedObject, this, obj, index);
            }
            else if (Layer != null && Layer.ViewChanged != null) Layer.ViewChanged();
            if (!myBusy) Suppressed(() => OnChildBoundsChanged(obj));
        }

        internal int RemoveChild(GoObject obj)
        {
            int index = myChildren.IndexOf(obj);
            if (index < 0) return -1;
            GoDocument doc = Document;
            myChildren.RemoveAt(index);
            obj.myParent = null;
            if (doc != null)
            {
                obj.OnDocumentMembership(doc, false);
                doc.RaiseInsertRemove(GoDocument.RemovedObject, this, obj, index);
            }
            ChildRemoved(obj);
            if (!myBusy) Suppressed(() => OnChildBoundsChanged(null));
            return index;
        }

        internal override void OnDocumentMembership(GoDocument doc, bool entered)
        {
            foreach (GoObject c in myChildren.ToList()) c.OnDocumentMembership(doc, entered);
        }

        // Moving a group moves its children.
        protected override void OnBoundsChanged(RectangleF old)
        {
            float dx = Bounds.X - old.X, dy = Bounds.Y - old.Y;
            if ((dx != 0 || dy != 0) && !myBusy)
            {
                myBusy = true;
                try
                {
                    foreach (GoObject c in myChildren.ToList())
                        c.Bounds = new RectangleF(c.Bounds.X + dx, c.Bounds.Y + dy, c.Bounds.Width, c.Bounds.Height);
                }
                finally { myBusy = false; }
            }
            if (!myBusy) UpdateBounds();
            base.OnBoundsChanged(old);
        }

        internal void OnChildBoundsChanged(GoObject child)
        {
            if (myBusy) return;
            myBusy = true;
            try { LayoutChildren(child); } finally { myBusy = false; }
            UpdateBounds();
        }

        internal virtual void ChildRemoved(GoObject child) { }

        // Lays the parts out again after a child changed (null: after an add or remove).
        internal virtual void LayoutChildren(GoObject childchanged) { }

        // The group's bounds are the union of its children.
        protected virtual RectangleF ComputeBounds()
        {
            RectangleF r = RectangleF.Empty;
            bool first = true;
            foreach (GoObject c in myChildren)
            {
                r = first ? c.Bounds : RectangleF.Union(r, c.Bounds);
                first = false;
            }
            return first ? new RectangleF(Bounds.Location, SizeF.Empty) : r;
        }

        internal void UpdateBounds()
        {
            RectangleF r = ComputeBounds();
            if (r == Bounds) return;
            SetBoundsRaw(r);
            if (myParent != null) myParent.OnChildBoundsChanged(this);
        }

        internal override void CopyFixup(GoObject original, GoCopyDictionary env)
        {
            GoGroup orig = (GoGroup)original;
            myChildren = new List<GoObject>();
            foreach (GoObject c in orig.myChildren)
            {
                GoObject cc = c.CopyObject(env);
                cc.myParent = this;
                myChildren.Add(cc);
            }
            RemapParts(env);
        }

        // Points the copy's own references to parts (icon, labels, ports …) at the copied parts.
        internal virtual void RemapParts(GoCopyDictionary env) { }

        internal static T Map<T>(GoCopyDictionary env, T part) where T : GoObject
        {
            return part == null ? null : (env[part] as T ?? part);
        }

        internal override bool ContainsPoint(PointF p)
        {
            return myChildren.Any(c => c.Visible && c.ContainsPoint(p));
        }

        internal override GoObject PickPart(PointF p)
        {
            if (!Visible) return null;
            for (int i = myChildren.Count - 1; i >= 0; i--)
            {
                GoObject o = myChildren[i].PickPart(p);
                if (o != null) return o;
            }
            return null;
        }

        public override void Paint(Graphics g, GoView view)
        {
            foreach (GoObject c in myChildren.ToList())
                if (c.Visible) c.Paint(g, view);
        }
    }
}
