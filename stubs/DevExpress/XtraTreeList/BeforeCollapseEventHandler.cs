// Stand-in for DevExpress.XtraTreeList.BeforeCollapseEventHandler (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);
}
