// Stand-in for DevExpress.XtraTab.TabPageChangedEventHandler (DevExpress, not served).
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}
