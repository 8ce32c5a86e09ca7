// Stand-in for DevExpress.XtraPrinting.XlsExportOptions (DevExpress, not served): spreadsheet export settings.

namespace DevExpress.XtraPrinting
{
    public class XlsExportOptions
    {
        public TextExportMode TextExportMode { get; set; }
        public bool ShowGridLines { get; set; } = true;
    }
}
