// Stand-in for DevExpress.XtraReports.UI.XRTableCell (DevExpress, not served): a cell of a report table row; its Weight
// gives its share of the row's width.
namespace DevExpress.XtraReports.UI
{
    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; } = 1;
    }
}
