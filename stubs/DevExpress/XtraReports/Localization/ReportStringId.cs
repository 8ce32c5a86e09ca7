// Stand-in for DevExpress.XtraReports.Localization.ReportStringId (DevExpress, not served).
namespace DevExpress.XtraReports.Localization
{
    public enum ReportStringId { None }
}
