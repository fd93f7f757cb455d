// Stand-in for GoDiagram (Northwoods.Go), written from the program's calls:
// interfaces, enums, delegates, event arguments, the port/link sequences and the copy dictionary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Northwoods.Go
{
    public interface IGoCollection : IEnumerable<GoObject> { }
    public interface IGoGraphPart { }

    public interface IGoPort : IGoGraphPart
    {
        int LinksCount { get; }
    }

    public interface IGoNode : IGoGraphPart
    {
        GoObject GoObject { get; }
        IEnumerable<IGoLink> SourceLinks { get; }
        IEnumerable<IGoLink> DestinationLinks { get; }
        IEnumerable<IGoNode> Sources { get; }
        IEnumerable<IGoNode> Destinations { get; }
    }

    public interface IGoLink : IGoGraphPart
    {
        GoObject GoObject { get; }
        IGoPort FromPort { get; set; }
        IGoPort ToPort { get; set; }
        IGoNode FromNode { get; }
        IGoNode ToNode { get; }
        IGoNode GetOtherNode(IGoNode n);
    }

    public interface IGoTool { }

    public enum GoViewSnapStyle { None, Jump }
    public enum GoViewGridStyle { None, Line }
    public enum GoViewScrollBarVisibility { IfNeeded, Never, Always }
    public enum GoStrokeStyle { Line, LineWithJumpOvers, Bezier }
    public enum GoLinkAdjustingStyle { Calculate, Straight, Stretch }
    public enum GoPortStyle { None, Rectangle }
    public enum GoInputState { Start, Continue, Finish }

    public delegate void GoChangedEventHandler(object sender, GoChangedEventArgs e);
    public delegate void GoSelectionEventHandler(object sender, GoSelectionEventArgs e);
    public delegate void GoObjectEventHandler(object sender, GoObjectEventArgs e);
    public delegate void GoInputEventHandler(object sender, GoInputEventArgs e);

    // One change of a document. The undo manager keeps these; Setter (when given) puts a value back.
    public class GoChangedEventArgs : EventArgs
    {
        public GoDocument Document { get; internal set; }
        public int Hint { get; internal set; }
        public int SubHint { get; internal set; }
        public object Object { get; internal set; }
        public int OldInt { get; internal set; }
        public object OldValue { get; internal set; }
        public RectangleF OldRect { get; internal set; }
        public int NewInt { get; internal set; }
        public object NewValue { get; internal set; }
        public RectangleF NewRect { get; internal set; }
        public bool IsBeforeChanging { get { return false; } }
        internal Action<object> Setter;

        public object GetValue(bool undo) { return undo ? OldValue : NewValue; }
    }

    public class GoSelectionEventArgs : EventArgs
    {
        public GoSelectionEventArgs() { }
        public GoSelectionEventArgs(GoObject obj) { GoObject = obj; }
        public GoObject GoObject { get; set; }
    }

    public class GoObjectEventArgs : EventArgs
    {
        public GoObjectEventArgs() { }
        public GoObjectEventArgs(GoObject obj) { GoObject = obj; }
        public GoObject GoObject { get; set; }
    }

    public class GoInputEventArgs : EventArgs
    {
        public MouseButtons Buttons { get; set; }
        public Point ViewPoint { get; set; }
        public PointF DocPoint { get; set; }
        public MouseEventArgs MouseEventArgs { get; set; }
        public GoInputState InputState { get; set; }
        public Keys Key { get; set; }
        public Keys Modifiers { get; set; }
    }

    // The ports of a node: left ports top to bottom, then right ports (GoNode.Ports).
    public struct GoNodePortEnumerator : IEnumerable<IGoPort>
    {
        private readonly GoNode myNode;
        internal GoNodePortEnumerator(GoNode node) { myNode = node; }
        public int Count { get { return myNode == null ? 0 : myNode.PortList().Count(); } }
        public IGoPort Last { get { return myNode == null ? null : myNode.PortList().LastOrDefault(); } }
        public IEnumerator<IGoPort> GetEnumerator()
        {
            IEnumerable<IGoPort> ports = myNode == null ? Enumerable.Empty<IGoPort>() : myNode.PortList().Cast<IGoPort>().ToList();
            return ports.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // The links of a port or of a node; First/Last are null when there are none.
    public struct GoLinkSequence : IEnumerable<IGoLink>
    {
        private readonly List<IGoLink> myLinks;
        internal GoLinkSequence(IEnumerable<IGoLink> links) { myLinks = links.ToList(); }
        public IGoLink First { get { return myLinks == null ? null : myLinks.FirstOrDefault(); } }
        public IGoLink Last { get { return myLinks == null ? null : myLinks.LastOrDefault(); } }
        public IEnumerator<IGoLink> GetEnumerator() { return (myLinks ?? new List<IGoLink>()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // Maps originals to copies during CopyObject; links rewire to copied ports at the end.
    public class GoCopyDictionary
    {
        private readonly Dictionary<GoObject, GoObject> myMap = new Dictionary<GoObject, GoObject>();
        private readonly List<Action> myDelayed = new List<Action>();

        internal GoObject this[GoObject original]
        {
            get { GoObject c; return original != null && myMap.TryGetValue(original, out c) ? c : null; }
            set { myMap[original] = value; }
        }
        internal void Delay(Action a) { myDelayed.Add(a); }
        internal void FinishDelayed()
        {
            foreach (Action a in myDelayed) a();
            myDelayed.Clear();
        }
    }
}
