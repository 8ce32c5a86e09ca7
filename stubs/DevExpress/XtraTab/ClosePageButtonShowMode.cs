// Stand-in for DevExpress.XtraTab.ClosePageButtonShowMode (DevExpress, not served): which tab headers show a close
// button.
namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageHeaderAndOnMouseHover, InTabControlHeader, InAllTabPagesAndTabControlHeader, InActiveTabPageAndTabControlHeader }
}
