// Stand-in for DevExpress.XtraBars.ItemClickEventHandler (DevExpress, not served).
namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
