// Stand-in for the DevExpress.XtraTreeList.ViewInfo namespace (DevExpress, not served): the code only imports the
// namespace, so it holds this one type and nothing calls it.
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
    }
}
