// Stand-in for DevExpress.Utils.FormatType (DevExpress, not served): how a FormatInfo formats values.
namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
}
