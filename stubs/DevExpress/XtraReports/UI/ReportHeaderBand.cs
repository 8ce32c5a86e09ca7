// Stand-in for DevExpress.XtraReports.UI.ReportHeaderBand (DevExpress, not served): the band printed once at the top of the report, after the top margin.
namespace DevExpress.XtraReports.UI
{
    public class ReportHeaderBand : Band
    {
        internal override int Order { get { return 1; } }
    }
}
