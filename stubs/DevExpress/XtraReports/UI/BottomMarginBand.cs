// Stand-in for DevExpress.XtraReports.UI.BottomMarginBand (DevExpress, not served): the band at the bottom.
namespace DevExpress.XtraReports.UI
{
    public class BottomMarginBand : Band
    {
        internal override int Order { get { return 2; } }
    }
}
