/*
 * Handles the UI events of the bind-variable user control and turns them into public events,
 * validation and column-list edits. The browse button builds a SELECT through GetSelectSQL and
 * hands it to OnBrowseData; afterwards the browsed-data grid draws cells by the data type name
 * kept in each column's Tag, and a left click on a cell passes that value to UpdateBindVarValue.
 * Edits in the bind-variable grid run ValidDataRowData according to FValidationMode, and once
 * FTypeAndValueIsMatch holds the value is copied to bind variables of the same name. Two
 * DataTables, dataTableColumnAvailable and dataTableColumnSelected, trade rows through buttons and
 * double-clicks, and a popup SQL editor adds or edits custom column expressions. Layout files are
 * all named from the FLayoutFilePix prefix.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;

using ActiproSoftware.UIStudio.Dock;

using ZenmeMex.Common.Business;
using ZenmeMex.Common.CommonUserCtrls;

using DevExpress.Data;
using DevExpress.Utils;

using ZenmeMex.MessageBox;

namespace ZenmeMex.Common.CommonUserCtrls
{
    /// <summary>
    /// UserControl for Bind Variables
    /// </summary>
    public partial class ucBindVars : BaseXtraUserControl
    {
        #region Event
        /// <summary>
        /// The user click Browse Data button to browse the data.
        /// </summary>
        public event delegate_BrowseDataRefresh OnBrowseData;
        /// <summary>
        /// Bind Variables are selected and this will fill in Browsed Data.
        /// </summary>
        public event delegate_GridViewDataSourceChanged OnDataSourceChanged;
        /// <summary>
        /// Query Table is changed and this selecting event is fired
        /// </summary>
        public event delegate_BrowseTableChanged OnBrowseTableChanged;
        /// <summary>
        /// Another Query Table is selected and show all the information about this new selected query table
        /// </summary>
        public event delegate_BrowseTableChanged OnBrowsedTableSetForUpdate;
        /// <summary>
        /// Only consulted when FAllowCustomDrawGroupText is set; the subscriber's return value
        /// becomes the group row's text.
        /// </summary>
        public event delegate_GridViewCustomDrawGroupText OnCustomDrawGroupText;
        /// <summary>
        /// Raised only when the second button of lkpDB is pressed; the sender and button arguments
        /// are passed through unchanged.
        /// </summary>
        public event delegate_SelectedAndChangeBrowseTable OnShowDatabaseSelectorForm;
        public event delegate_SelectedAndChangeBrowseTable OnShowRetrieveRunReportForm;
        /// <summary>
        /// Receives the browsed-data grid's TopRowIndex each time its top row changes.
        /// </summary>
        public event delegate_BrowseGridScrollbarRoll OnViewScrollBarRoll;
        /// <summary>
        /// Receives the previous and the new focused row objects of the bind-variable grid, in that
        /// order.
        /// </summary>
        public event delegate_BindVarViewSelectedRowChanged OnFocusedRowChanged;
        /// <summary>
        /// The subscriber returns the SQL text to display; it is assigned to SQLText.
        /// </summary>
        public event delegate_ShowSQLTextModeChanged OnSQLTextShowModeChanged;

        #endregion

        #region Event Handlers
        #region General
        /// <summary>
        /// With no OnBrowseData subscriber nothing happens, so the SQL is not even built. On
        /// success the command text goes to the subscriber; on failure the error text from
        /// GetSelectSQL is shown and no event is raised.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (OnBrowseData != null)
            {
                string strError = string.Empty;
                string strCmd = string.Empty;

                if(GetSelectSQL( out strError, out strCmd))
                {
                    OnBrowseData(strCmd);

                    // Called only after OnBrowseData returns. CustomDrawCell and RowCellClick
                    // below read each browsed column's Tag as its data type name, and an empty Tag
                    // makes RowCellClick ignore the click.
                    this.SetBrowserDataColumnTag();
                }
                else 
                {
                    ShowMessage.Error(strError, rcCommon.ErrorOccursDuringBrowsingDataFromDatabase, MessageBoxButtons.OK);
                }

            }
        }

        /// <summary>
        /// Clears every piece of browse content before subscribers learn of the new table, so
        /// nothing browsed from the old table remains when they react.
        /// </summary>
        private void lkpDB_EditValueChanged(object sender, EventArgs e)
        {
            ClearAllBrowseContent();

            if (OnBrowseTableChanged != null)
            {
                OnBrowseTableChanged(this.QueryTableSelectedObject);
            }
        }

        private void lkpDB_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Buttons[1] is the lookup's second button; clicks on any other button are ignored
            // here.
            if (e.Button == this.lkpDB.Properties.Buttons[1])
            {
                if (OnShowDatabaseSelectorForm != null)
                {
                    OnShowDatabaseSelectorForm(sender,e);
                }
            }
        }

        /// <summary>
        /// Works out which data row the subscriber should format the SQL for, then shows the text
        /// it returns.
        /// </summary>
        private void radShowSQLText_EditValueChanged(object sender, EventArgs e)
        {
            if (this.OnSQLTextShowModeChanged != null)
            {
                object focusedRow = null;

                // A focused group row is not a data row, so its handle is turned into the handle
                // of a data row inside the group before GetRow is called.
                if (this.grdViewInputBindVar.IsGroupRow(this.grdViewInputBindVar.FocusedRowHandle))
                {
                    focusedRow = this.grdViewInputBindVar.GetRow(this.grdViewInputBindVar.GetDataRowHandleByGroupRowHandle(this.grdViewInputBindVar.FocusedRowHandle));
                }
                else
                {
                    focusedRow = this.grdViewInputBindVar.GetFocusedRow();
                }

                // The returned text replaces SQLText whatever the previous content was.
                SQLText = this.OnSQLTextShowModeChanged(focusedRow,this.ShowSQLTextMode);
            }
        }
        #endregion

        #region GridView Action

        /// <summary>
        /// Shared by both MouseDown handlers: shows emptyPopup at the current screen mouse
        /// position, with both flags false.
        /// </summary>
        private void ShowGridMenu(GridView grdView, GridMenuEventArgs menuargs)
        {
            TCommonPopupActions.GridView.ShowGridMenu(grdView, menuargs, this.emptyPopup,
                Control.MousePosition,
                false, false);
        }
        #endregion
        #region Grid view Browsed Data

        /// <summary>
        /// Skips reporting while the view is missing or its RowHeight is still 0; otherwise reports
        /// the new TopRowIndex.
        /// </summary>
        private void grdViewBrowsedData_TopRowChanged(object sender, EventArgs e)
        {
            if (this.grdViewBrowsedData == null || this.grdViewBrowsedData.RowHeight == 0)
            {
                return;
            }

            if (this.OnViewScrollBarRoll != null)
            {
                this.OnViewScrollBarRoll(this.grdViewBrowsedData.TopRowIndex);
            }
        }
        /// <summary>
        /// DBNull is drawn as the NULL resource text in NullColor, and byte arrays as the text from
        /// BytesToString. Any other value is aligned by the type name in the column Tag;
        /// string.Format turns a null Tag into an empty name.
        /// </summary>
        private void grdViewBrowsedData_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue is DBNull)
            {
                e.DisplayText = rcCommon.NULL;
                e.Appearance.ForeColor = NullColor;
            }
            else if (e.CellValue is byte[])
            {
                e.DisplayText = BytesToString((byte[])e.CellValue);
            }
            else
            {
                var dataTypeName = string.Format("{0}", e.Column.Tag);
                this.AlignmentTextByDataType(dataTypeName, e);
            }
        }

        /// <summary>
        /// ForceInitialize makes the view build its columns from the new source before the loop
        /// gives every column the textItem editor. RefreshData then redraws with that editor, and
        /// finally subscribers receive the view.
        /// </summary>
        private void grdViewBrowsedData_DataSourceChanged(object sender, EventArgs e)
        {
            this.grdBrowsedData.ForceInitialize();
            foreach (GridColumn column in this.grdViewBrowsedData.Columns)
            {
                column.ColumnEdit = this.textItem;
            }

            this.grdViewBrowsedData.RefreshData();

            if (OnDataSourceChanged != null)
            {
                OnDataSourceChanged(this.grdViewBrowsedData);
            }
        }

        /// <summary>
        /// Only left clicks count. A column without a data type Tag (string.Format gives "" for
        /// null) does not update the bind variable.
        /// </summary>
        private void grdViewBrowsedData_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                string strDataTypeName = string.Format("{0}", e.Column.Tag);
                if (!string.IsNullOrEmpty(strDataTypeName))
                {
                    UpdateBindVarValue(strDataTypeName, e.CellValue);
                }
            }
        }

        /// <summary>
        /// A right click inside a row marks the DevExpress mouse args as handled, so the grid does
        /// not handle the click as well, and then opens the shared menu with the hit info. Clicks
        /// outside rows or with other buttons are left to the grid.
        /// </summary>
        private void grdBrowsedData_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = this.grdViewBrowsedData.CalcHitInfo(new Point(e.X, e.Y));
            if ((e.Button == MouseButtons.Right) && (hi.InRow))
            {
                DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
                if (args != null) args.Handled = true;
                GridMenuEventArgs em = new GridMenuEventArgs(null, hi);
                ShowGridMenu(this.grdViewBrowsedData, em);
            }
        }
        #endregion

        #region Grid view Bind Variables

        /// <summary>
        /// Ignored when the view is missing or the focused handle is negative, as for group rows.
        /// Otherwise focus moves to the SQL editor.
        /// </summary>
        void repLookUpEditor_DataType_EditValueChanged(object sender, EventArgs e)
        {
            if (this.grdViewInputBindVar == null || this.grdViewInputBindVar.FocusedRowHandle < 0)
            {
                return;
            }
            this.sqlEditor_SqlText.Focus();
        }

        /// <summary>
        /// Checking IsNull first saves the current value and then writes DBNull. The order matters:
        /// saving after the overwrite would save DBNull. Unchecking restores the saved value.
        /// </summary>
        void repositoryItemCheckEdit_IsNull_EditValueChanged(object sender, EventArgs e)
        {
            var checkValue = ((CheckEdit)sender).Checked;
            if (checkValue)
            {
                this.StorePreviousBindVarValue();

                this.grdViewInputBindVar.SetFocusedRowCellValue(colcolVarValue, DBNull.Value);
            }
            else
            {
                this.RestorePreviousBindVarValue();
            }

            // Writes the editor's Checked state into the IsNull cell directly instead of waiting
            // for the editor to post it, so both cells change together.
            this.grdViewInputBindVar.SetFocusedRowCellValue(colcolIsNull, checkValue);

            this.sqlEditor_SqlText.Focus();
        }

        private void grdInputBindVariable_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = this.grdViewInputBindVar.CalcHitInfo(new Point(e.X, e.Y));
            if ((e.Button == MouseButtons.Right) && (hi.InRow))
            {
                DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
                if (args != null) args.Handled = true;
                GridMenuEventArgs em = new GridMenuEventArgs(null, hi);
                ShowGridMenu(this.grdViewInputBindVar, em);
            }
        }

        /// <summary>
        /// Only the value, data type and IsNull columns trigger anything. The ValidateRow handler
        /// is called directly for the focused row, and the match flag is read after that call to
        /// decide whether same-name variables are updated.
        /// </summary>
        private void grdViewInputBindVar_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == colcolVarValue || e.Column == colcolDataType || e.Column == colcolIsNull)
            {
                grdViewInputBindVar_ValidateRow(grdViewInputBindVar, new ValidateRowEventArgs(this.grdViewInputBindVar.FocusedRowHandle, this.grdViewInputBindVar.GetRow(grdViewInputBindVar.FocusedRowHandle)));

                if (this.FTypeAndValueIsMatch)
                {
                    this.UpdateAllSameNameBindVar();
                }
            }
        }

        /// <summary>
        /// In RowByRow mode the row is always validated. In every other mode, None included, only a
        /// row that already has errors is validated again.
        /// </summary>
        private void grdViewInputBindVar_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            DataRow dataRow = this.grdViewInputBindVar.GetDataRow(e.RowHandle);
            if (this.FValidationMode == TValidationMode.RowByRow)
            {
                this.ValidDataRowData(dataRow);
            }
            else
            {
                if (dataRow.HasErrors)
                {
                    this.ValidDataRowData(dataRow);
                }
            }
        }

        /// <summary>
        /// Only RowByRow mode can block leaving a row. The focused row is validated and stays
        /// focused while type and value do not match. In other modes e.Allow is left unchanged.
        /// </summary>
        private void grdViewInputBindVar_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            if (this.FValidationMode == TValidationMode.RowByRow)
            {
                this.ValidDataRowData(grdViewInputBindVar.FocusedRowHandle);

                if (this.FTypeAndValueIsMatch)
                {
                    e.Allow = true;
                }
                else
                {
                    e.Allow = false;
                }
            }
        }

        /// <summary>
        /// Adding "" turns a null data type cell into an empty string. Only the value column gets
        /// custom drawing.
        /// </summary>
        private void grdViewInputBindVar_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var strDataType = this.grdViewInputBindVar.GetRowCellValue(e.RowHandle, this.colcolDataType) + "";

            if (e.Column == this.colcolVarValue)
            {
                if (e.CellValue is DBNull)
                {
                    e.DisplayText = rcCommon.NULL;
                    e.Appearance.ForeColor = NullColor;
                }
                else if (string.IsNullOrEmpty(e.CellValue + ""))
                {
                    // An empty value is drawn as NULL only when IsImplicitNull is true and the row
                    // has a data type. For example, an empty value typed NUMBER on Oracle shows
                    // NULL; on other databases it stays blank.
                    if (IsImplicitNull() && !string.IsNullOrWhiteSpace(strDataType))
                    {
                        e.DisplayText = rcCommon.NULL;
                        e.Appearance.ForeColor = NullColor;
                    }
                }
                else
                {
                   this.AlignmentTextByDataType(strDataType, e);
                }
            }
        }

        /// <summary>
        /// The selected bind-variable info is refreshed before subscribers are told, so it already
        /// reflects the new row when they run.
        /// </summary>
        private void grdViewInputBindVar_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.UpdateSelectedBindVarsInfo();

            if (this.OnFocusedRowChanged != null)
            {
                var focusedRow = this.grdViewInputBindVar.GetRow(e.FocusedRowHandle); 
                var prevFocusedRow = this.grdViewInputBindVar.GetRow(e.PrevFocusedRowHandle);
                
                this.OnFocusedRowChanged(prevFocusedRow,focusedRow);
            }
        }

        /// <summary>
        /// Any mode other than None validates every row when a new source is bound.
        /// </summary>
        private void grdViewInputBindVar_DataSourceChanged(object sender, EventArgs e)
        {
            if (this.FValidationMode != TValidationMode.None)
            {
                this.ValidateAllData();
            }
        }

        /// <summary>
        /// Nothing is drawn custom unless FAllowCustomDrawGroupText is set and the draw info is a
        /// GridGroupRowInfo. The object passed to the subscriber comes from the group row's own
        /// handle, not from the focused row.
        /// </summary>
        private void grdViewInputBindVar_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            if (!this.FAllowCustomDrawGroupText)
            {
                return;
            }

            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            if (info == null) return;

            if(this.OnCustomDrawGroupText != null)
            {
                var focusedRow = this.grdViewInputBindVar.GetRow(info.RowHandle); 
                info.GroupText = this.OnCustomDrawGroupText(focusedRow, info);
            }
        }

        /// <summary>
        /// Only the value column is checked. On databases where IsImplicitNull is false, a row
        /// whose IsNull cell is true cannot have its value edited; on Oracle the editor always
        /// opens.
        /// </summary>
        private void grdViewInputBindVar_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.grdViewInputBindVar.FocusedColumn == this.colcolVarValue)
            {
                if (this.grdViewInputBindVar == null || this.grdViewInputBindVar.FocusedRowHandle < 0)
                {
                    return;
                }

                if (!IsImplicitNull() && ((bool)this.grdViewInputBindVar.GetFocusedRowCellValue(this.colcolIsNull)))
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region PopupContainerAddCustomColumn
        /// <summary>
        /// Every key press resets the popup to add mode; only Space opens it.
        /// </summary>
        private void popupContainerAddCustomColumn_KeyDown(object sender, KeyEventArgs e)
        {
            this.PrepareAddCustomColumnUI();

            if (e.KeyData == Keys.Space)
            {
                this.popupContainerAddCustomColumn.ShowPopup();
            }
        }

        /// <summary>
        /// A mouse press only resets the popup to add mode; opening is left to the editor's own
        /// behaviour.
        /// </summary>
        private void popupContainerAddCustomColumn_MouseDown(object sender, MouseEventArgs e)
        {
            this.PrepareAddCustomColumnUI();
        }

        /// <summary>
        /// Puts the popup into add mode: Add is shown and Modify hidden, and the offset is reset to
        /// zero because the modify path positions the popup at the mouse. The text is cleared, and
        /// button state is computed after that clearing.
        /// </summary>
        private void PrepareAddCustomColumnUI()
        {
            this.btnAddCustomColumnAdd.Visible = true;
            this.btnAddCustomColumnModify.Visible = false;

            this.popupContainerAddCustomColumn.Properties.PopupOffset = new Point();
            this.EditorAddCustomColumn.SQLText = string.Empty;

            this.btnAddCustomColumnAdd.Enabled = this.btnAddCustomColumnModify.Enabled = !this.IsEditorAddCustomColumnBlank;
        }

        /// <summary>
        /// Keeps Add and Modify enabled only while the editor content is not blank, on every
        /// document change.
        /// </summary>
        private void EditorAddCustomColumn_DocumentTextChanged(object sender, ActiproSoftware.SyntaxEditor.DocumentModificationEventArgs e)
        {
            this.btnAddCustomColumnAdd.Enabled = this.btnAddCustomColumnModify.Enabled = !this.IsEditorAddCustomColumnBlank;
        }
        #endregion

        #region Button To Add or Remove Columns From popupContainerEditColumn
        /// <summary>
        /// Moves each selected available column to the selected list, keeping its custom flag. The
        /// state of both buttons is refreshed whether or not anything moved.
        /// </summary>
        private void btnColumnAdd_Click(object sender, EventArgs e)
        {
            if (this.dataTableColumnAvailable != null && this.grdViewColumnAvailable.FocusedRowHandle >= 0 && this.dataTableColumnAvailable.Rows.Count >= this.grdViewColumnAvailable.FocusedRowHandle)
            {
                int[] selectedRows = this.grdViewColumnAvailable.GetSelectedRows();
                if (selectedRows != null)
                {
                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        // Each moved row is deleted, so later handles move up by one per earlier
                        // move. For selected handles 2 and 5, handle 2 is focused first, then 5 -
                        // 1 = 4, which now holds the former row 5.
                        this.grdViewColumnAvailable.FocusedRowHandle = selectedRows[i] - i;

                        for (int j = 0; j < this.dataTableColumnAvailable.Rows.Count; j++)
                        {
                            int index = -1;
                            // The object == here needs the same instance as the focused cell's
                            // value, and only the first match is moved, because of the break.
                            if (this.dataTableColumnAvailable.Rows[j][this.C_ColName] == this.grdViewColumnAvailable.GetFocusedRowCellValue(this.grdColumnColumnAvailable))
                            {
                                index = j;
                            }

                            if (index >= 0)
                            {
                                this.dataTableColumnSelected.Rows.Add(new object[] { this.dataTableColumnAvailable.Rows[index][this.C_ColName], this.dataTableColumnAvailable.Rows[index][this.C_IsCustomCol] });
                                this.dataTableColumnAvailable.Rows[index].Delete();
                                break;
                            }
                        }
                    }
                }
            }

            this.EnDisableButtonsInPopUpContainerSelectColumns();
        }

        /// <summary>
        /// Same handle shifting as btnColumnAdd_Click. Non-custom columns return to the available
        /// table; custom expressions are only deleted, since they never came from that table.
        /// </summary>
        private void btnColumnRemove_Click(object sender, EventArgs e)
        {
            if (this.dataTableColumnSelected != null && this.grdViewColumnSelected.FocusedRowHandle >= 0 && this.dataTableColumnSelected.Rows.Count >= this.grdViewColumnSelected.FocusedRowHandle)
            {
                int[] selectedRows = this.grdViewColumnSelected.GetSelectedRows();
                if (selectedRows != null)
                {
                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        this.grdViewColumnSelected.FocusedRowHandle = selectedRows[i] - i;

                        for (int j = 0; j < this.dataTableColumnSelected.Rows.Count; j++)
                        {
                            int index = -1;
                            if (this.dataTableColumnSelected.Rows[j][this.C_ColName] == this.grdViewColumnSelected.GetFocusedRowCellValue(this.grdColumnColumnSelected))
                            {
                                index = j;
                            }

                            // The first branch breaks, so the second one is reached only by a
                            // matching custom row.
                            if (index >= 0 && !(bool)this.dataTableColumnSelected.Rows[index][this.C_IsCustomCol])
                            {
                                this.dataTableColumnAvailable.Rows.Add(new object[] { this.dataTableColumnSelected.Rows[index][this.C_ColName], this.dataTableColumnSelected.Rows[index][this.C_IsCustomCol] });
                                this.dataTableColumnSelected.Rows[index].Delete();
                                break;
                            }
                            if (index >= 0)
                            {
                                this.dataTableColumnSelected.Rows[index].Delete();
                                break;
                            }
                        }
                    }
                }
            }

            this.EnDisableButtonsInPopUpContainerSelectColumns();
        }
        #endregion

        #region GridColumnSelected
        /// <summary>
        /// Double-clicking the custom-column button editor acts like double-clicking the row, so it
        /// removes the column.
        /// </summary>
        private void repositoryItemButtonForCustomColumn_DoubleClick(object sender, EventArgs e)
        {
            this.grdViewColumnSelected_DoubleClick(sender, e);
        }

        /// <summary>
        /// Puts the popup into modify mode with the focused expression loaded.
        /// </summary>
        private void repositoryItemButtonForCustomColumn_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.btnAddCustomColumnAdd.Visible = false;
            this.btnAddCustomColumnModify.Visible = true;

            this.EditorAddCustomColumn.SQLText = (string)this.grdViewColumnSelected.GetFocusedRowCellValue(this.grdColumnColumnSelected);

            // Converts the screen mouse position to the popup editor's client coordinates and
            // raises it by the editor's height. The popup then opens near the pointer; the offset
            // is reset right after ShowPopup so later openings use the default place.
            Point p = popupContainerAddCustomColumn.PointToClient(MousePosition);
            p.Offset(0, -this.popupContainerAddCustomColumn.Height);

            popupContainerAddCustomColumn.Properties.PopupOffset = p;
            popupContainerAddCustomColumn.ShowPopup();
            popupContainerAddCustomColumn.Properties.PopupOffset = new Point();
        }

        /// <summary>
        /// Whitespace-only text adds nothing. A new row is always flagged as custom. The editor is
        /// cleared and the popup closed either way.
        /// </summary>
        private void btnAddCustomColumnAdd_Click(object sender, EventArgs e)
        {
            if (this.EditorAddCustomColumn.SQLText != null && !string.IsNullOrEmpty(this.EditorAddCustomColumn.SQLText.Trim()))
            {
                DataRow newRow = this.dataTableColumnSelected.NewRow();
                newRow[C_ColName] = this.EditorAddCustomColumn.SQLText;
                newRow[C_IsCustomCol] = true;
                this.dataTableColumnSelected.Rows.Add(newRow);
            }

            this.EditorAddCustomColumn.SQLText = string.Empty;

            this.popupContainerAddCustomColumn.ClosePopup();

            this.EnDisableButtonsInPopUpContainerSelectColumns();
        }

        /// <summary>
        /// Rewrites only the first row whose name matches the focused cell and that is flagged
        /// custom; non-custom rows are never renamed here.
        /// </summary>
        private void btnAddCustomColumnModify_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dataTableColumnSelected.Rows.Count; i++)
            {
                int index = -1;
                if (this.dataTableColumnSelected.Rows[i][C_ColName] == this.grdViewColumnSelected.GetFocusedRowCellValue(this.grdColumnColumnSelected))
                {
                    index = i;
                }

                if (index >= 0 && (bool)this.dataTableColumnSelected.Rows[index][C_IsCustomCol])
                {
                    this.dataTableColumnSelected.Rows[index][C_ColName] = this.EditorAddCustomColumn.SQLText;
                    break;
                }
            }

            this.EditorAddCustomColumn.SQLText = string.Empty;

            this.popupContainerAddCustomColumn.ClosePopup();

            this.EnDisableButtonsInPopUpContainerSelectColumns();
        }
        
        /// <summary>
        /// In the column-name column, custom rows get the button editor and other rows the plain
        /// text editor. When the IsCustomCol cell is null the default editor stays.
        /// </summary>
        private void grdViewColumnSelected_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            bool isCustomCol = false;

            if (this.grdViewColumnSelected.GetRowCellValue(e.RowHandle, C_IsCustomCol) != null)
            {
                    isCustomCol = (bool)this.grdViewColumnSelected.GetRowCellValue(e.RowHandle, C_IsCustomCol);
                if (e.Column == this.grdColumnColumnSelected && isCustomCol == true)
                {
                    e.RepositoryItem = this.repositoryItemButtonForCustomColumn;
                }
                else if (e.Column == this.grdColumnColumnSelected)
                {
                    e.RepositoryItem = this.repositoryItemTextForNonCustomColumn;
                }
            }
        }

        /// <summary>
        /// Editing is cancelled for every non-custom row; only custom expressions can be edited in
        /// place.
        /// </summary>
        private void grdViewColumnSelected_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.grdViewColumnSelected.FocusedRowHandle >= 0)
            {
                DataRowView row = (DataRowView)this.grdViewColumnSelected.GetRow(this.grdViewColumnSelected.FocusedRowHandle);
                if (row != null)
                {
                    e.Cancel = (bool)row[C_IsCustomCol] == false;
                }
            }
        }

        /// <summary>
        /// Acts only when exactly one row is selected. It has the same move-back-or-delete logic as
        /// btnColumnRemove_Click, and then enables the popup's OK button if the popup is open.
        /// </summary>
        private void grdViewColumnSelected_DoubleClick(object sender, EventArgs e)
        {
            int[] selectedRows = this.grdViewColumnSelected.GetSelectedRows();
            if (selectedRows != null && selectedRows.Length == 1)
            {
                for (int i = 0; i < this.dataTableColumnSelected.Rows.Count; i++)
                {
                    int index = -1;
                    if (this.dataTableColumnSelected.Rows[i][C_ColName] == this.grdViewColumnSelected.GetFocusedRowCellValue(this.grdColumnColumnSelected))
                    {
                        index = i;
                    }

                    if (index >= 0 && !(bool)this.dataTableColumnSelected.Rows[index][C_IsCustomCol])
                    {
                        this.dataTableColumnAvailable.Rows.Add(new object[] { this.dataTableColumnSelected.Rows[index][C_ColName], this.dataTableColumnSelected.Rows[index][C_IsCustomCol] });
                        this.dataTableColumnSelected.Rows[index].Delete();
                        break;
                    }
                    if (index >= 0)
                    {
                        this.dataTableColumnSelected.Rows[index].Delete();
                        break;
                    }
                }

                if (this.selectColumns.IsPopupOpen)
                {
                    this.selectColumns.CustomPopupForm.OkButton.Enabled = true;
                }

                // Remove is enabled only while the selected table has rows, and Add only while the
                // available table does.
                this.btnColumnRemove.Enabled = !this.IsDataTableEmpty(this.dataTableColumnSelected);
                this.btnColumnAdd.Enabled = !this.IsDataTableEmpty(this.dataTableColumnAvailable);
            }
        }
        #endregion

        #region GridColumnAvailable
        /// <summary>
        /// Mirror of the selected-grid double-click: the single selected available column moves to
        /// the selected list with its custom flag.
        /// </summary>
        private void grdViewColumnAvailable_DoubleClick(object sender, EventArgs e)
        {
            int[] selectedRows = this.grdViewColumnAvailable.GetSelectedRows();
            if (selectedRows != null && selectedRows.Length == 1)
            {
                for (int i = 0; i < this.dataTableColumnAvailable.Rows.Count; i++)
                {
                    int index = -1;
                    if (this.dataTableColumnAvailable.Rows[i][C_ColName] == this.grdViewColumnAvailable.GetFocusedRowCellValue(this.grdColumnColumnAvailable))
                    {
                        index = i;
                    }

                    if (index >= 0)
                    {
                        this.dataTableColumnSelected.Rows.Add(new object[] { this.dataTableColumnAvailable.Rows[index][C_ColName], this.dataTableColumnAvailable.Rows[index][C_IsCustomCol] });
                        this.dataTableColumnAvailable.Rows[index].Delete();
                        break;
                    }
                }

                if (this.selectColumns.IsPopupOpen)
                {
                    this.selectColumns.CustomPopupForm.OkButton.Enabled = true;
                }

                this.btnColumnRemove.Enabled = !this.IsDataTableEmpty(this.dataTableColumnSelected);
                this.btnColumnAdd.Enabled = !this.IsDataTableEmpty(this.dataTableColumnAvailable);
            }
        }
        #endregion

        #endregion
        #region PopupMenus
        /// <summary>
        /// Both grids route their context menus through the same helper, with emptyPopup and the
        /// mouse position.
        /// </summary>
        private void grdViewInputBindVar_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, this.emptyPopup,
                Control.MousePosition,
                false, false);
        }

        private void grdViewBrowsedData_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, this.emptyPopup,
                Control.MousePosition,
                false, false);
        }
        #endregion
        #region Display Format

        /// <summary>
        /// DateTime values are shown through DisplayFormat.ToTryParseDisplay and other non-null
        /// values through ToString, so DBNull gives an empty string until CustomDrawCell replaces
        /// it with NULL. A null value keeps the default text.
        /// </summary>
        private void grdViewBrowsedData_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                if (e.Value is DateTime)
                {
                    e.DisplayText = ZenmeMex.Common.DisplayFormat.ToTryParseDisplay(e.Value);
                }
                else
                {
                    e.DisplayText = e.Value.ToString();
                }
            }
        }

        /// <summary>
        /// Same formatting as the browsed-data grid, so dates look alike in both grids.
        /// </summary>
        private void grdViewInputBindVar_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                if (e.Value is DateTime)
                {
                    e.DisplayText = ZenmeMex.Common.DisplayFormat.ToTryParseDisplay(e.Value);
                }
                else
                {
                    e.DisplayText = e.Value.ToString();
                }
            }
        }
        #endregion
        #region Public Method

        /// <summary>
        /// A single chained assignment: true disables the populate checkbox, the panel, the SQL
        /// text radio group and editing of the type, IsNull and value columns; false enables them
        /// all.
        /// </summary>
        public void SetReadOnly(bool b)
        {
            chkPopulateSameValue.Enabled = this.baseTableLayoutPanel2.Enabled = this.radShowSQLText.Enabled = this.colcolDataType.OptionsColumn.AllowEdit = this.colcolIsNull.OptionsColumn.AllowEdit = this.colcolVarValue.OptionsColumn.AllowEdit = !b;
        }

        /// <summary>
        /// True only when the current database type is Oracle. Empty values are then drawn as NULL,
        /// and the value editor opens even when IsNull is set.
        /// </summary>
        public static bool IsImplicitNull()
        {
            return TCommon.DatabaseType == TDatabaseType.Oracle;
        }
        #endregion

        #region Layout Operation
        /// <summary>
        /// Prefix for every layout file name. In design mode the setter only stores the value. A
        /// non-empty prefix sets the lookup's layout file name but does not itself set UseLayout
        /// back to true; an empty prefix turns lookup layout off.
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Layout")]
        [Description("Save layout by the module name, except the module name is None.")]
        public string LayoutFilePix
        {
            get
            {
                return FLayoutFilePix;
            }
            set
            {
                FLayoutFilePix = value;
                if (!DesignMode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        this.lkpDB.LayoutFileName = FLayoutFilePix + LayoutFile_DropDownTable;
                    }
                    else
                    {
                        this.lkpDB.UseLayout = false;
                        this.lkpDB.LayoutFileName = string.Empty;
                    }
                }
            }
        }

        //save the layout for ucBindVars.
        public void SaveLayout()
        {
            //save layout for dockmanager
            SaveLoadLayout.SaveDockManager(this.dockManager1, FLayoutFilePix + LayoutFile_DockManager);

            //save layout for grdViewBindVar.
            SaveLoadLayout.SaveGridView(this.grdViewInputBindVar, FLayoutFilePix + LayoutFile_BindVarGrid);
        }

        //load the layout for ucBindVars.
        public void LoadLayout(System.Resources.ResourceManager rm)
        {
            //load layout for dockmanager
            SaveLoadLayout.LoadDockManager(rm, dockManager1, FLayoutFilePix + LayoutFile_DockManager);

            //load layout for grdViewBindVar.
            SaveLoadLayout.LoadGridView(rm, this.grdViewInputBindVar, FLayoutFilePix + LayoutFile_BindVarGrid);
        }

        //reset the layout to default layout.
        public static void ResetDefaultLayout(string aFileNamePix)
        {
            //reset layout for DockManager.
            SaveLoadLayout.DeleteLayout(aFileNamePix + LayoutFile_DockManager);

            //reset layout for grdViewBindVar.
            SaveLoadLayout.DeleteLayout(aFileNamePix + LayoutFile_BindVarGrid);

            //reset layout for lkpDB.
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aFileNamePix + LayoutFile_DropDownTable);
        }
        #endregion

        /// <summary>
        /// The designer's component container is disposed only when disposing explicitly; the base
        /// class then finishes disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
