// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNode (DevExpress, not served): a WinForms TreeNode with a value
// per tree column (shown by the tree in columns); setting a value of a virtual tree's node passes it to the data.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        private readonly Dictionary<int, object> FValues = new Dictionary<int, object>();

        public TreeListNode(int id, TreeList treeList)
        {
            Id = id;
            TreeList = treeList;
            Nodes = new TreeListNodes(base.Nodes, this);
        }

        public int Id { get; private set; }
        public TreeList TreeList { get; private set; }
        public new TreeListNodes Nodes { get; private set; }
        public TreeListNode ParentNode { get { return Parent as TreeListNode; } }
        public TreeListNode RootNode { get { TreeListNode n = this; while (n.ParentNode != null) n = n.ParentNode; return n; } }
        /// <summary>Whether the node has (or shows an expand button for) children; set before they are loaded, a
        /// placeholder child (no TreeListNode, so not among Nodes) gives the button until real children are added.</summary>
        public bool HasChildren
        {
            get { return Nodes.Count > 0 || FHasChildren; }
            set
            {
                FHasChildren = value;
                if (value && base.Nodes.Count == 0) base.Nodes.Add(new TreeNode());
                else if (!value) Nodes.RemovePlaceholders();
            }
        }
        private bool FHasChildren;
        public bool Expanded { get { return IsExpanded; } set { if (value) Expand(); else Collapse(); } }
        public bool Focused { get { return IsSelected; } }
        /// <summary>Whether the node is in the tree's selection; setting it adds or removes it (with MultiSelect) or focuses it.</summary>
        public bool Selected
        {
            get { return TreeList.Selection.Contains(this); }
            set
            {
                if (TreeList.OptionsSelection.MultiSelect) { if (value) TreeList.Selection.Add(this); else TreeList.Selection.Remove(this); }
                else if (value && TreeView != null) TreeView.SelectedNode = this;
            }
        }

        /// <summary>Whether node is this node's parent or one of its ancestors.</summary>
        public bool HasAsParent(TreeListNode node)
        {
            for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true;
            return false;
        }
        public int SelectImageIndex { get { return SelectedImageIndex; } set { SelectedImageIndex = value; } }
        public CheckState CheckState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }
        internal object DataRecord { get; set; }

        public object this[object columnID] { get { return GetValue(columnID); } set { SetValue(columnID, value); } }

        private int IndexOf(object columnID)
        {
            if (columnID is TreeListColumn c) return c.AbsoluteIndex;
            if (columnID is int i) return i;
            TreeListColumn byName = TreeList.Columns.ColumnByFieldName(columnID?.ToString()) ?? TreeList.Columns.ColumnByName(columnID?.ToString());
            return byName?.AbsoluteIndex ?? -1;
        }

        public object GetValue(object columnID) { object v; return FValues.TryGetValue(IndexOf(columnID), out v) ? v : null; }

        public void SetValue(object columnID, object value)
        {
            int i = IndexOf(columnID);
            if (i < 0) return;
            if (DataRecord != null && i < TreeList.Columns.Count) TreeList.SetVirtualValue(this, TreeList.Columns[i], value);
            SetValueCore(i, value);
            UpdateText();
        }

        internal void SetValueCore(int index, object value) { FValues[index] = value; }

        public string GetDisplayText(object columnID)
        {
            int i = IndexOf(columnID);
            object v = GetValue(i);
            TreeListColumn c = i >= 0 && i < TreeList.Columns.Count ? TreeList.Columns[i] : null;
            return c != null ? c.Format.GetDisplayText(v) : v?.ToString() ?? string.Empty;
        }

        /// <summary>The node text (used for keyboard search and accessibility) is the first visible column's text.</summary>
        internal void UpdateText()
        {
            TreeListColumn first = TreeList.VisibleColumns.FirstOrDefault();
            Text = first != null ? GetDisplayText(first) : GetValue(0)?.ToString() ?? string.Empty;
        }
    }
}
