// Stand-in for DevExpress.XtraBars.BarButtonStyle (DevExpress, not served).
namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
}
