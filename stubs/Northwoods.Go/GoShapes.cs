// Stand-in for GoDiagram (Northwoods.Go), written from the program's calls:
// shapes, text, images and ports. Pens, brushes, fonts and bitmaps are kept as colours, sizes
// and names (GDI objects are not serializable) and made when needed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;

namespace Northwoods.Go
{
    [Serializable]
    public class GoShape : GoObject
    {
        private Color myBrushColor = Color.White, myPenColor = Color.Black;
        private float myPenWidth = 1;
        private bool myHasBrush = true, myHasPen = true;

        public Color BrushColor
        {
            get { return myBrushColor; }
            set
            {
                if (myBrushColor == value && myHasBrush) return;
                Color old = myBrushColor;
                myBrushColor = value; myHasBrush = true;
                Changed(ChangedOther, old, value, v => BrushColor = (Color)v);
            }
        }

        public Brush Brush
        {
            get { return myHasBrush ? new SolidBrush(myBrushColor) : null; }
            // Only a SolidBrush keeps its colour here. Any other brush just turns filling on and
            // paints with the last solid colour, and the getter hands out a new SolidBrush on each
            // call. GoDiagram keeps the Brush object as given.
            set
            {
                SolidBrush sb = value as SolidBrush;
                Brush old = Brush;
                myHasBrush = value != null;
                if (sb != null) myBrushColor = sb.Color;
                Changed(ChangedOther, old, value, v => Brush = (Brush)v);
            }
        }

        public Pen Pen
        {
            get { return myHasPen ? new Pen(myPenColor, myPenWidth) : null; }
            // Only the pen's colour and width are kept, so dash style, caps and other pen settings
            // are lost, and the getter returns a new Pen each time; GoDiagram stores the Pen
            // itself.
            set
            {
                Pen old = Pen;
                myHasPen = value != null;
                if (value != null) { myPenColor = value.Color; myPenWidth = value.Width; }
                Changed(ChangedOther, old, value, v => Pen = (Pen)v);
            }
        }

        internal Color PenColor
        {
            get { return myPenColor; }
            set { Color old = myPenColor; myPenColor = value; myHasPen = true; Changed(ChangedOther, old, value, v => PenColor = (Color)v); }
        }

        internal float PenWidth
        {
            get { return myPenWidth; }
            set { float old = myPenWidth; myPenWidth = value; Changed(ChangedOther, old, value, v => PenWidth = (float)v); }
        }

        internal bool HasPen { get { return myHasPen; } }

        public override void Paint(Graphics g, GoView view)
        {
            RectangleF r = Bounds;
            if (myHasBrush) using (Brush b = new SolidBrush(myBrushColor)) g.FillRectangle(b, r);
            if (myHasPen) using (Pen p = new Pen(myPenColor, myPenWidth)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
        }
    }

    [Serializable]
    public class GoRectangle : GoShape { }

    [Serializable]
    public class GoText : GoObject
    {
        private string myText = "";
        private float myFontSize = 10;
        private string myFamily = "Arial";
        private bool myBold, myTransparentBackground = true, myWrapping, myAutoResizes = true, myMultiline, myEditable, myOpaqueWhenSelected;
        private Color myTextColor = Color.Black, myBackgroundColor = Color.White;
        private float myWrappingWidth = 150;
        private int myAlignment = TopLeft;

        private static readonly object ourLock = new object();
        private static Graphics ourMeasure;

        public GoText() { Selectable = true; Size = new SizeF(0, 0); }

        public string Text
        {
            get { return myText; }
            set
            {
                value = value ?? "";
                if (value == myText) return;
                string old = myText;
                myText = value;
                Changed(ChangedOther, old, value, v => Text = (string)v);
                Suppressed(Resize);
            }
        }

        public float FontSize
        {
            get { return myFontSize; }
            set
            {
                if (value == myFontSize) return;
                float old = myFontSize;
                myFontSize = value;
                Changed(ChangedOther, old, value, v => FontSize = (float)v);
                Suppressed(Resize);
            }
        }

        /// <summary>
        /// Bold, Wrapping, WrappingWidth, Multiline, Editable, BackgroundOpaqueWhenSelected and
        /// Alignment record no change in this stub, unlike FontSize here and unlike GoDiagram's
        /// setters.
        /// </summary>
        public bool Bold { get { return myBold; } set { myBold = value; Suppressed(Resize); } }
        public bool Wrapping { get { return myWrapping; } set { myWrapping = value; Suppressed(Resize); } }
        public float WrappingWidth { get { return myWrappingWidth; } set { myWrappingWidth = value; Suppressed(Resize); } }
        public bool AutoResizes { get { return myAutoResizes; } set { myAutoResizes = value; } }
        public bool Multiline { get { return myMultiline; } set { myMultiline = value; } }
        public bool Editable { get { return myEditable; } set { myEditable = value; } }
        public bool BackgroundOpaqueWhenSelected { get { return myOpaqueWhenSelected; } set { myOpaqueWhenSelected = value; } }
        public bool TransparentBackground { get { return myTransparentBackground; } set { myTransparentBackground = value; Changed(ChangedOther, !value, value, v => TransparentBackground = (bool)v); } }
        public Color TextColor { get { return myTextColor; } set { Color old = myTextColor; myTextColor = value; Changed(ChangedOther, old, value, v => TextColor = (Color)v); } }
        public Color BackgroundColor { get { return myBackgroundColor; } set { Color old = myBackgroundColor; myBackgroundColor = value; Changed(ChangedOther, old, value, v => BackgroundColor = (Color)v); } }
        public int Alignment { get { return myAlignment; } set { myAlignment = value; } }

        private Font MakeFont()
        {
            return new Font(myFamily, Math.Max(1f, myFontSize), myBold ? FontStyle.Bold : FontStyle.Regular);
        }

        // The text sizes itself to its contents, keeping its alignment spot in place.
        private void Resize()
        {
            if (!myAutoResizes) return;
            SizeF sz = MeasureText();
            int al = myAlignment == NoSpot ? TopLeft : myAlignment;
            PointF spot = GetSpotLocation(al);
            Bounds = new RectangleF(Bounds.Location, sz);
            SetSpotLocation(al, spot);
        }

        private SizeF MeasureText()
        {
            if (myText.Length == 0) return new SizeF(0, myFontSize * 1.5f);
            try
            {
                lock (ourLock)
                {
                    if (ourMeasure == null) ourMeasure = Graphics.FromImage(new Bitmap(1, 1));
                    using (Font f = MakeFont())
                    {
                        SizeF s = myWrapping ? ourMeasure.MeasureString(myText, f, (int)myWrappingWidth) : ourMeasure.MeasureString(myText, f);
                        return new SizeF((float)Math.Ceiling(s.Width), (float)Math.Ceiling(s.Height));
                    }
                }
            }
            catch (Exception)
            {
                return new SizeF(myText.Length * myFontSize * 0.6f, myFontSize * 1.5f);
            }
        }

        public override void Paint(Graphics g, GoView view)
        {
            if (myText.Length == 0) return;
            RectangleF r = Bounds;
            if (!myTransparentBackground) using (Brush b = new SolidBrush(myBackgroundColor)) g.FillRectangle(b, r);
            using (Font f = MakeFont())
            {
                if (Shadowed) using (Brush b = new SolidBrush(Color.Gray)) g.DrawString(myText, f, b, new RectangleF(r.X + 2, r.Y + 2, r.Width + 2, r.Height + 2));
                using (Brush b = new SolidBrush(myTextColor)) g.DrawString(myText, f, b, new RectangleF(r.X, r.Y, r.Width + 2, r.Height + 2));
            }
        }
    }

    [Serializable]
    public class GoImage : GoObject
    {
        private string myName = "";
        [NonSerialized] private Image myImage;
        [NonSerialized] private bool myTried;
        [NonSerialized] private ResourceManager myResourceManager;

        public static ResourceManager DefaultResourceManager { get; set; }

        public GoImage() { Size = new SizeF(40, 40); }

        internal ResourceManager ResourceManager { get { return myResourceManager; } set { myResourceManager = value; myTried = false; myImage = null; } }

        // a resource name (looked up in ResourceManager or DefaultResourceManager) or a file path
        public string Name
        {
            get { return myName; }
            set
            {
                value = value ?? "";
                string old = myName;
                myName = value;
                myImage = null; myTried = false;
                Changed(ChangedOther, old, value, v => Name = (string)v);
                Image img = Image;
                if (img != null) Suppressed(() => Size = img.Size);
            }
        }

        internal Image Image
        {
            get
            {
                if (myImage == null && !myTried && myName.Length > 0)
                {
                    myTried = true;
                    try
                    {
                        ResourceManager rm = myResourceManager ?? DefaultResourceManager;
                        if (rm != null) myImage = rm.GetObject(myName) as Image;
                    }
                    catch (Exception) { }
                    try
                    {
                        if (myImage == null && File.Exists(myName))
                            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(myName)))
                                myImage = new Bitmap(Image.FromStream(ms));
                    }
                    catch (Exception) { }
                }
                return myImage;
            }
        }

        public override void Paint(Graphics g, GoView view)
        {
            RectangleF r = Bounds;
            Image img = Image;
            if (Shadowed) using (Brush b = new SolidBrush(Color.FromArgb(80, Color.Gray))) g.FillRectangle(b, r.X + 3, r.Y + 3, r.Width, r.Height);
            if (img != null) g.DrawImage(img, r);
            else using (Pen p = new Pen(Color.Gray)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
        }
    }

    [Serializable]
    public class GoPort : GoShape, IGoPort
    {
        private List<IGoLink> myLinks = new List<IGoLink>();
        private GoPortStyle myStyle = GoPortStyle.Rectangle;
        private int myFromSpot = NoSpot, myToSpot = NoSpot;
        private bool myIsValidFrom = true, myIsValidTo = true, myIsValidSingleLink;

        public GoPort() { Selectable = false; Size = new SizeF(8, 8); }

        public GoPortStyle Style { get { return myStyle; } set { myStyle = value; Changed(ChangedOther, null, value, v => Style = (GoPortStyle)v); } }
        public int FromSpot { get { return myFromSpot; } set { myFromSpot = value; } }
        public int ToSpot { get { return myToSpot; } set { myToSpot = value; } }
        public bool IsValidFrom { get { return myIsValidFrom; } set { myIsValidFrom = value; } }
        public bool IsValidTo { get { return myIsValidTo; } set { myIsValidTo = value; } }
        public bool IsValidSingleLink { get { return myIsValidSingleLink; } set { myIsValidSingleLink = value; } }

        public int LinksCount { get { return myLinks.Count; } }
        public GoLinkSequence Links { get { return new GoLinkSequence(myLinks); } }
        internal List<IGoLink> LinkList { get { return myLinks; } }

        internal void AddLink(IGoLink l) { if (!myLinks.Contains(l)) myLinks.Add(l); }
        internal void RemoveLink(IGoLink l) { myLinks.Remove(l); }

        // whether a new link may start (from) or end (!from) here
        public virtual bool CanLinkFrom() { return myIsValidFrom && !(myIsValidSingleLink && myLinks.Count > 0); }

        // where a link attaches, and the direction it leaves in (zero: no stub)
        internal PointF LinkPoint(bool from) { int s = from ? myFromSpot : myToSpot; return s == NoSpot ? Center : GetSpotLocation(s); }
        internal PointF LinkDirection(bool from)
        {
            switch (from ? myFromSpot : myToSpot)
            {
                case MiddleLeft: return new PointF(-1, 0);
                case MiddleRight: return new PointF(1, 0);
                case MiddleTop: return new PointF(0, -1);
                case MiddleBottom: return new PointF(0, 1);
                default: return PointF.Empty;
            }
        }

        protected override void OnBoundsChanged(RectangleF old)
        {
            base.OnBoundsChanged(old);
            foreach (IGoLink l in myLinks.ToList())
            {
                GoLabeledLink ll = l as GoLabeledLink;
                if (ll != null) ll.PortMoved();
                GoLink gl = l as GoLink;
                if (gl != null) gl.PortMoved();
            }
        }

        internal override void CopyFixup(GoObject original, GoCopyDictionary env) { myLinks = new List<IGoLink>(); }

        public override void Paint(Graphics g, GoView view)
        {
            if (myStyle != GoPortStyle.None) base.Paint(g, view);
        }
    }

    [Serializable]
    public class GoGeneralNodePortLabel : GoText
    {
        internal GoGeneralNodePort myPort;
        public GoGeneralNodePortLabel() { Selectable = false; FontSize = 8; }
    }

    [Serializable]
    public class GoGeneralNodePort : GoPort
    {
        private string myName = "";
        private GoGeneralNodePortLabel myLabel;
        internal bool myLeftSide;

        public GoGeneralNodePort() { BrushColor = Color.Black; }

        internal void SetSide(bool left)
        {
            myLeftSide = left;
            FromSpot = ToSpot = left ? MiddleLeft : MiddleRight;
        }

        public string Name
        {
            get { return myName; }
            set
            {
                string old = myName;
                myName = value ?? "";
                Changed(ChangedOther, old, myName, v => Name = (string)v);
                if (myLabel != null) myLabel.Text = myName;
            }
        }

        // the text beside the port; a child of the node, like the port
        public GoGeneralNodePortLabel Label
        {
            get { return myLabel; }
            set
            {
                if (value == myLabel) return;
                GoGeneralNodePortLabel old = myLabel;
                if (old != null) { old.myPort = null; if (old.Parent != null) old.Parent.Remove(old); }
                myLabel = value;
                if (value != null)
                {
                    value.myPort = this;
                    value.Text = myName;
                    if (Parent != null) Parent.Add(value);
                }
                Changed(ChangedOther, old, value, v => Label = (GoGeneralNodePortLabel)v);
            }
        }

        internal override void CopyFixup(GoObject original, GoCopyDictionary env)
        {
            base.CopyFixup(original, env);
            env.Delay(() =>
            {
                myLabel = GoGroup.Map(env, myLabel);
                if (myLabel != null) myLabel.myPort = this;
            });
        }
    }
}
