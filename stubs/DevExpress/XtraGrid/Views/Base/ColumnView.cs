// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress, not served): a view of the grid's DataSource
// rows in columns. It binds the list (any IList, IListSource or DataTable; an IBindingList is followed as it
// changes), filters rows through CustomRowFilter, sorts them by SortInfo, keeps the focused and selected rows (by row
// handle: the position among the shown rows), turns values into display text, edits a cell in place, saves its column
// layout and prints its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ColumnView : BaseView
    {
        private IList FList;
        private IBindingList FBindingList;
        private PropertyDescriptorCollection FProps;

        /// <summary>The type of a bound field's values (null when the data has no such field).</summary>
        internal System.Type GetFieldType(string fieldName) { return FProps?.Find(fieldName, true)?.PropertyType; }
        private List<int> FRows = new List<int>();
        private readonly List<GridColumn> FVisibleColumns = new List<GridColumn>();
        private readonly List<int> FSelected = new List<int>();
        private readonly Dictionary<Tuple<object, GridColumn>, object> FUnbound = new Dictionary<Tuple<object, GridColumn>, object>();
        private int FFocused = GridControl.InvalidRowHandle;
        private GridColumn FFocusedColumn;
        private int FSelectionLock, FSortLock;
        private bool FActiveFilterEnabled = true;
        private Control FEditor;
        private RepositoryItem FEditorItem;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowFilterEventHandler CustomRowFilter;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CancelEventHandler ShowingEditor;
        public event ValidateRowEventHandler ValidateRow;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event EventHandler RowCountChanged;
        public event AfterPrintRowEventHandler AfterPrintRow;
        /// <summary>Asked for the value of an unbound column's cell that no value was stored for.</summary>
        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        protected ColumnView()
        {
            Columns = CreateColumnCollection();
            SortInfo = new GridColumnSortInfoCollection(this);
            OptionsView = CreateOptionsView();
            OptionsBehavior = new ColumnViewOptionsBehavior();
            OptionsSelection = new ColumnViewOptionsSelection();
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public ColumnViewOptionsView OptionsView { get; private set; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; private set; }
        public ColumnViewOptionsSelection OptionsSelection { get; private set; }

        protected virtual ColumnViewOptionsView CreateOptionsView() { return new ColumnViewOptionsView(); }
        internal virtual GridColumnCollection CreateColumnCollection() { return new GridColumnCollection(this); }
        internal virtual GridColumn CreateColumn() { return new GridColumn(); }

        // ---- data ----

        public override int RowCount { get { return FRows.Count; } }
        public int DataRowCount { get { return FRows.Count; } }
        public IList DataSource { get { return FList; } }

        public bool ActiveFilterEnabled
        {
            get { return FActiveFilterEnabled; }
            set { FActiveFilterEnabled = value; RefreshData(); }
        }

        internal override void OnDataSourceChanged()
        {
            if (FBindingList != null) FBindingList.ListChanged -= DataList_ListChanged;
            object src = GridControl?.DataSource;
            FList = src == null ? null : ListBindingHelper.GetList(src, GridControl.DataMember) as IList;
            FBindingList = FList as IBindingList;
            if (FBindingList != null) FBindingList.ListChanged += DataList_ListChanged;
            FProps = FList == null ? null : ListBindingHelper.GetListItemProperties(FList);
            if (Columns.Count == 0 && FProps != null && GridControl != null)
                foreach (PropertyDescriptor p in FProps) Columns.AddVisible(p.Name, p.DisplayName);
            FSelected.Clear();
            RebuildRows();
            FFocused = GridControl.InvalidRowHandle;
            if (RowCount > 0) DoChangeFocusedRow(FFocused, 0, true);
            base.OnDataSourceChanged();
            RowCountChanged?.Invoke(this, EventArgs.Empty);
            LayoutChanged();
        }

        private void DataList_ListChanged(object sender, ListChangedEventArgs e) { OnDataController_ListChanged(sender, e); }

        protected internal virtual void OnDataController_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                FProps = ListBindingHelper.GetListItemProperties(FList);
            int count = RowCount;
            RebuildRows();
            if (FFocused >= RowCount) DoChangeFocusedRow(FFocused, RowCount - 1, true);
            else if (FFocused < 0 && RowCount > 0) DoChangeFocusedRow(FFocused, 0, true);
            if (count != RowCount) RowCountChanged?.Invoke(this, EventArgs.Empty);
            LayoutChanged();
        }

        public override void RefreshData()
        {
            RebuildRows();
            if (FFocused >= RowCount) DoChangeFocusedRow(FFocused, RowCount - 1, true);
            else if (FFocused < 0 && RowCount > 0) DoChangeFocusedRow(FFocused, 0, true);
            base.RefreshData();
        }

        public void BeginSort() { FSortLock++; }
        public void EndSort() { if (FSortLock > 0 && --FSortLock == 0) RefreshData(); }

        /// <summary>Filters the list rows and sorts them by SortInfo; the result gives each row its handle.</summary>
        private void RebuildRows()
        {
            var rows = new List<int>();
            int n = FList?.Count ?? 0;
            for (int i = 0; i < n; i++)
            {
                // Only CustomRowFilter hides rows here. DevExpress also applies the view's
                // ActiveFilter criteria and column filters, which this view does not keep.
                if (FActiveFilterEnabled && CustomRowFilter != null)
                {
                    var e = new RowFilterEventArgs(i);
                    CustomRowFilter(this, e);
                    if (e.Handled && !e.Visible) continue;
                }
                rows.Add(i);
            }
            if (SortInfo.Count > 0 && FSortLock == 0)
            {
                IOrderedEnumerable<int> sorted = null;
                foreach (GridColumnSortInfo si in SortInfo)
                {
                    GridColumn col = si.Column;
                    bool custom = col.SortMode == ColumnSortMode.Custom && CustomColumnSort != null;
                    Func<int, object> key = custom ? r => r : col.SortMode == ColumnSortMode.DisplayText
                        ? (Func<int, object>)(r => GetDisplayText(r, col, GetListSourceRowCellValue(r, col)))
                        : r => GetListSourceRowCellValue(r, col);
                    ColumnSortOrder order = si.SortOrder;
                    IComparer<object> cmp = Comparer<object>.Create(custom ? (a, b) => CompareCustom(col, order, (int)a, (int)b) : (Comparison<object>)CompareValues);
                    sorted = sorted == null
                        ? (si.SortOrder == ColumnSortOrder.Descending ? rows.OrderByDescending(key, cmp) : rows.OrderBy(key, cmp))
                        : (si.SortOrder == ColumnSortOrder.Descending ? sorted.ThenByDescending(key, cmp) : sorted.ThenBy(key, cmp));
                }
                rows = sorted.ToList();
                FRows = rows;
                OnAfterSorting();
            }
            FRows = rows;
            FSelected.RemoveAll(h => h >= rows.Count);
        }

        /// <summary>Compares list rows r1 and r2 through CustomColumnSort (by value when not handled).</summary>
        private int CompareCustom(GridColumn col, ColumnSortOrder order, int r1, int r2)
        {
            object v1 = GetListSourceRowCellValue(r1, col), v2 = GetListSourceRowCellValue(r2, col);
            var e = new CustomColumnSortEventArgs(col, v1, v2, order, r1, r2, FList[r1], FList[r2]);
            CustomColumnSort(this, e);
            return e.Handled ? e.Result : CompareValues(v1, v2);
        }

        private static int CompareValues(object a, object b)
        {
            bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
            if (na || nb) return na == nb ? 0 : na ? -1 : 1;
            if (a.GetType() == b.GetType() && a is IComparable c) return c.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        protected internal virtual void OnAfterSorting() { }
        protected internal virtual void OnColumnSortInfoCollectionChanged(CollectionChangeEventArgs e) { if (FSortLock == 0) RefreshData(); }
        internal void OnSortInfoChanged(CollectionChangeEventArgs e) { OnColumnSortInfoCollectionChanged(e); }

        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < FRows.Count; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        /// <summary>
        /// Rows are never grouped here. GroupCount and GroupedColumns are kept but only add to the
        /// sort, and no group rows or negative group handles are made. So RowCount equals
        /// DataRowCount, these group methods return fixed values, and expanding or collapsing
        /// groups does nothing.
        /// </summary>
        public bool IsGroupRow(int rowHandle) { return false; }
        public int GetDataRowHandleByGroupRowHandle(int groupRowHandle) { return groupRowHandle; }
        public int GetChildRowCount(int groupRowHandle) { return 0; }
        public int GetChildRowHandle(int groupRowHandle, int childIndex) { return GridControl.InvalidRowHandle; }

        public DevExpress.XtraGrid.Export.BaseExportLink CreateExportLink(DevExpress.XtraExport.IExportProvider provider) { return new DevExpress.XtraGrid.Export.BaseExportLink(this, provider); }
        public int GetRowHandle(int listSourceRowIndex) { int i = FRows.IndexOf(listSourceRowIndex); return i < 0 ? GridControl.InvalidRowHandle : i; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? FRows[rowHandle] : -1; }
        public int GetVisibleIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rowHandle : -1; }
        public int GetVisibleRowHandle(int visibleIndex) { return IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle; }
        public int GetNextVisibleRow(int visibleIndex) { return visibleIndex + 1 < FRows.Count ? visibleIndex + 1 : -1; }
        public int GetPrevVisibleRow(int visibleIndex) { return visibleIndex - 1 >= 0 ? visibleIndex - 1 : -1; }

        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? FList[FRows[rowHandle]] : null; }
        public DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as DataRowView)?.Row; }
        public object GetFocusedRow() { return GetRow(FFocused); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FFocused); }

        protected internal virtual object GetRowKey(int rowHandle) { return GetRow(rowHandle); }

        private PropertyDescriptor Property(GridColumn column) { return FProps?.Find(column.FieldName, true); }

        internal object GetListSourceRowCellValue(int listSourceRow, GridColumn column)
        {
            if (FList == null || listSourceRow < 0 || listSourceRow >= FList.Count || column == null) return null;
            object row = FList[listSourceRow];
            PropertyDescriptor p = Property(column);
            if (p != null) return p.GetValue(row);
            object v;
            if (FUnbound.TryGetValue(Tuple.Create(row, column), out v)) return v;
            if (CustomUnboundColumnData == null) return null;
            var e = new CustomColumnDataEventArgs(column, listSourceRow, null, true) { Row = row };
            CustomUnboundColumnData(this, e);
            return e.Value;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetListSourceRowCellValue(GetDataSourceRowIndex(rowHandle), column); }
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, ColumnFor(fieldName)); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FFocused, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FFocused, fieldName); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return;
            PropertyDescriptor p = Property(column);
            // Any column whose FieldName is not a bound property counts as unbound here. Its set
            // values are stored per row object and column, and a stored value is read back before
            // CustomUnboundColumnData is asked, so that event is only ever raised to get data.
            // DevExpress instead raises CustomUnboundColumnData with IsSetData so the handler
            // keeps the value.
            if (p != null) p.SetValue(row, ConvertTo(value, p.PropertyType));
            else FUnbound[Tuple.Create(row, column)] = value;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            LayoutChanged();
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, ColumnFor(fieldName), value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FFocused, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FFocused, fieldName, value); }

        /// <summary>A column of the view or, when none is bound to fieldName, an unshown one that reads that field.</summary>
        private GridColumn ColumnFor(string fieldName) { return Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }; }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : value;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value) || t == typeof(object)) return value;
            TypeConverter c = TypeDescriptor.GetConverter(t);
            return c.CanConvertFrom(value.GetType()) ? c.ConvertFrom(value) : Convert.ChangeType(value, t);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return GetDisplayText(GetDataSourceRowIndex(rowHandle), column, GetRowCellValue(rowHandle, column));
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, ColumnFor(fieldName)); }

        internal string GetDisplayText(int listSourceRow, GridColumn column, object value)
        {
            string text = column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(column.DisplayFormat, value) : column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs(column, value, text, listSourceRow);
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        // ---- columns ----

        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(FVisibleColumns.ToList()); } }
        public GridColumnReadOnlyCollection SortedColumns { get { return new GridColumnReadOnlyCollection(SortInfo.Select(s => s.Column).ToList()); } }
        public GridColumnReadOnlyCollection GroupedColumns { get { return new GridColumnReadOnlyCollection(SortInfo.Take(SortInfo.GroupCount).Select(s => s.Column).ToList()); } }

        public int GroupCount
        {
            get { return SortInfo.GroupCount; }
            set { SortInfo.GroupCount = Math.Max(0, value); }
        }

        public GridColumn FocusedColumn
        {
            get { return FFocusedColumn ?? FVisibleColumns.FirstOrDefault(); }
            set { CloseEditor(); FFocusedColumn = value; LayoutChanged(); }
        }

        public void ClearSorting() { SortInfo.Clear(); }
        public void ClearGrouping() { SortInfo.GroupCount = 0; RefreshData(); }
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }

        internal void OnColumnAdded(GridColumn column)
        {
            column.View = this;
            if (column.Visible && !FVisibleColumns.Contains(column))
                FVisibleColumns.Insert(column.DesignVisibleIndex < 0 ? FVisibleColumns.Count : Math.Min(column.DesignVisibleIndex, FVisibleColumns.Count), column);
            if (column.SortOrder != ColumnSortOrder.None) SortInfo.SetColumnOrder(column, column.SortOrder);
            LayoutChanged();
        }

        internal void OnColumnRemoved(GridColumn column)
        {
            FVisibleColumns.Remove(column);
            if (SortInfo.IndexOf(column) >= 0) SortInfo.SetColumnOrder(column, ColumnSortOrder.None);
            if (FFocusedColumn == column) FFocusedColumn = null;
            column.View = null;
            LayoutChanged();
        }

        internal void OnColumnVisibilityChanged(GridColumn column, int visibleIndex)
        {
            FVisibleColumns.Remove(column);
            if (visibleIndex >= 0 && Columns.Contains(column)) FVisibleColumns.Insert(Math.Min(visibleIndex, FVisibleColumns.Count), column);
            LayoutChanged();
        }

        /// <summary>The width a visible column is shown at.</summary>
        internal virtual int GetVisibleWidth(GridColumn column) { return column.Width; }

        public void BestFitColumns() { foreach (GridColumn c in FVisibleColumns.ToList()) BestFitColumn(c); }

        internal void BestFitColumn(GridColumn column)
        {
            Font f = GridControl?.Font ?? Control.DefaultFont;
            int w = TextRenderer.MeasureText(column.GetCaption(), f).Width;
            for (int h = 0; h < Math.Min(RowCount, 1000); h++) w = Math.Max(w, TextRenderer.MeasureText(GetRowCellDisplayText(h, column), f).Width);
            column.Width = w + 12;
        }

        // ---- focus and selection ----

        public int FocusedRowHandle
        {
            get { return FFocused; }
            set { DoChangeFocusedRow(FFocused, value, true); }
        }

        protected internal virtual void DoChangeFocusedRow(int currentRowHandle, int newRowHandle, bool raiseUpdateCurrentRow)
        {
            if (newRowHandle != GridControl.InvalidRowHandle) newRowHandle = RowCount == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(RowCount - 1, newRowHandle));
            if (newRowHandle == FFocused) return;
            if (BeforeLeaveRow != null && IsValidRowHandle(FFocused))
            {
                var a = new RowAllowEventArgs(FFocused, true);
                BeforeLeaveRow(this, a);
                if (!a.Allow) return;
            }
            CloseEditor();
            int prev = FFocused;
            DoChangeFocusedRowInternal(newRowHandle, raiseUpdateCurrentRow);
            if (OptionsSelection.MultiSelect && FSelectionLock == 0 && (Control.ModifierKeys & (Keys.Control | Keys.Shift)) == 0 && IsValidRowHandle(newRowHandle))
            {
                FSelected.Clear();
                FSelected.Add(newRowHandle);
                RaiseSelectionChanged(new SelectionChangedEventArgs());
            }
            MakeRowVisible(newRowHandle);
            RaiseFocusedRowChanged(prev, newRowHandle);
            LayoutChanged();
        }

        protected internal virtual void DoChangeFocusedRowInternal(int newRowHandle, bool updateCurrentRow) { FFocused = newRowHandle; }

        protected internal virtual void RaiseFocusedRowChanged(int prevFocused, int focusedRowHandle)
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prevFocused, focusedRowHandle));
        }

        public virtual void MakeRowVisible(int rowHandle) { }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { FocusedRowHandle = FFocused + 1; }
        public void MovePrev() { FocusedRowHandle = Math.Max(0, FFocused - 1); }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>Removes the selected rows (the focused one without MultiSelect) from the data source.</summary>
        public void DeleteSelectedRows()
        {
            if (FList == null) return;
            foreach (int i in GetSelectedRows().Select(GetDataSourceRowIndex).Where(i => i >= 0 && i < FList.Count).OrderByDescending(i => i).ToList())
                FList.RemoveAt(i);
            FSelected.Clear();
            RefreshData();
        }

        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsValidRowHandle(FFocused) ? new[] { FFocused } : new int[0];
            return FSelected.Where(IsValidRowHandle).OrderBy(h => h).ToArray();
        }

        public bool IsRowSelected(int rowHandle) { return OptionsSelection.MultiSelect ? FSelected.Contains(rowHandle) : rowHandle == FFocused && IsValidRowHandle(rowHandle); }

        public void SelectRow(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect) { FocusedRowHandle = rowHandle; return; }
            if (!IsValidRowHandle(rowHandle) || FSelected.Contains(rowHandle)) return;
            FSelected.Add(rowHandle);
            RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
            LayoutChanged();
        }

        public void UnselectRow(int rowHandle)
        {
            if (!FSelected.Remove(rowHandle)) return;
            RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Remove, rowHandle));
            LayoutChanged();
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            BeginSelection();
            for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++) SelectRow(h);
            EndSelection();
        }

        public void SelectAll() { SelectRange(0, RowCount - 1); }

        public void ClearSelection()
        {
            if (FSelected.Count == 0) return;
            FSelected.Clear();
            RaiseSelectionChanged(new SelectionChangedEventArgs());
            LayoutChanged();
        }

        public void BeginSelection() { FSelectionLock++; }

        public void EndSelection()
        {
            if (FSelectionLock > 0 && --FSelectionLock == 0) RaiseSelectionChanged(new SelectionChangedEventArgs());
        }

        protected internal void SelectFocusedRowCore()
        {
            if (!OptionsSelection.MultiSelect || !IsValidRowHandle(FFocused)) return;
            FSelected.Clear();
            FSelected.Add(FFocused);
            RaiseSelectionChanged(new SelectionChangedEventArgs());
            LayoutChanged();
        }

        protected internal virtual void RaiseSelectionChanged(SelectionChangedEventArgs e)
        {
            if (FSelectionLock == 0) SelectionChanged?.Invoke(this, e);
        }

        // ---- in-place editing ----

        public Control ActiveEditor { get { return FEditor; } }
        public bool IsEditing { get { return FEditor != null; } }
        public bool Editable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }

        /// <summary>The repository item a cell is edited with.</summary>
        protected internal virtual RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column) { return column.ColumnEdit; }

        /// <summary>The bounds of a shown cell in grid coordinates, or empty.</summary>
        internal virtual Rectangle GetCellBounds(int rowHandle, GridColumn column) { return Rectangle.Empty; }

        public void ShowEditor()
        {
            GridColumn col = FocusedColumn;
            if (FEditor != null || col == null || !Editable || !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly || !IsValidRowHandle(FFocused)) return;
            var c = new CancelEventArgs();
            ShowingEditor?.Invoke(this, c);
            if (c.Cancel) return;
            Rectangle r = GetCellBounds(FFocused, col);
            if (r.IsEmpty) return;
            FEditorItem = GetRowCellRepositoryItem(FFocused, col);
            FEditor = FEditorItem != null ? FEditorItem.CreateEditor() : new TextEdit();
            SetEditorValue(FEditor, GetRowCellValue(FFocused, col));
            FEditor.Bounds = r;
            FEditor.KeyDown += Editor_KeyDown;
            FEditor.Leave += Editor_Leave;
            GridControl.Controls.Add(FEditor);
            FEditor.BringToFront();
            FEditor.Focus();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { CloseEditor(); GridControl?.Focus(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { HideEditor(); GridControl?.Focus(); e.Handled = true; }
        }

        private void Editor_Leave(object sender, EventArgs e) { CloseEditor(); }

        /// <summary>Writes the editor's value to the focused cell.</summary>
        public bool PostEditor()
        {
            if (FEditor == null) return true;
            object v = FEditor is IEditValue ev ? ev.EditValue : FEditor.Text;
            object old = GetRowCellValue(FFocused, FocusedColumn);
            if (!Equals(v, old) && !(v is string s && old != null && s == old.ToString()))
            {
                try { SetRowCellValue(FFocused, FocusedColumn, v); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is NotSupportedException) { return false; }
            }
            // ValidateRow is raised on every post here, and its Valid only becomes the return
            // value, which CloseEditor ignores. DevExpress raises it when a modified row is about
            // to lose focus or is updated, and keeps focus on an invalid row.
            if (ValidateRow != null)
            {
                var e = new ValidateRowEventArgs(FFocused, GetRow(FFocused));
                ValidateRow(this, e);
                return e.Valid;
            }
            return true;
        }

        /// <summary>Posts the focused row's edits (the editor's value).</summary>
        public void UpdateCurrentRow() { CloseEditor(); }
        /// <summary>
        /// Reloads the rows and ignores updateEditorValue. In DevExpress, RefreshEditor only
        /// refreshes the active editor from the cell.
        /// </summary>
        public void RefreshEditor(bool updateEditorValue) { RefreshData(); }
        public void CloseEditor() { if (FEditor != null) { PostEditor(); HideEditor(); } }

        public void HideEditor()
        {
            Control c = FEditor;
            if (c == null) return;
            FEditor = null;
            c.Leave -= Editor_Leave;
            c.Parent?.Controls.Remove(c);
            c.Dispose();
            LayoutChanged();
        }

        /// <summary>Raises a cell's repository item mouse event as the cell's in-place editor does: the sender an editor of
        /// the item over the cell holding the cell's value, the point in that editor's coordinates.</summary>
        internal void RaiseCellMouseEvent(int rowHandle, GridColumn column, MouseEventArgs e, bool down)
        {
            RepositoryItem item = GetRowCellRepositoryItem(rowHandle, column);
            Rectangle r = GetCellBounds(rowHandle, column);
            if (item == null || r.IsEmpty) return;
            Control editor = item.CreateEditor();
            try
            {
                SetEditorValue(editor, GetRowCellValue(rowHandle, column));
                editor.Visible = false;
                editor.Bounds = r;
                GridControl.Controls.Add(editor);
                var a = new MouseEventArgs(e.Button, e.Clicks, e.X - r.X, e.Y - r.Y, e.Delta);
                if (down) item.RaiseMouseDown(editor, a); else item.RaiseMouseUp(editor, a);
            }
            finally
            {
                editor.Parent?.Controls.Remove(editor);
                editor.Dispose();
            }
        }

        private static void SetEditorValue(Control editor, object value)
        {
            if (editor is CheckEdit ce) ce.LoadValue(value);
            else if (editor is IEditValue ev) ev.EditValue = value;
            else editor.Text = value == null ? string.Empty : value.ToString();
        }

        // ---- layout ----

        public override void SaveLayoutToStream(Stream stream)
        {
            // Writes this stub's own XML with five attributes per column and nothing on filters,
            // grouping or options. It is not the format DevExpress layouts use.
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ViewLayout");
            doc.AppendChild(root);
            foreach (GridColumn c in Columns)
            {
                XmlElement e = doc.CreateElement("Column");
                e.SetAttribute("Name", c.Name);
                e.SetAttribute("FieldName", c.FieldName);
                e.SetAttribute("VisibleIndex", c.VisibleIndex.ToString());
                e.SetAttribute("Width", c.Width.ToString());
                e.SetAttribute("SortOrder", c.SortOrder.ToString());
                root.AppendChild(e);
            }
            doc.Save(stream);
        }

        public override void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(stream);
            BeginSort();
            var order = new List<Tuple<int, GridColumn>>();
            foreach (XmlElement e in doc.GetElementsByTagName("Column"))
            {
                GridColumn c = (e.GetAttribute("Name").Length > 0 ? Columns.ColumnByName(e.GetAttribute("Name")) : null) ?? Columns.ColumnByFieldName(e.GetAttribute("FieldName"));
                if (c == null) continue;
                int i;
                if (int.TryParse(e.GetAttribute("Width"), out i)) c.Width = i;
                if (int.TryParse(e.GetAttribute("VisibleIndex"), out i)) order.Add(Tuple.Create(i, c));
                ColumnSortOrder so;
                if (Enum.TryParse(e.GetAttribute("SortOrder"), out so)) c.SortOrder = so;
            }
            foreach (Tuple<int, GridColumn> t in order.OrderBy(t => t.Item1)) t.Item2.VisibleIndex = t.Item1;
            EndSort();
        }

        // ---- printing ----

        /// <summary>Lays the header and every shown row out on ps, raising AfterPrintRow after each row.</summary>
        internal void PrintTo(PrintingSystem ps)
        {
            // Prints plain text bricks only, without the view's appearances, format conditions or
            // grouping that DevExpress printing carries over.
            BrickGraphics bg = ps.Graph;
            Font f = GridControl?.Font ?? Control.DefaultFont;
            List<GridColumn> cols = FVisibleColumns.ToList();
            int y = 0, h = f.Height + 6;
            Action<Func<GridColumn, string>, bool> line = (text, header) =>
            {
                int x = 0;
                foreach (GridColumn c in cols)
                {
                    var b = new TextBrick { Text = text(c), Font = header ? new Font(f, FontStyle.Bold) : f, BackColor = header ? SystemColors.Control : Color.White };
                    bg.DrawBrick(b, new Rectangle(x, y, c.Width, h));
                    x += c.Width;
                }
                y += h;
            };
            line(c => c.GetCaption(), true);
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                for (int r = 0; r < RowCount; r++)
                {
                    int row = r;
                    line(c => GetRowCellDisplayText(row, c), false);
                    if (AfterPrintRow != null)
                    {
                        var e = new PrintRowEventArgs(ps, bg, g, row, y);
                        AfterPrintRow(this, e);
                        y = e.Y;
                    }
                }
        }

        internal virtual void OnScroll(bool vertical, int value) { }
    }
}
