// Stand-in for DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo (DevExpress, not served): hands a new cell value to
// the data object.
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object oldCellData, object newCellData, object node, TreeListColumn column)
        {
            OldCellData = oldCellData; NewCellData = newCellData; Node = node; Column = column;
        }

        public object OldCellData { get; private set; }
        public object NewCellData { get; private set; }
        public object Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public bool Cancel { get; set; }
    }
}
