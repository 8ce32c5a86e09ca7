// Stand-in for DevExpress.XtraTreeList.GetStateImageEventHandler (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
}
