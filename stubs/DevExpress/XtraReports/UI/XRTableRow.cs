// Stand-in for DevExpress.XtraReports.UI.XRTableRow (DevExpress, not served): a row of a report table, its cells laid side
// by side in the row's width by their weights.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRTableRow : XRControl
    {
        public List<XRTableCell> Cells { get; } = new List<XRTableCell>();
        public double Weight { get; set; } = 1;

        internal override void Render(PrintingSystemBase ps, PointF origin)
        {
            if (!Visible) return;
            double total = Cells.Sum(c => c.Weight);
            float x = BoundsF.X;
            foreach (XRTableCell cell in Cells)
            {
                float width = total <= 0 ? 0 : (float)(BoundsF.Width * cell.Weight / total);
                cell.BoundsF = new RectangleF(x, BoundsF.Y, width, BoundsF.Height);
                cell.Render(ps, origin);
                x += width;
            }
        }
    }
}
