// Stand-in for DevExpress.XtraReports.UI.XRControl (DevExpress, not served): a control placed on a report band. When
// the report is laid out it makes a brick (CreateBrick), places it at its bounds and fills it (PutStateToBrick); the
// default brick shows its Text.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component
    {
        public event PrintEventHandler BeforePrint;

        public string Name { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public RectangleF BoundsF { get; set; } = new RectangleF(0, 0, 100, 23);
        public PointF LocationF { get { return BoundsF.Location; } set { BoundsF = new RectangleF(value, BoundsF.Size); } }
        public SizeF SizeF { get { return BoundsF.Size; } set { BoundsF = new RectangleF(BoundsF.Location, value); } }
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Transparent;
        public Font Font { get; set; }
        public bool Visible { get; set; } = true;
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public BorderSide Borders { get; set; }
        public List<XRControl> Controls { get; } = new List<XRControl>();
        public Rectangle Bounds { get { return Rectangle.Round(BoundsF); } set { BoundsF = value; } }
        public StyleUsing ParentStyleUsing { get; } = new StyleUsing();
        public float HeightF { get { return BoundsF.Height; } set { SizeF = new SizeF(BoundsF.Width, value); } }
        public float WidthF { get { return BoundsF.Width; } set { SizeF = new SizeF(value, BoundsF.Height); } }
        public int Left { get { return Bounds.Left; } set { LocationF = new PointF(value, BoundsF.Y); } }
        public int Top { get { return Bounds.Top; } set { LocationF = new PointF(BoundsF.X, value); } }
        public int Width { get { return Bounds.Width; } set { WidthF = value; } }
        public int Height { get { return Bounds.Height; } set { HeightF = value; } }
        public Point Location { get { return Bounds.Location; } set { LocationF = value; } }

        /// <summary>Bricks are not layered here: every control of a band prints, in the order of its Controls.</summary>
        public void BringToFront() { }

        internal void RaiseBeforePrint() { BeforePrint?.Invoke(this, new PrintEventArgs()); }

        protected virtual VisualBrick CreateBrick(VisualBrick[] childrenBricks) { return new TextBrick(); }

        protected virtual void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            brick.Style.ForeColor = ForeColor;
            brick.Style.BackColor = BackColor;
            brick.Style.Font = Font;
            brick.Style.TextAlignment = TextAlignment;
            brick.Sides = Borders;
            brick.Padding = Padding;
            if (brick is TextBrick t) t.Text = Text;
        }

        /// <summary>The height the control prints at (after its BeforePrint): its own.</summary>
        internal virtual float PrintHeight() { return BoundsF.Height; }

        /// <summary>The bricks the control prints in r, each with its text: one, the whole of r.</summary>
        internal virtual IEnumerable<KeyValuePair<RectangleF, string>> Lines(RectangleF r) { yield return new KeyValuePair<RectangleF, string>(r, Text); }

        /// <summary>Places this control's bricks on ps, offset by origin.</summary>
        internal virtual void Render(PrintingSystemBase ps, PointF origin)
        {
            if (!Visible) return;
            BeforePrint?.Invoke(this, new PrintEventArgs());
            var r = new RectangleF(origin.X + BoundsF.X, origin.Y + BoundsF.Y, BoundsF.Width, PrintHeight());
            foreach (KeyValuePair<RectangleF, string> l in Lines(r))
            {
                VisualBrick b = CreateBrick(new VisualBrick[0]);
                b.Rect = l.Key;
                PutStateToBrick(b, ps);
                if (b is TextBrick t) t.Text = l.Value;
                ps.Graph.DrawBrick(b, l.Key);
            }
            foreach (XRControl c in Controls) c.Render(ps, r.Location);
        }
    }
}
