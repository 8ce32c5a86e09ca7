// Stand-in for DevExpress.XtraTreeList.TreeListHitInfo (DevExpress, not served): the node, column and part of a tree at
// a point.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        public TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node, TreeListColumn column, Point mousePoint)
        {
            HitInfoType = hitInfoType; Node = node; Column = column; MousePoint = mousePoint;
        }

        public HitInfoType HitInfoType { get; private set; }
        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public Point MousePoint { get; private set; }
    }
}
