// Stand-in theme: DockPanelSuite theme packages are not served. A plain ThemeBase that reuses the
// factories of DockPanelSuite's own default theme, paints a simple tab strip and pane caption, and
// keeps the (empty) auto-hide strip hidden.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    public class PlainTheme : ThemeBase
    {
        /// <summary>
        /// skin: the DockPanelSkin the designer built for the panel (DockPanel.Skin has no setter).
        /// </summary>
        public PlainTheme(DockPanelSkin skin)
        {
            if (skin != null)
                Skin = skin;
            DockPanelExtender d;
            using (var tmp = new DockPanel()) d = tmp.Theme.Extender;
            Extender.AutoHideWindowFactory = d.AutoHideWindowFactory;
            Extender.DockIndicatorFactory = d.DockIndicatorFactory;
            Extender.DockOutlineFactory = d.DockOutlineFactory;
            Extender.DockPaneFactory = d.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = d.DockPaneSplitterControlFactory;
            Extender.DockWindowFactory = d.DockWindowFactory;
            Extender.FloatWindowFactory = d.FloatWindowFactory;
            Extender.PaneIndicatorFactory = d.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = d.PanelIndicatorFactory;
            Extender.WindowSplitterControlFactory = d.WindowSplitterControlFactory;
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
            Extender.DockPaneStripFactory = new StripFactory();
            Extender.DockPaneCaptionFactory = new CaptionFactory();
        }

        class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new HiddenAutoHideStrip(panel); }
        }

        /// <summary>
        /// The auto-hide strip spans the whole panel and is kept see-through by an empty Region,
        /// which Mono does not honour, so it would cover the side panels. It draws nothing, so it
        /// stays hidden.
        /// </summary>
        class HiddenAutoHideStrip : AutoHideStripBase
        {
            public HiddenAutoHideStrip(DockPanel panel) : base(panel) { Visible = false; }

            protected override int MeasureHeight() { return 0; }

            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }

            protected override IDockContent HitTest(Point point) { return null; }

            /// <summary>
            /// Any request to show this strip, Visible = true included, ends in hiding it, so
            /// auto-hidden contents get no tabs along the panel's edges in this stub, unlike
            /// DockPanelSuite's own auto-hide strips, which draw such tabs.
            /// </summary>
            protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }
        }

        class StripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
        }

        class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
        }

        class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight() { return 22; }

            Rectangle TabRect(int index)
            {
                int x = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    int w = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 16;
                    if (i == index) return new Rectangle(x, 2, w, Height - 2);
                    x += w + 2;
                }
                return Rectangle.Empty;
            }

            protected override Rectangle GetTabBounds(Tab tab) { return TabRect(Tabs.IndexOf(tab)); }

            /// <summary>
            /// Does nothing in this stub, so tabs past the strip's right edge stay out of view,
            /// unlike DockPanelSuite's own pane strips, which shift their tab row to bring the
            /// given content's tab into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (TabRect(i).Contains(point)) return i;
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabRect(index)));
                return path;
            }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    var r = TabRect(i);
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, r, SystemColors.ControlText);
                }
            }
        }

        class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight() { return 20; }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(DockPane.IsActivated ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }
}
