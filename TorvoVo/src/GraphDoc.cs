/*
 * Holds a diagram document that records its file location, places new nodes on a wrapping grid,
 * and saves or loads itself as a whole with binary serialization. Location changes go through the
 * library's change events under the ChangedLocation hint, so ChangeValue can replay them on undo
 * and redo. Store and Load set name, location and modified state with undo skipped, and Load
 * accepts only types that DocumentTypeBinder admits. The add helpers wrap each insertion in its
 * own transaction so one undo step removes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;

using TorvoVo.nodes;

namespace TorvoVo {
  [Serializable]
  public class GraphDoc : GoDocument {
    public GraphDoc() {
      Name = TorvoVo.Resources.GeneralForm.GraphDoc_Name + NextDocumentID();
      // The links layer is created ahead of the default layer in layer order, so links and nodes
      // live in separate layers.
      LinksLayer = Layers.CreateNewLayerBefore(Layers.Default);
      LinksLayer.Identifier = "Links";
      MaintainsPartID = true;
      // Setup runs before an undo manager exists, so none of it is recorded, and the document
      // starts unmodified.
      IsModified = false;
      UndoManager = new GoUndoManager();
    }

    private string myLocation = "";

    public string Location {
      get {
        return myLocation;
      }
      set {
        String old = myLocation;
        if (old != value) {
          myLocation = value;
          // The old and new values travel in the event so ChangeValue can pick either one for undo
          // or redo.
          RaiseChanged(ChangedLocation, 0, null, 0, old, NullRect, 0, value, NullRect);
        }
      }
    }

    public GoComment InsertComment() {
      GoComment com = new GoComment();
      com.Text = TorvoVo.Resources.GeneralForm.Txt_Insert_Comment;
      com.Position = NextNodePosition();
      com.Label.Multiline = true;
      com.Label.Editable = true;

      // Adding inside a transaction makes the insertion a single undoable step named for the menu.
      StartTransaction();
      Add(com);
      FinishTransaction("Insert Comment");

      return com;
    }

    public GoNode InsertMovablePortNode() {
      GoNode node = new GoNode();
      GoRectangle rect = new GoRectangle();
      rect.Selectable = false;
      rect.BrushColor = Color.MediumSpringGreen;
      rect.Size = new SizeF(40, 60);
      node.Add(rect);
      GoText text = new GoText();
      text.Selectable = false;
      text.Multiline = true;
      text.Text = TorvoVo.Resources.GeneralForm.Txt_Insert_Movable_Port_Node;
      node.Add(text);
      GoPort port = new GoPort();
      port.AutoRescales = false;
      // The two ports sit at the middle of the 40 by 60 rectangle horizontally, at heights 20 and
      // 40.
      port.Position = new PointF(20, 20);
      node.Add(port);
      port = new GoPort();
      port.AutoRescales = false;
      port.Position = new PointF(20, 40);
      node.Add(port);
      node.Position = NextNodePosition();

      StartTransaction();
      Add(node);
      FinishTransaction("Insert MovablePortNode");

      MessageBox.Show(TorvoVo.Resources.GeneralForm.Wrn_Insert_Movable_Port_Node);

      return node;
    }

    private PointF myNextNodePos = new PointF(30, 30);

    /// <summary>
    /// Returns the current slot and then advances it 50 units right, wrapping rows. From (30,30) it
    /// yields X 30, 80, ..., 380; the next step gives 430, over 400, so X becomes 40 and Y 80. Y
    /// wraps back to 40 once it would pass 300.
    /// </summary>
    public PointF NextNodePosition() {
      PointF pos = myNextNodePos;
      myNextNodePos.X += 50;
      if (myNextNodePos.X > 400) {
        myNextNodePos.X = 40;
        myNextNodePos.Y += 50;
        if (myNextNodePos.Y > 300) {
          myNextNodePos.Y = 40;
        }
      }
      return pos;
    }

    public const int ChangedLocation = 10023;

    /// <summary>
    /// Handles only the location hint here and hands every other change to the base document.
    /// </summary>
    public override void ChangeValue(GoChangedEventArgs e, bool undo) {
      int hint = e.Hint;
      if (hint == ChangedLocation) {
        // GetValue(undo) gives the old value when undoing and the new one when redoing.
        Location = (string)e.GetValue(undo);
      } else {
        base.ChangeValue(e, undo);
      }
    }

    public void Store(System.IO.Stream file, string loc) {
      // The flag is saved and restored so that renaming for the save does not become an undoable
      // edit.
      bool skips = SkipsUndoManager;
      SkipsUndoManager = true;
      Location = loc;
      // The name is the part after the last backslash, so "C:\\dir\\map.graph" gives "map.graph",
      // and a string with no backslash is used whole.
      int index = loc.LastIndexOf("\\");
      if (index >= 0) {
        Name = loc.Substring(index + 1);
      } else {
        Name = loc;
      }
      IsModified = false;
      SkipsUndoManager = skips;

      System.Runtime.Serialization.IFormatter formatter =
          new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
      // Serialization runs after the name, location and modified flag are set, so the stored
      // document carries them.
      formatter.Serialize(file, this);
    }

    public static GraphDoc Load(System.IO.Stream file, string loc) {
      System.Runtime.Serialization.IFormatter formatter =
          new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
      formatter.Binder = new DocumentTypeBinder();
      // The "as" cast turns a stream holding some other admitted type into null, which the next
      // check rejects.
      GraphDoc doc = formatter.Deserialize(file) as GraphDoc;
      if (doc == null) {
        throw new System.Runtime.Serialization.SerializationException("The file does not contain a graph document.");
      }

      // Location is set to where the file was read from, replacing whatever value was stored in
      // it.
      doc.Location = loc;
      // A fresh undo manager means no edit history from before the load can be undone.
      doc.UndoManager = new GoUndoManager();
      doc.IsModified = false;
      return doc;
    }

    // Lets a document file bring in only the types a diagram holds: this program's and the diagram
    // library's, collections of them, drawing values, tables, versions and the holder that writes
    // Type values. Any other type, and any delegate, stops the load with a SerializationException.
    private sealed class DocumentTypeBinder : System.Runtime.Serialization.SerializationBinder {
      public override Type BindToType(string assemblyName, string typeName) {
        // Passing false makes an unknown type come back as null, which is turned into the same
        // exception as a refused type.
        Type type = Type.GetType(typeName + ", " + assemblyName, false);
        if (type == null || !IsDocumentType(type)) {
          throw new System.Runtime.Serialization.SerializationException("The file holds a type that a graph document does not: " + typeName);
        }
        return type;
      }

      private static bool IsDocumentType(Type type) {
        // An array is judged by its element type, and a generic type also needs every type
        // argument to pass, so List<Point> passes while a list of a form type does not.
        if (type.IsArray) return IsDocumentType(type.GetElementType());
        foreach (Type argument in type.GetGenericArguments()) {
          if (!IsDocumentType(argument)) return false;
        }
        string assembly = type.Assembly.GetName().Name;
        return !typeof(Delegate).IsAssignableFrom(type)
          && (assembly == "TorvoVo" || assembly == "Northwoods.Go" || type.IsPrimitive || type.IsEnum
            || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic"
            || (type.Namespace == "System.Drawing" && type.IsValueType)
            || type == typeof(string) || type == typeof(Version) || type == typeof(DBNull) || type == typeof(System.Data.DataTable)
            || type.FullName == "System.UnitySerializationHolder");
      }
    }

    public override bool IsReadOnly {
      get {
        // An unsaved document, with no location, is writable without asking the file system.
        if (Location == "") {
          return false;
        }
        System.IO.FileInfo info = new System.IO.FileInfo(Location);
        bool ro = (info.Attributes & System.IO.FileAttributes.ReadOnly) != 0;
        bool skips = SkipsUndoManager;
        SkipsUndoManager = true;
        // Reading this property also updates the document's modifiable state from the file's
        // read-only attribute, with undo skipped so it leaves no history.
        SetModifiable(!ro);
        SkipsUndoManager = skips;
        return ro;
      }
    }

    private static int myDocCounter = 0;

    public static int NextDocumentID() {
      // Post-increment, so the first document gets 0; the counter is shared by all documents.
      return myDocCounter++;
    }

    private static GoListGroup MakeListGroup() {
      GoListGroup list = new GoListGroup();
      // The group can be resized, and its layout follows the resize as it happens.
      list.Resizable = true;
      list.ResizesRealtime = true;
      list.LinePenColor = Color.Black;
      list.BorderPenColor = Color.Black;

      // this item is the header item
      GoText text = new GoText();
      text.Selectable = false;
      text.TransparentBackground = false;
      text.Bold = true;
      text.TextColor = Color.White;
      text.BackgroundColor = Color.DarkRed;
      text.Wrapping = true;
      text.AutoResizes = false;  // needed in order to stay the same size
      text.AutoRescales = true;
      text.Alignment = GoObject.Middle;
      text.Text = "Autosizing Text";
      text.Width = text.WrappingWidth;  // needed in order to be able to be narrower
      list.Add(text);

      // these items are the list items
      text = new GoText();
      text.TextColor = Color.Blue;
      text.BackgroundColor = Color.LightBlue;
      text.DragsNode = true;
      text.BackgroundOpaqueWhenSelected = true;
      text.Wrapping = true;
      text.Width = text.WrappingWidth;  // needed in order to be narrower
      text.AutoResizes = false;  // needed in order to stay the same size
      text.AutoRescales = true;
      text.Alignment = GoObject.MiddleLeft;
      text.Text = "individually";
      list.Add(text);
      text = new GoText();
      text.TextColor = Color.Blue;
      text.BackgroundColor = Color.LightBlue;
      text.DragsNode = true;
      text.BackgroundOpaqueWhenSelected = true;
      text.Wrapping = true;
      text.Width = text.WrappingWidth;  // needed in order to be narrower
      text.Alignment = GoObject.Middle;
      text.AutoResizes = false;  // needed in order to stay the same size
      text.AutoRescales = true;
      text.Editable = true;
      text.Text = "selectable";
      list.Add(text);
      text = new GoText();
      text.TextColor = Color.Blue;
      text.BackgroundColor = Color.LightBlue;
      text.DragsNode = true;
      text.BackgroundOpaqueWhenSelected = true;
      text.Wrapping = true;
      text.Width = text.WrappingWidth;  // needed in order to be narrower
      text.Alignment = GoObject.MiddleRight;
      text.AutoResizes = false;  // needed in order to stay the same size
      text.AutoRescales = true;
      text.Text = "but no ports";
      list.Add(text);

      return list;
    }

    public static GoGroup MakeScrollingMultiTextNodeItem(string s) {
      GoGroup item = new GoGroup();
      item.Resizable = false;

      GoImage image = new GoImage();
      image.Selectable = false;
      image.Name = "star.gif";
      item.Add(image);

      GoText text = new GoText();
      text.Selectable = false;
      text.Text = s;
      // The text's middle-left spot is placed on the image's middle-right spot, so the image must
      // be added and sized first.
      text.SetSpotLocation(GoObject.MiddleLeft, image, GoObject.MiddleRight);
      item.Add(text);

      // Dragging the item moves the whole node rather than the item alone.
      item.DragsNode = true;

      return item;
    }

    public static int NextRandom(int i) {
      // Returns a value from 0 to i - 1 from one generator shared by all callers.
      return myRandom.Next(i);
    }
    private static Random myRandom = new Random();

    public void addGoObject(GoObject o) {
      StartTransaction();
      Add(o);
      // The bottom label is set after Add and before the transaction closes, so undo removes node
      // and label change together.
      if (o != null && o is TorvoVo.nodes.APUNode)
                (o as APUNode).SetBottomLabel();
      FinishTransaction("inserted object");
    }

    public GoObject addCopyGoObject(GoObject o, PointF loc) {
      StartTransaction();
      // AddCopy returns the copy placed at loc, or null, which skips the fix-up below.
      GoObject copyObject = base.AddCopy(o, loc);
      if (copyObject != null)
        if (copyObject is TorvoVo.nodes.APUNode) {
          (copyObject as APUNode).UniqueId = "";
          (copyObject as APUNode).SetBottomLabel();
        }
      FinishTransaction("AddCopy Object");
      return copyObject;
    }
  }
}
