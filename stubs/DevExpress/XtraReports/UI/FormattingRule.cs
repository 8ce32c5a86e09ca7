// Stand-in for DevExpress.XtraReports.UI.FormattingRule (DevExpress, not served): a condition and the formatting it applies.
namespace DevExpress.XtraReports.UI
{
    public class FormattingRule
    {
        public string Name { get; set; } = string.Empty;
        public string Condition { get; set; } = string.Empty;
        public string DataMember { get; set; } = string.Empty;
        public object DataSource { get; set; }
    }
}
