// Stand-in for DevExpress.XtraTreeList.GetStateImageEventArgs (DevExpress, not served): asks for the state image of a
// node.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class GetStateImageEventArgs : System.EventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int nodeImageIndex) { Node = node; NodeImageIndex = nodeImageIndex; }

        public TreeListNode Node { get; private set; }
        public int NodeImageIndex { get; set; }
    }
}
