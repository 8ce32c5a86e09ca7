// Stand-in for DevExpress.XtraReports.UI.TopMarginBand (DevExpress, not served): the band at the top of the report.
namespace DevExpress.XtraReports.UI
{
    public class TopMarginBand : Band
    {
        internal override int Order { get { return 0; } }
    }
}
