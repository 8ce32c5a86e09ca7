// Stand-in for DevExpress.XtraTab.TabPageChangingEventHandler (DevExpress, not served).
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
}
