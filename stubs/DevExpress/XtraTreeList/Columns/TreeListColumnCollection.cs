// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumnCollection (DevExpress, not served): the columns of a tree.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList FTree;

        internal TreeListColumnCollection(TreeList tree) { FTree = tree; }

        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public TreeListColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        public TreeListColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) Add(c); }
        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
        public TreeListColumn AddField(string fieldName) { var c = new TreeListColumn { FieldName = fieldName, Caption = fieldName }; Add(c); return c; }
        public TreeListColumn AddVisible(string fieldName) { TreeListColumn c = AddField(fieldName); c.Visible = true; return c; }

        protected override void InsertItem(int index, TreeListColumn item) { item.TreeList = FTree; base.InsertItem(index, item); FTree.LayoutChanged(); if (item.SortOrder != System.Windows.Forms.SortOrder.None) FTree.ApplySort(); }
        protected override void RemoveItem(int index) { this[index].TreeList = null; base.RemoveItem(index); FTree.LayoutChanged(); }
    }
}
