// Stand-in for DevExpress.XtraEditors.ExportMode (DevExpress, not served): whether an editor exports its value or its
// display text.
namespace DevExpress.XtraEditors
{
    public enum ExportMode { Default, Value, DisplayText }
}
