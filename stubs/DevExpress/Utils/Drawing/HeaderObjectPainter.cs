// Stand-in for DevExpress.Utils.Drawing.HeaderObjectPainter (DevExpress, not served): draws a column header: its
// background, sort arrow, caption and an etched edge.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;

namespace DevExpress.Utils.Drawing
{
    public class HeaderObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var h = (HeaderObjectInfoArgs)e;
            Rectangle b = h.Bounds, text = Rectangle.Inflate(b, -3, 0);
            h.Appearance.FillRectangle(h.Cache, b);
            if (h.SortOrder != ColumnSortOrder.None)
            {
                text.Width -= 10;
                int x = b.Right - 10, y = b.Y + b.Height / 2;
                Point[] arrow = h.SortOrder == ColumnSortOrder.Ascending
                    ? new[] { new Point(x, y + 2), new Point(x + 6, y + 2), new Point(x + 3, y - 2) }
                    : new[] { new Point(x, y - 2), new Point(x + 6, y - 2), new Point(x + 3, y + 2) };
                h.Graphics.FillPolygon(SystemBrushes.ControlDarkDark, arrow);
            }
            if (h.Caption.Length > 0) h.Appearance.DrawString(h.Cache, h.Caption, text);
            ControlPaint.DrawBorder3D(h.Graphics, b, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
        }
    }
}
