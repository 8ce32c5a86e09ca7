// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNodes (DevExpress, not served): the child nodes of a tree or node
// (a placeholder for children not loaded yet is not among them).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeNodeCollection FNodes;

        internal TreeListNodes(TreeNodeCollection nodes, TreeListNode parentNode) { FNodes = nodes; ParentNode = parentNode; }

        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return FNodes.OfType<TreeListNode>().Count(); } }
        public TreeListNode this[int index] { get { return FNodes.OfType<TreeListNode>().ElementAt(index); } }
        public TreeListNode FirstNode { get { return Count > 0 ? this[0] : null; } }
        public TreeListNode LastNode { get { return Count > 0 ? this[Count - 1] : null; } }

        public int IndexOf(TreeListNode node) { return FNodes.IndexOf(node); }
        public void Remove(TreeListNode node) { FNodes.Remove(node); }
        public void Clear() { FNodes.Clear(); }
        internal void AddNode(TreeListNode node) { RemovePlaceholders(); FNodes.Add(node); }

        /// <summary>Removes the placeholder child that stands for children not loaded yet.</summary>
        internal void RemovePlaceholders() { foreach (TreeNode n in FNodes.Cast<TreeNode>().Where(n => !(n is TreeListNode)).ToList()) FNodes.Remove(n); }

        public IEnumerator<TreeListNode> GetEnumerator() { return FNodes.OfType<TreeListNode>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
