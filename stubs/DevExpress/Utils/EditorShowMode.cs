// Stand-in for DevExpress.Utils.EditorShowMode (DevExpress, not served): when a cell editor opens.
namespace DevExpress.Utils
{
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
}
