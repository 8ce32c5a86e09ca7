// Stand-in for DevExpress.XtraReports.UI.ReportFooterBand (DevExpress, not served): the band printed once at the end of the report, before the bottom margin.
namespace DevExpress.XtraReports.UI
{
    public class ReportFooterBand : Band
    {
        internal override int Order { get { return 1; } }
    }
}
