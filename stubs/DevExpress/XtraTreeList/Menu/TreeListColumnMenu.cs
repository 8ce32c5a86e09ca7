// Stand-in for DevExpress.XtraTreeList.Menu.TreeListColumnMenu (DevExpress, not served): the context menu of a tree
// list's column: best fit of the column, or of all columns.
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListColumnMenu : DXPopupMenu
    {
        public TreeListColumnMenu(TreeList treeList) { TreeList = treeList; }

        public TreeList TreeList { get; private set; }

        public void Init(TreeListColumn column)
        {
            Items.Clear();
            if (column == null) return;
            Items.Add(new DXMenuItem("Best Fit", (s, e) => column.BestFit()));
            Items.Add(new DXMenuItem("Best Fit (all columns)", (s, e) => TreeList.BestFitColumns()));
        }
    }
}
