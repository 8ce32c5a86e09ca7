/*
 * Backs a DevExpress user control for entering bind-variable values and browsing table data with a
 * SELECT built from picked columns, a where clause and an order-by clause. Callers fill the grids
 * and lookups through the Init methods. The column picker moves rows between two DataTables,
 * snapshots the selection when its popup opens, and on close either rolls back or rebuilds the
 * column list text. Value edits pass through optional delegate hooks for type conversion, quoting
 * and validation; rows that fail validation are kept in FNotValidDataRowList and reported through
 * OnDataValidComplete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.CommonUserCtrls
{
    public partial class ucBindVars : BaseXtraUserControl
    {
        /// <summary>
        /// Use facility method to change font consistently for AWR and ASH preferences change
        /// </summary>
        /// <param name="type">CustomFontUserType</param>
        /// <param name="font">Font</param>
        public override void UseCustomFont(ZenmeMex.Common.Business.CustomFontUserType type, Font font)
        {
            // Returns early once disposed, because the child editors can no longer take a font.
            if (IsDisposed) return;
            lblSQLNameText.Font = lblVariableNameText.Font = font;
            lblJobNameText.Font = font;
            selectColumns.Properties.AppearanceDropDown.Font = lkpDB.Properties.AppearanceDropDown.Font =
                edtWhere.Properties.AppearanceDropDown.Font = edtOrderBy.Properties.AppearanceDropDown.Font = font;
            edtOrderBy.Properties.AppearanceDropDown.Font = edtOrderBy.Font = edtWhere.Properties.AppearanceDropDown.Font = edtWhere.Font =
                selectColumns.Font = lkpDB.Properties.AppearanceDropDown.Font = lkpDB.Font = font;

            var sfRowHeight = (int)Math.Ceiling(TCommon.MeasureString("tmpSampleString", font).Height);
        }

        /// <summary>
        /// Loading Browsed Data
        /// </summary>
        /// <param name="aDataSourceObject"></param>
        public void InitBrowseDataView(Object aDataSourceObject)
        {
            grdBrowsedData.DataSource = aDataSourceObject;
            grdViewBrowsedData.RefreshData();
        }

        /// <summary>
        /// Loading Binding Variables
        /// </summary>
        /// <param name="aDataSourceObject"></param>
        public void InitBindVarsViews(Object aDataSourceObject)
        {
            grdInputBindVariable.DataSource = aDataSourceObject;
            grdViewInputBindVar.RefreshData();
        }

        /// <summary>
        /// Loading DataTypes
        /// </summary>
        /// <param name="aDataSource"></param>
        /// <param name="aDisplayMember"></param>
        /// <param name="aValueMember"></param>
        public void InitDataTypes(Object aDataSource, string aDisplayMember, string aValueMember)
        {
            // The data type lookup shows only the display member column. PopulateColumns creates
            // one lookup column per data source field, and the loop then hides every column except
            // the display member.
            repLookUpEditor_DataType.DataSource = aDataSource;
            repLookUpEditor_DataType.DisplayMember = aDisplayMember;
            repLookUpEditor_DataType.ValueMember = aValueMember;
            repLookUpEditor_DataType.PopulateColumns();
            foreach (LookUpColumnInfo column in repLookUpEditor_DataType.Columns)
            {
                if (column.FieldName != aDisplayMember)
                {
                    column.Visible = false;
                }
            }
        }

        public void InitQueryTables(Object aDataSource, string aDisplayMember, string aValueMember)
        {
            // Display and value members are set before DataSource, and the first item is then
            // selected so the FROM lookup has a value.
            lkpDB.Properties.DisplayMember = aDisplayMember;
            lkpDB.Properties.ValueMember = aValueMember;
            lkpDB.Properties.DataSource = aDataSource;
            lkpDB.Properties.PopulateColumns();
            lkpDB.Properties.NullText = string.Empty;
            lkpDB.ItemIndex = 0;

            // Refresh is enabled only when both a column list and a table name are present.
            // selectColumns_EditValueChanged repeats the same test.
            btnRefresh.Enabled = !string.IsNullOrEmpty(SelectStatementColumns) && !string.IsNullOrEmpty(lkpDB.Text);
        }

        /// <summary>
        /// Rebuilds both picker tables from scratch. A row goes to "available" only when
        /// aInvisibleColumnName exists and that row's value in it equals aInvisbleString; every
        /// other row goes to "selected" and is also recorded in AllNonCustomVisibleColumn. For
        /// example, with rows (ID,"Y") and (NAME,"N"), column "HIDE" and string "Y", ID becomes
        /// available and NAME becomes selected. If aDataSource is not a DataTable, both tables are
        /// empty.
        /// </summary>
        public void InitColumns(Object aDataSource, string aDisplayMember, string aInvisibleColumnName = null, string aInvisbleString = null)
        {
            //Init the Columns
            dataTableColumnAvailable = new DataTable();
            dataTableColumnAvailable.Columns.Add(C_ColName, typeof(string));
            dataTableColumnAvailable.Columns.Add(C_IsCustomCol, typeof(bool));

            dataTableColumnSelected = new DataTable();
            dataTableColumnSelected.Columns.Add(C_ColName, typeof(string));
            dataTableColumnSelected.Columns.Add(C_IsCustomCol, typeof(bool));


            // AllNonCustomVisibleColumn is the reference set that selectColumns_Closed compares
            // against when it decides to write "*".
            AllNonCustomVisibleColumn.Clear();
            if (aDataSource is DataTable columns)
            {

                var dirColumn = aInvisibleColumnName != null && columns.Columns.Contains(aInvisibleColumnName) ? columns.Columns[aInvisibleColumnName] : null;

                foreach (DataRow row in columns.Rows)
                {
                    string colName = row[aDisplayMember] as string;
                    DataTable whichbbb = null;
                    if (dirColumn == null || (row[dirColumn] as string) != aInvisbleString)
                    {
                        whichbbb = dataTableColumnSelected;
                        AllNonCustomVisibleColumn.Add(colName);
                    }
                    else
                    {
                        whichbbb = dataTableColumnAvailable;
                    }
                    DataRow dr = whichbbb.NewRow();
                    dr[C_ColName] = colName;
                    // Columns loaded from the data source are never custom; only
                    // RollbackSelectColumns adds rows flagged as custom.
                    dr[C_IsCustomCol] = false;
                    whichbbb.Rows.Add(dr);
                }
            }

            grdControlColumnAvailable.DataSource = dataTableColumnAvailable;
            grdControlColumnSelected.DataSource = dataTableColumnSelected;

            // The initial selection is every visible column, so the list text starts as "*".
            selectColumns.EditValue = "*";

            btnColumnRemove.Enabled = !IsDataTableEmpty(dataTableColumnSelected);
            btnColumnAdd.Enabled = !IsDataTableEmpty(dataTableColumnAvailable);
        }

        /// <summary>
        /// Stores the column metadata table and its field names, which GetSelectedColumnDataType
        /// reads. Call this before SetBrowserDataColumnTag, or every tag becomes "".
        /// </summary>
        public void SaveBrowseDataColumnsInfo(DataTable aTab, string aColumnFiledName, string aTypeNameFiled)
        {
            FBroweDataResultColumns = aTab;
            FColumnNameFiled = aColumnFiledName;
            FTypeNameFiled = aTypeNameFiled;
        }

        /// <summary>
        /// Sets each browse grid column's Tag to its data type string. Under
        /// TDatabaseType.SQL_Server the lookup uses the column caption; otherwise it uses the field
        /// name.
        /// </summary>
        public void SetBrowserDataColumnTag()
        {
            int index = 0;
            foreach (GridColumn column in grdViewBrowsedData.Columns)
            {
                if (TCommon.DatabaseType == ZenmeMex.Common.Business.TDatabaseType.SQL_Server)
                {
                    column.Tag = GetSelectedColumnDataType(column.GetCaption());
                }
                else
                {
                    column.Tag = GetSelectedColumnDataType(column.FieldName);
                }
                index++;
            }
        }

        /// <summary>
        /// Clear the browse data info
        /// </summary>
        public void ClearBrowseDataResult()
        {
            grdBrowsedData.DataSource = null;
            // Columns are cleared as well as the data source, so the next data source builds its
            // own columns.
            grdViewBrowsedData.Columns.Clear();
            grdViewBrowsedData.RefreshData();
        }

        /// <summary>
        /// Get the data type of given column name
        /// </summary>
        /// <param name="aFiledName">column name</param>
        /// <returns>string of data type or ""</returns>
        public string GetSelectedColumnDataType(string aFiledName)
        {
            // Filters the metadata with a DataTable expression. Single quotes in the name are
            // doubled, so O'Brien becomes the filter "COL = 'O''Brien'". Only the first match is
            // used, and its type text is passed through HandleSpecialDataType. Returns "" when no
            // metadata is stored or nothing matches.
            if (FBroweDataResultColumns != null && FBroweDataResultColumns.Rows.Count > 0)
            {
                DataRow[] oColumns = FBroweDataResultColumns.Select(string.Format("{0} = '{1}'",
                    FColumnNameFiled, aFiledName.Replace("'", "''")));
                if (oColumns.Length > 0)
                {
                    string dataType = oColumns[0][FTypeNameFiled].ToString();
                    return HandleSpecialDataType(dataType);
                }
            }

            return "";
        }

        /// <summary>
        /// Check all bind var value is match the datatype or not
        /// </summary>
        public void ValidateAllData()
        {
            // Resets the overall flag and the invalid-row list, then validates every row of the
            // bind variable table. Only the first failing row receives focus, with the caret on
            // its value cell. Each row also raises OnDataValidComplete through ValidDataRowData.
            FTypeAndValueIsMatch = true;
            FNotValidDataRowList.Clear();
            bool isFirstDataError = true;
            if (grdInputBindVariable.DataSource is DataTable inputVars)
            {
                foreach (DataRow row in inputVars.Rows)
                {
                    if (!ValidDataRowData(row))
                    {
                        FTypeAndValueIsMatch = false;
                        if (isFirstDataError)
                        {
                            grdInputBindVariable.Focus();
                            // The DataTable row index is converted to a grid row handle, so focus
                            // lands on the right row even when the view order differs.
                            grdViewInputBindVar.FocusedRowHandle = grdViewInputBindVar.GetRowHandle(inputVars.Rows.IndexOf(row));
                            grdViewInputBindVar.FocusedColumn = colcolVarValue;
                        }
                        isFirstDataError = false;
                    }
                }
            }
        }

        /// <summary>
        /// Focus on the first element
        /// </summary>
        public void FocusOnBindVarGridFirstValueEditor()
        {
            // Does nothing on an empty grid; otherwise it focuses the value cell of row handle 0.
            if (grdViewInputBindVar.RowCount > 0)
            {
                grdViewInputBindVar.FocusedRowHandle = 0;
                grdViewInputBindVar.FocusedColumn = colcolVarValue;
            }
        }

        /// <summary>
        /// For the user clicked Cancel going back
        /// </summary>
        public void ClearAllBrowseContent()
        {
            // Both EditValue and Text are cleared on each editor, and the browse grid is emptied
            // as well.
            this.selectColumns.EditValue = null;
            this.selectColumns.Text = string.Empty;

            this.edtWhere.EditValue = null;
            this.edtWhere.Text = string.Empty;
            this.edtOrderBy.EditValue = null;
            this.edtOrderBy.Text = string.Empty;

            ClearBrowseDataResult();
        }

        /// <summary>
        /// Check if dataTable is empty
        /// </summary>
        /// <param name="dataTable">A dataTable</param>
        /// <returns>if dataTable is empty return true else return false</returns>
        private bool IsDataTableEmpty(DataTable dataTable)
        {
            bool retVal = false;
            // A null table counts as empty, so the Add and Remove buttons are disabled before
            // InitColumns has run.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Cancel and Immediate closes undo the edits made in the popup. A Normal close turns the
        /// selected rows into the column list text, with non-custom names and custom entries joined
        /// separately by separator.
        /// </summary>
        private void selectColumns_Closed(object sender, ClosedEventArgs e)
        {
            if (e.CloseMode == PopupCloseMode.Cancel || e.CloseMode == PopupCloseMode.Immediate)
            {
                RollbackSelectColumns();
                return;
            }

            if (e.CloseMode == PopupCloseMode.Normal)
            {
                StringBuilder SbForNonCustomColumn = new StringBuilder();
                StringBuilder SbForCustomColumn = new StringBuilder();
                HashSet<string> columns = new HashSet<string>();

                if (dataTableColumnSelected != null)
                {
                    for (int i = 0; i < dataTableColumnSelected.Rows.Count; i++)
                    {
                        DataRow row = dataTableColumnSelected.Rows[i];
                        string str = row[C_ColName] as string;
                        StringBuilder sb;
                        if ((bool)row[C_IsCustomCol])
                        {
                            sb = SbForCustomColumn;
                        }
                        else
                        {
                            sb = SbForNonCustomColumn;
                            columns.Add(str);
                        }
                        if (sb.Length > 0) sb.Append(separator);
                        sb.Append(str);
                    }
                }

                // When every originally visible column is still selected, they collapse to a
                // wildcard. For example, with visible columns A and B and custom entry X,
                // selecting A, B and X gives SelectTableName + ".*" followed by separator and X;
                // selecting only A and B gives "*"; selecting only A gives "A".
                if (SbForNonCustomColumn.Length > 0 && SbForCustomColumn.Length > 0)
                {
                    // SetEquals ignores order, so reordering the selected columns still counts as
                    // selecting all of them.
                    if (columns.SetEquals(AllNonCustomVisibleColumn))
                    {
                        StringBuilder sb = new StringBuilder();
                        selectColumns.EditValue = sb.Append(SelectTableName).Append(".")
                            .Append("*")
                            .Append(separator).Append(SbForCustomColumn);
                    }
                    else
                    {
                        selectColumns.EditValue = SbForNonCustomColumn.Append(separator).Append(SbForCustomColumn);
                    }
                }
                else if (SbForNonCustomColumn.Length > 0)
                {
                    if (columns.SetEquals(AllNonCustomVisibleColumn))
                    {
                        selectColumns.EditValue = "*";
                    }
                    else
                    {
                        selectColumns.EditValue = SbForNonCustomColumn;
                    }
                }
                else if (SbForCustomColumn.Length > 0)
                {
                    selectColumns.EditValue = SbForCustomColumn;
                }
                else
                {
                    // With nothing selected the text is emptied, and
                    // selectColumns_EditValueChanged then turns it into the gray null placeholder.
                    selectColumns.EditValue = string.Empty;
                }
            }
        }

        /// <summary>
        /// Snapshots the current selection before the popup opens, so RollbackSelectColumns can
        /// restore it if the popup is cancelled.
        /// </summary>
        private void selectColumns_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (dataTableColumnSelected != null) dataTableColumnOldSelected = dataTableColumnSelected.Copy();
            grdViewColumnSelected.OptionsView.ShowGroupPanel = false;
            grdViewColumnAvailable.OptionsView.ShowGroupPanel = false;
        }

        /// <summary>
        /// this event handler is for selectColumns(type is DevExpressPopupContainerEdit)
        /// because selectColumns.Text doesn't work, but selectColumns.EditValue works
        /// when EditValue changed inner, set color of Text according the value of EditValue
        /// when no value or null string, set value to null and color to gray, like a placeholder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectColumns_EditValueChanged(object sender, EventArgs e)
        {
            // Blank or whitespace values are normalised to null so the placeholder state is
            // consistent. The Refresh button is re-evaluated after every change.
            if (this.selectColumns.EditValue == null || string.IsNullOrEmpty(this.selectColumns.EditValue.ToString().Trim()))
            {
                this.selectColumns.ForeColor = SystemColors.GrayText;
                this.selectColumns.EditValue = null;
            }
            else
            {
                this.selectColumns.ForeColor = Color.Black;
            }

            btnRefresh.Enabled = !string.IsNullOrEmpty(SelectStatementColumns) && !string.IsNullOrEmpty(lkpDB.Text);
        }

        /// <summary>
        /// Fills the three info labels for the focused bind variable and returns at once when
        /// ShowSelectedVarsInfo is off. With chkPopulateSameValue checked, the job and SQL labels
        /// show the "all" texts, because edits then apply to every row sharing the variable.
        /// </summary>
        private void UpdateSelectedBindVarsInfo()
        {
            if (!ShowSelectedVarsInfo) return;

            if (grdViewInputBindVar != null && grdViewInputBindVar.FocusedRowHandle >= 0)
            {
                int rowHanlder = grdViewInputBindVar.FocusedRowHandle;
                if (chkPopulateSameValue.Checked)
                {
                    lblJobNameText.Text = rcCommon.AllJobs;
                }
                else
                {
                    // The parent name is shortened to 50 characters so the label stays within its
                    // layout.
                    lblJobNameText.Text = TCommon.Ellipsize(grdViewInputBindVar.GetRowCellValue(rowHanlder, colcolParentName).ToString(), 50);
                }

                if (chkPopulateSameValue.Checked)
                {
                    lblSQLNameText.Text = rcCommon.AllSQL;
                }
                else
                {
                    // The owner-name cell must display an integer; the label shows it one-based,
                    // so "0" becomes rcCommon.SQL followed by 1.
                    lblSQLNameText.Text = rcCommon.SQL + (int.Parse(grdViewInputBindVar.GetRowCellDisplayText(rowHanlder, colcolOwnerName).ToString()) + 1);
                }
                lblVariableNameText.Text = grdViewInputBindVar.GetRowCellDisplayText(rowHanlder, colcolVarName).ToString();
            }
            else
            {
                // No focused data row (handle below zero) clears all labels.
                lblJobNameText.Text = string.Empty;
                lblSQLNameText.Text = string.Empty;
                lblVariableNameText.Text = string.Empty;
            }

        }

        /// <summary>
        /// Set the value to related controls according to the data type
        /// </summary>
        /// <param name="aType">data type</param>
        /// <param name="aValue">value</param>
        private void UpdateBindVarValue(string aType, object aValue)
        {
            // Writes a value into the focused row. The optional OnConvertTypeAndValue hook may
            // first rewrite both the type and the value by reference, and a DBNull value sets the
            // IsNull flag.
            if (grdViewInputBindVar == null || grdViewInputBindVar.FocusedRowHandle < 0) return;

            if (this.OnConvertTypeAndValue != null)
            {
                this.OnConvertTypeAndValue(ref aType, ref aValue);
            }
            bool isNullValue = aValue is DBNull;
            grdViewInputBindVar.SetRowCellValue(grdViewInputBindVar.FocusedRowHandle, colcolIsNull, isNullValue);
            if (TCommon.DatabaseType == TDatabaseType.Sybase)
            {
                // Binary-like types are stored as "0x" hex text. In this branch, a value for these
                // types that is not a byte array is not written at all.
                if (aType.ToLower() == "binary" || aType.ToLower() == "varbinary" || aType.ToLower() == "timestamp")
                {
                    if (aValue is byte[])
                    {
                        string tmpBindVarValue = BytesToString((byte[])aValue);
                        grdViewInputBindVar.SetRowCellValue(grdViewInputBindVar.FocusedRowHandle, colcolVarValue, tmpBindVarValue);
                    }
                }
                else
                {
                    grdViewInputBindVar.SetRowCellValue(grdViewInputBindVar.FocusedRowHandle, colcolVarValue, aValue);
                }
                // The type is written only when the data type column is editable and the type is
                // not empty.
                if (colcolDataType.OptionsColumn.AllowEdit && !string.IsNullOrEmpty(aType))
                {
                    grdViewInputBindVar.SetRowCellValue(grdViewInputBindVar.FocusedRowHandle, colcolDataType, aType);
                }
            }
            else // Oracle or HANA
            {
                // In this branch, BLOB, CLOB and RAW byte arrays become hex text, other values are
                // stored unchanged, and any non-empty type is written.
                if (aType.ToUpper() == "BLOB" || aType.ToUpper() == "CLOB" || aType.ToUpper() == "RAW")
                {
                    if (aValue is byte[])
                    {
                        string tmpBindVarValue = BytesToString((byte[])aValue);
                        grdViewInputBindVar.SetRowCellValue(grdViewInputBindVar.FocusedRowHandle, colcolVarValue, tmpBindVarValue);
                    }
                    else
                    {
                        grdViewInputBindVar.SetRowCellValue(grdViewInputBindVar.FocusedRowHandle, colcolVarValue, aValue);
                    }
                }
                else
                {
                    grdViewInputBindVar.SetRowCellValue(grdViewInputBindVar.FocusedRowHandle, colcolVarValue, aValue);
                }
                if (!string.IsNullOrEmpty(aType))
                {
                    grdViewInputBindVar.SetRowCellValue(grdViewInputBindVar.FocusedRowHandle, colcolDataType, aType);
                }
            }

            // On a null value the current cell is copied into the previous-value column, so
            // RestorePreviousBindVarValue can bring it back later.
            if (isNullValue) StorePreviousBindVarValue();
        }

        private string BytesToString(Byte[] aBytes)
        {
            // Builds uppercase hex two digits per byte: {0x0A, 0xFF} gives "0x0AFF", and an empty
            // array gives just "0x".
            StringBuilder strTemp = new StringBuilder("0x");
            if (aBytes.Length > 0)
            {
                for (int i = 0; i < aBytes.Length; i++)
                {
                    strTemp.Append(aBytes[i].ToString("X2"));
                }
            }
            return strTemp.ToString();
        }

        /// <summary>
        /// Handle the alignment and display text of special data types. For example, numbers are right aligned
        /// </summary>
        /// <param name="aDataType">Data Type String</param>
        /// <param name="e">RowCellCustomDrawEventArgs</param>
        private void AlignmentTextByDataType(string aDataType, RowCellCustomDrawEventArgs e)
        {
            // Chooses how a browse cell is drawn from its type string. Number types are
            // right-aligned, byte types holding a byte array are shown as hex, and bool types
            // holding a bool are shown as 1 or 0. Any other non-empty type resets alignment to
            // default; an empty type changes nothing.
            if (!string.IsNullOrEmpty(aDataType))
            {
                if (FNumberTypes.IndexOf(aDataType) >= 0)
                {
                    e.Appearance.GetTextOptions().HAlignment = HorzAlignment.Far;
                }
                else if (FByteTypes.IndexOf(aDataType) >= 0)
                {
                    if (e.CellValue is byte[])
                    {
                        e.DisplayText = ByteToHexString((byte[])e.CellValue);
                    }
                }
                else if (FBoolTypes.IndexOf(aDataType) >= 0)
                {
                    if (e.CellValue.GetType() == typeof(bool))
                    {
                        e.DisplayText = Convert.ToInt32(e.CellValue).ToString();
                    }
                }
                else
                {
                    e.Appearance.GetTextOptions().HAlignment = HorzAlignment.Default;
                }
            }
        }

        /// <summary>
        /// When chkPopulateSameValue is visible and checked, copies the focused row's IsNull flag,
        /// value and non-empty data type to every row with the same VarID. Appending "" turns a
        /// null cell into an empty string, so rows without an ID compare equal to one another.
        /// </summary>
        private void UpdateAllSameNameBindVar()
        {
            if (grdViewInputBindVar == null || grdViewInputBindVar.FocusedRowHandle < 0) return;
            if (chkPopulateSameValue.Visible && chkPopulateSameValue.Checked)
            {
                int rowHandle = grdViewInputBindVar.FocusedRowHandle;
                string varId = grdViewInputBindVar.GetRowCellValue(rowHandle, colcolVarID) + "";
                string dataType = grdViewInputBindVar.GetRowCellValue(rowHandle, colcolDataType) + "";
                var varValue = grdViewInputBindVar.GetRowCellValue(rowHandle, colcolVarValue);
                var isNull = Convert.ToBoolean(grdViewInputBindVar.GetRowCellValue(rowHandle, colcolIsNull));
                // Data row handles run from 0 to DataRowCount - 1, so the loop index is passed
                // straight in as a handle.
                for (int i = 0; i < grdViewInputBindVar.DataRowCount; i++)
                {
                    if ((grdViewInputBindVar.GetRowCellValue(i, colcolVarID) + "").Equals(varId))
                    {
                        if (Convert.ToBoolean(grdViewInputBindVar.GetRowCellValue(i, colcolIsNull)) != isNull)
                        {
                            grdViewInputBindVar.SetRowCellValue(i, colcolIsNull, isNull);
                        }
                        if (grdViewInputBindVar.GetRowCellValue(i, colcolVarValue) != varValue)
                        {
                            grdViewInputBindVar.SetRowCellValue(i, colcolVarValue, varValue);
                        }
                        if (!dataType.Equals(grdViewInputBindVar.GetRowCellValue(i, colcolDataType) + "")
                            && !string.IsNullOrEmpty(dataType))
                        {
                            grdViewInputBindVar.SetRowCellValue(i, colcolDataType, dataType);
                        }
                    }
                }
            }
        }

        private void StorePreviousBindVarValue()
        {
            if (grdViewInputBindVar == null || grdViewInputBindVar.FocusedRowHandle < 0) return;

            // A DBNull value is never saved as the previous value, so a null does not overwrite
            // the last real value.
            if (grdViewInputBindVar.GetFocusedRowCellValue(colcolVarValue) != DBNull.Value)
            {
                grdViewInputBindVar.SetFocusedRowCellValue(colcolPreviousVarValue, grdViewInputBindVar.GetFocusedRowCellValue(colcolVarValue));
            }

            // Update repaints the grid so the changed cell is shown at once.
            grdInputBindVariable.Update();
        }

        private void RestorePreviousBindVarValue()
        {
            if (grdViewInputBindVar == null || grdViewInputBindVar.FocusedRowHandle < 0) return;

            // Mirrors StorePreviousBindVarValue: a saved previous value is copied back only when
            // it is not DBNull.
            if (grdViewInputBindVar.GetFocusedRowCellValue(colcolPreviousVarValue) != DBNull.Value)
            {
                grdViewInputBindVar.SetFocusedRowCellValue(colcolVarValue, grdViewInputBindVar.GetFocusedRowCellValue(colcolPreviousVarValue));
            }

            grdInputBindVariable.Update();
        }

        /// <summary>
        /// Convert bytes to hex string
        /// </summary>
        /// <param name="aobj">byte array</param>
        /// <returns>string value</returns>
        private string ByteToHexString(byte[] aobj)
        {
            // Returns the same "0x..." form as BytesToString, built from BitConverter's
            // dash-separated output with the dashes removed; a null array gives "".
            if (aobj == null) return string.Empty;
            StringBuilder sbTmp = new StringBuilder("0x");
            return sbTmp.Append(BitConverter.ToString(aobj).Replace("-", "")).ToString();
        }

        /// <summary>
        /// Anquote or Unbracket a string 
        /// </summary>
        /// <param name="orgString">string need to Anquote or Unbracket</param>
        /// <returns>string Anquoted or Unbracketed</returns>
        private string QuotaionOrBracketString(string orgString)
        {
            // Each of these helpers calls its delegate hook when one is set; otherwise it falls
            // back to the input unchanged, or to true for the type check.
            if (OnGetQuotaionOrBracketString != null)
            {
                return OnGetQuotaionOrBracketString(orgString);
            }
            return orgString;
        }

        /// <summary>
        /// Bracket a string 
        /// </summary>
        /// <param name="aOrgString"> orginal string</param>
        /// <returns>string bracketed</returns>
        public string BracketString(string aOrgString)
        {
            if (OnGetBracketString != null)
            {
                return OnGetBracketString(aOrgString);
            }

            return aOrgString;
        }

        /// <summary>
        /// Check whether this bind variable type is selectable or not
        /// </summary>
        /// <param name="aTypeName">data type name</param>
        /// <returns>true or false</returns>
        private bool CheckBindVarTypeIsValid(string aTypeName)
        {
            if (OnCheckBindVarTypeIsValid != null)
            {
                return OnCheckBindVarTypeIsValid(aTypeName);
            }

            return true;
        }

        /// <summary>
        /// Handle special data types; returns the given data type when no handler is set.
        /// </summary>
        /// <param name="aOrgDataType">orginal data type</param>
        /// <returns>handled data type</returns>
        private string HandleSpecialDataType(string aOrgDataType)
        {
            if (OnGetSpecialDataTypeString != null)
            {
                return OnGetSpecialDataTypeString(aOrgDataType);
            }
            return aOrgDataType;
        }

        /// <summary>
        /// Get the select statements
        /// </summary>
        /// <param name="aErrorMessage">error message</param>
        /// <param name="aSQL">select statments</param>
        /// <returns>return true or false</returns>
        private bool GetSelectSQL(out string aErrorMessage, out string aSQL)
        {
            // Builds a SELECT template with {0} for the columns and {1} for the table. The where
            // and order-by text are appended verbatim when present.
            aErrorMessage = null;
            aSQL = null;
            StringBuilder sb = new StringBuilder();
            sb.Append("select {0} from {1}");

            if (!string.IsNullOrEmpty(SelectWhereCondition))
            {
                sb.Append(" where " + SelectWhereCondition);
            }

            if (!string.IsNullOrEmpty(SelectOrderByCondition))
            {
                sb.Append(" order By " + SelectOrderByCondition);
            }

            string selectColumns = Convert.ToString(this.selectColumns.EditValue);
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Sybase:
                case TDatabaseType.HANA:
                    // In these branches the table slot is left as a literal "{0}" for a later
                    // Format call. For example, columns "*" with where "a > 1" gives "select *
                    // from {0} where a > 1".
                    if (!string.IsNullOrEmpty(selectColumns))
                    {
                        aSQL = string.Format(sb.ToString(), selectColumns, "{0}");
                        return true;
                    }
                    else
                    {
                        aErrorMessage = rcCommon.ThereAreNoColumnsInTheSelectPullDownList;
                        return false;
                    }
                default:
                    // Other database types need both the column list and a non-empty bracketed
                    // table name; otherwise the error message names both lists.
                    if (!string.IsNullOrEmpty(selectColumns) && !string.IsNullOrEmpty(BracketString(SelectTableName)))
                    {
                        aSQL = string.Format(sb.ToString(), selectColumns, BracketString(SelectTableName));
                        return true;
                    }
                    else
                    {
                        aErrorMessage = rcCommon.ThereAreNoColumnsInTheSELECTPullDownListOrTheFromPullDownList;
                        return false;
                    }
            }
        }

        // validate the dataRow once
        private bool ValidDataRowData(DataRow aRow)
        {
            // Validates one row only when OnValidateTypeAndValueIsMatch is set and the row is not
            // null; in every other case the row counts as valid. Old row errors are cleared first,
            // and a row marked IsNull skips the type check.
            if (OnValidateTypeAndValueIsMatch != null && aRow != null)
            {
                string dataType = aRow[colcolDataType.FieldName] + "";
                object dataValue = aRow[colcolVarValue.FieldName];
                bool dataIsValid = true;

                aRow.ClearErrors();
                if (!Convert.ToBoolean(aRow[colcolIsNull.FieldName]))
                {
                    dataIsValid = OnValidateTypeAndValueIsMatch(ref dataValue, dataType);
                    if (!dataIsValid)
                    {
                        aRow.SetColumnError(colcolVarValue.FieldName, rcCommon.TypeAndValueAreNotMatched);
                    }
                }
                else
                {
                    aRow[colcolVarValue.FieldName] = dataValue;
                }

                // The invalid list holds each failing row at most once, and a row leaves the list
                // when it passes again.
                if (dataIsValid)
                {
                    FNotValidDataRowList.Remove(aRow);
                }
                else if (!FNotValidDataRowList.Contains(aRow))
                {
                    FNotValidDataRowList.Add(aRow);
                }
                // Fires for every validated row, so listeners can re-read FNotValidDataRowList
                // after each single-row check.
                FireOnDataValidCompleteEvent();
                return dataIsValid;
            }
            return true;
        }

        /// <summary>
        /// The single-row overload sets FTypeAndValueIsMatch from just this one row, replacing
        /// whatever ValidateAllData computed before.
        /// </summary>
        private void ValidDataRowData(int aRowHandle)
        {
            DataRow dataRow = grdViewInputBindVar.GetDataRow(aRowHandle);

            FTypeAndValueIsMatch = ValidDataRowData(dataRow);
        }

        /// <summary>
        /// Fire the event to notify it's valid or not
        /// </summary>
        private void FireOnDataValidCompleteEvent()
        {
            if (OnDataValidComplete != null)
            {
                OnDataValidComplete(this, new EventArgs());
            }
        }

        /// <summary>
        /// Allow user to control enabled status for buttons in popup container
        /// </summary>
        private void EnDisableButtonsInPopUpContainerSelectColumns()
        {
            // The popup's OK button is enabled only while the popup is open; Add and Remove follow
            // whether each side still has rows.
            if (selectColumns.IsPopupOpen) selectColumns.CustomPopupForm.OkButton.Enabled = true;
            btnColumnAdd.Enabled = !IsDataTableEmpty(dataTableColumnAvailable);
            btnColumnRemove.Enabled = !IsDataTableEmpty(dataTableColumnSelected);
        }

        private void RollbackSelectColumns()
        {
            // Restores the selection captured at popup open. First every current selection is
            // undone: custom rows are deleted and non-custom rows are returned to the available
            // list. Then the snapshot's names are replayed in order. The loop runs from the end so
            // that deletions do not shift the rows still to be visited.
            if (dataTableColumnAvailable != null && dataTableColumnSelected != null && dataTableColumnOldSelected != null)
            {
                //restore
                for (int i = dataTableColumnSelected.Rows.Count - 1; i >= 0; i--)
                {
                    if ((bool)dataTableColumnSelected.Rows[i][C_IsCustomCol])
                    {
                        dataTableColumnSelected.Rows[i].Delete();
                    }
                    else
                    {
                        dataTableColumnAvailable.Rows.Add(new object[] { dataTableColumnSelected.Rows[i][C_ColName], dataTableColumnSelected.Rows[i][C_IsCustomCol] });
                        dataTableColumnSelected.Rows[i].Delete();
                    }
                }
                for (int i = 0; i < dataTableColumnOldSelected.Rows.Count; i++)
                {
                    int whichIdx = -1;
                    // A snapshot entry that is not custom is moved back from the available list
                    // when a row with the same name is found there.
                    for (int j = dataTableColumnAvailable.Rows.Count - 1; j >= 0; j--)
                    {
                        if (!(bool)dataTableColumnOldSelected.Rows[i][C_IsCustomCol]
                            && dataTableColumnOldSelected.Rows[i][C_ColName].ToString() == dataTableColumnAvailable.Rows[j][C_ColName].ToString())
                        {
                            whichIdx = j;
                            break;
                        }
                    }
                    if (whichIdx >= 0)
                    {
                        dataTableColumnSelected.Rows.Add(new object[] { dataTableColumnAvailable.Rows[whichIdx][C_ColName],
                            dataTableColumnAvailable.Rows[whichIdx][C_IsCustomCol] });
                        dataTableColumnAvailable.Rows[whichIdx].Delete();
                    }
                    else
                    {
                        // An entry not found in the available list is added back to the selection
                        // as a custom row.
                        dataTableColumnSelected.Rows.Add(new object[] { dataTableColumnOldSelected.Rows[i][C_ColName], true });
                    }
                }
            }
            // The snapshot is dropped after the rollback, so a second cancel without reopening the
            // popup changes nothing.
            dataTableColumnOldSelected = null;
            btnColumnAdd.Enabled = !IsDataTableEmpty(dataTableColumnAvailable);
            btnColumnRemove.Enabled = !IsDataTableEmpty(dataTableColumnSelected);
        }

        private void ucBindVars_Load(object sender, EventArgs e)
        {
            // Attaches the shared grid context menu and the SQL editor's common popup once the
            // control has loaded.
            TCommonPopupActions.GridView.AttachMenu(barEmpty, emptyPopup, grdViewInputBindVar);
            this.sqlEditor_SqlText.AttachCommonPopup(true);
        }

        private void chkPopulateSameValue_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box copies the focused row's value to its same-ID rows at once;
            // unchecking copies nothing. Either way the labels are refreshed to show the new
            // scope.
            if (chkPopulateSameValue.Checked)
            {
                UpdateAllSameNameBindVar();
            }
            UpdateSelectedBindVarsInfo();
        }
    }
}
