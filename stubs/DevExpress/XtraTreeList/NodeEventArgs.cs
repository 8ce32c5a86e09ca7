// Stand-in for DevExpress.XtraTreeList.NodeEventArgs (DevExpress, not served): the node a tree event is about.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }
}
