// Stand-in for DevExpress.XtraBars.ShowToolbarsContextMenuEventHandler (DevExpress, not served).
namespace DevExpress.XtraBars
{
    public delegate void ShowToolbarsContextMenuEventHandler(object sender, ShowToolbarsContextMenuEventArgs e);
}
