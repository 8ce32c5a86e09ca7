// Stand-in for DevExpress.XtraTreeList.BeforeExpandEventHandler (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
}
