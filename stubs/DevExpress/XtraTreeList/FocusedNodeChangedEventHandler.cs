// Stand-in for DevExpress.XtraTreeList.FocusedNodeChangedEventHandler (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
}
