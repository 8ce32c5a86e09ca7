// Stand-in for DevExpress.XtraBars.BarDockStyle (DevExpress, not served): where a bar docks.
namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
}
