// Stand-in for DevExpress.Utils.ToolTipType (DevExpress, not served): the kind of tool tip shown.
namespace DevExpress.Utils
{
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
}
