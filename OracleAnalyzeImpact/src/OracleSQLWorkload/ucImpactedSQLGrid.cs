// Written for the build: no copy came with the source (ZenmeMex.Oracle.SQLWorkload is missing). The grid of a set's or
// an impact's workload SQL on the result pages: name and estimated improvement (the share of cost, CPU, I/O the change saves) of each WorkloadSQL, extra columns for the
// statistics each SQL carries (ActualStatList, SQLInfoList, SQLKeyList), and the view's events passed on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.SQLWorkload
{
    /// <summary>
    /// Wraps one grid and view, passes the view's events on through its own events, and fills
    /// unbound columns per row in GridView_CustomUnboundColumnData from the WorkloadSQL objects of
    /// the bound list.
    /// </summary>
    public class ucImpactedSQLGrid : BaseXtraUserControl
    {
        public readonly DevExpressGridControl GridControl = new DevExpressGridControl { Dock = DockStyle.Fill };
        public readonly DevExpressGridView GridView = new DevExpressGridView();
        /// <summary>
        /// The five fixed columns, bound by field name and created once in the constructor.
        /// </summary>
        public readonly GridColumn GrdColSQLName, GrdColEstimatedCost, GrdColEstimatedCPU, GrdColEstimatedElapsedTime, GrdColEstimatedIO;
        /// <summary>
        /// Columns added by CreateExtraColumn; each keeps its source list name in Tag, which the
        /// unbound handler needs to find its value.
        /// </summary>
        private readonly List<GridColumn> FExtraColumns = new List<GridColumn>();
        /// <summary>
        /// Null while the Index Involved column is not in the view.
        /// </summary>
        private GridColumn FIndexInvolvedColumn;

        public event RowCellCustomDrawEventHandler OnGridViewCustomDrawCell;
        public event MouseEventHandler OnGridViewMouseUp;
        public event KeyEventHandler OnGridViewKeyUp;
        public event FocusedRowChangedEventHandler OnGridViewFocusRowChanged;
        public event RowStyleEventHandler OnGridViewRowStyle;
        public event RowFilterEventHandler CustomRowFilter;
        public event Action OnSaveMultiversionLayout;

        public ucImpactedSQLGrid()
        {
            GridControl.MainView = GridView;
            GridView.Appearance.Row.BackColor = System.Drawing.Color.White;
            GrdColSQLName = AddColumn("CollectedSQLName", "SQL Name");
            GrdColEstimatedCost = AddColumn("ImprovedCost", "Estimated Cost");
            GrdColEstimatedCPU = AddColumn("ImprovedCPU", "Estimated CPU");
            GrdColEstimatedElapsedTime = AddColumn("EstimatedElapsedTime", "Estimated Elapsed Time");
            GrdColEstimatedIO = AddColumn("ImprovedIO", "Estimated I/O");
            // Each forwarder checks for subscribers when the event fires, so handlers may be
            // attached after construction.
            GridView.CustomDrawCell += (s, e) => OnGridViewCustomDrawCell?.Invoke(s, e);
            GridView.MouseUp += (s, e) => OnGridViewMouseUp?.Invoke(s, e);
            GridView.KeyUp += (s, e) => OnGridViewKeyUp?.Invoke(s, e);
            GridView.FocusedRowChanged += (s, e) => OnGridViewFocusRowChanged?.Invoke(s, e);
            GridView.RowStyle += (s, e) => OnGridViewRowStyle?.Invoke(s, e);
            GridView.CustomRowFilter += (s, e) => CustomRowFilter?.Invoke(s, e);
            GridView.CustomUnboundColumnData += GridView_CustomUnboundColumnData;
            Controls.Add(GridControl);
        }

        private GridColumn AddColumn(string aField, string aCaption)
        {
            // The field name is the bound member for fixed columns and the lookup key for unbound
            // ones.
            GridColumn column = new GridColumn { Name = "col" + aField, FieldName = aField, Caption = aCaption, Visible = true };
            GridView.Columns.Add(column);
            return column;
        }

        public bool MultiSelect { get { return GridView.OptionsSelection.MultiSelect; } set { GridView.OptionsSelection.MultiSelect = value; } }
        public bool EnableAppearanceFocusedRow { get { return GridView.OptionsSelection.EnableAppearanceFocusedRow; } set { GridView.OptionsSelection.EnableAppearanceFocusedRow = value; } }
        public bool EnableAppearanceHideSelection { get { return GridView.OptionsSelection.EnableAppearanceHideSelection; } set { GridView.OptionsSelection.EnableAppearanceHideSelection = value; } }
        public bool EnableFixedRows { get; set; }
        public int FocusedRowHandle { get { return GridView.FocusedRowHandle; } set { GridView.FocusedRowHandle = value; } }

        /// <summary>True while no statistics column of the SQL has been added.</summary>
        public bool NoExtraColumn { get { return FExtraColumns.Count == 0; } }

        public void SetDataSource(IList aSQLs) { GridControl.DataSource = aSQLs; }
        public void ClearDataSource() { GridControl.DataSource = null; }
        /// <summary>
        /// Drops the data and every extra column but keeps the Index Involved column.
        /// </summary>
        public void Clear() { ClearDataSource(); ClearAllExtraColumns(); }
        public void RefreshData() { GridView.RefreshData(); }
        public void RefreshDataSource() { GridControl.RefreshDataSource(); }
        /// <summary>
        /// Refreshing the view re-applies the filter, which raises CustomRowFilter again for the
        /// rows.
        /// </summary>
        public void TriggerCustomRowFilter() { GridView.RefreshData(); }
        public object GetRow(int aRowHandle) { return GridView.GetRow(aRowHandle); }
        public object GetFocusRow() { return GridView.GetFocusedRow(); }
        public void SaveMultiversionLayout() { OnSaveMultiversionLayout?.Invoke(); }

        /// <summary>An unbound column showing the value aFieldName of the SQL's list aSourceList.</summary>
        public void CreateExtraColumn(string aSourceList, string aFieldName, UnboundColumnType aType, string aCaption)
        {
            // Joins list and field with a dot, e.g. list SQLInfoList and field X give
            // SQLInfoList.X; a pair already present adds nothing.
            string field = aSourceList + "." + aFieldName;
            if (GridView.Columns.ColumnByFieldName(field) != null)
                return;
            GridColumn column = AddColumn(field, aCaption);
            column.UnboundType = aType;
            // The Tag lets the handler split the field name back into list and key.
            column.Tag = aSourceList;
            FExtraColumns.Add(column);
        }

        public void ClearAllExtraColumns()
        {
            foreach (GridColumn column in FExtraColumns)
                GridView.Columns.Remove(column);
            // Removed columns drop out of the view; the fixed columns stay.
            FExtraColumns.Clear();
        }

        /// <summary>Shows whether each SQL uses the index the page shows (its IndexIDs), at the given position.</summary>
        public void AddIndexInvolvedColumn(int aVisibleIndex)
        {
            // Reused when present, so repeated calls only move it.
            if (FIndexInvolvedColumn == null)
                FIndexInvolvedColumn = AddColumn("IndexInvolved", "Index Involved");
            FIndexInvolvedColumn.UnboundType = UnboundColumnType.Boolean;
            FIndexInvolvedColumn.VisibleIndex = aVisibleIndex;
        }

        /// <summary>Removes the Index Involved column; gives the position it had, for the next AddIndexInvolvedColumn.</summary>
        public int RemoveIndexInvolvedColumn()
        {
            // -1 when there is no column.
            int position = FIndexInvolvedColumn == null ? -1 : FIndexInvolvedColumn.VisibleIndex;
            if (FIndexInvolvedColumn != null)
                GridView.Columns.Remove(FIndexInvolvedColumn);
            // A later AddIndexInvolvedColumn creates a fresh column.
            FIndexInvolvedColumn = null;
            return position;
        }

        /// <summary>The Index Involved column's index ID (set by the index page).</summary>
        public string InvolvedIndexID { get; set; }

        private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Values come from the bound list by list-source index, so only an IList of
            // WorkloadSQL fills these columns; other rows and types stay empty.
            IList list = GridControl.DataSource as IList;
            WorkloadSQL sql = list != null && e.ListSourceRowIndex >= 0 && e.ListSourceRowIndex < list.Count ? list[e.ListSourceRowIndex] as WorkloadSQL : null;
            // Edits written back (IsGetData false) are ignored, so the unbound columns cannot be
            // changed from the grid.
            if (sql == null || !e.IsGetData)
                return;
            if (e.Column == FIndexInvolvedColumn)
                e.Value = sql.IndexIDs != null && sql.IndexIDs.Contains(InvolvedIndexID);
            else if (e.Column.Tag is string sourceList)
            {
                // Strips the list name and the dot, so SQLInfoList.X gives SQLInfoList and X.
                string[] path = { sourceList, e.Column.FieldName.Substring(sourceList.Length + 1) };
                // The list is a public WorkloadSQL field found by name; a missing field, a null
                // value or one that is not an IDictionary leaves the cell null.
                object source = typeof(WorkloadSQL).GetField(path[0])?.GetValue(sql);
                IDictionary values = source as IDictionary;
                // The key looked up is the field-name text.
                e.Value = values != null && values.Contains(path[1]) ? values[path[1]] : null;
            }
        }
    }
}
