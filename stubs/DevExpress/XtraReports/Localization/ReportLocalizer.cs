// Stand-in for DevExpress.XtraReports.Localization.ReportLocalizer (DevExpress, not served): the reports' texts.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraReports.Localization
{
    public class ReportLocalizer : XtraLocalizer<ReportStringId>
    {
        private static ReportLocalizer FActive = new ReportLocalizer();

        public static ReportLocalizer Active { get { return FActive; } set { FActive = value ?? new ReportLocalizer(); } }
    }
}
