// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
