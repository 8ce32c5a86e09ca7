// Stand-in for DevExpress.Export.ExportType (DevExpress, not served): how a control is exported.
namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }
}
