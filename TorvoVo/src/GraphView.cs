/*
 * Provides the interactive diagram canvas: a GoView whose document is always a GraphDoc with its
 * own undo manager, and whose tools for drawing and relinking links are replaced by versions bound
 * to this view. Menu and context-menu commands arrive as public methods that wrap their edits in
 * StartTransaction and FinishTransaction, so each command becomes one named undoable step. Those
 * commands share the current Selection: alignment uses the first non-link selected object as its
 * reference, sizing uses Selection.Primary, and paste, copy and tree drops rewrite the selection
 * so that later steps act on the new objects. Path commands walk node links recursively and mark
 * links with highlight pens; each path command, or Escape, clears earlier highlights. Documents
 * are loaded and stored through GraphDoc streams, and the inner diagrams of nested units pass
 * through a temporary file as byte buffers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.IO;
using System.Resources;

using Northwoods.Go;
using TorvoVo.Utility;
using TorvoVo.nodes;
using TorvoVo.DataModel;
using TorvoVo.Resources;

namespace TorvoVo
{
    // GoView subclass that supports the creation of subgraphs and the manipulation of nodes.
    [Serializable]
    public partial class GraphView : GoView
    {
        // document change hints and sub hints handled by this view
        private const int LinkFromPortSubHint = 1302;
        /// <summary>
        /// These constants are compared with GoChangedEventArgs.SubHint (the two link port values)
        /// and with Hint (all the others) in OnDocumentChanged; if a value differs from what the
        /// document raises, its branch there simply never runs.
        /// </summary>
        private const int LinkToPortSubHint = 1303;
        private const int InsertedObjectHint = 902;
        private const int RemovedObjectHint = 903;
        private const int DocumentNameHint = 201;
        private const int DocumentPrinterHint = 100;
        private const int DocumentLocationHint = 108;
        private const int DocumentModifiedHint = 110;
        private const int RealSelectionHint = 10023;

        /// <summary>
        /// Incremented each time MakeSubGraph names a group, so groups made by this view instance
        /// get the suffixes 0, 1, 2 and so on in order.
        /// </summary>
        private int myCounter = 0;

        // highlight colors
        private Pen myLinkHighlightPen = new Pen(Color.DeepPink, 8f);
        /// <summary>
        /// The forward and backward pens are separate instances, so each can be changed on its own.
        /// SetLinkHighlight assigns a pen only to a link that has none, so the pen that first
        /// highlights a link stays on it after the highlight is switched off.
        /// </summary>
        private Pen myForwardLinkHighlightPen = new Pen(Color.DeepPink, 8f);
        private Pen myBackwardLinkHighlightPen = new Pen(Color.DeepPink, 8f);
        private Pen myPortHighlightPen = new Pen(Color.Red, 3f);
        
        /// <summary>
        /// Starts as null until a caller sets PortHighlightBrush; the port pen beside it starts as
        /// a 3-pixel red pen.
        /// </summary>
        private Brush myPortHighlightBrush = null;
        /// <summary>
        /// Reassigned from Selection.Primary on every gain or loss of selection, so it tracks
        /// whatever the primary object is after each change.
        /// </summary>
        private GoObject myPrimarySelection;

        /// <summary>
        /// Flipped by ShowIncompleteUnits and shown as the check mark on the matching background
        /// context-menu item.
        /// </summary>
        public bool showDefaultValuesIndication = true;

        // document-related variables for saving spatial location
        private PointF myOriginalDocPosition = new PointF(0, 0);
        /// <summary>
        /// Both start at the origin and a scale of 1; ZoomNormal and ZoomToFit restore them.
        /// </summary>
        private float myOriginalDocScale = 1f;

        // message comes from a link being drawn
        private string myMessage = "";

        /// <summary>
        /// Turns on realtime dragging, makes GraphLink the class for newly drawn links, and
        /// replaces the stock linking and relinking tools with versions that hold a reference to
        /// this view; the print scale is fixed at 1.
        /// </summary>
        public GraphView()
            : base()
        {
            DragsRealtime = true;

            NewLinkClass = typeof(GraphLink);

            // replace the tool for drawing new links
            ReplaceMouseTool(typeof(GoToolLinkingNew), new GraphViewLinkingNewTool(this));
            // replace the tool for relinking existing links
            ReplaceMouseTool(typeof(GoToolRelinking), new GraphViewRelinkingTool(this));

            PrintScale = 1f;
        }

        // Returns the derived type of Northwoods.Go.GoDocument rather than Northwoods.Go.GoDocument itself, so the rest of this app can deal with GraphDoc, if it cares
        public override GoDocument CreateDocument()
        {
            // Giving each new document its own GoUndoManager is what lets the transaction pairs
            // throughout this view be recorded as undoable steps.
            GoDocument newDoc = new GraphDoc();
            newDoc.UndoManager = new GoUndoManager();
            return newDoc;
        }

        // Returns the document as a GraphDoc rather than a generic Northwoods.Go.GoDocument
        public GraphDoc Doc
        {
            // The 'as' cast yields null if Document is not a GraphDoc; UpdateTitle, Save and the
            // status handling use Doc directly and rely on CreateDocument and the Open methods
            // supplying a GraphDoc.
            get { return Document as GraphDoc; }
        }

        // Used to update the status bar
        public string StatusMessage
        {
            get { return myMessage; }
            set
            {
                // no status bar signficance right now
            }
        }

        // Update the displayed form information
        public virtual void UpdateFormInfo()
        {
            UpdateTitle();
        }

        // Update the displayed document name in the title bar
        public virtual void UpdateTitle()
        {
            // The title changes only when the view sits directly on a Form; inside any other
            // container this call does nothing. Example: a modified read-only document named Plan
            // gets the title 'Plan [Read Only]*'.
            Form form = Parent as Form;
            if (form != null)
            {
                string title = Document.Name;
                if (Doc.IsReadOnly) title += " [Read Only]";
                if (Doc.IsModified) title += "*";
                form.Text = title;
            }
        }

        // Override Northwoods.Go.GoView to draw a 2D index at the bottom center of the page when printing
        protected override void PrintDecoration(Graphics g, System.Drawing.Printing.PrintPageEventArgs e,
                          int hpnum, int hpmax, int vpnum, int vpmax)
        {
            // The page position prints as 'hpnum,vpnum'. It is centred horizontally on the bottom
            // margin line: with MarginBounds.X 100, a width of 600 and a text width of 40, the
            // text starts at x = 100 + 300 - 20 = 380.
            string position = hpnum.ToString() + "," + vpnum.ToString();
            Font printFont = new Font("Verdana", 10);
            SizeF stringSize = g.MeasureString(position, printFont);
            PointF loc = new PointF(e.MarginBounds.X + (e.MarginBounds.Width/2) - (stringSize.Width/2),
                                    e.MarginBounds.Y + e.MarginBounds.Height);
            g.DrawString(position, printFont, Brushes.Blue, loc);
            printFont.Dispose();
            // The base decoration is still drawn after the page index, so this override adds to
            // the default output rather than replacing it.
            base.PrintDecoration(g, e, hpnum, hpmax, vpnum, vpmax);
        }

        // Override Northwoods.Go.GoView to update state
        protected override void OnDocumentChanged(Object sender, GoChangedEventArgs evt)
        {
            // Base handling runs first. The port sub-hints are tested before any Hint value, so a
            // change of a link's port reports as a link change whatever its Hint is.
            base.OnDocumentChanged(sender, evt);

            if ((evt.Object is IGoLink) &&
               (evt.SubHint == LinkFromPortSubHint ||
               evt.SubHint == LinkToPortSubHint))
                MainForm.App.SetStatusMessage(GeneralForm.Status_Change_Link);
            else if (evt.Hint == InsertedObjectHint)
            {
                // An insertion or removal that is not a link lands in this branch or the next and
                // does nothing, so the later title and location branches are also skipped for it.
                if (evt.Object is IGoLink)
                    MainForm.App.SetStatusMessage(GeneralForm.Status_Insert_Link);
            }
            else if (evt.Hint == RemovedObjectHint)
            {
                if (evt.Object is IGoLink)
                    MainForm.App.SetStatusMessage(GeneralForm.Status_Remove_Link);
            }
            else if (evt.Hint == DocumentNameHint ||
                     evt.Hint == DocumentPrinterHint ||
                     evt.Hint == DocumentLocationHint ||
                     evt.Hint == DocumentModifiedHint)
                UpdateFormInfo();
            else if (evt.Hint == RealSelectionHint)
                MainForm.App.SetStatusMessage(Doc.Location);
        }

        // Override Northwoods.Go.GoView to update state
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs evt)
        {
            // A new Document refreshes the title, and a new DocScale pushes the zoom value to the
            // main form's status area.
            base.OnPropertyChanged(evt);
            // update the title for a new document, or the zoom status for a new scale
            if (evt.PropertyName == "Document")
                UpdateFormInfo();
            else if (evt.PropertyName == "DocScale")
                MainForm.App.SetStatusZoom(DocScale);
        }
        
        // Override Northwoods.Go.GoView to know which object to attach new connections to when you come upon
        // a new selection.
        protected override void OnObjectGotSelection(GoSelectionEventArgs evt)
        {
            base.OnObjectGotSelection(evt);
            myPrimarySelection = Selection.Primary;
        }

        // Override Northwoods.Go.GoView to know which object to attach new connections to in the event the
        // user has already selected the object they are drawing a new connection to and
        // clicks the object again.
        protected override void OnObjectLostSelection(GoSelectionEventArgs evt)
        {
            base.OnObjectLostSelection(evt);
            myPrimarySelection = Selection.Primary;
        }

        // Override to show default context menu
        protected override void OnBackgroundContextClicked(GoInputEventArgs evt)
        {
            base.OnBackgroundContextClicked(evt);
            // A fresh menu is built on every background right-click, so the enabled and checked
            // states always reflect the current clipboard, flags and grid settings.
            GoContextMenu contextMenu = new GoContextMenu(this);
            
            // Items are later read back by index (0 copy, 1 paste, 2 to 4 toggles), so adding or
            // reordering an Add call shifts every later index. Copy is always disabled, because a
            // background click has no object under it.
            contextMenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_Copy_Text));
            contextMenu.MenuItems[0].Enabled = false;
            contextMenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_Paste_Text, new EventHandler(Paste_Command)));
            // Paste is enabled only when the clipboard holds data stored under the GraphDoc type
            // name and the view currently allows insertions.
            object data = Clipboard.GetData(typeof(GraphDoc).ToString());
            if (CanInsertObjects() && data != null) 
                contextMenu.MenuItems[1].Enabled = true;
            else
                contextMenu.MenuItems[1].Enabled = false;

            // The toggle and zoom items appear only on the view with this Name; other GraphView
            // instances, such as the ones created for nested units, offer just copy and paste.
            if (Name == "goProteusDiagramView")
            {
                contextMenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_ToggleOnvolledigeUnitsIndicator_Text, new EventHandler(ShowIncompleteUnits)));
                if (showDefaultValuesIndication)
                    contextMenu.MenuItems[2].Checked = true;
                else
                    contextMenu.MenuItems[2].Checked = false;

                contextMenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_ToggleSnap_Text, new EventHandler(SnapStyleOn)));
                // The check mark follows the snap style that SnapStyleOn toggles, so it shows
                // whether dragging snaps to the grid.
                if (GridSnapDrag == GoViewSnapStyle.Jump)
                    contextMenu.MenuItems[3].Checked = true;
                else
                    contextMenu.MenuItems[3].Checked = false;
                
                contextMenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_GridAan_Text, new EventHandler(GridStyleOn)));
                // Checked only for the Line style, which is the style GridStyleOn switches on.
                if (GridStyle == GoViewGridStyle.Line)
                    contextMenu.MenuItems[4].Checked = true;
                else
                    contextMenu.MenuItems[4].Checked = false;

                contextMenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_ZoomIn_Text, new EventHandler(DoZoomIn)));
                contextMenu.MenuItems.Add(new MenuItem(Resources.MainForm.Tsmi_ZoomUit_Text, new EventHandler(DoZoomOut)));
            }
            // The menu appears at the view-coordinate point of the right-click.
            contextMenu.Show(this, evt.ViewPoint);
        }

        // Override Northwoods.Go.GoView.OnMouseDown traps the right-click down in order to avoid displaying the default popup.
        // Otherwise, a right-click that wasn't actually on an object will set the selection to empty.
        protected override void OnMouseDown(MouseEventArgs evt) 
        {
            // get the object in the document that was right clicked, if any
            GoObject obj = PickObject(true, true, 
                new PointF((evt.X / DocScale) + DocPosition.X, (evt.Y / DocScale) + DocPosition.Y), true);

            // if it was a right click on an object that is part of a multiple selection
            // in the main diagram view
            if ((evt.Button == MouseButtons.Right) && Name == "goProteusDiagramView" &&
                obj != null &&
                Selection != null &&
                Selection.Contains(obj) &&
                Selection.First != Selection.Last)
            {
                // display the context menu of the object
                if (obj != null)
                {
                    // A right-click on one member of a selection of two or more objects (First
                    // differs from Last) becomes a context click built here, bypassing
                    // base.OnMouseDown, so the whole selection stays selected and the menu can act
                    // on all of it.
                    GoInputEventArgs clickinfo = new GoInputEventArgs(); // make up our own arguments
                    clickinfo.Buttons = evt.Button;
                    clickinfo.ViewPoint = new Point(evt.X, evt.Y);
                    clickinfo.MouseEventArgs = evt;
                    clickinfo.InputState = GoInputState.Finish;
                    if (obj is TreeSubGraph)
                    {
                        clickinfo.DocPoint = new PointF(obj.Position.X, obj.Position.Y);
                    }
                    // Calculate the correct document point of the location where the context menu should appear
                    clickinfo.DocPoint = new PointF((evt.X / DocScale) + DocPosition.X,
                        (evt.Y / DocScale) + DocPosition.Y);
                    // The document point is view pixel / DocScale + DocPosition; for example, a
                    // click at x = 200 at scale 2 with DocPosition.X 50 maps to document x 150.
                    DoContextClick(clickinfo);
                }
            }
            else
            {
                // Any other press, including a right-click on an unselected object, on a single
                // selected object or on the background, gets the standard handling.
                base.OnMouseDown(evt);
            }
        }

        // Copy_Command() moves the selected content to the Clipboard for context-menu copying
        public void Copy_Command(Object sender, EventArgs e)
        {
            StartTransaction();
            // When copying is not allowed, the transaction still opens and finishes with nothing
            // done.
            if (CanCopyObjects())
            {
                EditCopy();
            }

            FinishTransaction("Context Copy");
        }

        // Paste_Command() pastes any content in the Clipboard to the current location for context-menu pasting
        public void Paste_Command(Object sender, EventArgs e)
        {
            // will need to later on transform the location of the pasted
            // node items
            PointF lastMouseDocPoint = LastInput.DocPoint;

            // The mouse point is saved first, so that the pasted block's top-left corner can be
            // moved onto it. Example: pasted bounds starting at (300, 120) and a last mouse point
            // of (80, 40) give a move of (-220, -80).
            StartTransaction();
            // The selection is cleared first so that after EditPaste it holds only the pasted
            // objects, which the bounds computation and the move below depend on.
            Selection.Clear();

            // perform the paste operation
            EditPaste();

            // calculate the difference between the pasted nodes and the last input mouse location
            RectangleF copyRectangle = 
                GoDocument.ComputeBounds((IGoCollection)Selection, (GoView)this);

            // calculate the amount to move to                
            SizeF moveAmount = new SizeF(lastMouseDocPoint.X - copyRectangle.X,
                lastMouseDocPoint.Y - copyRectangle.Y);

            // move the pasted nodes to the mouse spot
            MoveSelection(Selection, moveAmount, true);

            FinishTransaction("Context Paste");
        }

        // Toggle the indication of incomplete units
        public void ShowIncompleteUnits(Object sender, EventArgs e)
        {
            // Only the flag changes here; the new value shows as the check mark the next time the
            // background menu is built.
            showDefaultValuesIndication = !showDefaultValuesIndication;
        }

        // Make snapping a toggle
        public void SnapStyleOn(Object sender, EventArgs e)
        {
            // Only Jump counts as on; any other snap style counts as off, so the first toggle from
            // such a style sets Jump.
            if (GridSnapDrag == GoViewSnapStyle.Jump)
                GridSnapDrag = GoViewSnapStyle.None;
            else
                GridSnapDrag = GoViewSnapStyle.Jump;
        }
        
        // Make grid a toggle
        public void GridStyleOn(Object sender, EventArgs e)
        {
            // Any style other than None, including styles besides Line, counts as on and is
            // switched to None.
            if (GridStyle == GoViewGridStyle.None)
                GridStyle = GoViewGridStyle.Line;
            else
                GridStyle = GoViewGridStyle.None;
        }

        // zoom in to the graph
        public void DoZoomIn(Object sender, EventArgs e)
        {
            ZoomIn();
        }
        
        // zoom out of the graph
        public void DoZoomOut(Object sender, EventArgs e)
        {
            ZoomOut();
        }

        // Override DoExternalDrop to insert a new node object copy at this point in the view
        protected override IGoCollection DoExternalDrop(DragEventArgs evt)
        {
            // Only TreeNode drag data is handled here; any other dropped data goes to the base
            // implementation.
            IDataObject iData = evt.Data;

            // the parameter has to be a tree view node, since we don't accept any other object data
            object data = iData.GetData(typeof(System.Windows.Forms.TreeNode));

            if (data != null && data is System.Windows.Forms.TreeNode)
            {
                // retrieve the uncomputed point and compute the doc point
                // based on the dimensions of the doc scale view
                System.Windows.Forms.TreeNode node = (System.Windows.Forms.TreeNode)data;
                // evt.X and evt.Y are screen coordinates, so they go through PointToClient and
                // then ConvertViewToDoc to get the document point for the copy.
                Point mousePointer = new Point(evt.X, evt.Y);
                Point mouseSreenClientPoint = PointToClient(mousePointer);
                PointF docPoint = ConvertViewToDoc(mouseSreenClientPoint);

                StartTransaction();
                Selection.Clear();
                Selection.HotSpot = new SizeF(0f, 0f);
                // The tree node's Tag holds the object to copy. A tree node without a GoObject tag
                // still finishes the transaction and returns an empty selection, so the drop
                // inserts nothing.
                GoObject nodeObject = node.Tag as GoObject;
                GoObject nodeCopy = null;
                if (nodeObject != null)
                {
                    // A copy is added rather than the tagged object itself, so the tree keeps its
                    // object for later drops; the copy becomes the only selected item.
                    nodeCopy = Document.AddCopy(nodeObject, docPoint);
                    Selection.Add(nodeCopy);
                }
                FinishTransaction("Insert from TreeView");
                return Selection;
            }
            return base.DoExternalDrop(evt);
        }

        // Retrieves the selection object of the first non-link object in the selection
        private GoObject getFirstSelectOject()
        {
            // Walks the selection in order and returns the SelectionObject of the first item that
            // is not a link, or null when the selection is empty or holds only links.
            GoObject selectionObject = null;
            foreach (GoObject go in Selection)
            {
                if (!(go is IGoLink))
                {
                    selectionObject = go.SelectionObject;
                    break;
                }
            }
            return selectionObject;
        }

        // move the nodes to the left side of the first selected object to form a left alignment
        public virtual void AlignLeftSides()
        {
            // get the first non-link element of the selection
            GoObject selectionObject = getFirstSelectOject();

            // A warning appears when no non-link object is selected. Otherwise every selected
            // non-link object's SelectionObject gets the reference's Left; for example, a
            // reference Left of 120 moves a node at Left 300 by 180 to the left, keeping its
            // width.
            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();

                float xCoordinate = selectionObject.SelectionObject.Left;

                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Left = xCoordinate;
                    }
                }

                FinishTransaction("Align Left Sides");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Alignment_Failure);
            }
        }

        // Center all objects on their horizontal axes.
        public virtual void AlignHorizontalCenters()
        {
            // get the first non-link element of the selection
            GoObject selectionObject = getFirstSelectOject();

            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();
                float yCoordinate;
                // Only the Y of each centre changes: with a reference centre Y of 200, a node
                // centred at (50, 80) moves to (50, 200).
                yCoordinate = selectionObject.SelectionObject.Center.Y;
                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Center = new PointF(subSelectionObject.Center.X, yCoordinate);
                    }
                }
                FinishTransaction("Align Horizontal Centers");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Alignment_Failure);
            }
        }

        // Move all of the objects' right sides so they all are aligned by the first selected object.
        // Does not resize any objects.
        public virtual void AlignRightSides()
        {
            // get the first non-link element of the selection
            GoObject selectionObject = getFirstSelectOject();
            
            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();

                // Setting Right moves the object without resizing it: with a reference Right of
                // 400, a node 100 wide ends with its Left at 300.
                float xCoordinate = selectionObject.SelectionObject.Right;

                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Right = xCoordinate;
                    }
                }

                FinishTransaction("Align Right Sides");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Alignment_Failure);
            }
        }

        // Move all of the objects' top sides so they all are aligned by the first selected object.
        // Does not resize any objects.
        public virtual void AlignTops()
        {
            // get the first non-link element of the selection
            GoObject selectionObject = getFirstSelectOject();
            
            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();

                // Each selected non-link object moves vertically until its Top matches the
                // reference's Top; its horizontal position is unchanged.
                float yCoordinate = selectionObject.SelectionObject.Top;

                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Top = yCoordinate;
                    }
                }

                FinishTransaction("Align Tops");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Alignment_Failure);
            }
        }

        // Center all objects on the vertical axis of the first selected object.
        public virtual void AlignVerticalCenters()
        {
            // get the first non-link element of the selection
            GoObject selectionObject = getFirstSelectOject();

            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();

                float xCoordinate;
                // Only the X of each centre changes, so the objects line up in a column under the
                // reference's centre.
                xCoordinate = selectionObject.SelectionObject.Center.X;

                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Center = new PointF(xCoordinate, subSelectionObject.Center.Y);
                    }
                }

                FinishTransaction("Align Vertical Centers");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Alignment_Failure);
            }
        }

        // Move all of the objects' bottom sides so they all are aligned by the first selected object.
        public virtual void AlignBottoms()
        {
            // get the first non-link element of the selection
            GoObject selectionObject = getFirstSelectOject();

            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();

                // Objects move, not resize: with a reference Bottom of 500, a node 60 high ends
                // with its Top at 440.
                float yCoordinate = selectionObject.SelectionObject.Bottom;

                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Bottom = yCoordinate;
                    }
                }

                FinishTransaction("Align Bottoms");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Alignment_Failure);
            }
        }

        // make widths of the objects the same
        public virtual void MakeWidthsSame()
        {
            // Unlike the alignment methods, the reference here is Selection.Primary rather than
            // the first non-link in selection order, so a link as primary shows the size warning
            // even when nodes are also selected.
            GoObject selectionObject = Selection.Primary;

            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();
                float parentWidth = selectionObject.SelectionObject.Width;

                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Width = parentWidth;
                    }
                }

                FinishTransaction("Same Widths");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Size_Failure);
            }
        }

        // make heights of the objects the same
        public virtual void MakeHeightsSame()
        {
            GoObject selectionObject = Selection.Primary;

            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();
                // The primary object's height is copied to every non-link selected object; links
                // in the selection keep their shape.
                float height = selectionObject.SelectionObject.Height;

                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Height = height;
                    }
                }

                FinishTransaction("Same Heights");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Size_Failure);
            }
        }

        // make sizes of the objects the same
        public virtual void MakeSizesSame()
        {
            GoObject selectionObject = Selection.Primary;

            if (selectionObject != null && !(selectionObject is IGoLink))
            {
                StartTransaction();
                // Width and height are copied together as one SizeF from the primary object's
                // SelectionObject.
                SizeF size = selectionObject.SelectionObject.Size;

                // apply alignment to all nodes in the selection
                foreach (GoObject go in Selection)
                {
                    GoObject subSelectionObject = go.SelectionObject;
                    if (!(subSelectionObject is IGoLink))
                    {
                        subSelectionObject.Size = size;
                    }
                }

                FinishTransaction("Same Sizes");
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Size_Failure);
            }
        }

        // Zoom in 10%
        public virtual void ZoomIn()
        {
            // Dividing by 0.9 raises the scale by about 11 percent, and rounding the percentage
            // keeps two decimals: 1.0 becomes 1.11, then 1.23.
            float newScale = (float)(Math.Round(DocScale / .90f * 100f) / 100);
            DocScale = newScale;
        }

        // Zoom out 10%
        public virtual void ZoomOut()
        {
            // Multiplying by 0.9 gives 1.0, then 0.9, then 0.81. The steps are not exact inverses,
            // but 1.11 * 0.9 = 0.999 still rounds back to 1.0.
            float newScale = (float)(Math.Round(DocScale * .90f * 100f) / 100);
            DocScale = newScale;
        }

        // Restore zoom to the original scale
        public virtual void ZoomNormal()
        {
            DocScale = myOriginalDocScale;
        }

        // Restore the original document position and scale, then rescale to fit
        public virtual void ZoomToFit()
        {
            // The saved position and scale are restored first, and RescaleToFit then runs from
            // that state.
            DocPosition = myOriginalDocPosition;
            DocScale = myOriginalDocScale;
            RescaleToFit();
        }

        // Override Northwoods.Go.GoView.EditPaste() to reset the data and bottom labels of the pasted objects.
        public override void EditPaste()
        {
            base.EditPaste();

            GoObject primary = Selection.Primary;

            // Relies on the base paste leaving the pasted objects as the selection; every one of
            // them, links included, is passed to ResetDataAndBottomLabel.
            foreach (GoObject go in Selection)
            {
                ResetDataAndBottomLabel(go);
            }
        }

        // Reset a copied unit, or the units inside a copied group; other objects stay as they are
        private void ResetDataAndBottomLabel(GoObject go)
        {
            if (go is APUNode)
            {
                ResetDataAndBottomLabelForAPUNode((APUNode)go);
            }
            else if (go is GoSubGraph)
            {
                foreach (GoObject member in (GoGroup)go)
                {
                    ResetDataAndBottomLabel(member);
                }
            }
        }

        // First reset the Graphview of the APU node, then reset the bottom label and the data of the APU node
        private void ResetDataAndBottomLabelForAPUNode(APUNode o)
        {
            // If the APU node is such that it has an underlying or sub tree, dive and reset the data of the sub tree as well.
            if (o is BulkOpslagNode || o is StukgoedOpslagNode || o is ProductieUnitNode)
            {
                // Nodes of these three kinds keep their inner diagram as bytes in graphDocBuffer.
                // The bytes are written to a temp file, loaded into a fresh GraphView, reset
                // recursively and saved back into the buffer, so every nested level of a copied
                // unit is reset as well.
                if (o.graphDocBuffer != null)
                {
                    string tempPath = Utility.Common.TempFilePath;
                    // The Open overload closes the stream after loading, which frees the temp file
                    // for GetByteOfSubGraph to write below.
                    File.WriteAllBytes(tempPath, o.graphDocBuffer);
                    FileStream stream2 = new FileStream(tempPath, FileMode.Open);
                    o.subGraphView = new GraphView();
                    GraphDoc doc2 = o.subGraphView.Open(stream2, tempPath);
                    o.subGraphView.Document = doc2;

                    foreach (GoObject subObj in o.subGraphView.Document)
                    {
                        if (subObj is APUNode)
                        {
                            // recursively reset the values of the node in lower level
                            ResetDataAndBottomLabelForAPUNode(subObj as APUNode);
                        }
                    }

                    // Copy the new graphView in buffer
                    o.graphDocBuffer = GetByteOfSubGraph(o.subGraphView);
                }
            }

            // The data is replaced by the result of DeepCopy and UniqueId is cleared to an empty
            // string; SetBottomLabel runs last, so the label reflects both changes.
            o.data = TorvoVo.Utility.Common.DeepCopy<APUData>(o.data);
            // Reset also the other information of the node.
            o.UniqueId = "";
            o.SetBottomLabel();
        }

        // Save the sub graph view to a temporary file and return its contents, or null on failure.
        public static byte[] GetByteOfSubGraph(GraphView subView)
        {
            // Copy the new graphView in buffer
            string tempPath = Utility.Common.TempFilePath;
            // Save(Stream, string) closes the stream in its finally block, which lets
            // File.ReadAllBytes read the same temp file right afterwards. A false result, or an
            // exception inside the save or the read, returns null.
            FileStream newStream = new FileStream(tempPath, FileMode.Create);
            try
            {
                if (subView.Save(newStream, tempPath))
                {
                    return File.ReadAllBytes(tempPath);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        // After a selection has been copied, reset the data and bottom labels of the copied objects.
        protected override void OnSelectionCopied(EventArgs evt)
        {
            // Applies the same per-object reset as EditPaste to whatever the selection holds when
            // the copy event fires.
            base.OnSelectionCopied(evt);
            foreach (GoObject go in Selection)
            {
                ResetDataAndBottomLabel(go);
            }
        }

        // If the selected object is a node, highlight all the forward links while traversing via DFS
        public void ShowForwardPathFromNode()
        {
            // Earlier highlights are cleared in their own transaction before this one opens, so
            // the clearing and the new highlighting are recorded as separate steps.
            RemoveAllLinkHighlights();
            StartTransaction();
            GoObject selection = Selection.Primary;
            if (selection is IGoNode)
            {
                IGoNode aNode = selection as IGoNode;
                // A single visited list is shared through the whole recursion; because a link
                // already in it is never followed again, cycles end.
                List<IGoLink> visitedLinks = new List<IGoLink>();
                HighlightForwardLinks(aNode.GoObject, visitedLinks);
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Show_Path);
            }
            FinishTransaction("Show Forward Path");
        }

        // Highlight each forward link.
        // Recursive algorithm akin to DFS
        public void HighlightForwardLinks(GoObject obj, List<IGoLink> visitedLinks)
        {
            IGoNode aNode = obj as IGoNode;
            if (aNode != null)
            {
                // For each outgoing link not yet visited, the link is marked and then all of this
                // node's destinations are visited, not just the far end of that link. With A→B and
                // A→C, the first link recurses into B and C, and the second link is still
                // highlighted, with the repeat recursion finding B's and C's links already
                // visited.
                foreach (IGoLink oLink in aNode.DestinationLinks)
                {
                    if (!visitedLinks.Contains(oLink))
                    {
                        visitedLinks.Add(oLink);
                        SetLinkHighlight(oLink.GoObject, true, myForwardLinkHighlightPen);
                        foreach (IGoNode oNode in aNode.Destinations)
                        {
                            HighlightForwardLinks(oNode.GoObject, visitedLinks);
                        }
                    }
                }
            }
        }

        // If the selected object is a node, highlight all the backward links while traversing via DFS
        public void ShowBackwardPathFromNode()
        {
            // Same sequence as the forward command, but it walks incoming links and uses the
            // backward pen.
            RemoveAllLinkHighlights();
            StartTransaction();
            GoObject selection = Selection.Primary;
            if (selection is IGoNode)
            {
                IGoNode aNode = selection as IGoNode;
                List<IGoLink> visitedLinks = new List<IGoLink>();
                HighlightBackwardLinks(aNode.GoObject, visitedLinks);
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Show_Path);
            }
            FinishTransaction("Show Backward Path");
        }

        // Highlight each backward link.
        // Recursive algorithm akin to DFS
        public void HighlightBackwardLinks(GoObject obj, List<IGoLink> visitedLinks)
        {
            IGoNode aNode = obj as IGoNode;
            if (aNode != null)
            {
                // Mirrors the forward walk over SourceLinks and Sources, so everything upstream of
                // the node is marked and each link is visited only once.
                foreach (IGoLink oLink in aNode.SourceLinks)
                {
                    if (!visitedLinks.Contains(oLink))
                    {
                        visitedLinks.Add(oLink);
                        SetLinkHighlight(oLink.GoObject, true, myBackwardLinkHighlightPen);
                        foreach (IGoNode oNode in aNode.Sources)
                        {
                            HighlightBackwardLinks(oNode.GoObject, visitedLinks);
                        }
                    }
                }
            }
        }

        // Show the longest shortest-acyclic-path starting from the primary selection.
        public void ShowLongestPath()
        {
            // Unlike the forward and backward commands, highlights are cleared only when the
            // primary selection is a node, so a request that fails keeps the earlier highlights.
            StartTransaction();
            GoObject selection = Selection.Primary;
            if (selection is IGoNode)
            {
                RemoveAllLinkHighlights();
                ArrayList path = new ArrayList();
                Hashtable table = new Hashtable();
                // ComputeDistances fills the table with the greatest hop count from the selected
                // node to each node it can reach; DisplayLongestPaths then traces back from the
                // farthest ones.
                ComputeDistances(selection, 0, path, table);
                DisplayLongestPaths(table);
            }
            else
            {
                MessageBox.Show(GeneralForm.Wrn_Show_Longest_Path);
            }
            FinishTransaction("show longest path");
        }

        // Recursively compute the longest acyclic-path from each node,
        // but stop whenever the path would loop back around to a node already on the current path
        private void ComputeDistances(GoObject obj, int dist, ArrayList path, Hashtable table)
        {
            if (obj == null) return;  // safety
            // path holds only the nodes on the current branch and is popped on return, so a node
            // can be reached again by another branch but never twice on the same branch.
            if (path.Contains(obj)) return;  // doesn't count if it's not acyclic
            path.Add(obj);
            Object o = table[obj];
            // A node is expanded again only when the new distance is larger than the one recorded;
            // a missing Hashtable key reads as null. With A→B, A→C and C→B, B is first stored as 1
            // and then raised to 2 through C.
            if (o == null || (int)o < dist)
            {
                table[obj] = dist;
                IGoNode aNode = obj as IGoNode;
                if (aNode != null)
                {
                    foreach (IGoNode oNode in aNode.Destinations)
                    {
                        ComputeDistances(oNode.GoObject, dist + 1, path, table);
                    }
                }
            }
            path.Remove(obj);
        }

        // Traverse all nodes, but only follow links or show objects that are highlighted.
        // Links should be highlighted if they go on the longest path from a node to anywhere else.
        // This method depends on ComputeDistances having been already called on the root node.
        private void DisplayLongestPaths(Hashtable table)
        {
            int dist;
            // maxDist starts at 0 and the root is stored at 0, so a node with no destinations
            // gives maxDist 0, and ShowPath then highlights nothing.
            int maxDist = 0;
            foreach (GoObject obj in Document)
            {
                if (table[obj] != null)
                {
                    dist = (int)table[obj];
                    if (dist > maxDist)
                    {
                        maxDist = dist;
                    }
                }
            }
            // Every node at the maximum distance is traced, so ties light up several paths.
            foreach (GoObject obj in Document)
            {
                if (table[obj] != null)
                {
                    dist = (int)table[obj];
                    if (dist == maxDist)
                    {
                        ShowPath(obj, dist, table);
                    }
                }
            }
        }

        // assumes ComputeDistances has already been called on each node
        private void ShowPath(GoObject obj, int dist, Hashtable table)
        {
            IGoNode aNode = obj as IGoNode;
            if (dist > 0 && aNode != null)
            {
                // Walks backwards over incoming links, following any source whose stored distance
                // is exactly one less. With A→B, A→C, C→B and B at 2, C→B is lit (C is 1) and then
                // A→C (A is 0), while A→B is skipped because A's 0 is not 1.
                foreach (IGoLink oLink in aNode.SourceLinks)
                {
                    IGoNode oNode = oLink.GetOtherNode(aNode);
                    // Sources that are missing from the table, because the root cannot reach them,
                    // are ignored; these links use the default highlight pen.
                    if (table[oNode.GoObject] != null)
                    {
                        int curDist = (int)table[oNode.GoObject];
                        if (curDist == dist - 1)
                        {
                            SetLinkHighlight(oLink.GoObject, true);
                            ShowPath(oNode.GoObject, dist - 1, table);
                        }
                    }
                }
            }
        }

        // highlight the Northwoods.Go.GoStroke or LabeledLink using the myLinkHighlightsPen
        public void SetLinkHighlight(GoObject obj, bool h)
        {
            SetLinkHighlight(obj, h, myLinkHighlightPen);
        }

        // highlight the Northwoods.Go.GoStroke or LabeledLink using a custom highlight pen
        public void SetLinkHighlight(GoObject obj, bool h, Pen theHighlightPen)
        {
            GoLink link = obj as GoLink;
            if (link != null)
            {  // sets GoStroke.Highlight and .HighlightPen
                // A pen is assigned only when the link has none, so an existing HighlightPen,
                // whether set by an earlier highlight or by LinkHighlightPen, takes precedence
                // over theHighlightPen.
                if (h && link.HighlightPen == null)
                { // if no highlight pen
                    link.HighlightPen = theHighlightPen;     // use default highlight pen
                }
                link.Highlight = h;
            }
            else
            {
                // A GoLabeledLink fails the GoLink cast and is handled separately. Any other
                // object passes through unchanged, which lets callers pass every document object.
                GoLabeledLink label = obj as GoLabeledLink;
                if (label != null)
                { // sets GoLabeledLink.Highlight and .HighlightPen
                    if (h && label.HighlightPen == null)
                    { // if no highlight pen
                        label.HighlightPen = theHighlightPen;      // use default highlight pen
                    }
                    label.Highlight = h;
                }
            }
        }

        // remove any link highlights
        public void RemoveAllLinkHighlights()
        {
            // Switching a highlight off leaves each link's HighlightPen in place, so the next
            // highlight of that link draws with the same pen.
            StartTransaction();
            foreach (GoObject go in Document)
            {
                SetLinkHighlight(go, false);
            }
            FinishTransaction("remove all link highlights");
        }

        // Override so that the escape key removes all highlights from links
        public override void DoKeyDown()
        {
            GoInputEventArgs evt = LastInput;
            // Highlights are cleared before the base handling, so Escape still does whatever the
            // base view does with it.
            if (evt.Key == Keys.Escape)
            {
                RemoveAllLinkHighlights();
            }
            base.DoKeyDown();
        }

        // The Pen used for highlighting links.
        // This setter also sets the highlight pen of all Northwoods.Go.GoLinks and GoLabeledLinks in the document.
        public Pen LinkHighlightPen
        {
            get { return myLinkHighlightPen; }
            set
            {
                // Unlike SetLinkHighlight, this overwrites the pen of every link in the document
                // at that moment, so later forward and backward highlights on those links also
                // draw with the new pen.
                myLinkHighlightPen = value;
                foreach (GoObject go in Document)
                {
                    GoLink link = go as GoLink;
                    if (link != null)
                    {
                        link.HighlightPen = value;
                    }
                    else
                    {
                        GoLabeledLink label = go as GoLabeledLink;
                        if (label != null)
                        {
                            label.HighlightPen = value;
                        }
                    }
                }
            }
        }

        // The Pen used for highlighting ports that receive or give the user's mouse pointer.
        public Pen PortHighlightPen
        {
            get { return myPortHighlightPen; }
            set { myPortHighlightPen = value; }
        }

        // The Brush used for highlighting ports that receive or give the user's mouse pointer.
        public Brush PortHighlightBrush
        {
            get { return myPortHighlightBrush; }
            set { myPortHighlightBrush = value; }
        }

        // Open the document.
        public virtual GraphDoc Open()
        {
            // A cancelled dialog or a null stream returns null. The stream is closed whether or
            // not Load throws, and an exception from Load still reaches the caller.
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK) {
                string path = dlg.FileName;
                Stream stream = dlg.OpenFile();
                if (stream != null) {
                    GraphDoc loadedDoc = null;
                    try {
                        loadedDoc = GraphDoc.Load(stream, path);
                    }
                    finally {
                        stream.Close();
                    }
                    if (loadedDoc != null) {
                        // The loaded document is installed on the application's current graph
                        // view, which need not be this instance, and is also returned.
                        MainForm.App.GetCurrentGraphView().Document = (GoDocument) loadedDoc;

                        return loadedDoc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Loads from a caller-supplied stream without assigning the result to any view, and always
        /// closes the stream; the nested-unit reset uses it and then assigns the result itself. A
        /// null stream or a null load result gives null.
        /// </summary>
        public GraphDoc Open(FileStream stream, String path)
        {
            if (stream != null)
            {
                GraphDoc loadedDoc = null;
                try
                {
                    loadedDoc = GraphDoc.Load(stream, path);
                }
                finally
                {
                    stream.Close();
                }
                if (loadedDoc != null)
                {
                    return loadedDoc;
                }
            }            
            return null;
        }

        // Group the selected nodes into a new subgraph of the given type
        public void MakeSubGraph(Type type)
        {
            GoSelection select = Selection;

            GoCollection col = new GoCollection();
            GoObject parent = null;
            GoLayer layer = null;

            // first we make sure all the selected objects are in the same layer
            bool first = true;
            // Only nodes are collected; links and other selected objects are left to
            // ComputeEffectiveSelection below, which decides what actually moves into the group.
            foreach (GoObject go in select)
            {
                if (go is IGoNode)
                {
                    col.Add(go);
                    if (first)
                    {
                        first = false;
                        parent = go.Parent;
                        layer = go.Layer;
                    }
                    else
                    {
                        // parent narrows to the common parent of all collected nodes, and is used
                        // below to decide where the new group is nested.
                        parent = GoObject.FindCommonParent(parent, go);

                        // Nodes from different layers stop the command with a warning before any
                        // transaction starts, so nothing changes.
                        if (go.Layer != layer)
                        {
                            MessageBox.Show(GeneralForm.Wrn_Mix_Layers);
                            return;
                        }
                    }
                }
            }

            if (col.IsEmpty)
            {
                MessageBox.Show(GeneralForm.Wrn_Select_Node);
                return;
            }

            StartTransaction();

            // The result of FindMouseTool is cast directly, so this command relies on a
            // SubGraphDraggingTool being among the view's mouse tools.
            SubGraphDraggingTool tool = (SubGraphDraggingTool)FindMouseTool(typeof(SubGraphDraggingTool));
            GoSelection sel = tool.ComputeEffectiveSelection(col, true);

            // now make the SubGraph and add everything to it
            GoSubGraph sg = (GoSubGraph)Activator.CreateInstance(type);
            string text = "Nieuwe groep";
            // The counter is appended after the fixed prefix, so this view's first group gets
            // suffix 0 and the next gets 1.
            sg.Text = text + (myCounter++);
            // The group is placed at the position of the effective selection's primary object,
            // before the members are added.
            sg.Position = sel.Primary.Position;
            if (parent is GoSubGraph)
            {
                ((GoSubGraph)parent).Add(sg);  // nest if any common parent is a GoSubGraph
            }
            else
            {
                Document.Add(sg);
            }
            sg.AddCollection(sel, true);

            // select the new Northwoods.Go.GoSubGraph
            select.Select(sg);

            FinishTransaction("grouped subgraph");
        }
        
        // Ungroup. 
        public void UnGroupUnits()
        {
            if (Selection != null)
            {
                // Subgraphs are copied out first because UnGroupUnit clears and refills Selection,
                // which would otherwise change the collection being iterated.
                GoCollection newSelection = new GoCollection();
                foreach (GoObject o in Selection)
                {
                    if (o is GoSubGraph)
                    {
                        newSelection.Add(o);
                    }
                }
                foreach (GoObject o in newSelection)
                {
                    UnGroupUnit(o as GoSubGraph);
                }
            }
        }

        // Ungroup the whole unit and place everything back on the graph
        public void UnGroupUnit(GoSubGraph sg)
        {
            if (sg == null)
            {
                MessageBox.Show("Select a GoSubGraph");
                return;
            }

            StartTransaction();
            // Expanded first so that its members are shown before they are moved out.
            sg.Expand();

            GoCollection ungrouped = new GoCollection();
            // Items to free come from the current selection, not from sg's own children. A
            // selected TreeSubGraph contributes its children other than its handle, label and
            // port; other selected objects are kept unless they are links with a subgraph at
            // either end.
            foreach (GoObject gooo in Selection)
            {
                if (gooo != sg.Handle && gooo != sg.Label && gooo != sg.Port)
                {
                    if (gooo is TreeSubGraph)
                    {
                        foreach (GoObject subObj in (GoGroup)((gooo as TreeSubGraph)))
                        {
                            if (subObj != ((gooo as TreeSubGraph).Handle) && subObj != ((gooo as TreeSubGraph).Label)
                                && subObj != ((gooo as TreeSubGraph).Port))
                            {
                                ungrouped.Add(subObj);
                            }
                        }
                    }
                    else
                    {
                        GoLink glink = gooo as GoLink;
                        if (glink == null || (!(glink.ToNode is GoSubGraph) && !(glink.FromNode is GoSubGraph)))
                        {
                            ungrouped.Add(gooo);
                        }
                    }
                }
            }

            // A nested group hands its members to the parent subgraph. A top-level group puts them
            // on sg's layer, and any link that ends up outside the document's links layer is moved
            // into it.
            if (sg.Parent is GoSubGraph)
            {
                GoSubGraph parent = (GoSubGraph)sg.Parent;
                parent.AddCollection(ungrouped, true);
            }
            else
            {
                GoLayer layer = sg.Layer;
                layer.AddCollection(ungrouped, true);

                GoLayer linkLayer = layer.Document.LinksLayer;
                foreach (GoObject gooo in ungrouped)
                {
                    IGoLink link = gooo as IGoLink;
                    if (link != null && link.GoObject.Layer != linkLayer)
                    {
                        linkLayer.Add(link.GoObject);
                    }
                }
            }

            // sg is removed only after its members have been moved out, so removing it does not
            // take them along.
            sg.Remove();

            // The freed items become the new selection, replacing whatever was selected before.
            GoSelection select = Selection;
            select.Clear();
            foreach (GoObject gooo in ungrouped)
            {
                select.Add(gooo);
            }

            FinishTransaction("ungrouped subgraph");
        }

        // Save the document.
        public virtual bool Save()
        {
            string path = Doc.Location;
            // An empty Location or a read-only document goes to SaveAs. Otherwise FileMode.Create
            // replaces any existing file at that path, and an error is shown and false returned if
            // the store throws.
            if (path != "" && !Doc.IsReadOnly) {
                FileStream stream = null;
                try {
                    stream = (FileStream) File.Open(path, FileMode.Create);
                    Doc.Store(stream, path);
                }
                catch (Exception e) {
                    MessageBox.Show(this, e.Message, GeneralForm.Wrn_Save_Graph);
                    return false;
                }
                finally {
                    if (stream != null) stream.Close();
                }
                return true;
            }
            else
                return SaveAs();
        }

        // Save the document to the given stream, or to a new file at the given path if no stream is given.
        public bool Save(Stream file, string path)
        {
            // When file is null, a new file is created at path. The stream, whether passed in or
            // created here, is always closed afterwards, so callers must not use it again; any
            // exception returns false and shows nothing.
            try
            {
                if(file == null)
                    file = new FileStream(path, FileMode.Create);
                Doc.Store(file, path);
                return true;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                return false;
            }
            finally
            {
                if (file != null) file.Close();
            }
        }

        // Save the file in a user specified path
        public virtual bool SaveAs()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The filter offers every file type. A failed store shows the error message and
            // returns false.
            dlg.Filter = "All files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) {
                string path = dlg.FileName;
                FileStream stream = null;
                try {
                stream = (FileStream) File.Open(path, FileMode.Create);
                Doc.Store(stream, path);
                }
                catch (Exception exe) {
                    MessageBox.Show(this, exe.Message, GeneralForm.Wrn_Save_Graph);
                    return false;
                }
                finally {
                    if (stream != null) stream.Close();
                }
                return true;
            }
            return false;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        public void SetBottomLabelVisibility(bool visibility)
        {
            foreach (GoObject go in Document)
            {
                APUNode o = go as APUNode;
                if (o != null)
                {
                    // Each APUNode's bottom label visibility is set from the requested value.
                    o.BottomLabel.Visible = visibility;
                }
            }
        }

        public void SetBottomLabelText(UnitBottomLabelType type)
        {
            foreach (GoObject go in Document)
            {
                APUNode o = go as APUNode;

                if (o != null)
                {
                    // ShortName shows UniqueId, which the reset of copied units clears to an empty
                    // string, so such copies show a blank short name; a type not listed leaves the
                    // labels unchanged.
                    switch (type)
                    {
                        case UnitBottomLabelType.ShortName:
                            o.BottomLabel.Text = o.UniqueId;
                            break;
                        case UnitBottomLabelType.Name:
                            o.BottomLabel.Text = o.data.naam.propertyValue;
                            break;
                        case UnitBottomLabelType.Description:
                            o.BottomLabel.Text = o.data.omschrijving.propertyValue;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
