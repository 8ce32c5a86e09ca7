/*
 * Edits the virtual index focused in the index grid. It shows that index's table, key columns,
 * included columns and options in the editors, and UIToIndexObject rebuilds a TIndexObject from
 * what the editors hold. Each add, modify, unlink or delete is passed to bw as an
 * IndexUIEventArgument. The returned objects are merged by ManageAvailableIndex into the
 * AvailableIndexes dictionary and FAvailableIndexObjectsList, and FIndexReferences is updated. The
 * flags DuringSystemChangeTable, DuringSystemChangeOption, SkipHandleRefIndexFocusRowChange and
 * SkipClearSavedTableColumn stop event handlers from acting while the code itself changes the
 * editors or the grid focus. Column edits for a table are saved to SessionData before the table is
 * switched and loaded again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Repository;

namespace ZenmeMex.SQLSvr.Common
{
    #region class ucVirtualIndex
    public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl
    {
        #region Methods - API

        /// <summary>
        /// CanConnect is called with whatever profile is given. The column relations and the
        /// connect link are rebuilt only when that profile matches FConnectionProfile, ignoring
        /// case. Nothing happens at all while FConnectionTablesInfo is null.
        /// </summary>
        public void AutoRefreshTabList(string aProfileStr)
        {
            if (FConnectionTablesInfo != null)
            {
                FConnectionTablesInfo.CanConnect(aProfileStr);
                if (String.Equals(FConnectionProfile, aProfileStr, StringComparison.InvariantCultureIgnoreCase))
                {
                    PopulateTableColumns();
                    EnDisableConnectLink();
                }
            }
        }

        /// <summary>
        /// Empties the table drop-down and drops the related tables, so no table can be picked
        /// until both are filled again.
        /// </summary>
        public void ClearTableList()
        {
            comboBoxEditTableList.Properties.Items.Clear();
            RelatedTables = null;
        }

        /// <summary>
        /// Runs before a table switch made by the user. It stores the editor state for the table
        /// being left so it can be restored later. A change to null, an empty key-column list, or a
        /// change made by the code itself (DuringSystemChangeTable) saves nothing.
        /// </summary>
        private void comboBoxEditTableList_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue != null &&
                FIndexedColumn.Count > 0 &&
                !DuringSystemChangeTable)
            {
                SavePreviousIndexInfoByTable();
            }
        }

        /// <summary>
        /// For a user switch, the editors are filled from the state saved for the new table, or
        /// cleared when none was saved. The result then goes through IndexModify. Only if that
        /// change is accepted is the focused index shown again and OnTableChanged raised.
        /// </summary>
        private void comboBoxEditTableList_EditValueChanged(object sender, EventArgs e)
        {
            if (!DuringSystemChangeTable)
            {
                PopulateColumnsAndOptionsToUI(LoadPreviousIndexInfoByTable((TTableObject)comboBoxEditTableList.EditValue));
                if (IndexModify(UIToIndexObject(), IndexModifyStatusCheck.Column))
                {
                    PopulateIndexDetailToUI(GetFocusedIndexOjbect());
                    if (OnTableChanged != null)
                        OnTableChanged();
                }
            }

            // The row refresh and the enable update run even when the code itself changed the
            // table, so the grid row always shows the new table.
            CurrentIdxGridView.RefreshRow(CurrentIdxGridView.FocusedRowHandle);

            EnDisable();
        }

        /// <summary>
        /// Rows without focus get white. A focused row gets one of two colours, depending on
        /// whether the control is active.
        /// </summary>
        private static Color GetBackgroundColor(bool isFocusRow, bool isControlActive)
        {
            if (!isFocusRow)
                return Color.White;
            if (!isControlActive)
                return Color.FromArgb(255, 122, 150, 223);
            return Color.FromArgb(255, 49, 106, 197);
        }

        /// <summary>
        /// Rebuilds FColumnIndexRelation for the focused index's table. The list is cleared first,
        /// so with no connection info or no focused index it stays empty instead of keeping another
        /// table's relations. The finally block always pairs EndUpdate with BeginUpdate, even if
        /// the lookup throws.
        /// </summary>
        private void PopulateTableColumns()
        {
            try
            {
                grdViewAllColumns.BeginUpdate();
                FColumnIndexRelation.Clear();
                if (FConnectionTablesInfo != null)
                {
                    TIndexObject tio = GetFocusedIndexOjbect();
                    if (tio != null)
                    {
                        List<ColumnIndexRelation> relations = FConnectionTablesInfo.GetColumnIndexRelation(FSessionID, FConnectionProfile, tio.TableObject.Database, tio.TableObject.Schema, tio.TableObject.Name);
                        if (relations != null)
                            FColumnIndexRelation.AddRange(relations);
                    }
                }
            }
            finally
            {
                grdViewAllColumns.EndUpdate();
                grdViewAllColumns.RefreshData();
                // The indexed-column grid is repainted because its tooltips (see
                // gridViewIndexedColumn_MouseMove) read FColumnIndexRelation.
                gridViewIndexedColumn.Invalidate();
            }
        }

        /// <summary>
        /// Skipped while ManageAvailableIndex ends its data update, because that can move focus as
        /// a side effect.
        /// </summary>
        private void advBandedViewRefIndex_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (SkipHandleRefIndexFocusRowChange)
                return;

            CurrentIdxGridControl.SuspendLayout();
            // Saved table state is cleared only on a real move between two valid rows. It is kept
            // when ManageAvailableIndex puts the focus back (SkipClearSavedTableColumn).
            if (!SkipClearSavedTableColumn &&
                e.PrevFocusedRowHandle != GridControl.InvalidRowHandle &&
                e.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                ClearPreviousTableIndexInfoByTable();
            }
            // Reset so the modify permission of the previous row is not carried over to the new
            // one.
            FIndexCanModify = null;
            // With no references the editors are cleared instead of reading a row.
            PopulateIndexDetailToUI(FIndexReferences.Count > 0 ? CurrentIdxGridView.GetRow(CurrentIdxGridView.FocusedRowHandle) as TIndexObject : null);
            EnDisable();
            CurrentIdxGridControl.ResumeLayout();
        }

        private void layoutView_AvailableIndexes_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            grdAvailableIndexes.SuspendLayout();
            EnDisableAddAvailableIndex();
            grdAvailableIndexes.ResumeLayout();
        }

        private void EnDisableAddAvailableIndex()
        {
            // The button stays disabled when nothing is focused, or when the focused available
            // index is already referenced by the current scenario FScenarioID.
            TIndexObject tio = advBandedViewAvailIndex.GetRow(advBandedViewAvailIndex.FocusedRowHandle) as TIndexObject;
            if (tio != null)
                btnAddAvailableIndexes.Enabled = !tio.ReferenceByScenarios.Contains(FScenarioID);
            else
                btnAddAvailableIndexes.Enabled = false;
        }

        /// <summary>
        /// The table is set with DuringSystemChangeTable raised. This keeps the Changing and
        /// Changed handlers from saving or loading table state and from calling IndexModify for a
        /// change the code made itself.
        /// </summary>
        private void PopulateIndexDetailToUI(TIndexObject io)
        {
            DuringSystemChangeTable = true;
            comboBoxEditTableList.EditValue = io != null ? io.TableObject : null;
            DuringSystemChangeTable = false;
            PopulateColumnsAndOptionsToUI(io);
        }

        /// <summary>
        /// DuringSystemChangeOption is a counter rather than a bool, so nested fills stay marked as
        /// code changes until the outermost one finishes.
        /// </summary>
        private void PopulateColumnsAndOptionsToUI(TIndexObject io)
        {
            DuringSystemChangeOption++;
            FIndexedColumn.Clear();
            if (io != null)
            {
                // Each column is copied into a new TIndexColumn, so later edits to FIndexedColumn
                // do not change io's own column objects.
                foreach (TIndexColumn column in io.TableObject.Columns)
                {
                    FIndexedColumn.Add(new TIndexColumn(column.Name, column.Order));
                }

                // Unique is checked for both UniqueClustered and UniqueNonclustered. The clustered
                // and unique checkboxes are then re-enabled to match.
                chkUnique.Checked = io.Type == TIndexType.UniqueClustered || io.Type == TIndexType.UniqueNonclustered;

                EnDisableClusteredCheckBox();
                EnDisableUniqueCheckBox();
                IncludedColumns = io.IncludedColumns;
                // The advanced options are set up for the current database version, and whether
                // they apply to a unique index is passed along.
                ucIdxAdvOptions.InitUcIndexAdvancedOptions(FCurrentDBVersion, io.Options, chkUnique.Checked);
            }
            else
            {
                // With no index, only the key and included column lists are emptied. The check
                // boxes and options keep their last values.
                FIncludedColumns.Clear();
            }
            DuringSystemChangeOption--;
            // The column relations are always reloaded at the end, because the table may have
            // changed.
            PopulateTableColumns();
        }

        /// <summary>
        /// Returns null when no row is focused. Otherwise it builds a fresh object: identity, name,
        /// scenario references and status come from the focused row, and columns, type, table and
        /// options come from the editors.
        /// </summary>
        public TIndexObject UIToIndexObject()
        {
            TIndexObject focusedIO = GetFocusedIndexOjbect();
            TIndexObject newIO = null;
            if (focusedIO != null)
            {
                newIO = new TIndexObject();
                newIO.ID = focusedIO.ID;
                // An unset DBVersion on the focused index is replaced by the version currently in
                // use.
                newIO.DBVersion = focusedIO.DBVersion == default(DBVersions) ? FCurrentDBVersion : focusedIO.DBVersion;
                newIO.Name = focusedIO.Name;
                newIO.RenamedByUser = focusedIO.RenamedByUser;
                newIO.ReferenceByScenarios = focusedIO.ReferenceByScenarios;

                foreach (TIndexColumn column in FIndexedColumn)
                    newIO.TableObject.Columns.Add(new TIndexColumn(column.Name, column.Order));

                foreach (string includedColumn in FIncludedColumns)
                    newIO.IncludedColumns.Add(includedColumn);

                // Example: Unique checked and Clustered unchecked gives UniqueNonclustered. Both
                // checked gives UniqueClustered, and neither gives Nonclustered.
                if (chkUnique.Checked && chkClustered.Checked)
                    newIO.Type = TIndexType.UniqueClustered;
                else if (chkClustered.Checked)
                    newIO.Type = TIndexType.Clustered;
                else if (chkUnique.Checked)
                    newIO.Type = TIndexType.UniqueNonclustered;
                else
                    newIO.Type = TIndexType.Nonclustered;

                TTableObject table = comboBoxEditTableList.EditValue as TTableObject;
                // With no table selected, the new object's table name, database and schema keep
                // their default values.
                if (table != null)
                {
                    newIO.TableObject.Name = table.Name;
                    newIO.TableObject.Database = table.Database;
                    newIO.TableObject.Schema = table.Schema;
                }
                newIO.IndexStatus = focusedIO.IndexStatus;
                // The options come from the advanced-options control. FileGroup and SortInTempDB
                // are then taken back from the focused index, so whatever that control returns for
                // them is replaced.
                newIO.Options.Assign(ucIdxAdvOptions.GetIndexOptionFromIdxAdvOptions(FCurrentDBVersion, chkUnique.Checked));
                newIO.Options.FileGroup = focusedIO.Options.FileGroup;
                newIO.Options.SortInTempDB = focusedIO.Options.SortInTempDB;
                // The filter condition is copied from the options onto the index object itself.
                newIO.FilterConditionString = newIO.Options.FilterConditionString;
            }
            return newIO;
        }

        /// <summary>
        /// The drop-down is cleared under DuringSystemChangeTable so that clearing it neither saves
        /// table state nor triggers IndexModify.
        /// </summary>
        public void Clear()
        {
            IndexReferences = null;
            DuringSystemChangeTable = true;
            comboBoxEditTableList.EditValue = null;
            RelatedTables = null;
            DuringSystemChangeTable = false;
            FIndexReferences.Clear();
        }

        #endregion

        #region Members - Events
        
        #region new ...

        private void hplEditAddIndex_Click(object sender, EventArgs e)
        {
            IndexAdd(TAction.NewIndex, null);
        }

        #endregion

        #region Index

        private void lnkLblUnlink_Click(object sender, EventArgs e)
        {
            popupContainerControl_IndexStatusDetails.ClosePopupByOwnerEdit();
            IndexUnlink(GetFocusedIndexOjbect().ToIndexReference());
        }

        /// <summary>
        /// Sends the action, the reference and the current reference count to bw. Only returned
        /// objects marked Add or Modify are merged and have their reference appended; a reference
        /// already in FIndexReferences is not added twice. Returns whatever bw gave back, which may
        /// be null.
        /// </summary>
        private List<TIndexObject> IndexAdd(TAction aAction, TIndexReference aIndexReference)
        {
            List<TIndexObject> TIOs = bw(new IndexUIEventArgument(aAction, aIndexReference, FIndexReferences.Count));
            if (TIOs != null)
            {
                bool Changed = false;
                TIndexReference tn;
                foreach (TIndexObject tio in TIOs)
                {
                    if (tio.UIAction == TLabSessionAndScenarioUIAction.Add || tio.UIAction == TLabSessionAndScenarioUIAction.Modify)
                    {
                        Changed = true;
                        ManageAvailableIndex(new TIndexObject[1] { tio });
                        tn = tio.ToIndexReference();
                        if (!FIndexReferences.Contains(tn))
                            FIndexReferences.Add(tn);
                    }
                }
                if (Changed)
                {
                    // When this is the first reference, nothing was shown before, so the modify
                    // permission is reset and the focused row is displayed.
                    if (FIndexReferences.Count == 1)
                    {
                        FIndexCanModify = null;
                        PopulateIndexDetailToUI(CurrentIdxGridView.GetRow(CurrentIdxGridView.FocusedRowHandle) as TIndexObject);
                    }
                    if (OnIndexAdd != null)
                        OnIndexAdd(FIndexReferences.Count);

                    ClearPreviousTableIndexInfoByTable();
                    EnDisable();

                    grdAvailableIndexes.RefreshDataSource();
                    gridcontrolIndex.RefreshDataSource();


                    // The last row is focused before SelectFirstTable. The table pick is not
                    // flagged as a code change, so it goes through the Changing and Changed
                    // handlers and IndexModify for the newly added row.
                    ChangeFocusRowIndex(CurrentIdxGridView, TFocusRowType.LastRow);
                    if (aAction == TAction.NewIndex)
                    {
                        SelectFirstTable();
                    }
                }
            }

            return TIOs;
        }

        private void SelectFirstTable()
        {
            // Does nothing when the drop-down has no tables.
            if (comboBoxEditTableList.Properties.Items.Count > 0)
            {
                comboBoxEditTableList.SelectedIndex = 0;
            }
        }
        
        private void ChangeFocusRowIndex(GridView aGridView, TFocusRowType aFocusType)
        {
            // Example: with 3 rows, LastRow focuses handle 2. An empty grid, or any other focus
            // type, leaves the focus as it is.
            if (aGridView.RowCount > 0)
            {
                switch (aFocusType)
                {
                    case TFocusRowType.LastRow:
                        aGridView.FocusedRowHandle = aGridView.RowCount - 1;
                        break;
                    case TFocusRowType.FirstRow:
                        aGridView.FocusedRowHandle = 0;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Tries to connect first. If there is still no connection, the editors go back to the
        /// focused index and false is returned.
        /// </summary>
        private bool IndexModify(TIndexObject aIO, IndexModifyStatusCheck aType)
        {
            bool hadConnected = IsConnected();
            if (!hadConnected)
            {
                TryConnect();
            }

            if (hadConnected || IsConnected())
            {
                TIndexObject modifiedIndex = null;
                List<TIndexObject> affectedSubSceatioIndex = null;
                // Splits the change into the index itself and a list of affected indexes. Each
                // non-empty part is sent to bw separately.
                AffectedIndexesStatus(aIO, aType, out modifiedIndex, out affectedSubSceatioIndex);
                if (modifiedIndex != null)
                {
                    List<TIndexObject> TIOs = bw(new IndexUIEventArgument(TAction.ModifyIndex, modifiedIndex, FIndexReferences.Count));
                    // A null or empty reply counts as rejection and returns false at once. If the
                    // modified index was accepted before the affected list is rejected, that first
                    // change has already been merged.
                    if (TIOs != null && TIOs.Count > 0)
                    {
                        ManageAvailableIndex(TIOs);
                        PopulateIndexDetailToUI(GetFocusedIndexOjbect());
                    }
                    else
                    {
                        // Rejected
                        return false;
                    }
                }
                if (affectedSubSceatioIndex != null && affectedSubSceatioIndex.Count > 0)
                {
                    // Options are stripped from affected indexes that belong to generated index
                    // scenarios before they are sent.
                    List<TIndexObject> affectedSubSceatioIndexWithoutSysIndexOption = RemoveSysIndexOption(affectedSubSceatioIndex);
                    List<TIndexObject> TIOs = bw(new IndexUIEventArgument(TAction.ModifyIndexStatus, affectedSubSceatioIndexWithoutSysIndexOption, FIndexReferences.Count));
                    if (TIOs != null && TIOs.Count > 0)
                    {
                        ManageAvailableIndex(TIOs);
                        PopulateIndexDetailToUI(GetFocusedIndexOjbect());
                    }
                    else
                    {
                        // Rejected
                        return false;
                    }
                }

                // Also returns true when there was nothing to send.
                return true;
            }
            else
            {
                PopulateIndexDetailToUI(GetFocusedIndexOjbect());
                return false;
            }
        }

        /// <summary>
        /// Returns a new list and never changes the objects passed in. Any index referenced by a
        /// scenario whose generated type is Idx is replaced by a clone with null Options. Example:
        /// an index referenced by scenarios 3 and 7, where only 7 is Idx, gets a clone. A null
        /// input gives an empty list.
        /// </summary>
        private List<TIndexObject> RemoveSysIndexOption(List<TIndexObject> aIdxObjList)
        {
            List<TIndexObject> newIdxObjList = new List<TIndexObject>();
            if (aIdxObjList != null)
            {
                TIndexObject newTIO;
                foreach (TIndexObject tio in aIdxObjList)
                {
                    if (tio.ReferenceByScenarios != null && tio.ReferenceByScenarios.Count > 0)
                    {
                        newTIO = tio;
                        foreach (int scenarioID in tio.ReferenceByScenarios)
                        {
                            TScenarioType scenarioType = OnGetScenarioGeneratedType(FSessionID, scenarioID);
                            if (scenarioType == TScenarioType.Idx)
                            {
                                newTIO = tio.Clone();
                                newTIO.Options = null;
                                break;
                            }
                        }
                        newIdxObjList.Add(newTIO);
                    }
                    else
                    {
                        newIdxObjList.Add(tio);
                    }
                }
            }

            return newIdxObjList;
        }

        /// <summary>
        /// On success the editors show newIO itself, which is remembered as
        /// FCurrentFocusedIndexObject, rather than the object the grid returns. The enable state is
        /// updated whether or not the change succeeded.
        /// </summary>
        private bool IndexModifyUpdate(TIndexObject newIO, IndexModifyStatusCheck aType)
        {
            bool success = IndexModify(newIO, aType);
            if (success)
            {
                CurrentIdxGridView.RefreshData();
                CurrentIdxGridView.RefreshRow(CurrentIdxGridView.FocusedRowHandle);
                PopulateIndexDetailToUI(newIO);
                FCurrentFocusedIndexObject = newIO;
                if (OnIndexModifyUpdate != null)
                    OnIndexModifyUpdate();
            }
            EnDisable();

            return success;
        }

        /// <summary>
        /// Does nothing without a connection. All returned objects are merged first. A reference is
        /// then dropped only when the returned object no longer lists the current scenario.
        /// </summary>
        private void IndexDelete(object aIOs)
        {
            bool hadConnected = IsConnected();
            if (!hadConnected)
            {
                TryConnect();
            }

            if (hadConnected || IsConnected())
            {
                List<TIndexObject> TIOs = bw(new IndexUIEventArgument(TAction.RemoveIndexReference, aIOs, FIndexReferences.Count));
                if (TIOs != null)
                {
                    bool Changed = false;
                    ManageAvailableIndex(TIOs);
                    foreach (TIndexObject tio in TIOs)
                    {
                        if (!tio.ReferenceByScenarios.Contains(FScenarioID))
                        {
                            Changed = true;
                            FIndexReferences.Remove(tio.ToIndexReference());
                        }
                    }

                    if (Changed)
                    {
                        gridcontrolIndex.RefreshDataSource();
                        ClearPreviousTableIndexInfoByTable();
                        FIndexCanModify = null;
                        PopulateIndexDetailToUI(FIndexReferences.Count > 0 ? CurrentIdxGridView.GetRow(CurrentIdxGridView.FocusedRowHandle) as TIndexObject : null);
                        if (OnIndexDelete != null)
                            OnIndexDelete();
                        EnDisable();
                    }
                }
            }
        }

        private void IndexUnlink(TIndexReference aIndexReference)
        {
            // The focused row handle is taken before the call so it can be put back after the grid
            // refresh.
            int fr = CurrentIdxGridView.FocusedRowHandle;
            List<TIndexObject> TIOs = bw(new IndexUIEventArgument(TAction.UnlinkIndex, aIndexReference, FIndexReferences.Count));
            if (TIOs != null)
            {
                bool Changed = false;
                int idx;
                foreach (TIndexObject tio in TIOs)
                {
                    if (tio.UIAction == TLabSessionAndScenarioUIAction.Modify || tio.UIAction == TLabSessionAndScenarioUIAction.Add)
                    {
                        Changed = true;
                        ManageAvailableIndex(new TIndexObject[1] { tio });
                        if (tio.UIAction == TLabSessionAndScenarioUIAction.Add)
                        {
                            // When the result is an Add, the old reference is replaced in place,
                            // so the unlinked index keeps its row position. Modify results are
                            // only merged.
                            idx = FIndexReferences.IndexOf(aIndexReference);
                            if (idx >= 0)
                                FIndexReferences[idx] = tio.ToIndexReference();
                        }
                    }
                }

                if (Changed)
                {
                    gridcontrolIndex.RefreshDataSource();
                    ClearPreviousTableIndexInfoByTable();
                    CurrentIdxGridView.FocusedRowHandle = fr;
                    FIndexCanModify = null;
                    PopulateIndexDetailToUI(GetFocusedIndexOjbect());
                    if (OnIndexUnlink != null)
                        OnIndexUnlink();

                    EnDisable();
                }
            }
        }

        /// <summary>
        /// Runs only when the version actually changes. It re-checks the shown index only if at
        /// least one reference exists.
        /// </summary>
        private void IndexDBVersionChanged(DBVersions aDBVersion)
        {
            if (FCurrentDBVersion != aDBVersion)
            {
                FCurrentDBVersion = aDBVersion;
                if (FIndexReferences.Count > 0)
                    IndexModify(UIToIndexObject(), IndexModifyStatusCheck.DBVersion);
            }
        }

        private TIndexObject GetFocusedIndexOjbect()
        {
            // Null when no row is focused or the focused row is not a TIndexObject.
            return CurrentIdxGridView.GetRow(CurrentIdxGridView.FocusedRowHandle) as TIndexObject;
        }

        #endregion

        #region PageIndex

        private void gridViewIndexedColumn_DoubleClick(object sender, EventArgs e)
        {
            // The row comes from a hit test at the mouse position, not from the focused row. Group
            // and header hits have negative handles and are ignored, as are all hits when the
            // index can't be modified.
            GridHitInfo info = gridViewIndexedColumn.CalcHitInfo(gridControlIndexedColumn.PointToClient(Control.MousePosition));
            int focusedRowHandle = info.RowHandle;
            if (focusedRowHandle >= 0 && IndexCanModify)
            {
                TIndexColumn tic = gridViewIndexedColumn.GetRow(info.RowHandle) as TIndexColumn;
                RemoveIndexColumn(tic);
            }
        }

        private void RemoveIndexColumn(TIndexColumn ic)
        {
            if (ic != null)
            {
                FIndexedColumn.Remove(ic);
                // The column is removed from the editor list first, then the rebuilt index goes
                // through IndexModifyUpdate.
                IndexModifyUpdate(UIToIndexObject(), IndexModifyStatusCheck.Column);
            }
        }

        private void gridViewIndexedColumn_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Move up and move down are enabled only while the grid has rows.
            EnDisableMoveUpDown(gridViewIndexedColumn.RowCount > 0);
        }

        #endregion

        #region available indexes

        /// <summary>
        /// All four grid views are inside Begin/End update pairs, so they redraw once after the
        /// whole batch. The C# lock can be re-entered on the same thread, so the nested call
        /// IndexModify → ManageAvailableIndex inside the lock does not deadlock.
        /// </summary>
        public void ManageAvailableIndex(IEnumerable<TIndexObject> ios)
        {
            grdAvailableIndexes.BeginUpdate();

            CurrentIdxGridControl.BeginUpdate();
            advBandedViewAvailIndex.BeginDataUpdate();
            CurrentIdxGridView.BeginDataUpdate();

            lock (AvailableIndexes)
            {
                List<TIndexObject> removedIndex = new List<TIndexObject>();
                foreach (TIndexObject io in ios)
                {
                    switch (io.UIAction)
                    {
                        // Add and Load insert only unknown IDs. A duplicate ID is ignored and the
                        // first object is kept.
                        case TLabSessionAndScenarioUIAction.Add:
                        case TLabSessionAndScenarioUIAction.Load:
                            if (!AvailableIndexes.ContainsKey(io.ID))
                            {
                                AvailableIndexes.Add(io.ID, io);
                                FAvailableIndexObjectsList.Add(io);
                            }
                            break;
                        // Deletes are collected so their status can be rechecked after the loop.
                        case TLabSessionAndScenarioUIAction.Delete:
                            if (AvailableIndexes.ContainsKey(io.ID))
                            {
                                AvailableIndexes.Remove(io.ID);
                                FAvailableIndexObjectsList.Remove(io);
                                removedIndex.Add(io);
                            }
                            break;
                        case TLabSessionAndScenarioUIAction.Modify:
                            // An unknown ID goes only into the list and not into the dictionary. A
                            // known ID replaces the first list entry with that ID and the
                            // dictionary entry.
                            if (!AvailableIndexes.ContainsKey(io.ID))
                            {
                                FAvailableIndexObjectsList.Add(io);
                            }
                            else
                            {
                                for (int i = 0; i < FAvailableIndexObjectsList.Count; i++)
                                {
                                    if (FAvailableIndexObjectsList[i].ID == io.ID)
                                    {
                                        FAvailableIndexObjectsList[i] = io;
                                        break;
                                    }
                                }
                            }
                            if (AvailableIndexes.ContainsKey(io.ID))
                            {
                                AvailableIndexes[io.ID] = io;
                            }
                            break;
                    }
                    // Raised once for each object processed, not once per batch.
                    if (OnManageAvailableIndex != null)
                        OnManageAvailableIndex();
                }

                // In display-only mode deletions are not pushed on to the affected indexes.
                if (!DisplayOnly)
                {
                    foreach (TIndexObject rm in removedIndex)
                    {
                        IndexModify(rm, IndexModifyStatusCheck.Delete);
                    }
                }
            }

            int fr = CurrentIdxGridView.FocusedRowHandle;

            // Ending the data update can fire a focus change, which the focused-row handler skips
            // while this flag is set.
            SkipHandleRefIndexFocusRowChange = true;

            CurrentIdxGridView.EndDataUpdate();
            advBandedViewAvailIndex.EndDataUpdate();
            CurrentIdxGridControl.EndUpdate();
            grdAvailableIndexes.EndUpdate();

            SkipHandleRefIndexFocusRowChange = false;

            // Restoring the saved focus must not clear the table state saved for that row.
            SkipClearSavedTableColumn = true;
            CurrentIdxGridView.FocusedRowHandle = fr;
            SkipClearSavedTableColumn = false;

            EnDisable();
        }

        /// <summary>
        /// Created on first use and never null afterwards, which also lets it serve as the lock
        /// object.
        /// </summary>
        public Dictionary<int, TIndexObject> AvailableIndexes
        {
            get
            {
                if (FAvailableIndexObjects == null)
                {
                    FAvailableIndexObjects = new Dictionary<int, TIndexObject>();
                }
                return FAvailableIndexObjects;
            }
        }

        /// <summary>
        /// The index collections and the cached rich-text view info and heights are cleared
        /// together under the lock. The grids are then detached from their data sources.
        /// </summary>
        public void ClearAvailableIndex()
        {
            if (AvailableIndexes != null)
            {
                lock (AvailableIndexes)
                {
                    AvailableIndexes.Clear();
                    FAvailableIndexObjectsList.Clear();
                    DictHighlightRichTextEditViewInfo.Clear();
                    DictNormalRichTextEditViewInfo.Clear();
                    DictRichTextHeight.Clear();
                }

                grdAvailableIndexes.DataSource = null;
                gridcontrolIndex.DataSource = null;

            }
        }

        #endregion
        
        #region 存取上次表格对应字段
        /// <summary>
        /// Stores the editor state under the current scenario. Nothing is stored while SessionData
        /// is null.
        /// </summary>
        private void SavePreviousIndexInfoByTable()
        {
            if (SessionData != null)
            {
                SessionData.SaveIndexInfo(FScenarioID, UIToIndexObject());
            }
        }

        /// <summary>
        /// Returns null without session data, which makes the caller clear the editors.
        /// </summary>
        private TIndexObject LoadPreviousIndexInfoByTable(TTableObject table)
        {
            if (SessionData == null)
            {
                return null;
            }

            return SessionData.LoadIndexInfo(FScenarioID, table);
        }


        /// <summary>
        /// Clears by saving null for the current scenario.
        /// </summary>
        private void ClearPreviousTableIndexInfoByTable()
        {
            if (SessionData != null)
            {
                SessionData.SaveIndexInfo(FScenarioID, null);
            }
        }
        #endregion
    
        #region 新增索引区
        #region 新增 可用 索引
        
        /// <summary>
        /// Acts only when the double-click lands on a data row. It then adds the focused available
        /// index, refreshes the grid and button, and closes the form.
        /// </summary>
        private void layoutView_AvailableIndexes_DoubleClick(object sender, EventArgs e)
        {
            GridHitInfo info = advBandedViewAvailIndex.CalcHitInfo(grdAvailableIndexes.PointToClient(Control.MousePosition));
            if (info.InRow && info.RowHandle > -1)
            {
                TIndexObject tio = advBandedViewAvailIndex.GetRow(advBandedViewAvailIndex.FocusedRowHandle) as TIndexObject;
                if (tio != null)
                {
                    IndexAdd(TAction.AddIndexReference, tio.ToIndexReference());
                    grdAvailableIndexes.RefreshDataSource();
                    EnDisableAddAvailableIndex();
                    frmAddAvailableIndex.Close();
                }
            }
        }

        /// <summary>
        /// The finally block closes the form even when nothing valid is focused or the add throws.
        /// </summary>
        private void btnAddAvailableIndexes_Click(object sender, EventArgs e)
        {
            try
            {
                if (advBandedViewAvailIndex.FocusedRowHandle > -1 &&
                    advBandedViewAvailIndex.GetRow(advBandedViewAvailIndex.FocusedRowHandle) != null)
                {
                    TIndexObject tio = advBandedViewAvailIndex.GetRow(advBandedViewAvailIndex.FocusedRowHandle) as TIndexObject;
                    if (tio != null)
                    {
                        IndexAdd(TAction.AddIndexReference, tio.ToIndexReference());
                    }
                }
            }
            finally
            {
                frmAddAvailableIndex.Close();
            }
        }

        private void btnCancelAddAvailableIndexes_Click(object sender, EventArgs e)
        {
            frmAddAvailableIndex.Close();
        }

        #endregion
        #endregion 

        #region ToolTip
        /// <summary>
        /// Clearing the tracked object lets the next hover over the same column show its hint
        /// again.
        /// </summary>
        private void HideToolTip()
        {
            ObjectWhoseToolTipIsBeingShown = null;
            toolTipControllerMainlyForTableColumn.HideHint();
        }

        /// <summary>
        /// Shows the hint of the first indexed relation whose column name matches the hovered
        /// column exactly, case-sensitive. The hint is re-shown only when that relation differs
        /// from the one on screen, so moving within a row does not re-show it. Any other position
        /// hides the hint.
        /// </summary>
        private void gridViewIndexedColumn_MouseMove(object sender, MouseEventArgs e)
        {
            GridHitInfo info = gridViewIndexedColumn.CalcHitInfo(gridControlIndexedColumn.PointToClient(Control.MousePosition));
            if (info.RowHandle >= 0)
            {
                TIndexColumn tic = gridViewIndexedColumn.GetRow(info.RowHandle) as TIndexColumn;
                if (tic != null && FColumnIndexRelation != null)
                {
                    foreach (ColumnIndexRelation cir in FColumnIndexRelation)
                    {
                        if (cir.IsIndexed && String.Equals(tic.Name, cir.ColumnName))
                        {
                            if (!cir.Equals(ObjectWhoseToolTipIsBeingShown))
                            {
                                ObjectWhoseToolTipIsBeingShown = cir;
                                toolTipControllerMainlyForTableColumn.ShowHint(cir.DisplayedText, cir.DisplayedTitle, Control.MousePosition);
                            }
                            return;

                        }
                    }
                }
            }
            HideToolTip();
        }
        #endregion
        #endregion
    }

    #endregion
}
