// Stand-in for GoDiagram's GoOverview, written from the program's calls: a read-only view of the
// observed view's document, at its own DocScale, with a frame around the observed view's visible
// area; pressing or dragging the mouse moves that area.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Northwoods.Go
{
    public class GoOverview : GoView
    {
        private GoView myObserved;

        public GoOverview() { DocScale = 0.25f; }

        public GoView Observed
        {
            get { return myObserved; }
            set
            {
                if (myObserved != null) myObserved.PropertyChanged -= ObservedChanged;
                myObserved = value;
                if (myObserved != null) myObserved.PropertyChanged += ObservedChanged;
                Document = myObserved != null ? myObserved.Document : null;
                Invalidate();
            }
        }

        private void ObservedChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Document") Document = myObserved.Document;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e) { ScrollObserved(e); }

        protected override void OnMouseMove(MouseEventArgs e) { ScrollObserved(e); }

        protected override void OnMouseUp(MouseEventArgs e) { }

        public override void DoKeyDown() { }

        private void ScrollObserved(MouseEventArgs e)
        {
            if (myObserved == null || e.Button != MouseButtons.Left) return;
            PointF p = ConvertViewToDoc(e.Location);
            RectangleF vis = myObserved.VisibleDocRect;
            myObserved.DocPosition = new PointF(p.X - vis.Width / 2, p.Y - vis.Height / 2);
        }

        /// <summary>
        /// The frame is drawn straight onto the painted view here, whereas GoDiagram shows it as a
        /// rectangle object that the user drags.
        /// </summary>
        internal override void PaintView(Graphics g, RectangleF clip, bool screen)
        {
            base.PaintView(g, clip, false);
            if (myObserved == null || !screen) return;
            RectangleF vis = myObserved.VisibleDocRect;
            using (Pen pen = new Pen(Color.Magenta, 2 / DocScale)) g.DrawRectangle(pen, vis.X, vis.Y, vis.Width, vis.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myObserved != null) myObserved.PropertyChanged -= ObservedChanged;
            base.Dispose(disposing);
        }
    }
}
