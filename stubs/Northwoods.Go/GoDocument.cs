// Stand-in for GoDiagram (Northwoods.Go), written from the program's calls:
// collections and the selection, layers, the document (changes, transactions, copying) and
// the undo manager.
//
// Hooks for the view (same assembly): GoDocument.Changed reports every change (hint
// GoDocument.RepaintAll from UpdateViews); GoSelection(view) reports to view.RaiseSelectionChanged;
// new GoLayer() makes a view layer whose ViewChanged callback reports its changes;
// GoObject.PickPart/Paint; GoDocument.CopyFromCollection for copy/paste, IsModifiable for edit
// permission.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Northwoods.Go
{
    [Serializable]
    public class GoCollection : IGoCollection
    {
        private List<GoObject> myObjects = new List<GoObject>();

        public GoCollection() { }
        internal GoCollection(IEnumerable<GoObject> objs) { foreach (GoObject o in objs) Add(o); }

        public virtual void Add(GoObject o) { if (o != null && !myObjects.Contains(o)) myObjects.Add(o); }
        public virtual void Remove(GoObject o) { myObjects.Remove(o); }
        public virtual void Clear() { foreach (GoObject o in myObjects.ToList()) Remove(o); }
        public bool Contains(GoObject o) { return myObjects.Contains(o); }
        public int Count { get { return myObjects.Count; } }
        public bool IsEmpty { get { return myObjects.Count == 0; } }
        public GoObject First { get { return myObjects.FirstOrDefault(); } }
        public GoObject Last { get { return myObjects.LastOrDefault(); } }
        public IEnumerator<GoObject> GetEnumerator() { return myObjects.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // The view's selection: adding or removing an object is reported to the view.
    public class GoSelection : GoCollection
    {
        public GoSelection() { }
        public GoSelection(GoView view) { View = view; }

        internal GoView View { get; private set; }
        public GoObject Primary { get { return First; } }
        public SizeF HotSpot { get; set; }

        public override void Add(GoObject o)
        {
            if (o == null || Contains(o)) return;
            base.Add(o);
            if (View != null) View.RaiseSelectionChanged(o, true);
        }

        public override void Remove(GoObject o)
        {
            if (!Contains(o)) return;
            base.Remove(o);
            if (View != null) View.RaiseSelectionChanged(o, false);
        }

        public GoObject Select(GoObject o)
        {
            Clear();
            Add(o);
            return o;
        }
    }

    [Serializable]
    public class GoLayer : IGoCollection
    {
        private List<GoObject> myObjects = new List<GoObject>();
        private object myIdentifier;
        private bool myAllowView = true;
        internal GoDocument myDocument;
        [NonSerialized] internal Action ViewChanged;

        // a view layer (not saved with the document)
        public GoLayer() { }
        internal GoLayer(GoDocument doc) { myDocument = doc; }

        public object Identifier
        {
            get { return myIdentifier; }
            set
            {
                object old = myIdentifier;
                myIdentifier = value;
                if (myDocument != null) myDocument.RaiseLayerChanged(this, old, value, v => Identifier = v);
            }
        }

        public bool AllowView
        {
            get { return myAllowView; }
            set
            {
                if (myAllowView == value) return;
                myAllowView = value;
                if (myDocument != null) myDocument.UpdateViews();
                else if (ViewChanged != null) ViewChanged();
            }
        }

        public GoDocument Document { get { return myDocument; } }
        public bool IsInDocument { get { return myDocument != null; } }
        public int Count { get { return myObjects.Count; } }

        // adds or moves the object to the top of this layer
        public void Add(GoObject o)
        {
            if (o == null || (o.myLayer == this && o.myParent == null)) return;
            GoGroup.Detach(o);
            InsertChild(myObjects.Count, o);
        }

        public void Remove(GoObject o)
        {
            if (o == null || o.myParent != null || o.myLayer != this) return;
            if (myDocument != null) myDocument.RemoveAttachedLinks(o);
            RemoveChild(o);
        }

        public bool Contains(GoObject o) { return o != null && o.myParent == null && o.myLayer == this; }

        // moves every object of coll to the top level of this layer, keeping positions
        public void AddCollection(IGoCollection coll, bool reparentLinks)
        {
            foreach (GoObject o in coll.ToList()) Add(o);
        }

        internal void InsertChild(int index, GoObject o)
        {
            o.myLayer = this;
            myObjects.Insert(Math.Min(index, myObjects.Count), o);
            if (myDocument != null)
            {
                o.OnDocumentMembership(myDocument, true);
                myDocument.RaiseInsertRemove(GoDocument.InsertedObject, this, o, index);
            }
            else if (ViewChanged != null) ViewChanged();
            GoObject.Suppressed(() => o.CallLayerChanged(null, this, o));
        }

        internal int RemoveChild(GoObject o)
        {
            int index = myObjects.IndexOf(o);
            if (index < 0) return -1;
            myObjects.RemoveAt(index);
            o.myLayer = null;
            if (myDocument != null)
            {
                o.OnDocumentMembership(myDocument, false);
                myDocument.RaiseInsertRemove(GoDocument.RemovedObject, this, o, index);
            }
            else if (ViewChanged != null) ViewChanged();
            GoObject.Suppressed(() => o.CallLayerChanged(this, null, o));
            return index;
        }

        public IEnumerator<GoObject> GetEnumerator() { return myObjects.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    [Serializable]
    public class GoLayerCollection : IEnumerable<GoLayer>
    {
        private List<GoLayer> myLayers = new List<GoLayer>();
        private GoLayer myDefault;
        private GoDocument myDocument;

        internal GoLayerCollection(GoDocument doc)
        {
            myDocument = doc;
            myDefault = new GoLayer(null);
            myDefault.Identifier = "Default";
            myDefault.myDocument = doc;
            myLayers.Add(myDefault);
        }

        public GoLayer Default { get { return myDefault; } set { if (value != null && myLayers.Contains(value)) myDefault = value; } }
        public GoLayer Top { get { return myLayers.Last(); } }
        public int Count { get { return myLayers.Count; } }

        // a new empty layer just behind dest
        public GoLayer CreateNewLayerBefore(GoLayer dest)
        {
            int index = dest == null ? 0 : Math.Max(0, myLayers.IndexOf(dest));
            GoLayer layer = new GoLayer(null);
            InsertRaw(index, layer);
            myDocument.RaiseLayerInsertRemove(GoDocument.InsertedLayer, layer, index, null);
            return layer;
        }

        public GoLayer Find(object identifier)
        {
            return myLayers.FirstOrDefault(l => Equals(l.Identifier, identifier));
        }

        // removes the layer with its objects and the links attached to them
        public void Remove(GoLayer layer)
        {
            if (layer == null || !myLayers.Contains(layer) || myLayers.Count < 2) return;
            foreach (GoObject o in layer) myDocument.RemoveAttachedLinks(o);
            GoLayer wasDefault = layer == myDefault ? layer : null;
            int index = RemoveRaw(layer);
            myDocument.RaiseLayerInsertRemove(GoDocument.RemovedLayer, layer, index, wasDefault);
        }

        internal void InsertRaw(int index, GoLayer layer)
        {
            layer.myDocument = myDocument;
            myLayers.Insert(Math.Min(index, myLayers.Count), layer);
            foreach (GoObject o in layer) o.OnDocumentMembership(myDocument, true);
        }

        internal int RemoveRaw(GoLayer layer)
        {
            int index = myLayers.IndexOf(layer);
            myLayers.Remove(layer);
            foreach (GoObject o in layer) o.OnDocumentMembership(myDocument, false);
            layer.myDocument = null;
            if (myDefault == layer) myDefault = myLayers.LastOrDefault(l => l != myDocument.LinksLayer) ?? myLayers.Last();
            return index;
        }

        public IEnumerator<GoLayer> GetEnumerator() { return myLayers.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    [Serializable]
    public class GoDocument : IGoCollection
    {
        // change hints (GoChangedEventArgs.Hint)
        internal const int RepaintAll = 0, ChangedModified = 110, ChangedName = 201, ChangedLayer = 801,
            InsertedLayer = 802, RemovedLayer = 803, ChangedObject = 901, InsertedObject = 902, RemovedObject = 903;

        public static readonly RectangleF NullRect = new RectangleF(0, 0, -1, -1);

        private GoLayerCollection myLayers;
        private GoLayer myLinksLayer;
        private string myName = "";
        private bool myMaintainsPartID, myIsModified, myModifiable = true;
        private int myLastPartID;
        private RectangleF myBounds = RectangleF.Empty;
        [NonSerialized] private GoUndoManager myUndoManager;
        [NonSerialized] private bool mySkipsUndoManager;

        [field: NonSerialized]
        public event GoChangedEventHandler Changed;

        public GoDocument() { myLayers = new GoLayerCollection(this); }

        public string Name
        {
            get { return myName; }
            set
            {
                string old = myName;
                if (old == value) return;
                myName = value;
                RaiseChanged(ChangedName, 0, null, 0, old, NullRect, 0, value, NullRect);
            }
        }

        public GoLayerCollection Layers { get { return myLayers; } }
        public GoLayer LinksLayer { get { return myLinksLayer ?? myLayers.Default; } set { myLinksLayer = value; } }
        public GoLayer DefaultLayer { get { return myLayers.Default; } }
        public bool MaintainsPartID { get { return myMaintainsPartID; } set { myMaintainsPartID = value; } }
        internal int NextPartID() { return ++myLastPartID; }

        public bool IsModified
        {
            get { return myIsModified; }
            set
            {
                if (myIsModified == value) return;
                myIsModified = value;
                Fire(new GoChangedEventArgs { Document = this, Hint = ChangedModified, OldValue = !value, NewValue = value }, false);
            }
        }

        // a new manager starts an empty history for this document
        public GoUndoManager UndoManager
        {
            get { return myUndoManager; }
            set { myUndoManager = value; if (value != null) value.Clear(); }
        }

        public bool SkipsUndoManager { get { return mySkipsUndoManager; } set { mySkipsUndoManager = value; } }

        public virtual bool IsReadOnly { get { return false; } }
        public void SetModifiable(bool modifiable) { myModifiable = modifiable; }
        internal bool IsModifiable { get { return myModifiable && !IsReadOnly; } }

        public int Count { get { return myLayers.Sum(l => l.Count); } }

        // the document's extent: from its top-left (the origin, or the area set here, unless objects
        // lie left of or above it) to the far corner of all objects
        public RectangleF Bounds
        {
            // Recomputed on every read from the objects now present, so in this stub the extent
            // also shrinks when objects are removed or moved inward, unlike GoDiagram, whose
            // document size grows with its objects but does not shrink by itself.
            get
            {
                RectangleF r = myBounds;
                foreach (GoObject o in this) r = RectangleF.Union(r, o.Bounds);
                return r;
            }
            set { myBounds = value; UpdateViews(); }
        }
        public SizeF Size { get { return Bounds.Size; } }

        public bool StartTransaction() { return myUndoManager != null && myUndoManager.StartTransaction(); }
        public bool FinishTransaction(string name) { return myUndoManager != null && myUndoManager.FinishTransaction(name); }
        public void Undo() { if (myUndoManager != null) myUndoManager.Undo(); }
        public void Redo() { if (myUndoManager != null) myUndoManager.Redo(); }

        // adds to the default layer; links go to the links layer
        public void Add(GoObject o)
        {
            if (o == null) return;
            (o is IGoLink ? LinksLayer : DefaultLayer).Add(o);
        }

        // a copy of o (new PartID) placed at location
        public GoObject AddCopy(GoObject o, PointF location)
        {
            if (o == null) return null;
            GoCopyDictionary env = new GoCopyDictionary();
            GoObject c = o.CopyObject(env);
            env.FinishDelayed();
            c.Location = location;
            Add(c);
            return c;
        }

        // copies of the objects (links only when both their ports are copied too), moved by
        // offset and added here
        internal List<GoObject> CopyFromCollection(IEnumerable<GoObject> objs, SizeF offset)
        {
            List<GoObject> all = objs.ToList();
            List<GoObject> tops = all.Where(o => !all.Any(p => o.IsChildOf(p))).ToList();
            GoCopyDictionary env = new GoCopyDictionary();
            List<GoObject> copies = tops.Select(o => o.CopyObject(env)).ToList();
            env.FinishDelayed();
            copies.RemoveAll(c => c is IGoLink && (((IGoLink)c).FromPort == null || ((IGoLink)c).ToPort == null));
            foreach (GoObject c in copies)
            {
                if (!offset.IsEmpty) c.Position = new PointF(c.Position.X + offset.Width, c.Position.Y + offset.Height);
                Add(c);
            }
            return copies;
        }

        public void Clear()
        {
            foreach (GoLayer l in myLayers)
                foreach (GoObject o in l) l.Remove(o);
        }

        // deep copy of the same type (through serialization), without undo history or listeners
        public GoDocument Copy()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter f = new BinaryFormatter();
                f.Serialize(ms, this);
                ms.Position = 0;
                return (GoDocument)f.Deserialize(ms);
            }
        }

        public void UpdateViews() { Fire(new GoChangedEventArgs { Document = this, Hint = RepaintAll }, false); }

        public static RectangleF ComputeBounds(IGoCollection coll, GoView view)
        {
            List<GoObject> objs = coll.ToList();
            return objs.Count == 0 ? RectangleF.Empty : objs.Select(o => o.Bounds).Aggregate(RectangleF.Union);
        }

        public void RaiseChanged(int hint, int subHint, object obj, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
        {
            Fire(new GoChangedEventArgs
            {
                Document = this, Hint = hint, SubHint = subHint, Object = obj, OldInt = oldInt, OldValue = oldVal, OldRect = oldRect,
                NewInt = newInt, NewValue = newVal, NewRect = newRect
            }, true);
        }

        internal void RaiseObjectChanged(GoObject obj, int subhint, object oldVal, object newVal, Action<object> setter)
        {
            Fire(new GoChangedEventArgs { Document = this, Hint = ChangedObject, SubHint = subhint, Object = obj, OldValue = oldVal, NewValue = newVal, Setter = setter }, true);
        }

        internal void RaiseLayerChanged(GoLayer layer, object oldVal, object newVal, Action<object> setter)
        {
            Fire(new GoChangedEventArgs { Document = this, Hint = ChangedLayer, Object = layer, OldValue = oldVal, NewValue = newVal, Setter = setter }, true);
        }

        internal void RaiseInsertRemove(int hint, object owner, GoObject obj, int index)
        {
            bool ins = hint == InsertedObject;
            Fire(new GoChangedEventArgs
            {
                Document = this, Hint = hint, Object = obj, OldValue = ins ? null : owner, OldInt = ins ? 0 : index,
                NewValue = ins ? owner : null, NewInt = ins ? index : 0
            }, true);
        }

        internal void RaiseLayerInsertRemove(int hint, GoLayer layer, int index, GoLayer wasDefault)
        {
            Fire(new GoChangedEventArgs { Document = this, Hint = hint, Object = layer, OldInt = index, NewInt = index, OldValue = wasDefault }, true);
        }

        // reports a change; unless SkipsUndoManager it is recorded and marks the document modified
        private void Fire(GoChangedEventArgs e, bool record)
        {
            if (record && !mySkipsUndoManager)
            {
                if (myUndoManager != null) myUndoManager.Record(e);
                IsModified = true;
            }
            if (Changed != null) Changed(this, e);
        }

        // undo/redo of one recorded change
        public virtual void ChangeValue(GoChangedEventArgs e, bool undo)
        {
            if (e.Setter != null) { e.Setter(e.GetValue(undo)); return; }
            GoObject obj = e.Object as GoObject;
            GoLayer layer = e.Object as GoLayer;
            switch (e.Hint)
            {
                case InsertedObject:
                    if (undo) GoGroup.Detach(obj); else Place(e.NewValue, e.NewInt, obj);
                    break;
                case RemovedObject:
                    if (undo) Place(e.OldValue, e.OldInt, obj); else GoGroup.Detach(obj);
                    break;
                case InsertedLayer:
                    if (undo) myLayers.RemoveRaw(layer); else myLayers.InsertRaw(e.NewInt, layer);
                    UpdateViews();
                    break;
                case RemovedLayer:
                    if (undo) { myLayers.InsertRaw(e.OldInt, layer); if (e.OldValue != null) myLayers.Default = layer; }
                    else myLayers.RemoveRaw(layer);
                    UpdateViews();
                    break;
                case ChangedName:
                    Name = (string)e.GetValue(undo);
                    break;
            }
        }

        private static void Place(object owner, int index, GoObject obj)
        {
            GoGroup.Detach(obj);
            if (owner is GoGroup) ((GoGroup)owner).InsertChild(index, obj);
            else if (owner is GoLayer) ((GoLayer)owner).InsertChild(index, obj);
        }

        // removes the links attached to ports in obj (links inside obj go with it)
        internal void RemoveAttachedLinks(GoObject obj)
        {
            IEnumerable<GoObject> parts = new[] { obj };
            if (obj is GoGroup) parts = parts.Concat(((GoGroup)obj).Descendants());
            foreach (GoPort port in parts.OfType<GoPort>().ToList())
                foreach (IGoLink link in port.LinkList.ToList())
                {
                    GoObject lo = link.GoObject;
                    if (lo != obj && !lo.IsChildOf(obj) && lo.Document == this) lo.Remove();
                }
        }

        // all top-level objects of all layers, back to front
        public IEnumerator<GoObject> GetEnumerator() { return myLayers.SelectMany(l => l).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // Transactions group the changes made in between into one step; nested transactions commit
    // with the outermost finish. Undo and redo replay the changes on the same objects.
    public class GoUndoManager
    {
        private class Edit
        {
            public string Name = "";
            public List<GoChangedEventArgs> Changes = new List<GoChangedEventArgs>();
        }

        private readonly List<Edit> myUndo = new List<Edit>(), myRedo = new List<Edit>();
        private Edit myCurrent;
        private int myLevel;
        private bool myBusy;

        public string UndoPresentationName { get { return myUndo.Count > 0 ? myUndo[myUndo.Count - 1].Name : ""; } }
        public string RedoPresentationName { get { return myRedo.Count > 0 ? myRedo[myRedo.Count - 1].Name : ""; } }
        internal bool CanUndo { get { return myUndo.Count > 0 && !myBusy; } }
        internal bool CanRedo { get { return myRedo.Count > 0 && !myBusy; } }

        internal void Clear() { myUndo.Clear(); myRedo.Clear(); myCurrent = null; myLevel = 0; }

        internal bool StartTransaction()
        {
            myLevel++;
            if (myCurrent == null) myCurrent = new Edit();
            return true;
        }

        internal bool FinishTransaction(string name)
        {
            if (myLevel == 0) return false;
            myLevel--;
            if (myLevel == 0) Commit(name);
            return true;
        }

        private void Commit(string name)
        {
            if (myCurrent != null && myCurrent.Changes.Count > 0)
            {
                myCurrent.Name = name ?? "";
                myUndo.Add(myCurrent);
                myRedo.Clear();
            }
            myCurrent = null;
        }

        internal void Record(GoChangedEventArgs e)
        {
            if (myBusy) return;
            if (myLevel == 0) { myCurrent = new Edit(); myCurrent.Changes.Add(e); Commit(""); }
            else myCurrent.Changes.Add(e);
        }

        public void Undo()
        {
            if (!CanUndo) return;
            Edit edit = myUndo[myUndo.Count - 1];
            myUndo.RemoveAt(myUndo.Count - 1);
            Replay(edit, true);
            myRedo.Add(edit);
        }

        public void Redo()
        {
            if (!CanRedo) return;
            Edit edit = myRedo[myRedo.Count - 1];
            myRedo.RemoveAt(myRedo.Count - 1);
            Replay(edit, false);
            myUndo.Add(edit);
        }

        private void Replay(Edit edit, bool undo)
        {
            myBusy = true;
            try
            {
                IEnumerable<GoChangedEventArgs> changes = undo ? Enumerable.Reverse(edit.Changes) : edit.Changes;
                foreach (GoChangedEventArgs e in changes) e.Document.ChangeValue(e, undo);
            }
            finally { myBusy = false; }
        }
    }
}
