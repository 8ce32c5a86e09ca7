// Stand-in for DevExpress.XtraReports.UI.XRTable (DevExpress, not served): a table on a report, its rows stacked in its
// height by their weights.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRTable : XRControl
    {
        public List<XRTableRow> Rows { get; } = new List<XRTableRow>();

        public void BeginInit() { }
        public void EndInit() { }

        internal override void Render(PrintingSystemBase ps, PointF origin)
        {
            if (!Visible) return;
            double total = Rows.Sum(r => r.Weight);
            float y = BoundsF.Y;
            foreach (XRTableRow row in Rows)
            {
                float height = total <= 0 ? 0 : (float)(BoundsF.Height * row.Weight / total);
                row.BoundsF = new RectangleF(BoundsF.X, y, BoundsF.Width, height);
                row.Render(ps, origin);
                y += height;
            }
        }
    }
}
