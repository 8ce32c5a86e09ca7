// Stand-in for DevExpress.XtraEditors.LabelLineOrientation (DevExpress, not served).
namespace DevExpress.XtraEditors
{
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
}
