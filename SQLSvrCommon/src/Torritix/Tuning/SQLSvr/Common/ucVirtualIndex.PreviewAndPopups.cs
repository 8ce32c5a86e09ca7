/*
 * Part of the ucVirtualIndex user control that measures and paints rich-text preview rows for two
 * banded index grids, and handles the advanced-options popup, links, tooltips and buttons. Row
 * heights and RichTextEditViewInfo objects are cached per index object, so measuring and drawing a
 * row reuse the same prepared content. Most user edits rebuild an index object from the UI with
 * UIToIndexObject and pass it to IndexModify or IndexModifyUpdate with an IndexModifyStatusCheck
 * value. The options popup is sized in QueryPopUp and then enabled or locked in Popup, by the same
 * database-version conflict test in both. Further members turn replacement runs in RTF into
 * numbered placeholders and fill a caller's index object with the engine's data in
 * ManualCreateIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLSvr.Common
{
    public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl
    {
        /// <summary>
        /// Returns the wrapped height of an index's rich text at a given width, from a two-level
        /// cache (width, then index object) to avoid repeated editor measurement.
        /// </summary>
        private int GetRichTextPostWordWrapHeight(bool Focused, Graphics g, TIndexObject aIO, int aWidth)
        {
            Dictionary<TIndexObject, int> heightsByIndex;
            // On a width miss the whole outer dictionary is replaced, so only heights for the
            // latest width are kept; a resize clears entries for every other width.
            if (!DictRichTextHeight.TryGetValue(aWidth, out heightsByIndex))
            {
                DictRichTextHeight = new Dictionary<int, Dictionary<TIndexObject, int>>();
                // The inner dictionary compares keys with IndexObjectRichTextDisplayer, so it
                // matches index objects by that comparer's rules rather than by reference.
                heightsByIndex = new Dictionary<TIndexObject, int>(IndexObjectRichTextDisplayer);
                DictRichTextHeight[aWidth] = heightsByIndex;
            }

            int height;
            if (!heightsByIndex.TryGetValue(aIO, out height))
            {
                // The measurement uses the view info for the focused or normal content, with the
                // larger of MinimumHeight and Height as the height bound. The cache key ignores
                // focus, so whichever state is measured first sets the stored height.
                height = EnsureRichTextViewInfoExist(Focused, aIO).GetViewer().GetEditorHeight(g, aWidth, Math.Max(MinimumHeight, Height), 1f);
                // A clone is stored as the key, so later changes to aIO cannot alter a key already
                // in the dictionary.
                heightsByIndex[aIO.Clone()] = height;
            }
            return height;
        }

        /// <summary>
        /// Returns the cached view info for an index object, keeping focused (highlighted content)
        /// and unfocused (plain content) versions in separate static dictionaries.
        /// </summary>
        private static RichTextEditViewInfo EnsureRichTextViewInfoExist(bool Focused, TIndexObject aIO)
        {
            Dictionary<TIndexObject, RichTextEditViewInfo> viewInfos = Focused ? DictHighlightRichTextEditViewInfo : DictNormalRichTextEditViewInfo;
            RichTextEditViewInfo viewInfo = null;
            if (!viewInfos.TryGetValue(aIO, out viewInfo))
            {
                viewInfo = new RichTextEditViewInfo(new RepositoryItemRichTextEdit());
                viewInfo.Appearance.Options.UseTextOptions = true;
                // NoWrap is set on the appearance. Wrapping and height come from the width passed
                // to GetEditorHeight or the bounds passed to CalcViewInfo.
                viewInfo.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
                viewInfo.EditValue = Focused ? aIO.DisplayedHighlightedIndexContent : aIO.DisplayedIndexContent;
                // Keyed by a clone for the same reason as the height cache. The EditValue is fixed
                // when the entry is created, so later content changes on an equal key reuse the
                // old text.
                viewInfos[aIO.Clone()] = viewInfo;
            }
            return viewInfo;
        }

        /// <summary>
        /// Combines the cached text height with the grid's layout offsets. For example, a 300-pixel
        /// band with a cellWidthOffset of -10 measures at 290, and rowHeightOffset is then added to
        /// the result.
        /// </summary>
        private int MeasurePreviewHeight(AdvBandedGridView view, int index, int width)
        {
            TIndexObject indexObject = view.GetRow(index) as TIndexObject;
            // A Graphics from the control is needed for measurement and is disposed as soon as the
            // height is known.
            using (Graphics g = CreateGraphics())
            {
                return GetRichTextPostWordWrapHeight(index == view.FocusedRowHandle, g, indexObject, width + cellWidthOffset) + rowHeightOffset;
            }
        }

        private void advBandedViewAvailIndex_MeasurePreviewHeight(object sender, RowHeightEventArgs e)
        {
            // The band's visible width is the preview width, so preview heights follow the band as
            // it is resized.
            e.RowHeight = MeasurePreviewHeight(advBandedViewAvailIndex, e.RowHandle, gridBandAvailIndex.VisibleWidth);
        }

        private void advBandedViewRefIndex_MeasurePreviewHeight(object sender, RowHeightEventArgs e)
        {
            e.RowHeight = MeasurePreviewHeight(advBandedViewRefIndex, e.RowHandle, gridBandRefIndex.VisibleWidth);
        }

        /// <summary>
        /// Paints a preview row itself: background first, then the same cached view info used for
        /// measuring, so the drawn text matches the measured height.
        /// </summary>
        private static void CustomDrawRichPreviewSection(GridControl grid, AdvBandedGridView view, RowObjectCustomDrawEventArgs e)
        {
            // The colour depends on whether this row is focused and whether the grid or view
            // currently has focus.
            Color backColor = GetBackgroundColor(e.RowHandle == view.FocusedRowHandle, grid.Focused || view.IsFocusedView);
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(backColor), e.Bounds);

            TIndexObject indexObject = view.GetRow(e.RowHandle) as TIndexObject;
            RichTextEditViewInfo viewInfo = EnsureRichTextViewInfoExist(e.RowHandle == view.FocusedRowHandle, indexObject);
            // CalcViewInfo lays the RTF out for this row's bounds before painting.
            viewInfo.CalcViewInfo(e.Graphics, MouseButtons.None, Control.MousePosition, e.Bounds);
            RichTextEditPainter.DrawRTF(viewInfo, e.Cache);
            // Handled stops the grid from drawing its default preview over the custom content.
            e.Handled = true;
        }

        private void popupContainerEdit_AdvancedOptions_Closed(object sender, ClosedEventArgs e)
        {
            // Only a Normal close (OK) applies the popup's options. Any other close mode leaves
            // the index unchanged.
            if (e.CloseMode == PopupCloseMode.Normal)
            {
                IndexModifyUpdate(UIToIndexObject(), IndexModifyStatusCheck.Default);
            }
        }

        private void popupContainerEdit_AdvancedOptions_Properties_MouseHover(object sender, EventArgs e)
        {
            // Captures the UI state as an index object when the pointer hovers over the options
            // editor.
            FCurrentFocusedIndexObject = UIToIndexObject();
        }

        private void popupContainerEdit_AdvancedOptions_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Prepares the options control before the popup opens. An index with an Unknown
            // DBVersion is shown with the current connection's version.
            TIndexObject indexObject = GetFocusedIndexOjbect();
            if (indexObject.DBVersion == DBVersions.Unknown)
            {
                ucIdxAdvOptions.InitUcIndexAdvancedOptions(FCurrentDBVersion, indexObject.Options, chkUnique.Checked);
            }
            else
            {
                ucIdxAdvOptions.InitUcIndexAdvancedOptions(indexObject.DBVersion, indexObject.Options, chkUnique.Checked);
            }

            // Height is the options control's expected height plus 5 plus the panel's vertical
            // padding. For example, 200 with 4+4 padding gives 213 before the warning and DPI
            // steps.
            devExpressPopupContainerOptions.Height = ucIdxAdvOptions.OptionWindowExpectHeight + 5 + pnlIdxAdvOptions.Padding.Top + pnlIdxAdvOptions.Padding.Bottom;
            // The warning applies if the index is flagged VersionConflict, targets a higher
            // version than the current one, or is SQLAzure while the current version differs.
            // Popup repeats this test, so the two must change together.
            if ((indexObject.IndexStatus & TIndexStatus.VersionConflict) == TIndexStatus.VersionConflict
                || (int)indexObject.DBVersion > (int)FCurrentDBVersion
                || (indexObject.DBVersion != FCurrentDBVersion && indexObject.DBVersion == DBVersions.SQLAzure))
            {
                devExpressPopupContainerOptions.Height += pnlOptionsWarning.Height;
            }
            // Scaling is applied last, after the warning height is added, so the whole logical
            // height is scaled once.
            devExpressPopupContainerOptions.Height = DPI.Scale(devExpressPopupContainerOptions.Height, QAutoScaleFactor, BoundsScale.Height);
        }

        private void popupContainerEdit_AdvancedOptions_Popup(object sender, EventArgs e)
        {
            TIndexObject indexObject = GetFocusedIndexOjbect();
            CustomBlobPopupForm popupForm = (CustomBlobPopupForm)popupContainerEdit_AdvancedOptions.CustomPopupForm;
            if ((indexObject.IndexStatus & TIndexStatus.VersionConflict) == TIndexStatus.VersionConflict
                || (int)indexObject.DBVersion > (int)FCurrentDBVersion
                || (indexObject.DBVersion != FCurrentDBVersion && indexObject.DBVersion == DBVersions.SQLAzure))
            {
                // In the conflict case the options and the OK button are disabled, and the
                // warning's link offers conversion, handled by ConvertDBversionByClickHere through
                // rchOptionsWarningMsg_LinkClicked.
                pnlOptionsWarning.Visible = true;
                ucIdxAdvOptions.Enabled = false;
                popupForm.OkButton.Enabled = false;
                rchOptionsWarningMsg.RtfFormatWithLink(rsUserIndex.RTFOptionsWarning, new object[] { new RichEditLink(rsUserIndex.DBVersionConflictMsg_LinkText, C_DBVersionConflictMsg_LinkID) });
                return;
            }

            // Without a conflict, visibility and enabled states are reset, since a previous popup
            // may have locked them.
            pnlOptionsWarning.Visible = false;
            ucIdxAdvOptions.Enabled = true;
            popupForm.OkButton.Enabled = true;
        }

        private void btnIndexAddAvail_Click(object sender, EventArgs e)
        {
            // The grid data and the add-button state are refreshed before the modal dialog opens
            // at the mouse position.
            grdAvailableIndexes.RefreshDataSource();
            EnDisableAddAvailableIndex();
            frmAddAvailableIndex.Location = MousePosition;
            frmAddAvailableIndex.ShowDialog();
        }

        private void hplGetPlan_Click(object sender, EventArgs e)
        {
            // Invokes subscribers registered through OnGetPlanClick; nothing happens when there
            // are none.
            if (bz != null)
            {
                bz();
            }
        }

        private void devExpressRichTextEdtNotes_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            // The two links are matched by their exact link text. Link1 unlinks the focused index
            // and returns at once, while Link2 reloads the description under a wait cursor.
            if (e.LinkText == "here#Link1")
            {
                IndexUnlink(GetFocusedIndexOjbect().ToIndexReference());
                return;
            }
            if (e.LinkText == "here#Link2")
            {
                Cursor = Cursors.WaitCursor;
                RefreshDescDetail();
                Cursor = Cursors.Default;
            }
        }

        private void btnAddIncludeColumn_Click(object sender, EventArgs e)
        {
            // The focused column's name goes into FIncludedColumns before UIToIndexObject runs,
            // and the button is disabled after the add.
            ColumnIndexRelation column = grdViewAllColumns.GetRow(grdViewAllColumns.FocusedRowHandle) as ColumnIndexRelation;
            FIncludedColumns.Add(column.ColumnName);
            IndexModify(UIToIndexObject(), IndexModifyStatusCheck.Column);
            btnAddIncludeColumn.Enabled = false;
        }

        private void btnRemoveIncludeColumn_Click(object sender, EventArgs e)
        {
            string columnName = gridViewIncludeColumn.GetFocusedRow() as string;
            // Removes the focused included column by name, then pushes the change as a column
            // modification.
            FIncludedColumns.Remove(columnName);
            IndexModify(UIToIndexObject(), IndexModifyStatusCheck.Column);
        }

        private void repositoryItemLookUpEditSortOrder_EditValueChanged(object sender, EventArgs e)
        {
            // A non-zero DuringSystemChangeOption marks a change made by code, which is ignored.
            // Only user edits write the new order to the focused indexed column and trigger a
            // column modification.
            if (DuringSystemChangeOption == 0)
            {
                TIndexColumn indexColumn = gridViewIndexedColumn.GetFocusedRow() as TIndexColumn;
                LookUpEdit lookUpEdit = sender as LookUpEdit;
                indexColumn.Order = (TColumnOrder)lookUpEdit.EditValue;
                IndexModify(UIToIndexObject(), IndexModifyStatusCheck.Column);
            }
        }

        private void ConvertDBversionByClickHere(System.Windows.Forms.LinkClickedEventArgs aLinkClickedEvent)
        {
            // Expects QLinkClickedEventArgs. When the link ID is the version-conflict link, every
            // available index object is moved to the current DBVersion before a DBVersion
            // modification is issued.
            QLinkClickedEventArgs linkArgs = aLinkClickedEvent as QLinkClickedEventArgs;
            if (linkArgs.LinkID == C_DBVersionConflictMsg_LinkID)
            {
                foreach (TIndexObject indexObject in FAvailableIndexObjectsList)
                {
                    indexObject.DBVersion = FCurrentDBVersion;
                }
                IndexModify(UIToIndexObject(), IndexModifyStatusCheck.DBVersion);
            }
            // OnUpdateIndexScript is raised whatever link was clicked, not only after a
            // conversion.
            if (OnUpdateIndexScript != null)
            {
                OnUpdateIndexScript();
            }
        }

        /// <summary>
        /// These events store subscribers in private delegate fields through custom add and remove
        /// accessors. Only bz is invoked in this code, by hplGetPlan_Click.
        /// </summary>
        public event IndexEventMultipleReturn OnIndexCommand
        {
            add { bw += value; }
            remove { bw -= value; }
        }

        public event voidvoid OnConnectClick
        {
            add { bx += value; }
            remove { bx -= value; }
        }

        public event voidvoid OnGetPlanClick
        {
            add { bz += value; }
            remove { bz -= value; }
        }

        private void rchIdxStatusMsg_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            // Closes the status-details popup before converting, so the popup does not stay open
            // over the updated data.
            popupContainerControl_IndexStatusDetails.ClosePopupByOwnerEdit();
            ConvertDBversionByClickHere(e);
        }

        private void toolTipForIndexList_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ToolTipControlInfo info = null;
            // Tooltips are given only for the two index grids. Hits on other views, on negative
            // row handles, or on rows that are not TIndexObject leave e.Info untouched.
            if (e.SelectedControl == gridcontrolIndex || e.SelectedControl == grdAvailableIndexes)
            {
                GridControl grid = (GridControl)e.SelectedControl;
                GridView view = grid.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null)
                {
                    return;
                }

                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.RowHandle >= 0)
                {
                    TIndexObject indexObject = view.GetRow(hitInfo.RowHandle) as TIndexObject;
                    if (indexObject != null)
                    {
                        // The tip shows the type and the options on two lines, under the
                        // index-setting title.
                        string text = indexObject.DisplayedType + "\r\n" + indexObject.DisplayedOptions;
                        info = new ToolTipControlInfo(indexObject, text, rsUserIndex.IndexSetting_Title);
                    }
                }
            }

            if (info != null)
            {
                e.Info = info;
            }
        }

        private void grvTableColumn_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Moving focus in the table-column grid re-evaluates both the add-column and
            // add-include-column buttons.
            EnDisableAddTableColumn();
            EnDisableAddIncludeColomns();
        }

        private void grvTableColumn_DoubleClick(object sender, EventArgs e)
        {
            // Double-click adds the column only when the Add button is enabled, so it follows the
            // same rules as the button.
            if (btnColumnAdd.Enabled)
            {
                AddSelectedTableColumnAsIndexedColumn();
            }
        }

        private void grdViewAllColumns_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit-testing uses the current mouse position converted to grid client coordinates.
            GridHitInfo hitInfo = grdViewAllColumns.CalcHitInfo(grdAllColumns.PointToClient(MousePosition));
            if (hitInfo.RowHandle >= 0)
            {
                ColumnIndexRelation column = grdViewAllColumns.GetRow(hitInfo.RowHandle) as ColumnIndexRelation;
                if (column != null)
                {
                    if (column.IsIndexed)
                    {
                        // The hint is re-shown only when the pointer reaches a different indexed
                        // column, so moving within the same row does not restart it. A non-indexed
                        // row hides it; empty space leaves it as it is.
                        if (!column.Equals(ObjectWhoseToolTipIsBeingShown))
                        {
                            ObjectWhoseToolTipIsBeingShown = column;
                            toolTipControllerMainlyForTableColumn.ShowHint(column.DisplayedText, column.DisplayedTitle, MousePosition);
                        }
                        return;
                    }
                    HideToolTip();
                }
            }
        }

        private void grdViewAllColumns_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        private void rchOptionsWarningMsg_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            devExpressPopupContainerOptions.ClosePopupByOwnerEdit();
            ConvertDBversionByClickHere(e);
        }

        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            // Centres the title horizontally; for a 400-pixel panel and a 100-pixel label, left is
            // 150.
            int left = (panel1.Size.Width - labelTitle.Width) / 2;
            labelTitle.Location = new Point(left, 0);
        }

        private void hyperLinkViewColumn_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the default cursor even if TryConnect throws.
                Cursor = Cursors.WaitCursor;
                TryConnect();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces each run from FReplaceStringList with an RTF-escaped numbered placeholder,
        /// walking the list from its last entry to its first.
        /// </summary>
        private string ReplaceTextToIndex(string aRtf)
        {
            string result = aRtf;
            for (int i = FReplaceStringList.Count - 1; i >= 0; i--)
            {
                // Each run is Quest_Replace repeated k times (see GetSpaceReplaceString), so the
                // number is k-1. For example, a Quest_Replace of length 3 and a 9-character run
                // give " \{2\}", which RTF renders as " {2}".
                int placeholderIndex = FReplaceStringList[i].Length / Quest_Replace.Length - 1;
                string placeholder = " \\{" + placeholderIndex + "\\}";
                result = result.Replace(FReplaceStringList[i], placeholder);
            }

            // Makes the document end with \par\par} by removing the last "}" and appending it. For
            // example, "...x}" becomes "...x\par\par}". The input must contain a "}" for this
            // step.
            if (result.LastIndexOf("\\par\\par}") < 0)
            {
                result = result.Remove(result.LastIndexOf("}"), 1) + "\\par\\par}";
            }
            return result;
        }

        private string GetSpaceReplaceString(int length)
        {
            // Repeats Quest_Replace length times; 0 gives an empty string, and a count of k maps
            // to placeholder k-1 in ReplaceTextToIndex.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                builder.Append(Quest_Replace);
            }
            return builder.ToString();
        }

        private void btnCardView_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on any change of the checked state without reading Checked, as does the
            // table-view handler.
            ChangeGridViewMode(ViewMode.CardView);
        }

        private void btnTableView_CheckedChanged(object sender, EventArgs e)
        {
            ChangeGridViewMode(ViewMode.TableView);
        }

        private void ChangeGridViewMode(ViewMode aViewMode)
        {
            // The mode is stored before RefreshData and EnDisable run, so both see the new mode.
            FCurrentViewMode = aViewMode;
            CurrentIdxGridView.RefreshData();
            EnDisable();
        }

        private void btnPerformShowAdvanceOptions_Click(object sender, EventArgs e)
        {
            popupContainerEdit_AdvancedOptions.ShowPopup();
        }

        public void ManualCreateIndex(TIndexObject aIndexObject)
        {
            // Asks the engine for one new index. More than one result throws, and a null result
            // leaves aIndexObject unchanged. The code below reads createdIndexes[0], so a non-null
            // list needs at least one element.
            List<TIndexObject> createdIndexes = IndexAdd(TAction.NewIndex, null);
            if (createdIndexes != null && createdIndexes.Count > 1)
            {
                throw new Exception("ManualCreateIndex function cannot get more than 1 index from engine.");
            }

            if (createdIndexes != null)
            {
                // Bracketed names are unbracketed across the index name, the table's database,
                // schema and name, each table column and each included column.
                if (aIndexObject.IsNameBracketed)
                {
                    aIndexObject.Name = TDBAccessHelper.UnBracketString(aIndexObject.Name);
                    aIndexObject.TableObject.Database = TDBAccessHelper.UnBracketString(aIndexObject.TableObject.Database);
                    aIndexObject.TableObject.Schema = TDBAccessHelper.UnBracketString(aIndexObject.TableObject.Schema);
                    aIndexObject.TableObject.Name = TDBAccessHelper.UnBracketString(aIndexObject.TableObject.Name);
                    for (int i = 0; i < aIndexObject.TableObject.Columns.Count; i++)
                    {
                        aIndexObject.TableObject.Columns[i].Name = TDBAccessHelper.UnBracketString(aIndexObject.TableObject.Columns[i].Name);
                    }
                    for (int i = 0; i < aIndexObject.IncludedColumns.Count; i++)
                    {
                        aIndexObject.IncludedColumns[i] = TDBAccessHelper.UnBracketString(aIndexObject.IncludedColumns[i]);
                    }
                }

                aIndexObject.ID = createdIndexes[0].ID;
                // The engine's name replaces the unbracketed name set above, along with its ID and
                // reference count.
                aIndexObject.Name = createdIndexes[0].Name;
                aIndexObject.IndexReferenceCount = createdIndexes[0].IndexReferenceCount;
                // Scenario references are replaced only when the engine returned some; otherwise
                // the caller's list is kept.
                if (createdIndexes[0].ReferenceByScenarios.Count > 0)
                {
                    aIndexObject.ReferenceByScenarios.Clear();
                    foreach (int scenario in createdIndexes[0].ReferenceByScenarios)
                    {
                        aIndexObject.ReferenceByScenarios.Add(scenario);
                    }
                }
                if (aIndexObject.DBVersion == DBVersions.Unknown)
                {
                    aIndexObject.DBVersion = FCurrentDBVersion;
                }
                // An Unknown version is set to the current one before the update is applied as a
                // column change.
                IndexModifyUpdate(aIndexObject, IndexModifyStatusCheck.Column);
            }
        }

        protected override void Dispose( bool disposing ) {
            // The designer's components container is disposed only on explicit disposal, then the
            // base class releases its own resources.
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
