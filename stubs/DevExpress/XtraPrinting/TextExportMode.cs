// Stand-in for DevExpress.XtraPrinting.TextExportMode (DevExpress, not served): cells exported as values or as text.
namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }
}
