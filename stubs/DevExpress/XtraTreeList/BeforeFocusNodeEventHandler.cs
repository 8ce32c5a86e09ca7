// Stand-in for DevExpress.XtraTreeList.BeforeFocusNodeEventHandler (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
}
