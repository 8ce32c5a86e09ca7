// Stand-in for DevExpress.XtraTreeList.NodeEventHandler (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}
