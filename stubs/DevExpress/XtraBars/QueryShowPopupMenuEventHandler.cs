// Stand-in for DevExpress.XtraBars.QueryShowPopupMenuEventHandler (DevExpress, not served).
namespace DevExpress.XtraBars
{
    public delegate void QueryShowPopupMenuEventHandler(object sender, QueryShowPopupMenuEventArgs e);
}
