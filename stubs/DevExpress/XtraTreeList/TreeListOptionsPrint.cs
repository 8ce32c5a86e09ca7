// Stand-in for DevExpress.XtraTreeList.TreeListOptionsPrint (DevExpress, not served): tree printing options.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
    }
}
