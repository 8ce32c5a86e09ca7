// Stand-in for DevExpress.XtraPrinting.TextBrick (DevExpress, not served): a brick showing text.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
    public class TextBrick : VisualBrick
    {
        public string Text { get; set; } = string.Empty;
        public Font Font { get { return Style.Font ?? System.Windows.Forms.Control.DefaultFont; } set { Style.Font = value; } }
        public Color ForeColor { get { return Style.ForeColor; } set { Style.ForeColor = value; } }
        public HorzAlignment HorzAlignment { get; set; }

        internal override string Text2 { get { return Text; } }

        internal override void Draw(Graphics g, RectangleF r)
        {
            base.Draw(g, r);
            var inner = new RectangleF(r.X + Padding.Left, r.Y + Padding.Top, r.Width - Padding.Left - Padding.Right, r.Height - Padding.Top - Padding.Bottom);
            using (var b = new SolidBrush(ForeColor))
            using (var f = new StringFormat { Trimming = StringTrimming.EllipsisCharacter })
            {
                // Only HorzAlignment places the text here, and Style.TextAlignment is ignored, so
                // text always sits at the top, unlike DevExpress, which also aligns it vertically.
                f.Alignment = HorzAlignment == HorzAlignment.Far ? StringAlignment.Far : HorzAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                g.DrawString(Text, Font, b, inner, f);
            }
        }
    }
}
