// Stand-in for DevExpress.XtraTreeList.TreeListMultiSelection (DevExpress, not served): the selected nodes of a tree,
// in the order they were selected. Enumerating takes a copy, so the selection may change meanwhile.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> FNodes = new List<TreeListNode>();
        private readonly TreeList FTree;

        internal TreeListMultiSelection(TreeList tree) { FTree = tree; }

        public int Count { get { return FNodes.Count; } }
        public TreeListNode this[int index] { get { return FNodes[index]; } }

        public bool Contains(TreeListNode node) { return FNodes.Contains(node); }
        public void Add(TreeListNode node) { if (node != null && !FNodes.Contains(node)) { FNodes.Add(node); FTree.OnSelectionChanged(); } }
        public void Remove(TreeListNode node) { if (FNodes.Remove(node)) FTree.OnSelectionChanged(); }
        public void Clear() { if (FNodes.Count == 0) return; FNodes.Clear(); FTree.OnSelectionChanged(); }

        internal void Set(IEnumerable<TreeListNode> nodes)
        {
            FNodes.Clear();
            foreach (TreeListNode n in nodes) if (!FNodes.Contains(n)) FNodes.Add(n);
            FTree.OnSelectionChanged();
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return new List<TreeListNode>(FNodes).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
