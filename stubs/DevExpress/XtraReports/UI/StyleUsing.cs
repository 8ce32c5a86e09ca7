// Stand-in for DevExpress.XtraReports.UI.StyleUsing (DevExpress, not served): which style values a report control takes
// from its parent.
namespace DevExpress.XtraReports.UI
{
    public class StyleUsing
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
    }
}
