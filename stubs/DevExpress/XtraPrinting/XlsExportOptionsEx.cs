// Stand-in for DevExpress.XtraPrinting.XlsExportOptionsEx (DevExpress, not served): extended spreadsheet export
// settings.
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
    public class XlsExportOptionsEx : XlsExportOptions
    {
        public DefaultBoolean AllowFixedColumns { get; set; }
        public DevExpress.Export.ExportType ExportType { get; set; }
    }
}
