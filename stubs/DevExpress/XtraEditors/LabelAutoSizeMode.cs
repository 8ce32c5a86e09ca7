// Stand-in for DevExpress.XtraEditors.LabelAutoSizeMode (DevExpress, not served).
namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
}
