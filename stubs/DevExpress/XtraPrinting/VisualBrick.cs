// Stand-in for DevExpress.XtraPrinting.VisualBrick (DevExpress, not served): a brick with a background and borders.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class VisualBrick : Brick
    {
        public BrickStyle Style { get; set; } = new BrickStyle();
        public BorderSide Sides { get; set; }
        public BrickBorderStyle BorderStyle { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public PaddingInfo Padding { get; set; }
        public Color BackColor { get { return Style.BackColor; } set { Style.BackColor = value; } }

        internal override void Draw(Graphics g, RectangleF r)
        {
            if (BackColor.A > 0) using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            if (Sides == BorderSide.None) return;
            // BorderStyle is ignored and every border is a one-pixel line on the edge, unlike
            // DevExpress, which draws borders inset, outset or centred at their set width.
            using (var p = new Pen(BorderColor))
            {
                if ((Sides & BorderSide.Left) != 0) g.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom);
                if ((Sides & BorderSide.Top) != 0) g.DrawLine(p, r.Left, r.Top, r.Right, r.Top);
                if ((Sides & BorderSide.Right) != 0) g.DrawLine(p, r.Right, r.Top, r.Right, r.Bottom);
                if ((Sides & BorderSide.Bottom) != 0) g.DrawLine(p, r.Left, r.Bottom, r.Right, r.Bottom);
            }
        }
    }
}
