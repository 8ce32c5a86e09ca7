// Stand-in for DevExpress.XtraTreeList.BeforeFocusNodeEventArgs (DevExpress, not served): a node is about to be focused; a handler may refuse it (CanFocus).
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeFocusNodeEventArgs : System.EventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode; Node = node;
        }

        public TreeListNode OldNode { get; private set; }
        public TreeListNode Node { get; private set; }
        public bool CanFocus { get; set; } = true;
    }
}
