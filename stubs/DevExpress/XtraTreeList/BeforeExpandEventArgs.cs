// Stand-in for DevExpress.XtraTreeList.BeforeExpandEventArgs (DevExpress, not served): a node about to expand; clearing
// CanExpand keeps it collapsed.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
        public bool CanExpand { get; set; } = true;
    }
}
