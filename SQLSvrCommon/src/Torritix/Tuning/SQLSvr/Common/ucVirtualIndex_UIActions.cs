using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZenmeMex.SQLSvr.Common
{
    public partial class ucVirtualIndex
    {
        #region GridViewDrawCell
        //customer highlight for Availabe Non-referenced columns name
        private void gridViewIndexedColumn_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // The row comes back as null when it is not a TIndexColumn, and the guard below then
            // leaves the cell to default drawing.
            TIndexColumn column = gridViewIndexedColumn.GetRow(e.RowHandle) as TIndexColumn;

            // Only the name column is redrawn. The focused row keeps default drawing, and nothing
            // happens until the relation list has been set.
            if ((e.Column == grdColIndexedColumnName)
                    && (e.RowHandle != gridViewIndexedColumn.FocusedRowHandle)
                    && (column != null)
                    && (FColumnIndexRelation != null))
            {
                Color foreClr;
                // The loop does not stop at the first match, so if several pairs share the column
                // name, each one repaints the cell and the last match decides the color. The name
                // match uses string.Equals, which is case-sensitive.
                foreach (ColumnIndexRelation pair in FColumnIndexRelation)
                {   //The column in Available Non-referenced columns is indexed in other Index
                    if (string.Equals(column.Name, pair.ColumnName) && pair.IsIndexed)
                    {
                        if (!pair.IsIndexed)
                        {
                            foreClr = e.Appearance.ForeColor;
                        }
                        else
                        {   //non-leading column
                            // Color rule: red when the column leads another index, blue when it is
                            // indexed but not leading.
                            if (!pair.IsLeading)
                            {
                                foreClr = Color.Blue;
                            }
                            else
                            {  //leading column
                                foreClr = Color.Red;
                            }
                        }
                        // The background is filled one pixel inside the cell's left and right
                        // edges to erase the default text. The name is then drawn in a rectangle
                        // two pixels inside each side and one pixel higher.
                        e.Cache.FillRectangle(e.Cache.GetSolidBrush(e.Appearance.BackColor),
                                                new Rectangle(e.Bounds.X + 1, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height));
                        e.Cache.DrawString(pair.ColumnName, e.Appearance.Font, e.Cache.GetSolidBrush(foreClr),
                                            new Rectangle(e.Bounds.X + 2, e.Bounds.Y - 1, e.Bounds.Width - 4, e.Bounds.Height),
                                            e.Appearance.GetStringFormat());
                        // Setting Handled stops the grid's own drawing of this cell. Cells with no
                        // matching indexed pair fall through to default drawing.
                        e.Handled = true;

                    }
                }
            }
        }
        #endregion

        #region GridViewMouseDown
        //show popupwindow after the mouse was pressed down
        private void advBandedViewRefIndex_MouseDown(object sender, MouseEventArgs e)
        {
            // The referenced-index banded view uses its table-columns and type-and-options columns
            // as the status and unlink columns, and it allows the unlink link.
            PopupIndexStatusMessage(advBandedViewRefIndex, grdColRefIndexTableColumns, grdColRefIndexTypeAndOptions, e.Location, true);
        }

        private void gridViewRefIndexStandard_MouseDown(object sender, MouseEventArgs e)
        {
            // The standard referenced-index view maps status and unlink to its own status and
            // linked columns, and it also allows the unlink link.
            PopupIndexStatusMessage(gridViewRefIndexStandard, colIdxStatus, colIdxLinked, e.Location, true);
        }

        private void advBandedViewAvailIndex_MouseDown(object sender, MouseEventArgs e)
        {
            // The available-index view passes false for AllowUnlink, so the unlink link label
            // stays hidden for popups opened from this grid.
            PopupIndexStatusMessage(advBandedViewAvailIndex, grdColAvailIndexIndexStatus, grdColAvailIndexIndexStatus2, e.Location, false);
        }

        //To check whether current objct need to show status in PopUopControl or unlink content in PopUopControl, or both none of them.
        private void PopupIndexStatusMessage(GridView view, GridColumn colStatus, GridColumn colUnlink, Point pos, bool AllowUnlink)
        {
            // Any open popup is closed first, so each click either reopens the popup for the
            // clicked cell or leaves no popup at all.
            popupContainerControl_IndexStatusDetails.ClosePopupByOwnerEdit();
            // The hit test uses the click point. When the click misses a row, GetRow yields no
            // TIndexObject, and the io null check below ends the method.
            GridHitInfo info = view.CalcHitInfo(pos.X, pos.Y);
            TIndexObject io = view.GetRow(info.RowHandle) as TIndexObject;

            if (info.InRowCell)
            {
                if (info.Column == colStatus || info.Column == colUnlink)
                {
                    if (io != null)
                    {
                        object value = view.GetRowCellValue(info.RowHandle, info.Column);
                        // The cell value is read as an int, and the popup is considered only when
                        // it is zero or greater.
                        if (value != null && ((int)value >= 0 && info.Column != null))
                        {
                            // The status message needs the status column and at least one status
                            // flag. An index with TIndexStatus.None never gets a status popup.
                            bool showStatus = info.Column == colStatus && io.IndexStatus != TIndexStatus.None;
                            bool showUnlink = false;

                            // In card view the unlink message goes to whichever column is not
                            // showing a status: the status column when the status is None,
                            // otherwise the unlink column. Either way the index must be referenced
                            // more than once.
                            if (FCurrentViewMode == ViewMode.CardView)
                            {   //card view mode, Check unlink pop up message is shown both in grid view and button column
                                showUnlink = io.IndexReferenceCount > 1
                                                && ((info.Column == colStatus && io.IndexStatus == TIndexStatus.None)// it is same for both certain and uncertain 
                                                    || (info.Column == colUnlink && io.IndexStatus != TIndexStatus.None)
                                                    );
                            }
                            else
                            {
                                //check unlink pop up message is shown button column in gridview View for other views
                                showUnlink = io.IndexReferenceCount > 1
                                            && info.Column == colUnlink;
                            }

                            // The status message wins over the unlink message, and the unlink link
                            // is hidden while the status text is shown.
                            if (showStatus)
                            {   //Show certian or uncertain messages
                                lnkLblUnlink.Visible = false;
                                // This is a bit test, so VersionConflict is found even when other
                                // status flags are set. The text then carries a clickable link
                                // identified by C_DBVersionConflictMsg_LinkID.
                                if ((io.IndexStatus & TIndexStatus.VersionConflict) == TIndexStatus.VersionConflict)
                                {
                                    rchIdxStatusMsg.RtfFormatWithLink(io.PopupStatusMessage, new RichEditLink(rsUserIndex.DBVersionConflictMsg_LinkText, C_DBVersionConflictMsg_LinkID));
                                }
                                else
                                {
                                    rchIdxStatusMsg.Rtf = io.PopupStatusMessage;
                                }
                            }
                            else if (showUnlink)
                            {   //Shpw unlink message
                                // The scenario type stays Default when no
                                // OnGetScenarioGeneratedType handler is attached. That selects the
                                // plain unlink message and hides the link.
                                TScenarioType ScenarioType = TScenarioType.Default;
                                if (OnGetScenarioGeneratedType != null)
                                {
                                    ScenarioType = OnGetScenarioGeneratedType(FSessionID, FScenarioID);
                                }
                                // Generated-index wording is used only for an Idx scenario on one
                                // of the two referenced-index views. The available view, and every
                                // other scenario type, gets the plain unlink message.
                                if (ScenarioType == TScenarioType.Idx && view == advBandedViewRefIndex)
                                {
                                    rchIdxStatusMsg.Rtf = TIndexObject.PopupUnlinkMessageForGeneratedIndex;
                                }
                                else if (ScenarioType == TScenarioType.Idx && view == gridViewRefIndexStandard)
                                {
                                    rchIdxStatusMsg.Rtf = TIndexObject.PopupUnlinkMessageForGeneratedIndex;
                                }
                                else
                                {
                                    rchIdxStatusMsg.Rtf = TIndexObject.PopupUnlinkMessage;
                                }

                                // The link appears only for a Usr scenario, and only when the
                                // caller allowed unlinking. For example, a Usr scenario on the
                                // available grid still hides it because AllowUnlink is false
                                // there.
                                lnkLblUnlink.Visible = ScenarioType == TScenarioType.Usr ? AllowUnlink : false;
                            }
                            // show popup messages
                            if (showStatus ^ showUnlink)
                            {
                                // The popup is anchored to the clicked row and column of the view
                                // that raised the event.
                                popupContainerControl_IndexStatusDetails.Show(view, info.RowHandle, info.Column);
                                //Scroll issue with scrollbar
                                if (firstTimePopupStatus)
                                {
                                    // The flag is cleared before the recursive call, so the method
                                    // re-enters itself only once per control lifetime. The second
                                    // pass closes and reopens the popup at the same point.
                                    firstTimePopupStatus = false;
                                    PopupIndexStatusMessage(view, colStatus, colUnlink, pos, AllowUnlink);
                                }
                            }
                        }
                    }  //ioVIndex
                }    //column
            }
        }
        #endregion

        #region GridViewMouseMove

        /// <summary>
        /// The hit test uses the live cursor position converted to grid coordinates rather than
        /// event arguments, and the cursor is reset to default on every move. A cell that offers a
        /// hint switches to the hand cursor, mirroring the click rules in PopupIndexStatusMessage.
        /// </summary>
        private void HoverToolTipForIndexStatus(GridControl grid, GridView view, GridColumn colStatus, GridColumn colUnlink)
        {
            GridHitInfo info = view.CalcHitInfo(grid.PointToClient(Control.MousePosition));
            grid.Cursor = Cursors.Default;
            if (info.InRow && info.Column != null)
            {
                if (info.Column == colStatus || info.Column == colUnlink)
                {
                    // Negative row handles are skipped, so only data rows can show a hint.
                    if (info.RowHandle > -1)
                    {
                        TIndexObject io = view.GetRow(info.RowHandle) as TIndexObject;
                        if (io != null)
                        {
                            // The point holds the row handle as X and the column's absolute index
                            // as Y. It serves as a cell key, so a hint is shown once on entering a
                            // cell instead of on every mouse move.
                            Point pt = new Point(info.RowHandle, info.Column.AbsoluteIndex);

                            //tool tip for status column
                            if ((info.Column == colStatus) && io.IndexStatus != TIndexStatus.None)
                            {
                                grid.Cursor = Cursors.Hand;
                                // The hint is shown only when the hovered cell differs from the
                                // one recorded in ObjectWhoseToolTipIsBeingShown.
                                if (!pt.Equals(ObjectWhoseToolTipIsBeingShown))
                                {
                                    ObjectWhoseToolTipIsBeingShown = pt;
                                    toolTipControllerMainlyForTableColumn.ShowHint(io.TooltipStatusContent, io.TooltipStatusTitle,
                                                                        Control.MousePosition);
                                }
                            }
                            else
                                //tooltip for unlink column
                                if (FCurrentViewMode == ViewMode.TableView)
                                {
                                    // In table view the unlink hint follows the same rule as the
                                    // click path: unlink column only, with more than one
                                    // reference.
                                    if (io.IndexReferenceCount > 1 && info.Column == colUnlink)
                                    {
                                        grid.Cursor = Cursors.Hand;
                                        if (!pt.Equals(ObjectWhoseToolTipIsBeingShown))
                                        {
                                            ObjectWhoseToolTipIsBeingShown = pt;
                                            toolTipControllerMainlyForTableColumn.ShowHint(TIndexObject.TooltipUnlinkContent, TIndexObject.TooltipUnlinkTitle,
                                                                                Control.MousePosition);
                                        }
                                    }
                                }
                                else
                                {
                                    if (io.IndexReferenceCount > 1)
                                    {
                                        // Outside table view the unlink hint lands on whichever
                                        // column is not carrying a status, the same rule card view
                                        // uses for clicks.
                                        if (((info.Column == colStatus) && (io.IndexStatus == TIndexStatus.None))
                                            || ((info.Column == colUnlink) && (io.IndexStatus != TIndexStatus.None)))
                                        {
                                            grid.Cursor = Cursors.Hand;
                                            if (!pt.Equals(ObjectWhoseToolTipIsBeingShown))
                                            {
                                                ObjectWhoseToolTipIsBeingShown = pt;
                                                TScenarioType ScenarioType = TScenarioType.Default;
                                                if (OnGetScenarioGeneratedType != null)
                                                {
                                                    ScenarioType = OnGetScenarioGeneratedType(FSessionID, FScenarioID);
                                                }
                                                // Hovering in the available grid, or any grid in an
                                                // Idx scenario, gives the generated-index wording.
                                                // Other grids and scenarios get the plain unlink
                                                // content.
                                                if (ScenarioType == TScenarioType.Idx || grid == grdAvailableIndexes)
                                                {
                                                    toolTipControllerMainlyForTableColumn.ShowHint(TIndexObject.TooltipUnlinkContentForGeneratedIndex,
                                                                                            TIndexObject.TooltipUnlinkTitle,
                                                                                            Control.MousePosition);
                                                }
                                                else
                                                {
                                                    toolTipControllerMainlyForTableColumn.ShowHint(TIndexObject.TooltipUnlinkContent,
                                                                                            TIndexObject.TooltipUnlinkTitle,
                                                                                            Control.MousePosition);
                                                }
                                            }
                                        }
                                    }   //io.ReferenceCount
                                }   //Evaluate colStatus and colUnlink        
                            // Any status or unlink cell with a row object leaves here, even when
                            // it qualifies for no hint. A hint already shown therefore stays up
                            // while the mouse moves across those cells.
                            return;       // Can only have 1 popup inOnMouseLeave OpenControl at a time so exit before HideToolTip()
                        }
                    }
                }
            }
            // Reached when the mouse is outside the status and unlink cells or has no row object
            // under it.
            HideToolTip();
        }

        //for Referenced indexes mouse leave processing
        private void gridcontrolIndex_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the grid hides any hint left open by the early return in
            // HoverToolTipForIndexStatus.
            HideToolTip();
        }

        //for Available indexes and-SQL indexes mouse leave processing
        private void grdAvailableIndexes_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        private void advBandedViewRefIndex_MouseMove(object sender, MouseEventArgs e)
        {
            // The column pairs match the ones the MouseDown handlers pass, so hover hints and
            // click popups agree on which cells are active.
            HoverToolTipForIndexStatus(gridcontrolIndex, advBandedViewRefIndex, grdColRefIndexTableColumns, grdColRefIndexTypeAndOptions);
        }

        private void gridViewRefIndexStandard_MouseMove(object sender, MouseEventArgs e)
        {
            HoverToolTipForIndexStatus(gridControlRefIndexStandard, gridViewRefIndexStandard, colIdxStatus, colIdxLinked);
        }

        private void advBandedViewAvailIndex_MouseMove(object sender, MouseEventArgs e)
        {
            HoverToolTipForIndexStatus(grdAvailableIndexes, advBandedViewAvailIndex, grdColAvailIndexIndexStatus, grdColAvailIndexIndexStatus2);
        }
        #endregion



        #region Filter Index Object
        /// <summary>
        /// Both index views filter the same FAvailableIndexObjectsList. Here a row stays only when
        /// its ReferenceByScenarios contains the current scenario, and the available view keeps the
        /// complement, so each index shows in exactly one of the two grids.
        /// </summary>
        private void advBandedViewRefIndex_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // A source row index past the end of the list keeps the visibility the event arrived
            // with.
            if (FAvailableIndexObjectsList.Count > e.ListSourceRow)
            {
                e.Visible = FAvailableIndexObjectsList[e.ListSourceRow].ReferenceByScenarios.Contains(FScenarioID);
            }
            // Handled is set on every path, so the grid's own filter criteria are never applied to
            // these rows.
            e.Handled = true;
        }

        private void advBandedViewAvailIndex_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (FAvailableIndexObjectsList.Count > e.ListSourceRow)
            {
                // This is the complement of the referenced-view filter: indexes not used by the
                // current scenario.
                e.Visible = !FAvailableIndexObjectsList[e.ListSourceRow].ReferenceByScenarios.Contains(FScenarioID);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Rows whose IDs appear in FIndexReferences sort by their position in that list, and
        /// earlier references come first. Example: with references [A, B], comparing row1 = B
        /// against row2 = A matches A at ii = 0 on row2 and returns 1, so A sorts before B.
        /// </summary>
        private void advBandedViewRefIndex_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            for (int ii = 0; ii < FIndexReferences.Count && FIndexReferences != null; ii++)
            {
                // Each reference is tested against row1 before row2, so the first reference that
                // matches either row decides the order.
                if (FAvailableIndexObjectsList.Count > e.ListSourceRowIndex1 && FAvailableIndexObjectsList[e.ListSourceRowIndex1] != null && FIndexReferences[ii].ID == FAvailableIndexObjectsList[e.ListSourceRowIndex1].ID)
                {
                    e.Result = -1;
                    e.Handled = true;
                    return;
                }
                else
                {
                    if (FAvailableIndexObjectsList.Count > e.ListSourceRowIndex2 && FAvailableIndexObjectsList[e.ListSourceRowIndex2] != null && FIndexReferences[ii].ID == FAvailableIndexObjectsList[e.ListSourceRowIndex2].ID)
                    {
                        e.Result = 1;
                        e.Handled = true;
                        return;
                    }
                }
            }
            // When neither row is in FIndexReferences the event stays unhandled, and the grid
            // falls back to its normal comparison.
            e.Handled = false;
        }
        #endregion

        #region Refresh
        private void comboBoxEditTableList_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the combo box's second button is handled here; clicks on any other button are
            // ignored.
            if (e.Button == comboBoxEditTableList.Properties.Buttons[1]) //Button Index : 1
            {
                // While the connect panel is showing, the button attempts a connection instead of
                // refreshing.
                if (panlConnect.Visible)
                {
                    TryConnect();
                }
                else
                {
                    // The wait cursor covers the synchronous refresh and is restored to Default
                    // afterward.
                    this.Cursor = Cursors.WaitCursor;
                    RefreshDescDetail();
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Returns true only when the table combo is enabled and the control is either disconnected
        /// or the table-list indicator reports a modification, and in that case HasIndex decides
        /// the result. Example: connected with the indicator at NoModified or None returns false.
        /// </summary>
        private bool IsShowRefreshTableButton()
        {
            if (comboBoxEditTableList.Enabled)
            {
                if (IsConnected() == false
                    || (FTablelistIndicator != TTablelistIndicator.NoModified && FTablelistIndicator != TTablelistIndicator.None)
                    || FTablelistIndicator == TTablelistIndicator.SQLModified || FTablelistIndicator == TTablelistIndicator.ConnModified)
                    return HasIndex; // Only show button when there are indexes for this table
            }

            return false;
        }

        /// <summary>
        /// False when no connection-tables info has been assigned yet, before any profile check
        /// runs.
        /// </summary>
        private bool IsConnected()
        {
            return FConnectionTablesInfo != null
                    && FConnectionTablesInfo.IsConnected(FConnectionProfile);
        }

        private void RefreshDescDetail()
        {
            // Refresh runs only when something has changed and indexes exist. The list and
            // RelatedTables are cleared before OnRefreshDescDetail so it repopulates them.
            if (OnRefreshDescDetail != null && FTablelistIndicator != TTablelistIndicator.NoModified
                && FTablelistIndicator != TTablelistIndicator.None && IndexReferences.Count > 0)
            {
                comboBoxEditTableList.Properties.Items.Clear();
                RelatedTables = null;
                OnRefreshDescDetail();
                // The enabled states are re-evaluated after OnRefreshDescDetail has refilled the
                // table list.
                EnDisable();
            }
        }
        #endregion

        #region Index status update method family

        /// <summary>
        /// Recomputes the structural flags on aIO, then handles the change type. Column and Name
        /// changes run only when aIO.ID is already in AvailableIndexes; otherwise both outputs stay
        /// null. Delete merges the results of a name pass and a column pass. DBVersion re-checks
        /// every available index. Any other type simply returns aIO. Whenever a modified index
        /// comes out, its error flag and message are cleared.
        /// </summary>
        private void AffectedIndexesStatus(TIndexObject aIO, IndexModifyStatusCheck aType, out TIndexObject modifiedIO, out List<TIndexObject> AffectedIndexes)
        {
            modifiedIO = null;
            AffectedIndexes = null;

            //check index with no table already setup, no table or no columns, no case
            if (string.IsNullOrEmpty(aIO.TableObject.Name))
            {
                // With no table name, NoColumn and SameColumn keep their previous values because
                // those checks are skipped.
                aIO.IndexStatus = aIO.IndexStatus.Set(TIndexStatus.NoTable);
            }
            else
            {
                aIO.IndexStatus = aIO.IndexStatus.Unset(TIndexStatus.NoTable);

                // A table object with an empty column list is flagged NoColumn, and the duplicate
                // check is skipped.
                if (aIO.TableObject.Columns.Count == 0)
                {
                    aIO.IndexStatus = aIO.IndexStatus.Set(TIndexStatus.NoColumn);
                }
                else
                {
                    aIO.IndexStatus = aIO.IndexStatus.Unset(TIndexStatus.NoColumn);

                    bool same = false;
                    // Duplicate detection keys on the exact column name with the default
                    // case-sensitive comparer. Example: [Id, Name, Id] sets SameColumn at the
                    // second Id, while Id and ID count as different columns.
                    Dictionary<string, TIndexColumn> processedColumnNames = new Dictionary<string, TIndexColumn>();
                    foreach (TIndexColumn TheColumn in aIO.TableObject.Columns)
                    {
                        string normalizedColumnName = TheColumn.Name;
                        if (processedColumnNames.ContainsKey(normalizedColumnName))
                        {
                            same = true;
                            break;
                        }
                        processedColumnNames[normalizedColumnName] = TheColumn;
                    }
                    if (same)
                    {
                        aIO.IndexStatus = aIO.IndexStatus.Set(TIndexStatus.SameColumn);
                    }
                    else
                    {
                        aIO.IndexStatus = aIO.IndexStatus.Unset(TIndexStatus.SameColumn);
                    }
                }
            }    

            //call different 
            switch (aType)
            {
                case IndexModifyStatusCheck.Column:
                    //modifed io and affected io are the same
                    if (AvailableIndexes.ContainsKey(aIO.ID))
                    {
                        // FAvailableIndexObjects[aIO.ID] is the stored pre-edit index, and aIO is
                        // the edited copy that gets compared against it.
                        ColumnChangePanIndexStatusUpdate(FAvailableIndexObjects[aIO.ID], aIO, false, out modifiedIO, out AffectedIndexes);
                    }
                    break;
                case IndexModifyStatusCheck.Name:
                    //when rename index
                    if (AvailableIndexes.ContainsKey(aIO.ID))
                    {
                        // A rename compares the stored index with the edited copy, using the
                        // name-based matchers and the SameObjectName flag.
                        NameChangePanIndexStatusUpdate(FAvailableIndexObjects[aIO.ID], aIO, false, out modifiedIO, out AffectedIndexes);
                    }
                    break;
                case IndexModifyStatusCheck.Delete:
                    //this will going to recheck
                    TIndexObject newModifiedIO;

                    //whatever for deleting, it will remove from certain status if there are certain (uncertain) index 
                    NameChangePanIndexStatusUpdate(aIO, null, true, out newModifiedIO, out AffectedIndexes);
                    // Both passes get a null new value, so newModifiedIO is discarded and
                    // modifiedIO stays null. A delete therefore does not clear ActualError.
                    ColumnChangePanIndexStatusUpdate(aIO, null, true, out newModifiedIO, out List<TIndexObject> secondAffectedIndexes);
                    // Merges the two result lists, keeping one entry per ID. Example: an index B
                    // that shares both name and column order with the deleted one comes back from
                    // each pass. The name-pass clone then also has SameColumnOrder cleared, and
                    // the column-pass clone is dropped.
                    foreach (TIndexObject io in secondAffectedIndexes)
                    {
                        TIndexObject matchingIO = null;
                        foreach (TIndexObject item in AffectedIndexes)
                        {
                            if (io.ID == item.ID)
                            {
                                matchingIO = item;
                                break;
                            }
                        }

                        if (matchingIO != null)
                        {
                            matchingIO.IndexStatus = matchingIO.IndexStatus.Unset(TIndexStatus.SameObjectName);
                            matchingIO.IndexStatus = matchingIO.IndexStatus.Unset(TIndexStatus.SameColumnOrder);
                        }
                        else
                        {
                            AffectedIndexes.Add(io);
                        }
                    }
                    break;
                case IndexModifyStatusCheck.DBVersion:
                    // Every available index is re-evaluated and returned, whether or not its
                    // status changed.
                    AffectedIndexes = new List<TIndexObject>();
                    foreach (TIndexObject ioVIndex in FAvailableIndexObjectsList)
                    {
                        //Check and Set version conflict
                        if (ioVIndex.DBVersion != FCurrentDBVersion)
                        {
                            // An Unknown version on either side always counts as a conflict,
                            // because options cannot be checked against it.
                            if (ioVIndex.DBVersion == DBVersions.Unknown || FCurrentDBVersion == DBVersions.Unknown)
                            {
                                ioVIndex.IndexStatus = ioVIndex.IndexStatus.Set(TIndexStatus.VersionConflict);
                            }
                            else
                                if (ioVIndex.CheckOptionsBeyond(FCurrentDBVersion))
                                {
                                    ioVIndex.IndexStatus = ioVIndex.IndexStatus.Set(TIndexStatus.VersionConflict);
                                }
                                else
                                {
                                    ioVIndex.IndexStatus = ioVIndex.IndexStatus.Unset(TIndexStatus.VersionConflict);
                                    ioVIndex.DBVersion = FCurrentDBVersion;
                                }
                        }
                        else
                        {
                            if (ioVIndex.DBVersion == FCurrentDBVersion)
                            {
                                ioVIndex.IndexStatus = ioVIndex.IndexStatus.Unset(TIndexStatus.VersionConflict);
                                // An index in the pre-SQL 2005 category loses its included
                                // columns. This matches HasSameIncludeColumns, which ignores
                                // included columns for that category.
                                if (ConnectionProfile.MatchVersionCategory(ioVIndex.DBVersion, DBVersionCategories.PreSQL2005))
                                {
                                    ioVIndex.IncludedColumns.Clear();
                                }
                            }
                        }
                        //Always refresh unused Tables list if change version
                        AffectedIndexes.Add(ioVIndex);

                    }
                    break;
                default:
                    // Change types without a case of their own still return aIO as modified, so
                    // its error state is cleared below.
                    modifiedIO = aIO;
                    AffectedIndexes = null;
                    break;
            }

            if (modifiedIO != null)
            {
                // Clearing both ActualError and ErrorMessage keeps the flag and the message
                // consistent for the returned index.
                modifiedIO.IndexStatus = modifiedIO.IndexStatus.Unset(TIndexStatus.ActualError);
                modifiedIO.ErrorMessage = null;
            }
        }

        /// <summary>
        /// find all Indexes from availableIndexes that have the same table columns order as the given Index
        /// </summary>
        /// <param name="aIO"></param>
        /// <returns></returns>
        private List<TIndexObject> GetAllAvailIndexesWithSameColumnOrder(TIndexObject aIO)
        {
            // Scans the whole list, so the stored copy of aIO itself is included whenever it
            // matches. PanIndexStatusUpdate relies on this when it checks for a count of 1 or 2.
            List<TIndexObject> ret = new List<TIndexObject>();
            foreach (TIndexObject io in FAvailableIndexObjectsList)
            {
                if (TTableObject.HasSameColumnOrder(io.TableObject, aIO.TableObject) && HasSameIncludeColumns(io, aIO))
                {
                    ret.Add(io);
                }
            }
            return ret;
        }
        //include columns are part of the match conditions
        private bool HasSameIncludeColumns(TIndexObject aIO, TIndexObject bIO)
        {
            bool ret = true;
            // Only the first argument's version is checked. In
            // GetAllAvailIndexesWithSameColumnOrder that argument is the list entry, not the index
            // being tested.
            if (ConnectionProfile.MatchVersionCategory(aIO.DBVersion, DBVersionCategories.PreSQL2005))
            {
                ret = true;   //SQL 2000 system doest support include columns.
            }
            else if (aIO.IncludedColumns.Count != bIO.IncludedColumns.Count)
            {
                ret = false;
            }
            else if (aIO.IncludedColumns.Count == 0)
            {
                ret = true;   //both has no include columns
            }
            else
            {
                // Order is ignored once the counts are equal: [a, b] against [b, a] matches.
                foreach (string item in aIO.IncludedColumns)
                {
                    if (!bIO.IncludedColumns.Contains(item))
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        private List<string> ToColumnNamesList(List<TIndexColumn> ics)
        {
            // Column order is preserved, which the column-order query depends on.
            List<string> list = new List<string>(ics.Count);
            foreach (TIndexColumn ic in ics)
            {
                list.Add(ic.Name);
            }
            return list;
        }

        private bool MatchExistingIndexColumnOrder(string aSessionID,TIndexObject aIO)
        {
            // Asks the connection's table info whether an existing database index on this table
            // has the same column order. The signature fits the MatchWithQuery delegate that
            // PanIndexStatusUpdate takes.
            return FConnectionTablesInfo.MatchIndexColumnOrder(aSessionID, FConnectionProfile,aIO.TableObject.Database, aIO.TableObject.Schema
                    , aIO.TableObject.Name, ToColumnNamesList(aIO.TableObject.Columns));
        }

        private void ColumnChangePanIndexStatusUpdate(TIndexObject IndexOldValue, TIndexObject TheIndex, bool Deleted,
                        out TIndexObject modifiedIO, out List<TIndexObject> AffectedIndexes)
        {
            //two condition to run it the old value and new value is different or deleted.
            bool columnsChanged = IndexOldValue == null || TheIndex == null
                                    || !TTableObject.HasSameColumnOrder(IndexOldValue.TableObject, TheIndex.TableObject)
                                     || !TIndexObject.HasSameIncludeColumns(IndexOldValue, TheIndex) 
                                    ;
            // The new value is checked only when it has columns and no duplicate column, since
            // SameColumn was set earlier by AffectedIndexesStatus. SameColumnOrder is the flag
            // this pass maintains.
            PanIndexStatusUpdate(IndexOldValue, TheIndex, Deleted,
                                 columnsChanged,
                                 IndexOldValue != null && IndexOldValue.TableObject.Columns.Count > 0, // cannot check SQL index whose column list is unknown now
                                 TheIndex != null && TheIndex.TableObject.Columns.Count > 0 && !TheIndex.IndexStatus.Is(TIndexStatus.SameColumn), // cannot check SQL index whose column list is unknown now
                                 GetAllAvailIndexesWithSameColumnOrder,
                                 MatchExistingIndexColumnOrder,
                                 TIndexStatus.SameColumnOrder, out modifiedIO, out AffectedIndexes);
        }

        /// <summary>
        /// Works in three steps. First it finds the one other index that loses a shared match
        /// because of the change. Then it decides whether the new value now collides with
        /// something. Finally it sets or clears aStatus on the new value and returns clones of
        /// other indexes whose flag flips. Matching rules and the flag come from the delegates and
        /// aStatus, so one routine serves both name and column order.
        /// </summary>
        private void PanIndexStatusUpdate(TIndexObject aIndexOldValue, TIndexObject aIndexNewValue, bool aDeletedAlready,
                                bool aChanged, bool aCheckOldValue, bool aCheckNewValue,
                                MatchAvailIndex aMatchAvailIndex, MatchWithQuery aMatchWithQuery, TIndexStatus aStatus,
                                out TIndexObject ModifyIO, out List<TIndexObject> OtherIndexesChangeStatus)
        {
            //here we assume who want to invoke has given an index processed by CheckExistingIO. it always return non-null value
            
            ModifyIO = null;
            // Set only when exactly one other list index used to share the old value, so that
            // index becomes unique after the change.
            TIndexObject OtherReferenceBeforeModify = null; // reference count is supposed to be 1 from 2, if it has this kind of situation as column changed.

            if (aIndexOldValue != null)
            {
                if (aChanged) //the new index different column orders,or deleted
                {
                    if (aCheckOldValue) //on demand to check old status 
                    {
                        List<TIndexObject> another = aMatchAvailIndex(aIndexOldValue);
                        // The expected count depends on whether the old entry is still in the
                        // list. Before a delete it is, so 2 means the old entry plus one other;
                        // after a delete it is gone, so 1 means one other. Example: A and B share
                        // a column order, A changes, another = [A, B], and with no database match
                        // B's clone has the flag cleared. A matching database index keeps B
                        // flagged.
                        if (another.Count == (aDeletedAlready ? 1 : 2) && !
                            aMatchWithQuery(FSessionID, aIndexOldValue))
                        {
                            foreach (TIndexObject io in another)
                            {
                                if (io.ID != aIndexOldValue.ID)
                                {
                                    OtherReferenceBeforeModify = io;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            bool newValueShouldBeUnCertain = false; // reference count is supposed to be 2 from 1, if it has this kind of situation as column changed.
            TIndexObject OtherReferenceAfterModify = null;
            if (aIndexNewValue != null)
            {
                if (aChanged)
                {
                    if (aCheckNewValue)
                    {
                        List<TIndexObject> another = aMatchAvailIndex(aIndexNewValue);
                        // When the entry was already deleted, one is added so the total counts the
                        // new value the same way as the non-deleted case.
                        int total = aDeletedAlready ? (another.Count + 1) : another.Count;
                        switch (total)
                        {
                            // No other list index matches, so the new value is flagged only if an
                            // existing database index matches it.
                            case 0:
                                //either same column set on existing index(uncertain) or none
                                newValueShouldBeUnCertain = aMatchWithQuery(FSessionID, aIndexNewValue);
                                break;
                            // Exactly one match: the new value is flagged, and that other index,
                            // which is not the same ID, is returned with the flag set because it
                            // now has a partner.
                            case 1:
                                //either same columns on existing one index object(uncertain), or the new column set is reusable index
                                newValueShouldBeUnCertain = true;
                                foreach (TIndexObject io in another)
                                {
                                    if (io.ID != aIndexNewValue.ID)
                                    {
                                        OtherReferenceAfterModify = io;
                                        break;
                                    }
                                }
                                break;
                            default:
                                //either same columns on multiple index objects (uncertain) or none at all.
                                newValueShouldBeUnCertain = true;
                                break;
                        }
                    }
                 }
            }
            // The returned list is never null, even when nothing changes; the Delete merge in
            // AffectedIndexesStatus relies on this.
            OtherIndexesChangeStatus = new List<TIndexObject>();
            if (aIndexNewValue != null)
            {
                if (aChanged)
                {
                    // The flag is rewritten only when the compared property changed. An unchanged
                    // name or column order keeps its previous flag.
                    if (newValueShouldBeUnCertain)
                    {
                        aIndexNewValue.IndexStatus = aIndexNewValue.IndexStatus.Set(aStatus); 
                    }
                    else
                    {
                        aIndexNewValue.IndexStatus = aIndexNewValue.IndexStatus.Unset(aStatus);
                    }
                }
                // The new value is returned as modified even when nothing changed, and it is null
                // only when aIndexNewValue is null.
                ModifyIO = aIndexNewValue;
            }

            if (OtherReferenceBeforeModify != null)
            {
                // The status change goes on the Clone() result, and that clone is what the caller
                // receives in OtherIndexesChangeStatus.
                OtherReferenceBeforeModify = OtherReferenceBeforeModify.Clone();
                OtherReferenceBeforeModify.IndexStatus = OtherReferenceBeforeModify.IndexStatus.Unset(aStatus);
                OtherIndexesChangeStatus.Add(OtherReferenceBeforeModify);
            }
            if (OtherReferenceAfterModify != null)
            {
                OtherReferenceAfterModify = OtherReferenceAfterModify.Clone();
                OtherReferenceAfterModify.IndexStatus = OtherReferenceAfterModify.IndexStatus.Set(aStatus);
                OtherIndexesChangeStatus.Add(OtherReferenceAfterModify);
            }
        }

        private bool HasSameName(TIndexObject A, TIndexObject B)
        {
            // The table name is not compared, so two indexes with the same name in the same
            // database and schema match even on different tables. Comparison uses == and is
            // case-sensitive.
            return A.TableObject.Database == B.TableObject.Database
                    && A.TableObject.Schema == B.TableObject.Schema
                    && A.Name == B.Name;
        }

        /// <summary>
        /// find all Indexes from availableIndexes whose name, database and schema are same as the given one
        /// </summary>
        /// <param name="aIO"></param>
        /// <returns></returns>
        private List<TIndexObject> GetAvailableIndexesWithSameName(TIndexObject aIO)
        {
            List<TIndexObject> ret = new List<TIndexObject>();
            // The stored copy of the given index is also collected when its name still matches.
            foreach (TIndexObject io in FAvailableIndexObjectsList)
            {
                if (HasSameName(io, aIO))
                {
                    ret.Add(io);
                }
            }
            return ret;
        }

        private bool MatchExistingIndexName(string aSessionID,TIndexObject io)
        {
            // Asks the connection's table info whether the database already holds an index with
            // this name in the same database and schema.
            return FConnectionTablesInfo.MatchIndexName(FConnectionProfile,io.TableObject.Database, io.TableObject.Schema, io.Name);
        }

        private void NameChangePanIndexStatusUpdate(TIndexObject IndexOldValue, TIndexObject TheIndex, bool Deleted,
                        out TIndexObject modifiedIO, out List<TIndexObject> AffectedIndexes)
        {
            // Names are always checkable, so both check flags are true. The name counts as changed
            // when either side is null or database, schema or name differ.
            PanIndexStatusUpdate(IndexOldValue, TheIndex, Deleted,
                                 IndexOldValue == null || TheIndex == null || !HasSameName(IndexOldValue, TheIndex),
                                 true, true,
                                 GetAvailableIndexesWithSameName,
                                 MatchExistingIndexName,
                                 TIndexStatus.SameObjectName, out modifiedIO, out AffectedIndexes);
        }

        #endregion

        #region Modify Index Name

        private void repositoryItemTextEditRefIndexName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The focused row is edited through a clone, so the grid's own object is untouched
            // until IndexModify accepts the change.
            TIndexObject CurrentValue = CurrentIdxGridView.GetRow(CurrentIdxGridView.FocusedRowHandle) as TIndexObject;
            if (CurrentValue != null)
            {
                TIndexObject IndexBeingChanged = CurrentValue.Clone();
                string NewName = ((sender as TextEdit)).Text;
                // A blank or whitespace-only name cancels validation, which keeps the editor open.
                // A non-blank name is stored as typed, without trimming.
                if (string.IsNullOrEmpty(NewName.Trim()))
                {
                    e.Cancel = true;
                    return;
                }
                IndexBeingChanged.Name = NewName;
                IndexBeingChanged.RenamedByUser = true;
                // The Name check runs the rename matchers in AffectedIndexesStatus. The validation
                // callback and EnDisable run only when IndexModify reports success.
                if (IndexModify(IndexBeingChanged, IndexModifyStatusCheck.Name))
                {
                    OnValidatingIndexName?.Invoke();
                    EnDisable();
                }
            }
        }
        #endregion

        #region Virtual Indexes Rich Text Preview

        private void advBandedViewAvailIndex_CustomDrawRowPreview(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            // Both banded views hand their row preview to CustomDrawRichPreviewSection together
            // with their own grid control.
            CustomDrawRichPreviewSection(grdAvailableIndexes, advBandedViewAvailIndex, e);
        }

        private void advBandedViewRefIndex_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)
        {
            CustomDrawRichPreviewSection(gridcontrolIndex, advBandedViewRefIndex, e);
        }
        #endregion
    }
}
