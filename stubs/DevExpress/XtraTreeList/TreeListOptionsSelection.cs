// Stand-in for DevExpress.XtraTreeList.TreeListOptionsSelection (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
    }
}
