// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn (DevExpress, not served): a column of a tree list.
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : System.ComponentModel.Component
    {
        private bool FVisible;
        private int FVisibleIndex = -1, FWidth = 100;

        public string Name { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public object Tag { get; set; }
        public TreeList TreeList { get; internal set; }
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        /// <summary>Sorts the tree's sibling nodes by this column's values.</summary>
        public System.Windows.Forms.SortOrder SortOrder { get { return FSortOrder; } set { FSortOrder = value; TreeList?.ApplySort(); } }
        private System.Windows.Forms.SortOrder FSortOrder;
        public int MinWidth { get; set; } = 20;

        public bool Visible { get { return FVisible; } set { FVisible = value; if (value && FVisibleIndex < 0) FVisibleIndex = TreeList?.Columns.Count ?? 0; TreeList?.LayoutChanged(); } }
        public int VisibleIndex { get { return FVisible ? FVisibleIndex : -1; } set { FVisibleIndex = value; FVisible = value >= 0; TreeList?.LayoutChanged(); } }
        public int Width { get { return FWidth; } set { FWidth = System.Math.Max(MinWidth, value); TreeList?.Invalidate(); } }
        public int VisibleWidth { get { return FVisible ? FWidth : 0; } }

        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }

        /// <summary>Widens or narrows the column to fit its caption and values.</summary>
        public void BestFit()
        {
            if (TreeList == null) return;
            int w = System.Windows.Forms.TextRenderer.MeasureText(GetCaption(), TreeList.Font).Width;
            foreach (Nodes.TreeListNode n in TreeList.AllNodes()) w = System.Math.Max(w, System.Windows.Forms.TextRenderer.MeasureText(n.GetDisplayText(this), TreeList.Font).Width);
            Width = w + 10;
        }
    }
}
