// Stand-in for DevExpress.XtraReports.UI.XRTableCell (DevExpress, not served): a cell of a report table row; its Weight
// gives its share of the row's width. It takes its row's height (rows do not grow here).
namespace DevExpress.XtraReports.UI
{
    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; } = 1;

        internal override float PrintHeight() { return BoundsF.Height; }
    }
}
