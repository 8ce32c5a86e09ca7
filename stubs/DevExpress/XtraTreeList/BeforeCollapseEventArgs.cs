// Stand-in for DevExpress.XtraTreeList.BeforeCollapseEventArgs (DevExpress, not served): a node about to collapse;
// clearing CanCollapse keeps it expanded.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { }
        public bool CanCollapse { get; set; } = true;
    }
}
