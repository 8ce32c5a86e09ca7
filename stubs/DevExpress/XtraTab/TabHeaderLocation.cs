// Stand-in for DevExpress.XtraTab.TabHeaderLocation (DevExpress, not served): where the tab headers are.
namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
}
