// Stand-in for DevExpress.XtraPrinting.XlsExportOptions (DevExpress, not served): spreadsheet export settings.
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
    public class XlsExportOptions
    {
        public TextExportMode TextExportMode { get; set; }
        public bool ShowGridLines { get; set; } = true;
    }
}
