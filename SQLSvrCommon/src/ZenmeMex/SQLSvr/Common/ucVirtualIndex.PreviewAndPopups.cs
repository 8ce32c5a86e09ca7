/*
 * Hosts the index editor's grid previews, popups and link handlers. Index rows are shown as
 * rich-text previews. Row heights are measured through caches keyed by row width and by index
 * object, and drawing uses cached view infos keyed by focus and index object. Most user edits
 * (included columns, sort order, advanced options, DB version conversion) rebuild an index object
 * from the UI with UIToIndexObject and pass it to IndexModify or IndexModifyUpdate. The three
 * events keep their handlers in the fields bt, bu and bv, which are swapped lock-free so that
 * subscribing from several threads loses no handler.
 */
namespace ZenmeMex.SQLSvr.Common
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using ZenmeMex.Common;
    using ZenmeMex.MessageBox;
    using ZenmeMex.SQLSvr.Business.Common;
    using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl
    {
        // Events
        public event IndexEventMultipleReturn OnIndexCommand
        {
            // Lock-free subscribe: the code combines the handler with a snapshot of bt and swaps
            // the result in only if bt still equals that snapshot. If another thread changed bt in
            // between, CompareExchange returns the newer value and the loop retries with it.
            add
            {
                IndexEventMultipleReturn single = this.bt;
                while (true)
                {
                    IndexEventMultipleReturn multipleReturn;
                    IndexEventMultipleReturn multipleReturn3 = (IndexEventMultipleReturn) Delegate.Combine(multipleReturn = single, value);
                    single = Interlocked.CompareExchange<IndexEventMultipleReturn>(ref this.bt, multipleReturn3, multipleReturn);
                    if (ReferenceEquals(single, multipleReturn))
                    {
                        return;
                    }
                }
            }
            // Mirrors add, using Delegate.Remove. Removing a handler that was never added leaves
            // the list unchanged, and the swap still succeeds.
            remove
            {
                IndexEventMultipleReturn single = this.bt;
                while (true)
                {
                    IndexEventMultipleReturn multipleReturn;
                    IndexEventMultipleReturn multipleReturn3 = (IndexEventMultipleReturn) Delegate.Remove(multipleReturn = single, value);
                    single = Interlocked.CompareExchange<IndexEventMultipleReturn>(ref this.bt, multipleReturn3, multipleReturn);
                    if (ReferenceEquals(single, multipleReturn))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern over the field bu.
        /// </summary>
        public event voidvoid OnConnectClick
        {
            add
            {
                voidvoid evoid = this.bu;
                while (true)
                {
                    voidvoid evoid2;
                    voidvoid evoid4 = (voidvoid) Delegate.Combine(evoid2 = evoid, value);
                    evoid = Interlocked.CompareExchange<voidvoid>(ref this.bu, evoid4, evoid2);
                    if (ReferenceEquals(evoid, evoid2))
                    {
                        return;
                    }
                }
            }
            remove
            {
                voidvoid evoid = this.bu;
                while (true)
                {
                    voidvoid evoid2;
                    voidvoid evoid4 = (voidvoid) Delegate.Remove(evoid2 = evoid, value);
                    evoid = Interlocked.CompareExchange<voidvoid>(ref this.bu, evoid4, evoid2);
                    if (ReferenceEquals(evoid, evoid2))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern over the field bv; hplGetPlan_Click raises it.
        /// </summary>
        public event voidvoid OnGetPlanClick
        {
            add
            {
                voidvoid evoid = this.bv;
                while (true)
                {
                    voidvoid evoid2;
                    voidvoid evoid4 = (voidvoid) Delegate.Combine(evoid2 = evoid, value);
                    evoid = Interlocked.CompareExchange<voidvoid>(ref this.bv, evoid4, evoid2);
                    if (ReferenceEquals(evoid, evoid2))
                    {
                        return;
                    }
                }
            }
            remove
            {
                voidvoid evoid = this.bv;
                while (true)
                {
                    voidvoid evoid2;
                    voidvoid evoid4 = (voidvoid) Delegate.Remove(evoid2 = evoid, value);
                    evoid = Interlocked.CompareExchange<voidvoid>(ref this.bv, evoid4, evoid2);
                    if (ReferenceEquals(evoid, evoid2))
                    {
                        return;
                    }
                }
            }
        }

        // Methods
        private void advBandedViewAvailIndex_MeasurePreviewHeight(object sender, RowHeightEventArgs e)
        {
            // The preview height is taken from the band's visible width, so resizing the band
            // produces different wrap heights, which are cached per width.
            e.RowHeight = this.MeasurePreviewHeight(this.advBandedViewAvailIndex, e.RowHandle, this.gridBandAvailIndex.VisibleWidth);
        }

        private void advBandedViewRefIndex_MeasurePreviewHeight(object sender, RowHeightEventArgs e)
        {
            e.RowHeight = this.MeasurePreviewHeight(this.advBandedViewRefIndex, e.RowHandle, this.gridBandRefIndex.VisibleWidth);
        }

        /// <summary>
        /// Adds the focused column's name to FIncludedColumns, then rebuilds the index object from
        /// the UI, because IndexModify works on that rebuilt object and not on the list itself. The
        /// button stays disabled until other enable logic turns it back on.
        /// </summary>
        private void btnAddIncludeColumn_Click(object sender, EventArgs e)
        {
            ColumnIndexRelation row = this.grdViewAllColumns.GetRow(this.grdViewAllColumns.FocusedRowHandle) as ColumnIndexRelation;
            this.FIncludedColumns.Add(row.ColumnName);
            this.IndexModify(this.UIToIndexObject(), IndexModifyStatusCheck.Column);
            this.btnAddIncludeColumn.Enabled = false;
        }

        private void btnCardView_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeGridViewMode(ViewMode.CardView);
        }

        /// <summary>
        /// Refreshes the available-index data and the enabled state first, so the modal dialog
        /// opens at the mouse pointer showing current data.
        /// </summary>
        private void btnIndexAddAvail_Click(object sender, EventArgs e)
        {
            this.grdAvailableIndexes.RefreshDataSource();
            this.EnDisableAddAvailableIndex();
            frmAddAvailableIndex.Location = Control.MousePosition;
            frmAddAvailableIndex.ShowDialog();
        }

        private void btnPerformShowAdvanceOptions_Click(object sender, EventArgs e)
        {
            this.popupContainerEdit_AdvancedOptions.ShowPopup();
        }

        private void btnRemoveIncludeColumn_Click(object sender, EventArgs e)
        {
            // The include-column grid's rows are plain strings, so the focused row is the column
            // name itself.
            string item = this.gridViewIncludeColumn.GetFocusedRow() as string;
            this.FIncludedColumns.Remove(item);
            this.IndexModify(this.UIToIndexObject(), IndexModifyStatusCheck.Column);
        }

        private void btnTableView_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeGridViewMode(ViewMode.TableView);
        }

        /// <summary>
        /// The mode is stored before RefreshData and EnDisable run, because both may read
        /// FCurrentViewMode.
        /// </summary>
        private void ChangeGridViewMode(ViewMode aViewMode)
        {
            this.FCurrentViewMode = aViewMode;
            this.CurrentIdxGridView.RefreshData();
            this.EnDisable();
        }

        /// <summary>
        /// Only a link whose ID is "DBVersionConflictMsg_ID" converts indexes. It stamps the
        /// current DB version onto every available index object, then re-runs IndexModify with the
        /// DBVersion check. The bk callback is invoked for any link, whether or not a conversion
        /// happened.
        /// </summary>
        private void ConvertDBversionByClickHere(LinkClickedEventArgs aLinkClickedEvent)
        {
            QLinkClickedEventArgs args = aLinkClickedEvent as QLinkClickedEventArgs;
            if (args.LinkID == "DBVersionConflictMsg_ID")
            {
                foreach (TIndexObject indexObject in this.FAvailableIndexObjectsList)
                {
                    indexObject.DBVersion = this.FCurrentDBVersion;
                }
                this.IndexModify(this.UIToIndexObject(), IndexModifyStatusCheck.DBVersion);
            }
            if (this.bk != null)
            {
                this.bk();
            }
        }

        /// <summary>
        /// Paints a rich-text preview section itself. The background colour depends on whether the
        /// row is focused and whether the grid or view has focus. The RTF comes from the cached
        /// view info, laid out within the section bounds. Handled = true stops the grid from also
        /// painting its default preview over it.
        /// </summary>
        private static void CustomDrawRichPreviewSection(GridControl grid, AdvBandedGridView view, RowObjectCustomDrawEventArgs e)
        {
            System.Drawing.Color backgroundColor = GetBackgroundColor(e.RowHandle == view.FocusedRowHandle, grid.Focused || view.IsFocusedView);
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(backgroundColor), e.Bounds);
            TIndexObject row = view.GetRow(e.RowHandle) as TIndexObject;
            RichTextEditViewInfo info = EnsureRichTextViewInfoExist(e.RowHandle == view.FocusedRowHandle, row);
            info.CalcViewInfo(e.Graphics, MouseButtons.None, Control.MousePosition, e.Bounds);
            DevExpress.XtraEditors.Drawing.RichTextEditPainter.DrawRTF(info, e.Cache);
            e.Handled = true;
        }

        private void devExpressRichTextEdtNotes_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // "here#Link1" unlinks the focused index and "here#Link2" reloads the description
            // detail under a wait cursor. Any other link text does nothing.
            if (e.LinkText == "here#Link1")
            {
                this.IndexUnlink(this.GetFocusedIndexOjbect().ToIndexReference());
                return;
            }
            if (e.LinkText == "here#Link2")
            {
                base.Cursor = Cursors.WaitCursor;
                this.RefreshDescDetail();
                base.Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Two static caches keep separate view infos for focused rows (highlighted content) and
        /// other rows (normal content). On a miss, a word-wrapping view info is built and stored
        /// under a clone of the index object. Later hits are found through the dictionary's key
        /// equality, and the cached EditValue is not refreshed.
        /// </summary>
        private static RichTextEditViewInfo EnsureRichTextViewInfoExist(bool Focused, TIndexObject aIO)
        {
            Dictionary<TIndexObject, RichTextEditViewInfo> viewInfos = Focused ? DictHighlightRichTextEditViewInfo : DictNormalRichTextEditViewInfo;
            RichTextEditViewInfo viewInfo = null;
            if (!viewInfos.TryGetValue(aIO, out viewInfo))
            {
                viewInfo = new RichTextEditViewInfo(new RepositoryItemRichTextEdit());
                viewInfo.Appearance.Options.UseTextOptions = true;
                viewInfo.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
                viewInfo.EditValue = Focused ? aIO.DisplayedHighlightedIndexContent : aIO.DisplayedIndexContent;
                viewInfos[aIO.Clone()] = viewInfo;
            }
            return viewInfo;
        }

        /// <summary>
        /// Two-level cache: outer key is the width, inner key is the index object, using the
        /// IndexObjectRichTextDisplayer comparer. A width not yet seen replaces the whole outer
        /// dictionary, so only heights for the most recent width are kept. The inner cache is not
        /// split by focus, so the first height measured for an object serves both its focused and
        /// unfocused forms. Height is measured against max(MinimumHeight, control height).
        /// </summary>
        private int GetRichTextPostWordWrapHeight(bool Focused, System.Drawing.Graphics g, TIndexObject aIO, int aWidth)
        {
            Dictionary<TIndexObject, int> heightsByIndex;
            if (!DictRichTextHeight.TryGetValue(aWidth, out heightsByIndex))
            {
                heightsByIndex = new Dictionary<TIndexObject, int>(IndexObjectRichTextDisplayer);
                DictRichTextHeight = new Dictionary<int, Dictionary<TIndexObject, int>>();
                DictRichTextHeight[aWidth] = heightsByIndex;
            }
            int height = 0;
            if (!heightsByIndex.TryGetValue(aIO, out height))
            {
                height = EnsureRichTextViewInfoExist(Focused, aIO).GetViewer().GetEditorHeight(g, aWidth, Math.Max(MinimumHeight, base.Height), 1f);
                heightsByIndex[aIO.Clone()] = height;
            }
            return height;
        }

        /// <summary>
        /// Builds a string of Quest_Replace repeated length times; a length of 0 or less gives an
        /// empty string.
        /// </summary>
        private string GetSpaceReplaceString(int length)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                builder.Append(Quest_Replace);
            }
            return builder.ToString();
        }

        private void grdViewAllColumns_MouseLeave(object sender, EventArgs e)
        {
            this.HideToolTip();
        }

        /// <summary>
        /// Hit-testing uses the current mouse position converted to grid coordinates. The hint is
        /// shown only when the pointer reaches a different indexed row, so moving within the same
        /// row does not re-show it. A non-indexed row hides the hint, and hits outside data rows
        /// (negative handle) leave it as it is.
        /// </summary>
        private void grdViewAllColumns_MouseMove(object sender, MouseEventArgs e)
        {
            GridHitInfo info = this.grdViewAllColumns.CalcHitInfo(this.grdAllColumns.PointToClient(Control.MousePosition));
            if (info.RowHandle >= 0)
            {
                ColumnIndexRelation row = this.grdViewAllColumns.GetRow(info.RowHandle) as ColumnIndexRelation;
                if (row != null)
                {
                    if (row.IsIndexed)
                    {
                        if (!row.Equals(this.ObjectWhoseToolTipIsBeingShown))
                        {
                            this.ObjectWhoseToolTipIsBeingShown = row;
                            this.toolTipControllerMainlyForTableColumn.ShowHint(row.DisplayedText, row.DisplayedTitle, Control.MousePosition);
                        }
                    }
                    else
                    {
                        this.HideToolTip();
                    }
                }
            }
        }

        /// <summary>
        /// A double-click adds the column only when the Add button is enabled, so it follows the
        /// same enable rules as the button.
        /// </summary>
        private void grvTableColumn_DoubleClick(object sender, EventArgs e)
        {
            if (this.btnColumnAdd.Enabled)
            {
                this.AddSelectedTableColumnAsIndexedColumn();
            }
        }

        /// <summary>
        /// Both "add" buttons depend on the focused table column, so both are re-evaluated on every
        /// focus change.
        /// </summary>
        private void grvTableColumn_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.EnDisableAddTableColumn();
            this.EnDisableAddIncludeColomns();
        }

        private void hplGetPlan_Click(object sender, EventArgs e)
        {
            if (this.bv != null)
            {
                this.bv();
            }
        }

        private void hyperLinkViewColumn_Click(object sender, EventArgs e)
        {
            // The finally block restores the default cursor even if TryConnect throws.
            try
            {
                base.Cursor = Cursors.WaitCursor;
                this.TryConnect();
            }
            finally
            {
                base.Cursor = Cursors.Default;
            }
        }

        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            // Centres the title horizontally: a panel 300 wide with a label 100 wide puts the
            // label at x = 100.
            int x = (this.panel1.Size.Width - this.labelTitle.Width) / 2;
            this.labelTitle.Location = new Point(x, 0);
        }

        private void popupContainerEdit_AdvancedOptions_Closed(object sender, ClosedEventArgs e)
        {
            // Only a Normal close (the OK path) applies the edited options. Any other close mode
            // discards them.
            switch (e.CloseMode)
            {
                case PopupCloseMode.Normal:
                    this.IndexModifyUpdate(this.UIToIndexObject(), IndexModifyStatusCheck.Default);
                    return;
            }
        }

        private void popupContainerEdit_AdvancedOptions_Properties_MouseHover(object sender, EventArgs e)
        {
            // Takes a snapshot of the index as currently built from the UI before the options
            // popup is used.
            this.FCurrentFocusedIndexObject = this.UIToIndexObject();
        }

        private void popupContainerEdit_AdvancedOptions_Popup(object sender, EventArgs e)
        {
            TIndexObject objectOfEditing = this.GetFocusedIndexOjbect();
            // The options are locked (warning shown, editor and OK disabled) when the index has
            // the VersionConflict flag, or a DB version above the current one, or a DB version of
            // SqlOnAzure while the current version differs. In the locked state, the warning text
            // carries a link whose ID ConvertDBversionByClickHere recognises.
            if (((objectOfEditing.IndexStatus & TIndexStatus.VersionConflict) == TIndexStatus.VersionConflict) || ((objectOfEditing.DBVersion > this.FCurrentDBVersion) || ((objectOfEditing.DBVersion != this.FCurrentDBVersion) && (objectOfEditing.DBVersion == DBVersions.SqlOnAzure))))
            {
                this.pnlOptionsWarning.Visible = true;
                this.ucIdxAdvOptions.Enabled = false;
                this.popupContainerEdit_AdvancedOptions.CustomPopupForm.OkButton.Enabled = false;
                this.rchOptionsWarningMsg.RtfFormatWithLink(rsUserIndex.RTFOptionsWarning, new object[] { new RichEditLink(rsUserIndex.DBVersionConflictMsg_LinkText, "DBVersionConflictMsg_ID") });
            }
            else
            {
                this.pnlOptionsWarning.Visible = false;
                this.ucIdxAdvOptions.Enabled = true;
                this.popupContainerEdit_AdvancedOptions.CustomPopupForm.OkButton.Enabled = true;
            }
        }

        /// <summary>
        /// Runs before the popup opens. The options editor is initialised with the index's own DB
        /// version, or with the current DB version when the index's version is NotDefined, together
        /// with its options and the Unique checkbox.
        /// </summary>
        private void popupContainerEdit_AdvancedOptions_QueryPopUp(object sender, CancelEventArgs e)
        {
            TIndexObject focusedIndexOjbect = this.GetFocusedIndexOjbect();
            if (focusedIndexOjbect.DBVersion == DBVersions.NotDefined)
            {
                this.ucIdxAdvOptions.InitUcIndexAdvancedOptions(this.FCurrentDBVersion, focusedIndexOjbect.Options, this.chkUnique.Checked);
            }
            else
            {
                this.ucIdxAdvOptions.InitUcIndexAdvancedOptions(focusedIndexOjbect.DBVersion, focusedIndexOjbect.Options, this.chkUnique.Checked);
            }
            // Height is the editor's expected height plus 5 plus the panel's vertical padding; for
            // example, 200 + 5 + (4 + 4) = 213.
            this.devExpressPopupContainerOptions.Height = (this.ucIdxAdvOptions.OptionWindowExpectHeight + 5) + (this.pnlIdxAdvOptions.Padding.Top + this.pnlIdxAdvOptions.Padding.Bottom);
            // Uses the same lock condition as the Popup handler, so the warning panel's height is
            // reserved exactly when that panel will be visible.
            if (((focusedIndexOjbect.IndexStatus & TIndexStatus.VersionConflict) == TIndexStatus.VersionConflict) || ((focusedIndexOjbect.DBVersion > this.FCurrentDBVersion) || ((focusedIndexOjbect.DBVersion != this.FCurrentDBVersion) && (focusedIndexOjbect.DBVersion == DBVersions.SqlOnAzure))))
            {
                this.devExpressPopupContainerOptions.Height += this.pnlOptionsWarning.Height;
            }
            // Scales the final height for the control's DPI factor, rounding up.
            this.devExpressPopupContainerOptions.Height = ZenmeMex.MessageBox.DPI.Scale(this.devExpressPopupContainerOptions.Height, base.QAutoScaleFactor, ZenmeMex.MessageBox.BoundsScale.IntegerCeilingScale);
        }

        /// <summary>
        /// Asks IndexAdd for one new index, without passing aIndexObject, and copies the
        /// engine-assigned identity onto aIndexObject. More than one result throws; a null result
        /// leaves aIndexObject untouched.
        /// </summary>
        public void ManualCreateIndex(TIndexObject aIndexObject)
        {
            List<TIndexObject> createdIndexes = this.IndexAdd(TAction.NewIndex, null);
            if ((createdIndexes != null) && (createdIndexes.Count > 1))
            {
                throw new Exception("ManualCreateIndex function cannot get more than 1 index from engine.");
            }
            if (createdIndexes != null)
            {
                // Bracketed identifiers are stripped from the index, database, schema, table,
                // column and included-column names. The index name is then overwritten with the
                // engine's name below.
                if (aIndexObject.IsNameBracketed)
                {
                    aIndexObject.Name = SQLSvr.Business.Common.TDBAccessHelper.UnBracketString(aIndexObject.Name);
                    aIndexObject.TableObject.Database = SQLSvr.Business.Common.TDBAccessHelper.UnBracketString(aIndexObject.TableObject.Database);
                    aIndexObject.TableObject.Schema = SQLSvr.Business.Common.TDBAccessHelper.UnBracketString(aIndexObject.TableObject.Schema);
                    aIndexObject.TableObject.Name = SQLSvr.Business.Common.TDBAccessHelper.UnBracketString(aIndexObject.TableObject.Name);
                    for (int i = 0; i < aIndexObject.TableObject.Columns.Count; i++)
                    {
                        aIndexObject.TableObject.Columns[i].Name = SQLSvr.Business.Common.TDBAccessHelper.UnBracketString(aIndexObject.TableObject.Columns[i].Name);
                    }
                    for (int j = 0; j < aIndexObject.IncludedColumns.Count; j++)
                    {
                        aIndexObject.IncludedColumns[j] = SQLSvr.Business.Common.TDBAccessHelper.UnBracketString(aIndexObject.IncludedColumns[j]);
                    }
                }
                aIndexObject.ID = createdIndexes[0].ID;
                aIndexObject.Name = createdIndexes[0].Name;
                aIndexObject.IndexReferenceCount = createdIndexes[0].IndexReferenceCount;
                // Scenario references are replaced only when the created index has at least one;
                // otherwise the existing list is kept.
                if (createdIndexes[0].ReferenceByScenarios.Count > 0)
                {
                    aIndexObject.ReferenceByScenarios.Clear();
                    foreach (int scenario in createdIndexes[0].ReferenceByScenarios)
                    {
                        aIndexObject.ReferenceByScenarios.Add(scenario);
                    }
                }
                if (aIndexObject.DBVersion == DBVersions.NotDefined)
                {
                    aIndexObject.DBVersion = this.FCurrentDBVersion;
                }
                this.IndexModifyUpdate(aIndexObject, IndexModifyStatusCheck.Column);
            }
        }

        /// <summary>
        /// Each call creates a Graphics for measurement and disposes it. The focused row is
        /// measured with its highlighted content. cellWidthOffset widens the measuring width, and
        /// rowHeightOffset is added to the result.
        /// </summary>
        private int MeasurePreviewHeight(AdvBandedGridView view, int index, int width)
        {
            TIndexObject row = view.GetRow(index) as TIndexObject;
            using (System.Drawing.Graphics graphics = base.CreateGraphics())
            {
                return (this.GetRichTextPostWordWrapHeight(index == view.FocusedRowHandle, graphics, row, width + cellWidthOffset) + rowHeightOffset);
            }
        }

        /// <summary>
        /// Walks FReplaceStringList from last to first, replacing each entry with an escaped
        /// placeholder " \{n\}". Here n is the entry's length divided by the length of "$quest$",
        /// minus one; a 21-character entry gives 21 / 7 - 1 = 2.
        /// </summary>
        private string ReplaceTextToIndex(string aRtf)
        {
            string result = aRtf;
            for (int i = this.FReplaceStringList.Count - 1; i >= 0; i--)
            {
                string replaceLength = this.FReplaceStringList[i];
                string placeholder = " \\{" + (((replaceLength.Length / "$quest$".Length) - 1)).ToString() + "\\}";
                result = result.Replace(replaceLength, placeholder);
            }
            // Ensures the RTF ends with "\par\par}" by removing the last "}" and appending that
            // ending. If the text has no "}" at all, Remove receives -1 and throws
            // ArgumentOutOfRangeException.
            int length = result.LastIndexOf(@"\par\par}");
            if (length < 0)
            {
                result = result.Remove(result.LastIndexOf("}"), 1) + @"\par\par}";
            }
            return result;
        }

        private void repositoryItemLookUpEditSortOrder_EditValueChanged(object sender, EventArgs e)
        {
            // The edit is applied only while DuringSystemChangeOption is 0; while it is nonzero,
            // value changes are ignored.
            if (this.DuringSystemChangeOption == 0)
            {
                TIndexColumn focusedRow = this.gridViewIndexedColumn.GetFocusedRow() as TIndexColumn;
                LookUpEdit edit = sender as LookUpEdit;
                focusedRow.Order = (TColumnOrder) edit.EditValue;
                this.IndexModify(this.UIToIndexObject(), IndexModifyStatusCheck.Column);
            }
        }

        private void rchIdxStatusMsg_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Closes the status-details popup before the conversion runs.
            this.popupContainerControl_IndexStatusDetails.ClosePopupByOwnerEdit();
            this.ConvertDBversionByClickHere(e);
        }

        private void rchOptionsWarningMsg_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Closes the options popup before converting.
            this.devExpressPopupContainerOptions.ClosePopupByOwnerEdit();
            this.ConvertDBversionByClickHere(e);
        }

        /// <summary>
        /// Supplies tooltips for index rows in both index grids, showing the index type and options
        /// under a fixed title. Off-row hits, other views and other controls leave e.Info
        /// unchanged.
        /// </summary>
        private void toolTipForIndexList_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ToolTipControlInfo info = null;
            if ((e.SelectedControl == this.gridcontrolIndex) || (e.SelectedControl == this.grdAvailableIndexes))
            {
                GridControl selectedControl = (GridControl) e.SelectedControl;
                GridView view = selectedControl.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null)
                {
                    return;
                }
                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.RowHandle >= 0)
                {
                    TIndexObject row = view.GetRow(info2.RowHandle) as TIndexObject;
                    if (row != null)
                    {
                        string displayedOptions = row.DisplayedType + "\r\n" + row.DisplayedOptions;
                        info = new ToolTipControlInfo(row, displayedOptions, rsUserIndex.IndexSetting_Title);
                    }
                }
            }
            if (info != null)
            {
                e.Info = info;
            }
        }
    }
}
