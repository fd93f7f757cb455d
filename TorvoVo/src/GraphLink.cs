/*
 * Defines the diagram link drawn between units: a blue, two-pixel, orthogonal stroke with
 * jump-overs that avoids nodes and stretches when its ends move. Its context menu offers delete,
 * insert point, remove segment and orthogonal on/off. Each handler finds the view from the clicked
 * MenuItem and edits RealLink, the stroke behind the labelled link. Point insertion and removal
 * run inside a view transaction and redraw the selection handles. They work on pairs of points
 * when the link is orthogonal, so the route keeps right angles.
 */
using System;
using Northwoods.Go;
using System.Windows.Forms;
using System.Drawing;

namespace TorvoVo
{
  [System.Serializable]
  public class GraphLink : GoLabeledLink
  {
    public GraphLink()
      : base()
    {
      var label = new GoText();
      label.Alignment = GoObject.Middle;
      label.Selectable = false;
      label.FontSize = 7;
      label.Editable = true;
      label.Text = "";
      Orthogonal = true;
      PenColor = Color.Blue;
      Style = GoStrokeStyle.LineWithJumpOvers;
      PenWidth = 2;
      AdjustingStyle = GoLinkAdjustingStyle.Stretch;
      AvoidsNodes = true;
    }
    protected override void OnLayerChanged(GoLayer oldlayer, GoLayer newlayer, GoObject mainobj)
    {
      // Runs only when the link first enters a layer that belongs to a document, and only changes
      // an existing text mid label.
      if (oldlayer == null && newlayer != null && newlayer.IsInDocument)
      {
        GoText label = this.MidLabel as GoText;
        if (label != null)
        {
          label.Text = "Link Label";
        }
      }
    }
    public override GoContextMenu GetContextMenu(GoView view)
    {
      GoContextMenu cm = new GoContextMenu(view);
      if (this.CanDelete()) cm.MenuItems.Add(new MenuItem(Resources.strings.ContextMenu_Delete, new EventHandler(this.Delete_Command)));
      // The separator follows Delete only when Delete was added.
      if (cm.MenuItems.Count > 0) cm.MenuItems.Add(new MenuItem("-"));
      cm.MenuItems.Add(new MenuItem(Resources.strings.ContextMenu_InsertPoint, new EventHandler(this.InsertPoint_Command)));
      if (this.CanRemovePoint()) cm.MenuItems.Add(new MenuItem(Resources.strings.ContextMenu_RemoveSegment, new EventHandler(this.RemoveSegment_Command)));
      cm.MenuItems.Add(new MenuItem("-"));
      cm.MenuItems.Add(new MenuItem(Resources.strings.ContextMenu_OrthogonalOn, new EventHandler(this.OrthogonalOn_Command)));
      cm.MenuItems.Add(new MenuItem(Resources.strings.ContextMenu_OrthogonalOff, new EventHandler(this.OrthogonalOff_Command)));
      return cm;
    }

    public void Delete_Command(System.Object sender, System.EventArgs e)
    {
      GoView v = GoContextMenu.FindView(sender as MenuItem);
      if (v != null) v.EditDelete();
    }

    public void InsertPoint_Command(System.Object sender, System.EventArgs e)
    {
      GoView v = GoContextMenu.FindView(sender as MenuItem);
      if (v != null)
      {
        PointF mouse = v.LastInput.DocPoint;
        GoStroke str = this.RealLink;
        int idx = str.GetSegmentNearPoint(mouse);
        // With more than three points, the index is clamped to 1..PointsCount−3 so the first and
        // last segments, which meet the ports, are never split. For example, with 6 points idx 0
        // becomes 1 and idx 4 becomes 3.
        if (str.PointsCount > 3)
        {
          if (idx < 1)
            idx = 1;
          else if (idx >= str.PointsCount - 2)
            idx = str.PointsCount - 3;
        }
        PointF newpoint = new PointF();
        // The new point is the mouse position projected onto the chosen segment. If no projection
        // is found, nothing changes.
        if (GoStroke.NearestPointOnLine(str.GetPoint(idx), str.GetPoint(idx + 1), mouse, out newpoint))
        {
          v.StartTransaction();
          str.InsertPoint(idx + 1, newpoint);
          // Orthogonal links receive a second point at the same place, adding the kind of pair
          // that RemoveSegment_Command later removes.
          if (this.Orthogonal)
            str.InsertPoint(idx + 1, newpoint);
          str.AddSelectionHandles(v.Selection, this);
          v.FinishTransaction("inserted point into link stroke");
        }
      }
    }
    public bool CanRemovePoint()
    {
      // Orthogonal links need more than six points before a pair can go; others need more than
      // two.
      return RealLink.PointsCount > (Orthogonal ? 6 : 2);
    }
    public void RemoveSegment_Command(System.Object sender, System.EventArgs e)
    {
      GoView v = GoContextMenu.FindView(sender as MenuItem);
      if (v != null)
      {
        PointF mouse = v.LastInput.DocPoint;
        GoStroke str = this.RealLink;
        int idx = str.GetSegmentNearPoint(mouse);
        v.StartTransaction();
        if (this.Orthogonal)
        {
          // Clamped to 2..PointsCount−5, with the Min winning if that range is empty; for example,
          // with 8 points idx lands in 2..3.
          idx = Math.Max(idx, 2);
          idx = Math.Min(idx, RealLink.PointsCount - 5);
          PointF a = str.GetPoint(idx);
          PointF b = str.GetPoint(idx + 1);
          // remove two adjacent points, create new point between them
          str.RemovePoint(idx);
          str.RemovePoint(idx);
          PointF c = str.GetPoint(idx);
          // If a–b was vertical, c takes a's Y, otherwise a's X. This lines c up with the point
          // before it, so the neighbouring segments stay at right angles.
          if (a.X == b.X)
            c.Y = a.Y;
          else
            c.X = a.X;
          str.SetPoint(idx, c);
        }
        else
        {  // not Orthogonal
          idx = Math.Max(idx, 1);
          GoPort port = this.FromPort as GoPort;
          // A FromSpot or ToSpot on the port keeps the stub point beside that port, narrowing the
          // allowed index by one at that end.
          if (port != null && port.FromSpot != GoObject.NoSpot) idx = Math.Max(idx, 2);
          idx = Math.Min(idx, RealLink.PointsCount - 2);
          port = this.ToPort as GoPort;
          if (port != null && port.ToSpot != GoObject.NoSpot) idx = Math.Min(idx, RealLink.PointsCount - 3);
          str.RemovePoint(idx);
        }
        str.AddSelectionHandles(v.Selection, this);
        v.FinishTransaction("removed point from link stroke");
      }
    }

    public void OrthogonalOn_Command(System.Object sender, System.EventArgs e)
    {
      this.Orthogonal = true;
      // CalculateStroke recomputes the route for the new setting.
      this.CalculateStroke();
    }

    public void OrthogonalOff_Command(System.Object sender, System.EventArgs e)
    {
      this.Orthogonal = false;
      this.CalculateStroke();
    }

    static System.Random myRandom = new System.Random();

  }
}
