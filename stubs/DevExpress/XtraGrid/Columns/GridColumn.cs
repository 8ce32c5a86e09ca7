// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress, not served): a column of a grid view, bound to a
// data field (or unbound), with its caption, width, order, sorting, editor and appearance.
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        private int FVisibleIndex = -1;
        private bool FVisible;
        private int FWidth = 75;
        private ColumnSortOrder FSortOrder;

        public GridColumn() { }

        public string Name { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        /// <summary>An unbound column's expression (kept, not evaluated: the view asks CustomUnboundColumnData).</summary>
        public string UnboundExpression { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string ToolTip { get; set; } = string.Empty;
        public object Tag { get; set; }
        public ColumnView View { get; internal set; }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public UnboundColumnType UnboundType { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        /// <summary>The type of the column's values: the bound field's type, or the one UnboundType names (object if neither).</summary>
        public System.Type ColumnType
        {
            get
            {
                switch (UnboundType)
                {
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(System.DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Boolean: return typeof(bool);
                    case UnboundColumnType.Object: return typeof(object);
                }
                return View?.GetFieldType(FieldName) ?? typeof(object);
            }
        }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public ColumnSortMode SortMode { get; set; }
        public FixedStyle Fixed { get; set; }
        public int MinWidth { get; set; } = 20;
        /// <summary>The widest the column may be; 0 for no limit.</summary>
        public int MaxWidth { get; set; }
        /// <summary>
        /// Setting GroupIndex sends no update to the view, unlike Visible, Width or SortOrder here,
        /// whereas in DevExpress it groups the view's rows by this column at once.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public string FilterString { get { return FilterInfo.FilterString; } set { FilterInfo = new ColumnFilterInfo(value); } }
        /// <summary>
        /// Setting the filter, here or through FilterString, only replaces the stored
        /// ColumnFilterInfo and sends no update to the view, whereas in DevExpress it changes the
        /// view's active filter.
        /// </summary>
        public ColumnFilterInfo FilterInfo { get; set; } = new ColumnFilterInfo();
        public bool CanShowInCustomizationForm { get { return OptionsColumn.ShowInCustomizationForm; } }

        public bool Visible
        {
            get { return FVisible; }
            set
            {
                if (FVisible == value) return;
                FVisible = value;
                View?.OnColumnVisibilityChanged(this, value ? (FVisibleIndex >= 0 ? FVisibleIndex : int.MaxValue) : -1);
            }
        }

        /// <summary>Position among the visible columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return FVisible ? (View == null ? FVisibleIndex : View.VisibleColumns.IndexOf(this)) : -1; }
            set
            {
                FVisibleIndex = value;
                FVisible = value >= 0;
                View?.OnColumnVisibilityChanged(this, value);
            }
        }

        public int Width
        {
            get { return FWidth; }
            set { FWidth = System.Math.Max(MinWidth, MaxWidth > 0 ? System.Math.Min(MaxWidth, value) : value); View?.LayoutChanged(); }
        }

        /// <summary>The width shown (after automatic column widths).</summary>
        public int VisibleWidth { get { return View == null || !Visible ? 0 : View.GetVisibleWidth(this); } }

        public ColumnSortOrder SortOrder
        {
            get { return FSortOrder; }
            set
            {
                if (FSortOrder == value) return;
                FSortOrder = value;
                View?.SortInfo.SetColumnOrder(this, value);
            }
        }

        /// <summary>Position in the view's sort; setting it sorts by this column there (-1 stops sorting by it).</summary>
        public int SortIndex
        {
            get { return View == null ? -1 : View.SortInfo.IndexOf(this); }
            set
            {
                if (View == null) return;
                if (value < 0) { SortOrder = ColumnSortOrder.None; return; }
                ColumnSortOrder order = FSortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : FSortOrder;
                int i = View.SortInfo.IndexOf(this);
                if (i >= 0) View.SortInfo.RemoveAt(i);
                View.SortInfo.Insert(System.Math.Min(value, View.SortInfo.Count), new GridColumnSortInfo(this, order));
            }
        }

        internal void SetSortOrderCore(ColumnSortOrder order) { FSortOrder = order; }
        internal int DesignVisibleIndex { get { return FVisibleIndex; } }

        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        public string GetTextCaption() { return GetCaption(); }

        /// <summary>Widens or narrows the column to fit its header and cells.</summary>
        public void BestFit() { View?.BestFitColumn(this); }

        public override string ToString() { return GetCaption(); }
    }
}
