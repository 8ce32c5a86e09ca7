/*
 * Shows a list of SnapshotStat rows in a grid with a "Selected" check column and a set of metric
 * columns, and lets the user tick snapshots. Init binds the list and picks the mode: multi-select
 * (timeslot), where ticks apply to the grid's selected rows and a header check box toggles every
 * row, or single choice, where one tick clears the others. Mouse clicks on the check editor,
 * clicks on the radio group editors and the Space key all lead to HandleCheckBox. It changes the
 * Selected flags on the row objects, then raises OnHitSnapSelectColumn, SelectionChanged and
 * SnapFocusChanged, in that order. Subclasses can change behaviour through the virtual SelectAll,
 * CustomFormatValue and CustomDisplayName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
    public partial class frmSnapshotStat : BaseXtraForm
    {
        /// <summary>
        /// Set by Init from its forTimeslot argument. Controls multi-row tick handling, header
        /// check box drawing and header click handling.
        /// </summary>
        bool FCanMultiSelect;
        /// <summary>
        /// Header check box editor, created in the constructor only outside design mode. Init makes
        /// it read-only when chart clicks are not allowed.
        /// </summary>
        RepositoryItemCheckEdit checkEditAll = null;
        /// <summary>
        /// Filled by ColumnCaption from OnGetDataType. The "as" cast leaves it null when the
        /// handler returns any other type.
        /// </summary>
        public Dictionary<CriteriaGraphData, string> FColumnsValueFormatStr;

        public delegate void SnapFocusChangedHandler(SnapshotStat snap);

        /// <summary>
        /// Raised from HandleCheckBox and on focused row change. The argument is null when the row
        /// handle is not a data row.
        /// </summary>
        public event SnapFocusChangedHandler SnapFocusChanged;
        /// <summary>
        /// Raised only from HandleCheckBox, and only with a non-null snapshot.
        /// </summary>
        public event SnapFocusChangedHandler OnHitSnapSelectColumn;
        /// <summary>
        /// Raised with null sender and null args after a tick toggle or a header toggle-all.
        /// </summary>
        public event EventHandler SelectionChanged;
        public event OnGetFieldNameHandler OnGetFieldName;
        public event delegate_GetDataType OnGetDataType;

        /// <summary>
        /// The list passed to Init, or null before Init. The selection helpers loop over it without
        /// a null check.
        /// </summary>
        public List<SnapshotStat> DataSource
        {
            get { return gridControl1.DataSource as List<SnapshotStat>; }
        }

        /// <summary>
        /// Calls OnGetFieldName without a null check, so a handler must be attached before this
        /// call. Only these twelve metric columns are recaptioned; the NumSQL, NumSelect,
        /// NumInsert, NumUpdate and NumDelete columns keep their resource captions.
        /// </summary>
        public void ColumnCaption()
        {
            gridColumnCost.Caption = OnGetFieldName(ColumnToGoal(gridColumnCost));
            gridColumnCPU.Caption = OnGetFieldName(ColumnToGoal(gridColumnCPU));
            gridColumnElaspedTime.Caption = OnGetFieldName(ColumnToGoal(gridColumnElaspedTime));
            gridColumnIO.Caption = OnGetFieldName(ColumnToGoal(gridColumnIO));
            gridColumnDiskReads.Caption = OnGetFieldName(ColumnToGoal(gridColumnDiskReads));
            gridColumnDirectWrites.Caption = OnGetFieldName(ColumnToGoal(gridColumnDirectWrites));
            grdColumnNumMerge.Caption = OnGetFieldName(ColumnToGoal(grdColumnNumMerge));
            gridColumnWrites.Caption = OnGetFieldName(ColumnToGoal(gridColumnWrites));
            gridColumnPhysical_Io_Writes.Caption = OnGetFieldName(ColumnToGoal(gridColumnPhysical_Io_Writes));
            gridColumnPhysical_Io_Reads.Caption = OnGetFieldName(ColumnToGoal(gridColumnPhysical_Io_Reads));
            gridColumnTotal_Physical_Reads.Caption = OnGetFieldName(ColumnToGoal(gridColumnTotal_Physical_Reads));
            gridColumnTotal_Logical_Writes.Caption =
                OnGetFieldName(ColumnToGoal(gridColumnTotal_Logical_Writes));

            // Unlike OnGetFieldName, this handler is optional.
            if (OnGetDataType != null)
            {
                FColumnsValueFormatStr = OnGetDataType() as Dictionary<CriteriaGraphData, string>;
            }
        }

        public frmSnapshotStat()
        {
            InitializeComponent();
            // Skips the grid wiring in the designer, so checkEditAll stays null there.
            if (!DesignMode)
            {
                checkEditAll = SQLWorkloadDraw.InitGridColumnHeaderCheckBox(gridControl1);
                // Attach grid custom menu
                TCommonPopupActions.GridView.AttachMenu(barManager1, popupMenu1, gridView1);
                InitHelp();
                Common.CustomFontUtil.Subscribe(Common.Business.CustomFontUserType.DataGrid, gridView1);
            }
        }

        void InitHelp()
        {
        }

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes code for this
        /// runtime-only view reference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevExpressGridView TimeslotView
        {
            get { return gridView1; }
        }

        private void repositoryItemCheckEdit1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Translates the click from the check editor's own coordinates into its parent's
        /// coordinates so CalcHitInfo finds the cell. For example, an editor placed at (40,60) that
        /// is clicked at (5,3) gives (45,63).
        /// </summary>
        private void repositoryItemCheckEdit1_MouseDown(object sender, MouseEventArgs e)
        {
            CheckEdit edit = (CheckEdit)sender;
            Point point = edit.Parent.PointToClient(edit.PointToScreen(e.Location));
            MouseEventArgs newEventArgs =
                new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta);

            HandleCheckbox_TriggeredByMouse(gridView1, newEventArgs, true);
        }

        /// <summary>
        /// The value is read once before any change, and every later assignment uses its inverse.
        /// Example: rows 1, 3 and 5 are selected, row 3 is focused and unticked, so all three
        /// become ticked. Every caller passes aFlip true, so the focused row always ends up
        /// inverted.
        /// </summary>
        void HandleCheckBox(int FocusedRowHandle, bool aFlip)
        {
            // Casts without a check, so FocusedRowHandle must be a data row. Callers ensure this
            // with a handle >= 0 or InRowCell.
            bool oldcheck = ((SnapshotStat)gridView1.GetRow(FocusedRowHandle)).Selected;
            string currentFocusSnapID = ((SnapshotStat)gridView1.GetRow(FocusedRowHandle)).ID;

            if (FCanMultiSelect) // for timeslot view
            {
                // handle muliple selection on left, toggling on right
                int[] selectedRows = gridView1.GetSelectedRows();
                // Shows whether the clicked row belongs to the current selection. If it does, the
                // whole selection is toggled together.
                bool inSelected = false;

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    if (selectedRows[i] == FocusedRowHandle)
                    {
                        inSelected = true;
                        break;
                    }
                }

                // A click outside the selection replaces the selection with just that row before
                // toggling.
                if (!inSelected)
                {
                    gridView1.ClearSelection();
                    gridView1.SelectRow(FocusedRowHandle);
                    selectedRows = gridView1.GetSelectedRows();
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    if (inSelected)
                    {
                        // A selection of one row is left to the aFlip step below, so it is not
                        // toggled twice.
                        if (selectedRows.Length > 1)
                        {
                            ((SnapshotStat) gridView1.GetRow(selectedRows[i])).Selected = !oldcheck;
                        }
                    }
                    else if (FocusedRowHandle == selectedRows[i])
                    {
                        ((SnapshotStat) gridView1.GetRow(selectedRows[i])).Selected = !oldcheck;
                    }
                }
            }
            else
            {
                // only one row can be selected in snap selection dialog, deselect all others
                SelectAll(false, currentFocusSnapID);
            }

            // mak sure selected whatever changes
            if (aFlip)
            {
                ((SnapshotStat) gridView1.GetRow(FocusedRowHandle)).Selected = !oldcheck;
            }

            // Events fire after all flags are final, so handlers see the new state.
            SnapshotStat snap = gridView1.GetRow(FocusedRowHandle) as SnapshotStat;
            if (OnHitSnapSelectColumn != null && snap != null)
            {
                OnHitSnapSelectColumn(snap);
            }
            if (SelectionChanged != null)
            {
                SelectionChanged(null, null);
            }
            if (SnapFocusChanged != null)
            {
                SnapFocusChanged(snap);
            }

            // Posts the repaint to the message queue so it runs after the current mouse or key
            // handler returns. The header check box is redrawn to match the new state.
            BeginInvoke(new MethodInvoker( delegate
                                               {
                                                   gridView1.InvalidateColumnHeader(this.gridColumnSelect);
                                                   gridView1.Invalidate();
                                                   gridControl1.RefreshDataSource();
                }));
        }

        void HandleCheckbox_TriggeredByKeyboard()
        {
            // Negative handles belong to group or special rows, not snapshots, so they are
            // ignored.
            int focusedRowIndex = gridView1.FocusedRowHandle;
            if (!gridColumnSelect.ColumnEdit.ReadOnly && focusedRowIndex >= 0)
            {
                bool fromRepository = true;
                HandleCheckBox(focusedRowIndex, fromRepository);
            }
        }

        void HandleCheckbox_TriggeredByMouse(object sender, MouseEventArgs e, bool fromRepository)
        {
            // The sender must be a GridView; a null cast would throw on CalcHitInfo.
            GridView view = sender as GridView;
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            // Only editable cells of the select column toggle anything; clicks elsewhere are
            // ignored.
            if (hitInfo.InRowCell && hitInfo.Column == gridColumnSelect && !gridColumnSelect.ColumnEdit.ReadOnly)
            {
                HandleCheckBox(hitInfo.RowHandle, fromRepository);
            }
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The result is null when the new handle is not a data row; it is passed on as null.
            SnapshotStat snap = gridView1.GetRow(e.FocusedRowHandle) as SnapshotStat;
            if (SnapFocusChanged != null)
            {
                SnapFocusChanged(snap);
            }

            gridControl1.RefreshDataSource();
        }

        /// <summary>
        /// These columns are bound to text fields, and a text sort would order them as strings. The
        /// designer sets SortMode Custom on them so this handler compares the underlying Start and
        /// End DateTime values instead.
        /// </summary>
        private void gridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == gridColumnBeginTime
                || e.Column == gridColumnEndTime)
            {
                SnapshotStat s1 = e.RowObject1 as SnapshotStat;
                SnapshotStat s2 = e.RowObject2 as SnapshotStat;

                if (e.Column == gridColumnBeginTime)
                {
                    e.Result = DateTime.Compare(s1.Start, s2.Start);
                }
                else if (e.Column == gridColumnEndTime)
                {
                    e.Result = DateTime.Compare(s1.End, s2.End);
                }

                e.Handled = true;
            }
        }

        private void gridView1_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (FCanMultiSelect)
            {
                // Only in multi-select mode. The first argument tells the helper whether this
                // header is the select column.
                SQLWorkloadDraw.DrawGridColumnHeaderCheckBox(e.Column == gridColumnSelect, e.Graphics, checkEditAll, e, IsAllSelected());
            }
        }

        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Clicking the select column header toggles every row, unless Init made the header
            // check box read-only.
            if (FCanMultiSelect && SQLWorkloadDraw.IsHitColumnHeader(gridColumnSelect, e)
                && !checkEditAll.ReadOnly)
            {
                ToggleSelectAll();
                if (SelectionChanged != null)
                {
                    SelectionChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Returns on the first ticked row. An empty list gives false.
        /// </summary>
        bool IsAnySelected()
        {
            foreach (SnapshotStat s in DataSource)
            {
                if (s.Selected)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An empty list gives false, so the header box shows unticked when there are no rows.
        /// </summary>
        bool IsAllSelected()
        {
            foreach (SnapshotStat s in DataSource)
            {
                if (!s.Selected)
                {
                    return false;
                }
            }
            return DataSource.Count > 0;
        }

        /// <summary>
        /// If every row is ticked, clears them all; any other state, including a partial one, ticks
        /// all. Example: 2 of 5 ticked becomes 5 of 5.
        /// </summary>
        void ToggleSelectAll()
        {
            if (IsAllSelected())
            {
                SelectAll(false);
            }
            else
            {
                SelectAll(true);
            }

            gridControl1.RefreshDataSource();
        }

        /// <summary>
        /// Hook for the single-choice path. The base version ignores the ID and sets every row,
        /// including the focused one.
        /// </summary>
        protected virtual void SelectAll(bool b, string aCurrentFocusSnapID)
        {
            SelectAll(b);
        }

        protected void SelectAll(bool b)
        {
            foreach (SnapshotStat s in DataSource)
            {
                s.Selected = b;
            }
        }

        /// <summary>
        /// Maps a metric column to its criterion. The select, name and time columns map to None.
        /// </summary>
        CriteriaGraphData ColumnToGoal(GridColumn gc)
        {
            CriteriaGraphData goal = CriteriaGraphData.None;
            if (gc == gridColumnCost)
            {
                goal = CriteriaGraphData.Cost;
            }
            else if (gc == gridColumnCPU)
            {
                goal = CriteriaGraphData.CPU;
            }
            else if (gc == gridColumnElaspedTime)
            {
                goal = CriteriaGraphData.Time;
            }
            else if (gc == gridColumnIO)
            {
                goal = CriteriaGraphData.IO;
            }
            else if (gc == gridColumnDiskReads)
            {
                goal = CriteriaGraphData.DiskReads;
            }
            else if (gc == gridColumnDirectWrites)
            {
                goal = CriteriaGraphData.DirectWrites;
            }
            else if (gc == gridColumnTotalSQL)
            {
                goal = CriteriaGraphData.TotalSQL;
            }
            else if (gc == gridColumnSingleUseSQL)
            {
                goal = CriteriaGraphData.SingleUseSQL;
            }
            else if (gc == gridColumnNumSQL)
            {
                goal = CriteriaGraphData.NumSQL;
            }
            else if (gc == gridColumnNumSelect)
            {
                goal = CriteriaGraphData.NumSelect;
            }
            else if (gc == gridColumnNumInsert)
            {
                goal = CriteriaGraphData.NumInsert;
            }
            else if (gc == gridColumnNumUpdate)
            {
                goal = CriteriaGraphData.NumUpdate;
            }
            else if (gc == gridColumnNumDelete)
            {
                goal = CriteriaGraphData.NumDelete;
            }
            else if (gc == grdColumnNumMerge)
            {
                goal = CriteriaGraphData.NumMerge;
            }
            else if (gc == gridColumnWrites)
            {
                goal = CriteriaGraphData.Writes;
            }
            else if (gc == gridColumnPhysical_Io_Writes)
            {
                goal = CriteriaGraphData.Physical_Io_Writes;
            }
            else if (gc == gridColumnPhysical_Io_Reads)
            {
                goal = CriteriaGraphData.Physical_Io_Reads;
            }
            else if (gc == gridColumnTotal_Physical_Reads)
            {
                goal = CriteriaGraphData.Total_Physical_Reads;
            }
            else if (gc == gridColumnTotal_Logical_Writes)
            {
                goal = CriteriaGraphData.Total_Logical_Writes;
            }
            return goal;
        }

        private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Applies only to list rows, skipping negative indexes such as group rows. TotalSQL
            // and SingleUseSQL are not in this list, so they keep default text.
            if (e.Value != null)
            {
                if (e.ListSourceRowIndex >= 0 
                    && (e.Column == gridColumnCost
                         || e.Column == gridColumnCPU
                         || e.Column == gridColumnElaspedTime
                         || e.Column == gridColumnIO
                         || e.Column == gridColumnDirectWrites
                         || e.Column == gridColumnDiskReads
                         || e.Column == gridColumnNumSQL
                         || e.Column == gridColumnNumSelect
                         || e.Column == gridColumnNumInsert
                         || e.Column == gridColumnNumUpdate
                         || e.Column == gridColumnNumDelete
                         || e.Column == grdColumnNumMerge
                         || e.Column == gridColumnWrites
                         || e.Column == gridColumnPhysical_Io_Writes
                         || e.Column == gridColumnPhysical_Io_Reads
                         || e.Column == gridColumnTotal_Physical_Reads
                         || e.Column == gridColumnTotal_Logical_Writes))
                {
                    // Non-double values keep their default text. A value equal to
                    // SQLWorkloadCommon.DEFAULT_NUMBER is shown as an empty cell.
                    if (e.Value is double)
                    {
                        CriteriaGraphData goal = ColumnToGoal(e.Column);
                        double dValue = (double) e.Value;
                        
                        if(dValue != SQLWorkloadCommon.DEFAULT_NUMBER)
                        {
                            e.DisplayText = CustomFormatValue(dValue, goal);
                        }
                        else
                        {
                            e.DisplayText = string.Empty;
                        }
                    }
                }

                if (e.ListSourceRowIndex >= 0 && e.Column == gridColumnName)
                {
                    e.DisplayText = CustomDisplayName(e.DisplayText);
                }
            }
        }

        /// <summary>
        /// Overridable per criterion. The base formats all values the same way through
        /// DisplayFormat.ToDisplay.
        /// </summary>
        protected virtual string CustomFormatValue(double aCellValue, CriteriaGraphData aGoal)
        {
            return DisplayFormat.ToDisplay(aCellValue);
        }

        /// <summary>
        /// The base returns the name unchanged.
        /// </summary>
        protected virtual string CustomDisplayName(string aOrgName)
        {
            return aOrgName;
        }

        private void gridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Attach grid custom menu
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, popupMenu1, Control.MousePosition, false, false);
        }

        /// <summary>
        /// Must run before any user input, since the handlers read FCanMultiSelect and DataSource.
        /// aChartShowOptionalSeries must contain a key for each optional criterion indexed below,
        /// or the lookup throws. Time, CPU and IO keep their designer visibility.
        /// </summary>
        public virtual void Init(List<SnapshotStat> FData, bool forTimeslot, bool CanClickChart, bool aShowTotalSQLCount, Dictionary<CriteriaGraphData, bool> aChartShowOptionalSeries)
        {
            gridControl1.DataSource = FData;
            // The chained assignment sets grid multi-select and this form's mode flag to the same
            // value.
            gridView1.OptionsSelection.MultiSelect = FCanMultiSelect = forTimeslot;
            // The grid column, its editor and the header box all follow CanClickChart, so every
            // tick path is blocked when it is false.
            gridColumnSelect.OptionsColumn.ReadOnly = gridColumnSelect.ColumnEdit.ReadOnly = !CanClickChart;
            gridColumnSelect.OptionsColumn.AllowEdit = CanClickChart;
            checkEditAll.ReadOnly = !CanClickChart;

            // TotalSQL and SingleUseSQL are always hidden and removed from the customization form,
            // whatever the options say.
            gridColumnTotalSQL.OptionsColumn.ShowInCustomizationForm = gridColumnTotalSQL.Visible = gridColumnSingleUseSQL.OptionsColumn.ShowInCustomizationForm = gridColumnSingleUseSQL.Visible = false;
            gridColumnCost.OptionsColumn.ShowInCustomizationForm = gridColumnCost.Visible = aChartShowOptionalSeries[CriteriaGraphData.Cost];
            gridColumnDiskReads.OptionsColumn.ShowInCustomizationForm = gridColumnDiskReads.Visible = aChartShowOptionalSeries[CriteriaGraphData.DiskReads];
            gridColumnDirectWrites.OptionsColumn.ShowInCustomizationForm = gridColumnDirectWrites.Visible =  aChartShowOptionalSeries[CriteriaGraphData.DirectWrites];
            gridColumnNumSQL.OptionsColumn.ShowInCustomizationForm = gridColumnNumSQL.Visible = aChartShowOptionalSeries[CriteriaGraphData.NumSQL];
            gridColumnNumSelect.OptionsColumn.ShowInCustomizationForm = gridColumnNumSelect.Visible = aChartShowOptionalSeries[CriteriaGraphData.NumSelect];
            gridColumnNumInsert.OptionsColumn.ShowInCustomizationForm = gridColumnNumInsert.Visible = aChartShowOptionalSeries[CriteriaGraphData.NumInsert];
            gridColumnNumUpdate.OptionsColumn.ShowInCustomizationForm = gridColumnNumUpdate.Visible = aChartShowOptionalSeries[CriteriaGraphData.NumUpdate];
            gridColumnNumDelete.OptionsColumn.ShowInCustomizationForm = gridColumnNumDelete.Visible = aChartShowOptionalSeries[CriteriaGraphData.NumDelete];
            grdColumnNumMerge.OptionsColumn.ShowInCustomizationForm = grdColumnNumMerge.Visible = aChartShowOptionalSeries[CriteriaGraphData.NumMerge];

            gridColumnWrites.OptionsColumn.ShowInCustomizationForm = gridColumnWrites.Visible = aChartShowOptionalSeries[CriteriaGraphData.Writes];
            gridColumnPhysical_Io_Writes.OptionsColumn.ShowInCustomizationForm = gridColumnPhysical_Io_Writes.Visible = aChartShowOptionalSeries[CriteriaGraphData.Physical_Io_Writes];
            gridColumnPhysical_Io_Reads.OptionsColumn.ShowInCustomizationForm = gridColumnPhysical_Io_Reads.Visible = aChartShowOptionalSeries[CriteriaGraphData.Physical_Io_Reads];
            gridColumnTotal_Physical_Reads.OptionsColumn.ShowInCustomizationForm = gridColumnTotal_Physical_Reads.Visible = aChartShowOptionalSeries[CriteriaGraphData.Total_Physical_Reads];
            gridColumnTotal_Logical_Writes.OptionsColumn.ShowInCustomizationForm = gridColumnTotal_Logical_Writes.Visible = aChartShowOptionalSeries[CriteriaGraphData.Total_Logical_Writes];

            // Timeslot mode shows start and end times and hides the ID column; the other mode does
            // the reverse. Each mode also sets its own title.
            if (forTimeslot)
            {
                gridColumnBeginTime.OptionsColumn.ShowInCustomizationForm = gridColumnBeginTime.Visible = gridColumnEndTime.OptionsColumn.ShowInCustomizationForm = gridColumnEndTime.Visible = true;
                gridColumnName.OptionsColumn.ShowInCustomizationForm = gridColumnName.Visible = false;

                Text = rcSQLWorkload.SelectTheSnapshotSToIncludeInTheSQLWorkload;
            }
            else
            {
                gridColumnBeginTime.OptionsColumn.ShowInCustomizationForm = gridColumnBeginTime.Visible = gridColumnEndTime.OptionsColumn.ShowInCustomizationForm = gridColumnEndTime.Visible = false;
                gridColumnName.OptionsColumn.ShowInCustomizationForm = gridColumnName.Visible = true;

                Text = rcSQLWorkload.SelectTheValueToBeFilteredForSQLWorkload;
            }
        }

        public void BestFitAllColumn()
        {
            gridView1.BestFitColumns();
        }

        /// <summary>
        /// Shared by both radio group editors. A group that already has a choice does nothing. An
        /// empty group is set to its first item, and the click is forwarded in grid coordinates as
        /// a tick toggle.
        /// </summary>
        private void radioItemGroup_MouseDown(object sender, MouseEventArgs e)
        {
            RadioGroup radio = (RadioGroup)sender;
            if (radio.SelectedIndex != -1)
            {
                return;
            }

            radio.SelectedIndex = 0;

            Point point = gridControl1.PointToClient(radio.PointToScreen(e.Location));
            MouseEventArgs newEventArgs =
                new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta);

            HandleCheckbox_TriggeredByMouse(gridView1, newEventArgs, true);
        }

		private void repositoryItemCheckEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Space press toggles; modifier combinations do not match the KeyData
            // comparison.
            if (e.KeyData == Keys.Space)
            {
                HandleCheckbox_TriggeredByKeyboard();
            }
        }
    }
}
